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
    /// <summary>
    /// The program as a user drives it: started on the test run's HOME with a carrier list for
    /// the simulated receiver, then past the login the way ctlLogin goes when the licence is
    /// accepted (StartHWcommunucation, then InitControls). Dialogs are answered by a handler.
    /// </summary>
    internal static class Shell
    {
        internal const string Carriers =
            "DEVICE  OCTA RENSARA OC4T-000123 OCTA4TEK\n" +
            "GPS     45.4642 9.1900 122 9\n" +
            "CARRIER 392512500  -55  MCC=222 MNC=10 LA=1001 CC=5 NB=3712,3740\n" +
            "CARRIER 392812500  -72  MCC=222 MNC=10 LA=1002 CC=7 NB=3700\n" +
            "CARRIER 391000000  -60\n";

        /// <summary>The dialogs shown while the last Start went past the login.</summary>
        internal static List<string> StartDialogs;

        internal static string Home => Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        internal static string DbFolder => Path.Combine(Home, "RENSARA", "OCTA4TEK", "db");

        /// <summary>Starts fMain behind the licence; the carrier list goes to the receiver stand-in.</summary>
        internal static fMain Start(string carriers = Carriers)
        {
            string input = Path.Combine(Home, "receiver-input.txt");
            File.WriteAllText(input, carriers);
            // a user's HOME has a Desktop, where Mono's file dialogs open
            Directory.CreateDirectory(Path.Combine(Home, "Desktop"));
            Environment.SetEnvironmentVariable("DRALADEX_RECEIVER_INPUT", input);
            // the global settings of a fresh install, so no test sees another's presets
            if (Directory.Exists(DbFolder))
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Shell).Assembly.Location), "dbSettings.db"), Path.Combine(DbFolder, "dbSettings.db"), true);
            // as in a new process: GlobalVar's statics start from their initial values
            typeof(GlobalVar).TypeInitializer.Invoke(null, null);
            // and so does the simulated receiver, which the program loads into its process
            Type.GetType("Octa4TekDllInterface.SimReceiver, Octa4TekDllInterface").TypeInitializer.Invoke(null, null);
            fMain main = new fMain();
            Assert.Empty(Dialogs(() => { main.Show(); Pump(); }));
            string res = "";
            bool started = false;
            StartDialogs = Dialogs(() =>
            {
                started = main.StartHWcommunucation(GlobalVar.deviceSelected, ref res);
                main.InitControls(true);
                Pump();
            });
            Assert.True(started, res);
            return main;
        }

        /// <summary>Closes the program as its Exit button does and lets the close finish.</summary>
        internal static void Stop(fMain main)
        {
            if (!main.IsDisposed)
            {
                Dialogs(() => { main.Close(); Pump(); });
                main.Dispose();
            }
        }

        internal static void Pump(int n = 20)
        {
            for (int i = 0; i < n; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Waits, pumping the UI, until the condition holds or the time is over.</summary>
        internal static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Pump(2);
            }
            return true;
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        /// <summary>Every control of the type under root, depth first.</summary>
        internal static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (T k in All<T>(c)) yield return k;
            }
        }

        /// <summary>
        /// New Project on the Project tab: the first click unlocks the fields, the second creates
        /// the project from what was typed. Returns the dialogs shown.
        /// </summary>
        internal static List<string> NewProject(fMain main, string code, string name = "Survey")
        {
            ctlEditPrj prj = All<ctlEditPrj>(main).First();
            return Dialogs(() =>
            {
                Click(prj, "buttonNew");
                Find<TextBox>(prj, "textBoxCode").Text = code;
                Find<TextBox>(prj, "textBoxName").Text = name;
                Find<TextBox>(prj, "textBoxPlace").Text = "Milano";
                Find<TextBox>(prj, "textBoxCompany").Text = "RENSARA";
                Find<TextBox>(prj, "textBoxOperator").Text = "Anna";
                Find<TextBox>(prj, "textBoxNote").Text = "first floor";
                Click(prj, "buttonNew");
                Pump();
            });
        }

        /// <summary>PRJ, then the application's button, as a user opens it (after a new project when a code is given); returns the new project's dialogs.</summary>
        internal static List<string> Open(fMain main, string code, string app)
        {
            List<string> seen = code == null ? new List<string>() : NewProject(main, code);
            // GlobalVar.refApp outlives a test's fMain: the Project app first, so the click loads the tabs
            AppButton(main, "PRJ").PerformClick();
            AppButton(main, app).PerformClick();
            Pump();
            return seen;
        }

        /// <summary>The application's tab whose tag is given, selected as a click on it does.</summary>
        internal static void Tab(fMain main, string tag)
        {
            TabControl tabs = All<TabControl>(main).First(t => t.TabPages.Cast<TabPage>().Any(p => tag.Equals(p.Tag)));
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => tag.Equals(p.Tag));
            Pump();
        }

        internal static T Tab<T>(fMain main, string tag) where T : Control
        {
            Tab(main, tag);
            return All<T>(main).First();
        }

        /// <summary>PM in a new project (or the loaded one when code is null), a directional antenna "Yagi" added on the Setup tab and chosen, a session "Roof" made on the Grid tab.</summary>
        internal static ctlGrid PanSession(fMain main, string code)
        {
            if (code != null) Assert.Empty(NewProject(main, code));
            Open(main, null, "PM");
            Dialogs(() => Click(Tab<ctlSetup>(main, "Setup"), "buttonAddAnt"), f =>
            {
                f.BeginInvoke(new Action(() =>
                {
                    Find<TextBox>(f, "textBoxName").Text = "Yagi";
                    Find<RadioButton>(f, "radioDirectional").Checked = true;
                    Click(f, "buttonApply");
                }));
                return true;
            });
            ctlGrid grid = Tab<ctlGrid>(main, "Grid");
            Dialogs(() => Click(grid, "buttonNew"), f =>
            {
                f.BeginInvoke(new Action(() =>
                {
                    Find<TextBox>(f, "textBoxName").Text = "Roof";
                    Click(f, "buttonApply");
                }));
                return true;
            });
            ComboBox ant = Find<ComboBox>(grid, "comboAnt");
            ant.SelectedIndex = ant.FindStringExact("Yagi");
            return grid;
        }

        /// <summary>The file name of the project database made today for the code.</summary>
        internal static string PrjDb(string code)
        {
            return "octadb_" + code + "_" + DateTime.Now.ToString("ddMMyyyy") + ".db";
        }

        /// <summary>The query's rows from a database of the db folder (or at a full path).</summary>
        internal static DataTable Query(string db, string sql)
        {
            DataTable t = new DataTable();
            using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(DbFolder, db)))
            {
                c.Open();
                new System.Data.SQLite.SQLiteDataAdapter(sql, c).Fill(t);
            }
            return t;
        }

        internal static void Click(Control root, string name) { Find<Button>(root, name).PerformClick(); }

        internal static Button AppButton(fMain main, string code)
        {
            return Find<Panel>(main, "panelMnu").Controls.OfType<Button>().First(b => b.Tag.ToString() == code);
        }

        /// <summary>
        /// Runs the action; every modal dialog it opens is handed to the handler (when given, it may
        /// fill and click the dialog) or closed. Returns "caption|text" of each dialog.
        /// </summary>
        internal static List<string> Dialogs(Action action, Func<Form, bool> handler = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> done = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !done.Contains(f)).ToArray())
                    {
                        done.Add(f);
                        seen.Add(f.Text + "|" + MessageText(f));
                        try
                        {
                            if (handler == null || !handler(f))
                                f.Close();
                        }
                        catch (Exception ex)
                        {
                            // a dialog the handler can't answer is closed, so the test fails, not hangs
                            seen.Add("unanswered: " + ex.Message);
                            f.Close();
                        }
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            // closed dialogs are disposed here, while their owner lives, not by the finalizer
            foreach (Form f in done)
                f.Dispose();
            return seen;
        }

        // the text of a message box (Mono keeps it in a private field of its form)
        private static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return fi == null ? "" : (string)fi.GetValue(f);
        }
    }
}
