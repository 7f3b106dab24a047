// Report class of rpPAN15.rpt, in the form of rptPanImage (CustomObjects.cs). The .rpt layout is not
// available, so the class declares the tables and subreports ctlReport fills, by their indices.
namespace DralaDex.View
{
    /// <summary>
    /// Panorama report, 15 degree steps (ctlReport.ViewPAN15).
    /// </summary>
    public class rpPAN15 : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rpPAN15()
        {
            AddTable("clsPANO");            // 0: panorama rows (LISTpan)
            AddTable("clsIHCTstLAC");       // 1: report header (LISTIHCTstLAC)
            AddTable("clsPOLreport");       // 2: polar table (LISTpol)
            AddTable("dtAntenne");          // 3: antennas (LISTAnt)
            AddSubreport("Subreport0", "Subreport0");      // subreport 0: never filled by the program
            AddSubreport("Images", "dtImageViewer");       // subreport 1: images (LISTimg)
        }

        public override string ResourceName
        {
            get
            {
                return "rpPAN15.rpt";
            }
            set
            {
            }
        }
    }
}
