using MainSolution;
using Octa4TekDllInterface;
using System;
using System.Windows.Forms;

namespace DralaDex
{
    /// <summary>
    /// First-run activation dialog, opened by ctlLogin when no activationCode is stored.
    /// The code typed in is sent with the machine fingerprint to the licence web service; it is
    /// stored only when the service acknowledges it and the acknowledgment passes the openSSL check.
    /// </summary>
    public partial class fLicense : Form
    {
        // local parameters
        string strLog;

        public fMain reffMain { get; set; }
        public ctlLogin ctlFather { get; set; }

        public fLicense()
        {
            InitializeComponent();
        }

        private void fLicense_Load(object sender, EventArgs e)
        {
            btnCancel.Text = reffMain.Traduci("Cancel", "btn_0109");
            this.ActiveControl = txtActivationCode;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string actCode = txtActivationCode.Text.Trim();
            if (actCode == "") return;

            lblAnswer.Text = reffMain.Traduci("Wait", "msg_0007");
            lblAnswer.Refresh();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // same fingerprint as the check of the Connect button, with the code typed in
                ctlFather.getInfo(actCode);

                WSEvrivexLicense.WSEvrivexLicenseSoapClient ws =
                    new WSEvrivexLicense.WSEvrivexLicenseSoapClient();
                string res = ws.Ack(ctlLogin.infoComputer.CPUID,
                                    ctlLogin.infoComputer.DSN,
                                    ctlLogin.infoComputer.mac,
                                    ctlLogin.infoComputer.model,
                                    ctlLogin.infoComputer.sn,
                                    ctlLogin.infoComputer.hash,
                                    ctlLogin.infoComputer.sw,
                                    ctlLogin.infoComputer.actcode,
                                    ctlLogin.infoComputer.pcname);

                // "ERR___..." is the refusal text of the server: shown as it is, nothing stored
                if (res.StartsWith("ERR___"))
                {
                    lblAnswer.Text = res;
                    MessageBox.Show(res);
                }
                else
                {
                    // the hex acknowledgment must pass the openSSL check, as on every Connect
                    byte[] messByte = ctlLogin.StringToByteArray(res);
                    int levelMess = 0;
                    if (openSSLDllInterfaceClass.IAcknowledgement(ref messByte, ref levelMess) == 1)
                    {
                        GlobalVar.SetAppValue("activationCode", actCode);
                        GlobalVar.activationCode = actCode;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        lblAnswer.Text = "Activation refused";
                        MessageBox.Show(lblAnswer.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                lblAnswer.Text = "";
                MessageBox.Show("ERR_C_100");
                strLog = Name + " -> btnActivate_Click: " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strLog, "EXC");
            }
            Cursor.Current = Cursors.Default;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
