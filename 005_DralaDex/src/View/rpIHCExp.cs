// Report class of rpIHCExp.rpt, in the form of rptPanImage (CustomObjects.cs). The .rpt layout is not
// available, so the class declares the tables and subreports ctlReport fills, by their indices.
namespace DralaDex.View
{
    /// <summary>
    /// IHC report, expert grid mode (ctlReport.ModExpView).
    /// </summary>
    public class rpIHCExp : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rpIHCExp()
        {
            AddTable("clsIHCLAC");          // 0: LAC rows (LISTlac)
            AddTable("clsIHCRep");          // 1: thresholds (LISTSoglie)
            AddTable("clsIHCTstLAC");       // 2: report header (LISTIHCTstLAC)
            AddSubreport("Images", "dtImageViewer");   // subreport 0: attached images, only with the box checked
        }

        public override string ResourceName
        {
            get
            {
                return "rpIHCExp.rpt";
            }
            set
            {
            }
        }
    }
}
