using MainSolution;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DralaDex
{
    /// <summary>
    /// Collaudo (test) tab of the service mode. Its button opens the Service window (calibration,
    /// PLL, tuning table) and closes it again; while it is open fMain sends its messages there.
    /// When the window closes, fMain.CloseService resets OpenServiceForm and the button.
    /// </summary>
    public partial class ctlCollaudo : UserControl
    {
        /// <summary>
        /// Must be assigned before InitCollaudo.
        /// </summary>
        public fMain reffMain { get; set; }
        public bool OpenServiceForm = false;
        public Service ServiceForm;

        public ctlCollaudo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the device read at connection time and the button state.
        /// </summary>
        public void InitCollaudo()
        {
            DeviceInfoHwSmallClass dev = GlobalVar.DeviceInfoHwSmall;
            lblDevice.Text = dev.NameProduct + "  " + dev.Name + Environment.NewLine
                + "S/N: " + dev.SerialNumber + Environment.NewLine + dev.Company;
            BtnServiceChanged(OpenServiceForm);
        }

        public void BtnServiceChanged(bool open)
        {
            btnService.Text = open ? "Close Service" : "Open Service";
            btnService.BackColor = open ? Color.LightGreen : SystemColors.Control;
            btnService.Refresh();
        }

        /// <summary>
        /// Closing the window calls back fMain.CloseService, which resets the flag and the button.
        /// </summary>
        public void CloseFormService()
        {
            if (ServiceForm != null) ServiceForm.Close();
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            try
            {
                if (OpenServiceForm)
                {
                    CloseFormService();
                }
                else
                {
                    ServiceForm = new Service(reffMain.ServiceFormIntrf, GlobalVar.DeviceInfoHwSmall);
                    OpenServiceForm = true;
                    ServiceForm.Show(reffMain);
                    BtnServiceChanged(true);
                }
            }
            catch (Exception ex)
            {
                OpenServiceForm = false;
                BtnServiceChanged(false);
                reffMain.Log("ctlCollaudo (Service): " + ex.Message + "\n" + ex.StackTrace, "EXC");
            }
        }
    }
}
