using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MainSolution;
using Xunit;

// Windows Forms under Mono wants one UI thread: the test classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DralaDex.Tests
{
    public class ProgramStartTests
    {
        [Fact]
        public void StartsOnAFreshHomeAndListsTheSimulatedReceiver()
        {
            // build.sh runs the tests with HOME set to a fresh temp folder
            // a first run: no program tree yet (other tests may have made one on this HOME)
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (Directory.Exists(Path.Combine(home, "RENSARA")))
                Directory.Delete(Path.Combine(home, "RENSARA"), true);
            typeof(GlobalVar).TypeInitializer.Invoke(null, null);
            using (var main = new fMain())
            {
                // no error box while it starts
                Assert.Empty(MainSolutionTests.RunClosingMessageBoxes(() =>
                {
                    main.Show();
                    for (int i = 0; i < 20; i++) Application.DoEvents();
                }));

                Assert.True(File.Exists(Path.Combine(home, "RENSARA", "OCTA4TEK", "db", "dbSettings.db")));
                Assert.True(File.Exists(Path.Combine(home, "RENSARA", "OCTA4TEK", "db", "Default", "octadb.db")));
                var login = main.Controls.Find("uc_L", true).Single();
                var list = login.Controls.OfType<ListBox>().Single();
                Assert.Single(GlobalVar.DevicesFound);
                Assert.Contains(list.Items.Cast<object>(), i => i.ToString().Contains("OCTA (SN "));
                main.Close();
            }
        }

        [Fact]
        public void AnUpgradeScriptThatRollsBackStopsTheLaterScripts()
        {
            fMain main = Shell.Start();
            try { Assert.Empty(Shell.NewProject(main, "UPG37")); }
            finally { Shell.Stop(main); }
            Shell.Query(Shell.PrjDb("UPG37"), "UPDATE tblSysConfigurazioni SET valore = '1.23' WHERE Proprieta = 'VersioneDB'");
            string dir = Path.Combine(Application.StartupPath, "Script");
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "001024_a.sql"), "CREATE TABLE tblUpg24 (x INTEGER);\nGO\nINSERT INTO tblNoSuchTable VALUES (1);\n");
                File.WriteAllText(Path.Combine(dir, "001025_b.sql"), "CREATE TABLE tblUpg25 (x INTEGER);\n");
                Shell.Stop(Shell.Start());
                Assert.Equal("1.23", Shell.Query(Shell.PrjDb("UPG37"), "SELECT valore FROM tblSysConfigurazioni WHERE Proprieta = 'VersioneDB'").Rows[0][0]);
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
