// Report class of rpIHC.rpt, in the form of rptPanImage (CustomObjects.cs). The .rpt layout is not
// available, so the class declares the tables and subreports ctlReport fills, by their indices.
namespace DralaDex.View
{
    /// <summary>
    /// IHC report, easy mode (ctlReport.ModEasyView).
    /// </summary>
    public class rpIHC : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rpIHC()
        {
            AddTable("dsViewIHC");          // 0: measure points (QrySearchMaxIHC)
            AddTable("clsIHCRep");          // 1: thresholds (LISTSoglie)
            AddTable("clsIHCTstLAC");       // 2: report header (LISTIHCTstLAC)
            AddSubreport("Images", "dtImageViewer");   // subreport 0: attached images, only with the box checked
        }

        public override string ResourceName
        {
            get
            {
                return "rpIHC.rpt";
            }
            set
            {
            }
        }
    }
}
