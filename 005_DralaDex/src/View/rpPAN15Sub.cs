// Report class of rpPAN15Sub.rpt, in the form of rptPanImage (CustomObjects.cs). The .rpt layout is not
// available, so the class declares the tables and subreports ctlReport fills, by their indices.
namespace DralaDex.View
{
    /// <summary>
    /// Panorama report of a sub receiver, 15 degree steps (ctlReport.ViewPAN15Sub).
    /// </summary>
    public class rpPAN15Sub : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rpPAN15Sub()
        {
            AddTable("clsPANO");            // 0: panorama rows (LISTpan)
            AddTable("clsIHCTstLAC");       // 1: report header (LISTIHCTstLAC)
        }

        public override string ResourceName
        {
            get
            {
                return "rpPAN15Sub.rpt";
            }
            set
            {
            }
        }
    }
}
