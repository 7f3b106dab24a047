// Stand-in for Crystal Reports (CrystalDecisions.Windows.Forms), not a renderer: the viewer shows
// the report's name, then the rows of each table and subreport table as plain text, so the data
// the program computed for a report can be seen and checked.
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType
    {
        None
    }

    public class CrystalReportViewer : UserControl
    {
        readonly TextBox text = new TextBox();
        object reportSource;

        public CrystalReportViewer()
        {
            text.Multiline = true;
            text.ReadOnly = true;
            text.WordWrap = false;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            text.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(text);
        }

        // Kept as set; the stand-in has no toolbar, group tree or parameter panel.
        public int ActiveViewIndex { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowLogo { get; set; }
        public bool ShowParameterPanelButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; ShowReport(); }
        }

        // Data sources may change after ReportSource is set; Refresh shows them again.
        public override void Refresh()
        {
            ShowReport();
            base.Refresh();
        }

        void ShowReport()
        {
            ReportDocument report = reportSource as ReportDocument;
            text.Text = report != null ? report.Describe().Replace("\n", "\r\n").Replace("\r\r\n", "\r\n") : "";
        }
    }
}
