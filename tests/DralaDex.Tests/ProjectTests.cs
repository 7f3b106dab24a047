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
        [Fact]
        public void NewProjectCreatesItsDatabaseAndKeepsTheWindowOpen()
        {
            fMain main = Shell.Start();
            try
            {
                Assert.Empty(Shell.NewProject(main, "NEW5", "Tower survey"));
                Assert.True(File.Exists(Path.Combine(Shell.DbFolder, Shell.PrjDb("NEW5"))));
                DataTable t = Shell.Query(Shell.PrjDb("NEW5"), "SELECT * FROM tblProgetti");
                Assert.Equal("Tower survey", t.Rows[0]["dscProgetto"].ToString());
                Assert.False(main.IsDisposed);
                Assert.Contains(Shell.Find<Panel>(main, "panelMnu").Controls.OfType<Button>(), b => b.Tag.ToString() == "IHC" && b.Enabled);
            }
            finally { Shell.Stop(main); }
        }

        private static void Select(ComboBox combo, string name)
        {
            combo.SelectedIndex = Enumerable.Range(0, combo.Items.Count).First(i => combo.GetItemText(combo.Items[i]) == name);
            Shell.Pump();
        }

        [Fact]
        public void SelectingAnotherProjectLoadsItsFields()
        {
            fMain main = Shell.Start();
            try
            {
                Shell.NewProject(main, "SEL6A", "Alpha six");
                Shell.NewProject(main, "SEL6B", "Beta six");
                ctlEditPrj prj = Shell.All<ctlEditPrj>(main).First();
                Assert.Empty(Shell.Dialogs(() => Select(Shell.Find<ComboBox>(prj, "comboPrj"), "Alpha six")));
                Assert.Equal("SEL6A", Shell.Find<TextBox>(prj, "textBoxCode").Text);
                Assert.Equal("Alpha six", Shell.Find<TextBox>(prj, "textBoxName").Text);
                Assert.Equal("Milano", Shell.Find<TextBox>(prj, "textBoxPlace").Text);
                Assert.Equal("Alpha six", GlobalVar.prj_name);
                Assert.Contains("Alpha six", Shell.Find<Label>(main, "lbPrjName").Text);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void EditAndSaveUpdatesTheProjectRow()
        {
            fMain main = Shell.Start();
            try
            {
                Shell.NewProject(main, "EDIT7", "Before");
                ctlEditPrj prj = Shell.All<ctlEditPrj>(main).First();
                Assert.Empty(Shell.Dialogs(() =>
                {
                    Shell.Click(prj, "buttonApply");
                    Shell.Find<TextBox>(prj, "textBoxName").Text = "After";
                    Shell.Find<TextBox>(prj, "textBoxNote").Text = "second floor";
                    Shell.Click(prj, "buttonApply");
                }));
                DataRow row = Shell.Query(Shell.PrjDb("EDIT7"), "SELECT * FROM tblProgetti").Rows.Cast<DataRow>().Single();
                Assert.Equal("After", row["dscProgetto"]);
                Assert.Equal("second floor", row["note"]);
                Assert.Equal("Milano", row["luogo"]);
                Assert.Contains("After", Shell.Find<Label>(main, "lbPrjName").Text);
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void DeleteMovesTheFileAndNoProjectSelectedIsRefused()
        {
            fMain main = Shell.Start();
            try
            {
                Shell.NewProject(main, "KEEP8", "Kept eight");
                Shell.NewProject(main, "DEL8", "Gone eight");
                ctlEditPrj prj = Shell.All<ctlEditPrj>(main).First();
                var asked = Shell.Dialogs(() => Shell.Click(prj, "buttonDelete"), f =>
                {
                    f.DialogResult = DialogResult.Yes;
                    return true;
                });
                Assert.Contains("DEL8", asked.Single());
                Assert.False(File.Exists(Path.Combine(Shell.DbFolder, Shell.PrjDb("DEL8"))));
                Assert.True(File.Exists(Path.Combine(Shell.DbFolder, "DeletePrj", Path.GetFileName(Path.Combine(Shell.DbFolder, Shell.PrjDb("DEL8"))))));
                Assert.DoesNotContain(GlobalVar.DBlist, d => d._codePrj == "DEL8");
                Assert.DoesNotContain("Gone eight", Shell.Find<Label>(main, "lbPrjName").Text);

                var refused = Shell.Dialogs(() =>
                {
                    Select(Shell.Find<ComboBox>(prj, "comboPrj"), "Kept eight");
                    Select(Shell.Find<ComboBox>(prj, "comboPrj"), "- SELECT -");
                    Shell.Click(prj, "buttonDelete");
                });
                Assert.Equal("Warning|No Project selected", refused.Single());
                Assert.False(Shell.AppButton(main, "IHC").Enabled);

                // the database before one that holds two projects is deleted: each keeps its own entry
                Shell.NewProject(main, "TWO8", "Two eight");
                Shell.Query(Shell.PrjDb("TWO8"), "INSERT INTO tblProgetti(dscProgetto) VALUES ('Three eight')");
                Select(Shell.Find<ComboBox>(prj, "comboPrj"), "Kept eight");
                Shell.Dialogs(() => Shell.Click(prj, "buttonDelete"), f => { f.DialogResult = DialogResult.Yes; return true; });
                Select(Shell.Find<ComboBox>(prj, "comboPrj"), "Three eight");
                Assert.Equal("Three eight", Shell.Find<TextBox>(prj, "textBoxName").Text);
            }
            finally { Shell.Stop(main); }
        }
    }
}
