using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The Grid tab and SV (jobs 30-36), driven through fMain behind the licence.</summary>
    public class GridTests
    {
        // New Session or Edit Session on the grid: the dialog gets the name and Apply (Delete
        // and Yes when the name is null); a warning closes, and the dialog with it
        private static List<string> Session(ctlGrid grid, string button, string name)
        {
            return Shell.Dialogs(() => Shell.Click(grid, button), f =>
            {
                Form ed = Application.OpenForms.OfType<EditProjectForm>().First();
                if (f == ed) Shell.Find<TextBox>(f, "textBoxName").Text = name ?? "";
                // clicked later: a message box the click opens is then answered by the next tick
                f.BeginInvoke(new Action(() =>
                {
                    if (f == ed) Shell.Click(f, name == null ? "buttonDelete" : "buttonApply");
                    else if (name == null) Shell.All<Button>(f).First(b => b.Text.Contains("Yes")).PerformClick();
                    else { f.Close(); ed.Close(); }
                }));
                return true;
            }).Where(d => !d.StartsWith("EditProjectForm|")).ToList();
        }

        // START PAN, then the wait until the measurement ends; returns the dialogs shown
        private static List<string> Pan(ctlGrid grid)
        {
            // as a user starts it: with the averaged trace of the receiver on screen
            Assert.True(Shell.WaitFor(() => GlobalVar.PointLevelSpectrum.Split(';').Length > 3, 20000));
            List<string> seen = Shell.Dialogs(() => Shell.Click(grid, "btnStartPan"));
            Assert.True(Shell.WaitFor(() => Shell.Find<Button>(grid, "btnStartPan").Text == "START PAN", 60000));
            return seen;
        }

        // Next Degree (a left click); returns the bearing then shown, as "DEG: 30°" gives 30
        private static string NextDegree(ctlGrid grid)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Shell.Find<Button>(grid, "btn_NextDeg"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            return Shell.Find<Label>(grid, "lblDegree").Text.Replace("DEG: ", "").TrimEnd('°');
        }

        // a right click at the point, then a click on the item of the context menu it shows (the
        // menu runs its own loop without timers: a thread posts into it, and the click comes later)
        private static List<string> Menu(DataGridView grid, System.Drawing.Point at, string item, Func<Form, bool> handler = null)
        {
            const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            Action pick = () =>
            {
                object tracker = typeof(Control).GetProperty("ActiveTracker", any).GetValue(grid.FindForm());
                ContextMenu m = (ContextMenu)tracker.GetType().GetField("TopMenu", any).GetValue(tracker);
                typeof(ContextMenu).GetMethod("Hide", any).Invoke(m, null);
                MenuItem mi = m.MenuItems.Cast<MenuItem>().First(i => i.Text == item);
                grid.BeginInvoke(new Action(() => mi.PerformClick()));
            };
            return Shell.Dialogs(() =>
            {
                new System.Threading.Thread(() => { System.Threading.Thread.Sleep(300); grid.BeginInvoke(pick); }).Start();
                typeof(Control).GetMethod("OnMouseClick", any).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
                Shell.Pump(50);
            }, handler);
        }

        // the file dialog gets the path and Save
        private static Func<Form, bool> SaveAs(string path)
        {
            return f =>
            {
                Shell.All<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.BeginInvoke(new Action(() => Shell.All<Button>(f).First(b => b.Text.Contains("Save")).PerformClick()));
                return true;
            };
        }

        private static string Rows(DataGridView g, params string[] cols)
        {
            return string.Join(";", g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", cols.Select(c => r.Cells[c].Value))));
        }

        [Fact]
        public void SessionIsCreatedRenamedAndDeleted()
        {
            fMain main = Shell.Start();
            try
            {
                Assert.Empty(Shell.Open(main, "G30", "PM"));
                ctlGrid grid = Shell.Tab<ctlGrid>(main, "Grid");
                Assert.Empty(Session(grid, "buttonNew", "North roof"));
                Assert.Equal("North roof", Shell.Find<ComboBox>(grid, "comboSession").Text);
                Assert.Empty(Session(grid, "buttonEdit", "South roof"));
                Assert.Equal("South roof", Shell.Find<ComboBox>(grid, "comboSession").Text);
                Assert.Equal(new[] { "Warning|Name?" }, Session(grid, "buttonNew", "  "));
                DataTable t = Shell.Query(Shell.PrjDb("G30"), "SELECT dscSessione, eliminated FROM tblSessioni");
                Assert.Equal("South roof|0", string.Join(";", t.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1])));
                // renamed to the other session's name, the renamed session stays loaded
                Assert.Empty(Session(grid, "buttonNew", "Dup"));
                long id = GlobalVar.IDloadSessione;
                Assert.Empty(Session(grid, "buttonEdit", "South roof"));
                Assert.Equal(id, GlobalVar.IDloadSessione);
                Session(grid, "buttonEdit", null);
                Assert.Equal("1", Shell.Query(Shell.PrjDb("G30"), "SELECT eliminated FROM tblSessioni WHERE idSessione = " + id).Rows[0][0].ToString());
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void StartPanStoresTheMeasurementsAtEachBearing()
        {
            fMain main = Shell.Start();
            try
            {
                ctlGrid grid = Shell.PanSession(main, "G31");
                string a = NextDegree(grid);
                Assert.Empty(Pan(grid));
                string b = NextDegree(grid);
                Assert.Empty(Pan(grid));
                DataTable t = Shell.Query(Shell.PrjDb("G31"), "SELECT tblEventi.angle, tblMisurazioni.lac, tblMisurazioni.mainch, tblMisurazioni.cp FROM tblEventi, tblMisurazioni "
                    + "WHERE tblMisurazioni.idEvento = tblEventi.idEvento AND tblMisurazioni.lac > 0 ORDER BY 1, 2");
                Assert.Equal(new[] { a + "|1001|3700|-55", a + "|1002|3712|-72", b + "|1001|3700|-55", b + "|1002|3712|-72" }.OrderBy(x => int.Parse(x.Split('|')[0])),
                    t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void PanoramaTableShowsChannelsLacsAndLevelsAndTheScreenshot()
        {
            fMain main = Shell.Start();
            try
            {
                ctlGrid grid = Shell.PanSession(main, "G32");
                Shell.Tab(main, "Setup");
                Shell.Find<CheckBox>(main, "chkAutomaticScreenShot").Checked = true;
                Shell.Tab(main, "Grid");
                string deg = NextDegree(grid);
                Assert.Empty(Pan(grid));
                DataGridView g = Shell.Find<DataGridView>(grid, "gridPAN");
                Assert.True(Shell.WaitFor(() => g.Rows.Count > 0));
                Assert.Equal("3700|1001|-55;3712|1002|-72", Rows(g, "CH", "LAC", "CP" + deg + "°"));
                // a click on the "MCCH,TCH" header raises nothing (its name holds the sort string's comma)
                System.Drawing.Rectangle m = g.GetCellDisplayRectangle(g.Columns["MCCH,TCH"].Index, -1, false);
                Assert.Null(Record.Exception(() => typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(g, new object[] { new MouseEventArgs(MouseButtons.Left, 1, m.X + 5, m.Y + 5, 0) })));
                System.Drawing.Rectangle h = g.GetCellDisplayRectangle(g.Columns["CP" + deg + "°"].Index, -1, false);
                Assert.Empty(Menu(g, new System.Drawing.Point(h.X + 5, h.Y + 5), "VIEW SCREENSHOT"));
                ImageViewer v = Application.OpenForms.OfType<ImageViewer>().Single();
                Assert.Equal(1024, Shell.All<PictureBox>(v).Single().Image.Width);
                v.Close();
                // a later image of a bearing that starts with the same digits is not this bearing's
                using (var b = new System.Drawing.Bitmap(8, 8))
                    b.Save((main._pDocuments + GlobalVar.ScreenshotPath).Replace("_deg" + deg + "_", "_deg" + deg + "0_"));
                Assert.Empty(Menu(g, new System.Drawing.Point(h.X + 5, h.Y + 5), "VIEW SCREENSHOT"));
                v = Application.OpenForms.OfType<ImageViewer>().Single();
                Assert.Equal(1024, Shell.All<PictureBox>(v).Single().Image.Width);
                v.Close();
                Assert.Empty(Menu(g, new System.Drawing.Point(h.X + 5, h.Bottom + 5), "FULL SPAN VIEW OFF"));
                Assert.True(g.Columns.Contains("MAINCH"));
            }
            finally { GlobalVar.AutomaticScreenshot = false; Shell.Stop(main); }
        }

        [Fact]
        public void BestServerShowsEachLacWithItsLevelAndDrillsDownToItsChannels()
        {
            fMain main = Shell.Start();
            try
            {
                Assert.Empty(Shell.Open(main, "G33", "IHC"));
                ctlGrid grid = Shell.Tab<ctlGrid>(main, "Grid");
                Shell.Tab(main, "Mappa");
                ctlMappa map = Shell.All<ctlMappa>(main).First();
                string plan = Path.Combine(Shell.Home, "G33-plan.png");
                using (var bmp = new System.Drawing.Bitmap(400, 300)) bmp.Save(plan, System.Drawing.Imaging.ImageFormat.Png);
                // New Session: a name and a floor plan picked in the file dialog, then Apply
                Form ed = null;
                Shell.Dialogs(() => Shell.Click(map, "buttonNew"), f =>
                {
                    if (f is EditProjectForm)
                    {
                        ed = f;
                        Shell.Find<TextBox>(f, "textBoxName").Text = "Hall";
                        f.BeginInvoke(new Action(() => Shell.Click(f, "buttonImage")));
                        return true;
                    }
                    Shell.All<ComboBox>(f).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = plan;
                    f.BeginInvoke(new Action(() => Shell.All<Button>(f).First(b => b.Text.Contains("Open")).PerformClick()));
                    ed.BeginInvoke(new Action(() => Shell.Click(ed, "buttonApply")));
                    return true;
                });
                PictureBox pic = Shell.Find<PictureBox>(map, "pictureBox1");
                List<string> seen = Shell.Dialogs(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(pic, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pic.Width / 2, pic.Height / 2, 0) }), f =>
                {
                    f.BeginInvoke(new Action(() => Shell.All<Button>(f).First(b => b.Text.Contains("Yes")).PerformClick()));
                    return true;
                });
                Assert.Equal(new[] { GlobalVar.appAndCompanyName + "|Create a new measure ?" }, seen);
                Assert.True(Shell.WaitFor(() => GlobalVar.IDlastEvento < 0, 60000));
                Shell.Tab(main, "Grid");
                DataGridView g = Shell.Find<DataGridView>(grid, "gridPAN");
                ComboBox mode = Shell.Find<ComboBox>(grid, "comboModeGrid");
                mode.SelectedIndex = 1;
                mode.SelectedIndex = 0;
                Assert.Equal("Best Server", mode.Text);
                Assert.Equal("1|-55|-72", Rows(g, "ID", "LAC 1001 (dBm)", "LAC 1002 (dBm)"));
                mode.SelectedIndex = 1;
                Assert.Equal("3700|-55|1001", Rows(g, "CH", "MaxCP", "LAC"));
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.Columns["LAC"].Index, 0) });
                Assert.Equal("Filtered by LAC 1001", Shell.Find<Label>(grid, "lblIHCEXP").Text);
                Assert.Equal("3700|-55|1001", Rows(g, "CH", "MaxCP", "LAC"));
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void SpectrumViewListsTheSessionLacsAndSetsTheScanList()
        {
            fMain main = Shell.Start();
            try
            {
                Assert.Empty(Shell.Open(main, "G34", "SV"));
                ctlGrid grid = Shell.Tab<ctlGrid>(main, "Grid");
                Assert.Empty(Session(grid, "buttonNew", "Lobby"));
                Shell.Tab(main, "Main");
                ctlMain spectrum = Shell.All<ctlMain>(main).First();
                Assert.Empty(Shell.Dialogs(() => Shell.Click(spectrum, "btnStartCP")));
                Assert.True(Shell.WaitFor(() => Shell.Find<Button>(spectrum, "btnStartCP").Text == "START CP", 60000));
                Assert.Equal("LAC: 2", Shell.Find<Label>(spectrum, "lblLac").Text);
                Shell.Tab(main, "Grid");
                DataGridView g = Shell.Find<DataGridView>(grid, "gridPAN");
                Assert.Equal("3700|1001|-55;3712|1002|-72", Rows(g, "CH", "LAC", "CP"));
                Shell.Find<RadioButton>(grid, "radiochkAll").Checked = true;
                Assert.Empty(Shell.Dialogs(() => Shell.Click(grid, "btnSetList")));
                Assert.Equal("3700 3712 ", GlobalVar.ListaSweepCH);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void GridExportsToCsvAndExcelHoldItsRows()
        {
            fMain main = Shell.Start();
            try
            {
                ctlGrid grid = Shell.PanSession(main, "G35");
                Assert.Empty(Pan(grid));
                DataGridView g = Shell.Find<DataGridView>(grid, "gridPAN");
                Assert.True(Shell.WaitFor(() => g.Rows.Count > 0));
                System.Drawing.Point at = g.GetCellDisplayRectangle(1, 0, false).Location + new System.Drawing.Size(5, 5);
                string csv = Path.Combine(Shell.Home, "G35.csv"), xlsx = Path.Combine(Shell.Home, "G35.xlsx");
                Assert.Equal(new[] { "Save As|" }, Menu(g, at, "EXPORT TO .csv", SaveAs(csv)));
                Assert.Equal(new[] { "Save As|" }, Menu(g, at, "EXPORT TO .xlsx", SaveAs(xlsx)));
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("\"1\",\"3700\",\"392512500\",\"10\",\"1001\"", lines[1]);
                Assert.StartsWith("\"2\",\"3712\",\"392812500\",\"10\",\"1002\"", lines[2]);
                using (var x = new OfficeOpenXml.ExcelPackage(new FileInfo(xlsx)))
                {
                    var ws = x.Workbook.Worksheets["Grid"];
                    Assert.Equal("3|CH|3700|1001|3712|1002", string.Join("|", ws.Dimension.End.Row, ws.Cells[1, 2].Text, ws.Cells[2, 2].Text, ws.Cells[2, 5].Text, ws.Cells[3, 2].Text, ws.Cells[3, 5].Text));
                }
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void SpectrumPointsCsvHoldsOneLinePerBearing()
        {
            fMain main = Shell.Start();
            try
            {
                ctlGrid grid = Shell.PanSession(main, "G36");
                string a = NextDegree(grid);
                Assert.Empty(Pan(grid));
                string b = NextDegree(grid);
                Assert.Empty(Pan(grid));
                DataGridView g = Shell.Find<DataGridView>(grid, "gridPAN");
                Assert.True(Shell.WaitFor(() => g.Rows.Count > 0));
                string csv = Path.Combine(Shell.Home, "G36.csv");
                Assert.Equal(new[] { "Save As|" }, Menu(g, g.GetCellDisplayRectangle(1, 0, false).Location + new System.Drawing.Size(5, 5), "EXPORT ALL SPECTRUM POINT", SaveAs(csv)));
                string[] lines = File.ReadAllLines(csv).Where(l => l != "").ToArray();
                Assert.Equal(new[] { "Angle", a, b }, lines.Select(l => l.Split(';')[0]));
                Assert.All(lines, l => Assert.Equal(2048 + 3, l.Split(';').Length));
            }
            finally { Shell.Stop(main); }
        }
    }
}
