using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The Map, Diagram and Report tabs (jobs 37-40), driven through fMain behind the licence.</summary>
    public class MapReportTests
    {
        [Fact]
        public void MapClickMeasuresTheCarriersAtTheClickedPoint()
        {
            fMain main = Shell.Start();
            try
            {
                ctlMappa map = MapSession(main, "M37", out var seen);
                Assert.Contains("Warning|Name?", seen);
                Measure(map, 200, 150);
                DataTable ev = Shell.Query(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT PointLoc_X, PointLoc_Y FROM tblEventi WHERE eliminated = 0");
                Assert.Single(ev.Rows);
                Assert.InRange(Convert.ToInt32(ev.Rows[0][0]), 198, 202);
                Assert.InRange(Convert.ToInt32(ev.Rows[0][1]), 148, 152);
                DataTable cells = Shell.Query(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT frequency, lac, cp FROM tblMisurazioni WHERE lac > 0 ORDER BY frequency");
                Assert.Equal("392512500 1001 -55;392812500 1002 -72", string.Join(";", cells.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2])));
                Assert.Equal(1, Shell.Find<DataGridView>(map, "mapGrid").Rows.Count);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void MovedLabelMarkerSizeAndDeletedPointAreDrawnStoredAndExported()
        {
            fMain main = Shell.Start();
            try
            {
                ctlMappa map = MapSession(main, "M38", out _);
                Shell.Find<NumericUpDown>(map, "numMarkerMapSize").Value = 16;
                Measure(map, 100, 150);
                Measure(map, 300, 150);
                DataGridView grid = Shell.Find<DataGridView>(map, "mapGrid");
                Func<int, DataGridViewRow> row = x => grid.Rows.Cast<DataGridViewRow>().First(r => Math.Abs(Convert.ToInt32(r.Cells["PointLoc_X"].Value) - x) <= 2);
                long moved = Convert.ToInt64(row(300).Cells["idEvento"].Value), deleted = Convert.ToInt64(row(100).Cells["idEvento"].Value);
                GridMenu(map, row(300), "Move Point Info", f =>
                {
                    Shell.Find<RadioButton>(f, "radioL").Checked = true;
                    Shell.Click(f, "buttonApply");
                    return true;
                });
                GridMenu(map, row(100), "Delete Row", Yes);
                Assert.Equal("4", Shell.Query(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT LblPositionMap FROM tblEventi WHERE idEvento = " + moved).Rows[0][0].ToString());
                Assert.Equal(1L, Shell.Query(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT eliminated FROM tblEventi WHERE idEvento = " + deleted).Rows[0][0]);

                // the marker 16 px wide, its label left of it, the deleted point gone
                Bitmap shown = (Bitmap)Shell.Find<PictureBox>(map, "pictureBox1").Image;
                Func<int, int, int, int, int> dark = (x0, y0, x1, y1) => Enumerable.Range(x0, x1 - x0).Sum(x => Enumerable.Range(y0, y1 - y0).Count(y => shown.GetPixel(x, y).GetBrightness() < 0.3));
                Assert.NotEqual(Color.White.ToArgb(), shown.GetPixel(300, 150).ToArgb());
                Assert.Equal(Color.White.ToArgb(), shown.GetPixel(312, 150).ToArgb());
                Assert.True(dark(230, 135, 290, 170) > 10, "no label left of the point");
                Assert.Equal(0, dark(310, 130, 380, 175));
                Assert.Equal(Color.White.ToArgb(), shown.GetPixel(100, 150).ToArgb());

                string export = Path.Combine(Home, "M38-map.jpg");
                Shell.Dialogs(() => Shell.Click(map, "btnExportImage"), f => FileDialog(f, export));
                using (Image img = Image.FromFile(export))
                    Assert.Equal(new Size(400, 300), img.Size);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void PanoramaWithDirectionalAntennaAndOmniReferenceFillsTheDiagram()
        {
            fMain main = Shell.Start();
            try
            {
                ctlGrid grid = Shell.PanSession(main, "P39");
                Pan(main, grid, "Omni0dB", 0);
                Pan(main, grid, "Yagi", 1);
                Shell.Tab(main, "Diagram");
                DataTable diagram = (DataTable)Shell.Find<DataGridView>(Shell.All<ctlPolar>(main).First(), "gridDiagram").DataSource;
                string deg = "CP" + GlobalVar.CP_Deg.UiVal + "°";
                Assert.Equal("3700 1001 -55 -55;3712 1002 -72 -72", string.Join(";", diagram.Rows.Cast<DataRow>().Select(r => r["CH"] + " " + r["LAC"] + " " + r["Omni"] + " " + r[deg])));
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void IhcAndPanoramaReportsListTheMeasurementsWithTheirImages()
        {
            fMain main = Shell.Start();
            try
            {
                string temp = Path.Combine(Home, "RENSARA", "OCTA4TEK", "Temp");
                ctlMappa map = MapSession(main, "R40", out _);
                foreach (int x in new[] { 100, 200, 300 }) Measure(map, x, 150);
                DataGridView pts = Shell.Find<DataGridView>(map, "mapGrid");
                GridMenu(map, pts.Rows[1], "Delete Row", Yes);
                // the reports number the points as the map labels them
                string ids = string.Join(";", pts.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ID"].Value));
                Func<string, string, string> nums = (text, at) => string.Join(";", Regex.Matches(text, at).Cast<Match>().Select(m => m.Groups[1].Value));
                Shell.Tab(main, "Grid");
                ComboBox mode = Shell.Find<ComboBox>(Shell.All<ctlGrid>(main).First(), "comboModeGrid");
                mode.SelectedIndex = mode.FindStringExact("Best Channel Power");
                Assert.Equal(ids, nums(Report(main, r => { }), @"\n(\d+) \| 3925"));
                Shell.Tab(main, "Grid");
                mode.SelectedIndex = mode.FindStringExact("Best Server");
                string photo = Path.Combine(Home, "R40-photo.jpg");
                using (Bitmap b = new Bitmap(800, 600)) b.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
                string report = Report(main, r => Shell.Dialogs(() => Shell.Click(r, "btSetImageIHC"), f => FileDialog(f, photo)));
                Assert.Equal(ids, nums(report, @"\n1 \| (\d+) \| 1001;"));
                // the LAC list of the point: its two LACs and placeholders up to ten columns
                Assert.Contains("| 1001;1002;" + string.Concat(Enumerable.Repeat("-120.0;", 8)) + " | -55;-72;", report);
                Assert.Equal(700, Image.FromFile(Path.Combine(temp, "R40-plan.png")).Width);
                Assert.Equal(500, Image.FromFile(Path.Combine(temp, "Survey", "Floor 1", "R40-photo.jpg")).Width);

                ctlGrid grid = Shell.PanSession(main, null);
                Pan(main, grid, "Omni0dB", 0);
                Pan(main, grid, "Yagi", 1);
                report = Report(main, r => { });
                Assert.Contains("| 392512500 | 10 | 1001 | 3700 |", report);
                Assert.Contains("| 392812500 | 10 | 1002 | 3712 |", report);
                Assert.Equal(640, Image.FromFile(Path.Combine(temp, "2temp.png")).Width);
                // the polar list and image of this session, whose Diagram was not opened
                Assert.Contains(" | 1001;1002;", report);
                using (Bitmap p = new Bitmap(Path.Combine(temp, "2temp.png")))
                    Assert.Contains(Enumerable.Range(0, p.Width * p.Height).Select(i => p.GetPixel(i % p.Width, i / p.Width)), c => c.R != c.B);
                // a session chosen on the Grid tab heads its report
                Pan(main, Shell.PanSession(main, null), "Omni0dB", 0);
                Shell.Tab(main, "Grid");
                Shell.Find<ComboBox>(Shell.All<ctlGrid>(main).First(), "comboSession").SelectedIndex = 1;
                Assert.Contains("\n1 | 2 | " + temp, Report(main, r => { }));
            }
            finally { Shell.Stop(main); }
        }

        // ---- helpers ----

        /// <summary>The Report tab: the action on it, then Generate; returns what the viewer shows.</summary>
        private static string Report(fMain main, Action<ctlReport> before)
        {
            Shell.Tab(main, "Report");
            ctlReport r = Shell.All<ctlReport>(main).First();
            before(r);
            Assert.Empty(Shell.Dialogs(() => Shell.Click(r, "btnEsegui")));
            return Shell.All<TextBox>(r).First(t => t.Multiline).Text;
        }

        /// <summary>Chooses the antenna on the Grid tab, steps the bearing, then START PAN and waits for the scan.</summary>
        private static void Pan(fMain main, ctlGrid grid, string antenna, int steps)
        {
            ComboBox ant = Shell.Find<ComboBox>(grid, "comboAnt");
            ant.SelectedIndex = ant.FindStringExact(antenna);
            for (int i = 0; i < steps; i++)
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Shell.Find<Button>(grid, "btn_NextDeg"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Assert.Empty(Shell.Dialogs(() =>
            {
                Shell.Click(grid, "btnStartPan");
                Assert.True(Shell.WaitFor(() => GlobalVar.IDlastEvento == -1, 60000));
            }));
            Shell.Pump();
        }

        /// <summary>A right click on the row of the map grid, then the item of the menu it opens.</summary>
        private static void GridMenu(ctlMappa map, DataGridViewRow row, string item, Func<Form, bool> handler)
        {
            const BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            DataGridView grid = Shell.Find<DataGridView>(map, "mapGrid");
            Rectangle cell = grid.GetCellDisplayRectangle(0, row.Index, false);
            MenuItem picked = null;
            // the menu runs its own loop until closed: pick the item by its text and close it
            Action pick = () =>
            {
                object tracker = typeof(Control).GetProperty("ActiveTracker", all).GetValue(map.FindForm());
                if (tracker == null || picked != null) return;
                Menu menu = (Menu)tracker.GetType().GetField("TopMenu", all).GetValue(tracker);
                picked = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == item);
                tracker.GetType().GetMethod("Deactivate", all).Invoke(tracker, null);
            };
            var poll = new System.Threading.Thread(() =>
            {
                for (int i = 0; i < 100 && picked == null; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    map.BeginInvoke(pick);
                }
            });
            poll.Start();
            typeof(Control).GetMethod("OnMouseClick", all)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 5, cell.Y + 5, 0) });
            poll.Join();
            Shell.Dialogs(() => { picked.PerformClick(); Shell.Pump(); }, handler);
        }

        private static string Home => Shell.Home;

        /// <summary>IHC project and a map session made on the Map tab with a floor plan the test draws.</summary>
        private static ctlMappa MapSession(fMain main, string code, out System.Collections.Generic.List<string> seen)
        {
            Assert.Empty(Shell.NewProject(main, code));
            Shell.Open(main, null, "IHC");
            string plan = Path.Combine(Home, code + "-plan.png");
            using (Bitmap b = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.White);
                b.Save(plan, System.Drawing.Imaging.ImageFormat.Png);
            }
            Shell.Tab(main, "Mappa");
            ctlMappa map = Shell.All<ctlMappa>(main).First();
            seen = Shell.Dialogs(() => Shell.Click(map, "buttonNew"), f =>
            {
                if (f is EditProjectForm)
                {
                    f.BeginInvoke(new Action(() =>
                    {
                        Shell.Click(f, "buttonApply"); // empty name: refused
                        Shell.Find<TextBox>(f, "textBoxName").Text = "Floor 1";
                        Shell.Click(f, "buttonImage");
                        Shell.Click(f, "buttonApply");
                    }));
                    return true;
                }
                return FileDialog(f, plan);
            });
            return map;
        }

        /// <summary>Answers Yes to a question; false for any other dialog.</summary>
        private static bool Yes(Form f)
        {
            Button yes = Shell.All<Button>(f).FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
            yes?.PerformClick();
            return yes != null;
        }

        /// <summary>Fills a file dialog's name and presses Open/Save; false for any other dialog.</summary>
        private static bool FileDialog(Form f, string path)
        {
            Button ok = Shell.All<Button>(f).FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
            if (ok == null) return false;
            Shell.All<ComboBox>(f).Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
            ok.PerformClick();
            return true;
        }

        /// <summary>A left click on the map at image pixel (x, y) (the map shows unzoomed), then waits for the scan.</summary>
        private static void Measure(ctlMappa map, int x, int y)
        {
            PictureBox pb = Shell.Find<PictureBox>(map, "pictureBox1");
            Point at = ImageToControl(pb, x, y);
            Shell.Dialogs(() =>
            {
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(pb, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
                Assert.True(Shell.WaitFor(() => GlobalVar.IDlastEvento == -1, 60000));
            }, Yes);
        }

        // pictureBox1 shows the image zoomed to fit: the inverse of the control's own conversion
        private static Point ImageToControl(PictureBox pb, int x, int y)
        {
            Size img = pb.Image.Size, box = pb.Size;
            float k = Math.Min((float)box.Width / img.Width, (float)box.Height / img.Height);
            float ox = (box.Width - img.Width * k) / 2, oy = (box.Height - img.Height * k) / 2;
            return new Point((int)Math.Round(ox + x * k), (int)Math.Round(oy + y * k));
        }

        [Fact]
        public void MapZoomedTo50PercentTakesAClickNearTheImageEdge()
        {
            fMain main = Shell.Start();
            try
            {
                ctlMappa map = MapSession(main, "M41", out _);
                ComboBox zoom = Shell.Find<ComboBox>(map, "combozoom");
                zoom.SelectedIndex = zoom.FindStringExact("50%");
                Measure(map, 100, 150);     // the redraw after it shows the map at 200x150
                Measure(map, 150, 75);      // plan pixel (300, 150)
                DataTable ev = Shell.Query(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT PointLoc_X FROM tblEventi WHERE eliminated = 0 ORDER BY idEvento");
                Assert.Equal(2, ev.Rows.Count);
                Assert.InRange(Convert.ToInt32(ev.Rows[1][0]), 296, 304);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void ALacAbove32767IsKeptInTheDiagramAndThePanoramaReport()
        {
            fMain main = Shell.Start(Shell.Carriers.Replace("LA=1002", "LA=40002"));
            try
            {
                Pan(main, Shell.PanSession(main, "LP37"), "Omni0dB", 0);
                Shell.Tab(main, "Diagram");
                DataTable diagram = (DataTable)Shell.Find<DataGridView>(Shell.All<ctlPolar>(main).First(), "gridDiagram").DataSource;
                Assert.Equal("1001;40002", string.Join(";", diagram.Rows.Cast<DataRow>().Select(r => r["LAC"])));
                Assert.Contains("| 392812500 | 10 | 40002 | 3712 |", Report(main, r => { }));
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void ALacAbove32767IsListedInTheIhcReport()
        {
            fMain main = Shell.Start(Shell.Carriers.Replace("LA=1002", "LA=40002"));
            try
            {
                Measure(MapSession(main, "LI37", out _), 200, 150);
                Shell.Tab(main, "Grid");
                ComboBox mode = Shell.Find<ComboBox>(Shell.All<ctlGrid>(main).First(), "comboModeGrid");
                mode.SelectedIndex = mode.FindStringExact("Best Server");
                Assert.Contains("| 1001;40002;", Report(main, r => { }));
            }
            finally { Shell.Stop(main); }
        }
    }
}
