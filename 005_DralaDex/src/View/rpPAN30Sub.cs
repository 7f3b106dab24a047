// Report class of rpPAN30Sub.rpt, in the form of rptPanImage (CustomObjects.cs). The .rpt layout is not
// available, so the class declares the tables and subreports ctlReport fills, by their indices.
namespace DralaDex.View
{
    /// <summary>
    /// Panorama report of a sub receiver, 30 degree steps (ctlReport.ViewPAN30Sub).
    /// </summary>
    public class rpPAN30Sub : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rpPAN30Sub()
        {
            AddTable("clsPANO");            // 0: panorama rows (LISTpan)
            AddTable("clsIHCTstLAC");       // 1: report header (LISTIHCTstLAC)
        }

        public override string ResourceName
        {
            get
            {
                return "rpPAN30Sub.rpt";
            }
            set
            {
            }
        }
    }
}
