using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataAccessLayer;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The Project tab (jobs 5-8), driven through fMain behind the licence.</summary>
    public class ProjectTests
    {
        private static string PrjFile(string code)
        {
            return Path.Combine(Shell.DbFolder, "octadb_" + code + "_" + DateTime.Now.ToString("ddMMyyyy") + ".db");
        }

        [Fact]
        public void NewProjectCreatesItsDatabaseAndKeepsTheWindowOpen()
        {
            fMain main = Shell.Start();
            try
            {
                Assert.Empty(Shell.NewProject(main, "NEW5", "Tower survey"));
                Assert.True(File.Exists(PrjFile("NEW5")));
                DataTable t = new DataTable();
                using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + PrjFile("NEW5")))
                {
                    c.Open();
                    new System.Data.SQLite.SQLiteDataAdapter("SELECT * FROM tblProgetti", c).Fill(t);
                }
                Assert.Equal("Tower survey", t.Rows[0]["dscProgetto"].ToString());
                Assert.False(main.IsDisposed);
                Assert.Contains(Shell.Find<Panel>(main, "panelMnu").Controls.OfType<Button>(), b => b.Tag.ToString() == "IHC" && b.Enabled);
            }
            finally { Shell.Stop(main); }
        }
    }
}
