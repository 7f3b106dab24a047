using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MainSolution;
using Xunit;

namespace DralaDex.Tests
{
    /// <summary>The shell (jobs 1-4): login and licence, application switch, menu and exit, service mode.</summary>
    public class ShellTests
    {
        [Fact]
        public void ConnectWithNoCodeOpensActivationAndTheRefusingServerStoresNothing()
        {
            string bin = Path.GetDirectoryName(typeof(ShellTests).Assembly.Location);
            string server = Path.Combine(bin, "..", "..", "..", "..", "stubs", "LicenseServer", "bin", "Debug", "LicenseServer.exe");
            using (Process lic = Process.Start(new ProcessStartInfo("mono", "\"" + server + "\" \"" + typeof(ShellTests).Assembly.Location + ".config\"") { UseShellExecute = false }))
            using (fMain main = new fMain())
            {
                try
                {
                    System.Threading.Thread.Sleep(1500);
                    Shell.Dialogs(() => { main.Show(); Shell.Pump(); });
                    Control login = main.Controls.Find("uc_L", true).Single();
                    string answer = null;
                    var seen = Shell.Dialogs(() => Shell.Click(login, "btnStartOcta"), f =>
                    {
                        if (!(f is fLicense)) return false;
                        Shell.Find<TextBox>(f, "txtActivationCode").Text = "ABCD-1234";
                        f.BeginInvoke((Action)(() =>
                        {
                            Shell.Click(f, "btnActivate");
                            answer = Shell.Find<Label>(f, "lblAnswer").Text;
                            f.Close();
                        }));
                        return true;
                    });
                    Assert.StartsWith("Licence activation|", seen[0]);
                    Assert.Contains(seen, s => s.Contains("ERR___ Licence refused"));
                    Assert.StartsWith("ERR___", answer);
                    Assert.Equal("", GlobalVar.GetAppValue("activationCode", GlobalVar.eParamType.STRING, ""));
                    Assert.Empty(Shell.All<TabControl>(main));
                }
                finally
                {
                    if (!lic.HasExited) lic.Kill();
                    Shell.Dialogs(() => main.Close());
                }
            }
        }

        [Fact]
        public void EachApplicationShowsItsOwnTabsEachHoldingItsControl()
        {
            var expected = new System.Collections.Generic.Dictionary<string, string>
            {
                ["IHC"] = "Main Tetra Mappa Grid Report Setup",
                ["FM"] = "Main Analyze Mappa Grid Report Setup",
                ["PM"] = "Main Tetra Grid Diagram Report Setup",
                ["SV"] = "Main Tetra Analyze Grid Setup",
                ["PRJ"] = "Project",
            };
            var types = new System.Collections.Generic.Dictionary<string, Type>
            {
                ["Main"] = typeof(ctlMain), ["Tetra"] = typeof(ctlTetra), ["Mappa"] = typeof(ctlMappa),
                ["Grid"] = typeof(ctlGrid), ["Report"] = typeof(ctlReport), ["Setup"] = typeof(ctlSetup),
                ["Analyze"] = typeof(ctlAnalyze), ["Diagram"] = typeof(ctlPolar), ["Project"] = typeof(ctlEditPrj),
            };
            fMain main = Shell.Start();
            try
            {
                Shell.NewProject(main, "APP2");
                TabControl tabs = Shell.All<TabControl>(main).Single();
                foreach (var app in expected)
                {
                    Assert.Empty(Shell.Dialogs(() => { Shell.AppButton(main, app.Key).PerformClick(); Shell.Pump(); }));
                    Assert.Equal(app.Value, string.Join(" ", tabs.TabPages.Cast<TabPage>().Select(t => t.Tag)));
                    foreach (TabPage page in tabs.TabPages.Cast<TabPage>().ToArray())
                    {
                        Shell.Dialogs(() => { tabs.SelectedTab = page; Shell.Pump(); });
                        Assert.IsType(types[page.Tag.ToString()], page.Controls.Cast<Control>().Single());
                    }
                }
            }
            finally { Shell.Stop(main); }
        }

        [Fact]
        public void MenuWidthTogglesAndExitSavesIt()
        {
            fMain main = Shell.Start();
            Panel menu = Shell.Find<Panel>(main, "panelMnu");
            int start = menu.Width;
            Shell.Click(main, "btn_Mnu");
            Assert.Equal(start == 50 ? 148 : 50, menu.Width);
            Shell.Click(main, "btn_Mnu");
            Assert.Equal(start, menu.Width);
            Shell.Click(main, "btn_Mnu");
            Shell.Dialogs(() => { Shell.Click(main, "btn_Esci"); Shell.Pump(); });
            Assert.True(main.IsDisposed || !main.Visible);
            Assert.Equal(menu.Width.ToString(), GlobalVar.GetAppValue("panelMnuSize", GlobalVar.eParamType.STRING, ""));
            Shell.Stop(main);
        }

        [Fact]
        public void ServiceModeFromSrv01ShowsTheDebugConsole()
        {
            string srv = Path.Combine(Shell.Home, "RENSARA", "OCTA4TEK", "Srv01.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(srv));
            SetServiceStatus(srv, "<SERVICE_MODE_PASSWORD>");
            fMain main = null;
            try
            {
                main = Shell.Start();
                Assert.True(GlobalVar.ServiceMode);
                CheckBox debug = Shell.Find<CheckBox>(main, "chkDebug");
                Assert.True(debug.Visible && debug.Checked);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is fDebug && f.Visible);
            }
            finally
            {
                if (main != null) Shell.Stop(main);
                SetServiceStatus(srv, "None");
                GlobalVar.ServiceMode = false;
            }
        }

        private static void SetServiceStatus(string path, string value)
        {
            Xmlconfig cfg = new Xmlconfig(path, true);
            cfg.Settings["ServiceStatus"].Value = value;
            cfg.Save(path);
        }
    }
}
