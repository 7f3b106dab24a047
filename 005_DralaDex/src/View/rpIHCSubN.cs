// Report class of rpIHCSubN.rpt, in the form of rptPanImage (CustomObjects.cs). The .rpt layout is not
// available, so the class declares the tables and subreports ctlReport fills, by their indices.
namespace DralaDex.View
{
    /// <summary>
    /// IHC report of a sub receiver (ctlReport.ModIHCSub).
    /// </summary>
    public class rpIHCSubN : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        public rpIHCSubN()
        {
            AddTable("viewIHCSub");         // 0: sub receiver points (QrySearchCPonSub)
            AddTable("clsIHCRep");          // 1: thresholds (LISTSoglie)
            AddTable("clsIHCTstLAC");       // 2: report header (LISTIHCTstLAC)
            AddSubreport("Images", "dtImageViewer");   // subreport 0: attached images, only with the box checked
        }

        public override string ResourceName
        {
            get
            {
                return "rpIHCSubN.rpt";
            }
            set
            {
            }
        }
    }
}
