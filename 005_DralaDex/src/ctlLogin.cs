/*
 * Lists the detected hardware devices and lets the user connect to one, either through a first-run
 * license form or through an online license check. The check collects machine and device
 * identifiers into the shared static fields of infoComputer, sends them to a SOAP service, and
 * converts the hex reply to bytes. The native acknowledgement routine then validates those bytes,
 * and only on success does the main form start hardware communication and build its controls. A
 * demo handler can instead start without hardware. The main form must be assigned to reffMain
 * before InitControl or any handler runs.
 */
using MainSolution;
using Octa4TekDllInterface;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace DralaDex
{
    public  class ctlLogin : System.Windows.Forms.UserControl
	{
		// local parameters
		fLicense f;
		/// <summary>
		/// Holds the most recent exception text before it is passed to the main form's log.
		/// </summary>
		string	strLog;

		// controls
		private System.Windows.Forms.Button btnStartOcta;
		private System.Windows.Forms.ListBox listHW;
		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.Button btndemo;

		// reffMain
		private fMain reffMain_;
		public fMain reffMain
		{
			get { return reffMain_; }
			set { reffMain_ = value; }
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		// constructor
		public ctlLogin()
		{
			// call the component designer generated method
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the device list from GlobalVar.DevicesFound, so the list index matches the
		/// DevicesFound index that button1_Click stores as deviceSelected. The demo button stays
		/// hidden in both branches.
		/// </summary>
		public void InitControl() {
			listHW.Items.Clear();
			btnStartOcta.Text= reffMain.Traduci("Connect", "msg_0008");

			// With no devices the list shows only a message row, and the connect button is hidden
			// so that row can never be selected as a device.
			if (GlobalVar.DevicesFound.Count == 0 ) {
				listHW.Items.Add(reffMain.Traduci("No TEK hardware found", "msg_0102") + "!");
				btndemo.Visible=false;
				btnStartOcta.Visible=false;
			}else
			{
				foreach (DeviceInfoHwClass dh in GlobalVar.DevicesFound) {
					listHW.Items.Add(dh.Company +": "+ dh.Name + " (SN " + dh.SerialNumber + ")");
				}	
				btnStartOcta.Visible = true;
				btndemo.Visible=false;
			}

		}
		
		/// <summary>
		/// Connect handler. If no row is selected it falls back to the first device.
		/// </summary>
		void button1_Click(object sender, EventArgs e)
		{
			if (listHW.SelectedIndex<0) listHW.SelectedIndex = 0;
			GlobalVar.deviceSelected=listHW.SelectedIndex;

			// check if it's a first run
			GlobalVar.activationCode = GlobalVar.GetAppValue("activationCode", GlobalVar.eParamType.STRING, "");
			// An empty stored activation code is treated as a first run and shows the license form
			// modally. The online check is skipped on this path.
			if (GlobalVar.activationCode == "")
			{
				// open the license form
				if ((Application.OpenForms["fLicense"] as fLicense) == null)
				{
					f = new fLicense();
					f.reffMain = this.reffMain;
					f.ctlFather = this;
					f.ShowDialog();
				}
			}else
			{
				//init device list
                try
                {
                    // getInfo must run first because OCTA4TEK_testLicense reads the infoComputer
                    // fields it fills. Exceptions from either call are discarded here.
                    getInfo(GlobalVar.activationCode);
                    OCTA4TEK_testLicense();
                }
                catch
                {

                }

            }
		}

		/// <summary>
		/// Clears GlobalVar.UseHW and passes -1 as the device index, so communication is started
		/// without a selected device. Any message returned in res is shown in the wait label.
		/// </summary>
		private void btndemo_Click(object sender, EventArgs e)  // open without HW, only demo
		{
			labelWait.Text = reffMain.Traduci("Wait", "msg_0007");
			labelWait.Refresh();
			// disable hw
			string res="";
			GlobalVar.UseHW = false;
			if (!reffMain.StartHWcommunucation(-1, ref res)) { labelWait.Text = res; }

			reffMain.InitControls(true);
		}

		/// <summary>
		/// Lets other code show the "Configuring Hardware" text. Refresh repaints the label
		/// immediately, before the caller's blocking work.
		/// </summary>
		public void setLabel()
		{
			labelWait.Text = reffMain.Traduci("Configuring Hardware", "msg_0006");
			labelWait.Refresh();
		}

		#region OCTA4TEK LICENSING
		// -------------------------------------------------------------------
        private void OCTA4TEK_testLicense()
        {
			// TEK HW ACKNOWLEDGMENT

			try
            {
				// WS call
                WSEvrivexLicense.WSEvrivexLicenseSoapClient test =
                    new WSEvrivexLicense.WSEvrivexLicenseSoapClient();

                // The wait cursor covers the service round trip and is reset to the default after
                // the try block, whether or not an exception occurred.
                Cursor.Current = Cursors.WaitCursor;
                //  description:
                // 			this method is used to get the acknowledgment from the server
                // 			return a byte array that is acknowledged by the C dll
                string res = test.Ack(infoComputer.CPUID,
                                                        infoComputer.DSN,
                                                        infoComputer.mac,
                                                        infoComputer.model,
                                                        infoComputer.sn,
                                                        infoComputer.hash,
                                                        infoComputer.sw,
                                                        infoComputer.actcode,
                                                        infoComputer.pcname);

                // A reply starting with the ERR___ prefix is shown to the user and closes the
                // application. Any other reply is treated as a hex string.
                if (res.StartsWith("ERR___"))
                {
                    MessageBox.Show(res);
                    reffMain.SoftClose();
                } else
                {
                    // convert the hex string to bytes
                    byte[] messByte = StringToByteArray(res);

                    // The native routine takes the decoded bytes and a level by reference. Only a
                    // return of 1 lets hardware start on the device stored by button1_Click; any
                    // other value closes the application.
                    int levelMess = 0;
                    if (openSSLDllInterfaceClass.IAcknowledgement(ref messByte, ref levelMess) == 1)
                    {
                        labelWait.Text = reffMain.Traduci("Configuring Hardware", "msg_0006");
                        labelWait.Refresh();
                        string res2 = "";
                        reffMain.StartHWcommunucation(GlobalVar.deviceSelected, ref res2);
                        reffMain.InitControls(true);
                    }
                    else
                    {
                        reffMain.SoftClose();
                    }
                }
			}
            catch (Exception ex)
            {
                MessageBox.Show("ERR_C_100");
                // The log text names btSend_Click rather than this method.
                strLog = Name + " -> btSend_Click: " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strLog, "EXC");
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Static fields shared by getInfo, which writes them, and OCTA4TEK_testLicense, which
        /// sends them. All instances of the control share these values.
        /// </summary>
        internal class infoComputer
        {
            public static string CPUID;
            public static string DSN;        // HD serial number
            public static string mac;
            public static string model;      // = USB VID + PID
            public static string sn;
            public static string hash;
            public static string sw;
            public static string actcode;    // crypted serial + product key
            public static string pcname;     // name of the PC
        }

		/// <summary>
		/// Each identifier is read in order, and the first exception stops the rest. Fields that
		/// were not reached keep their earlier values, which may be null.
		/// </summary>
		internal void getInfo(string actCode)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                

                // get the sw version
                infoComputer.actcode = actCode;
                infoComputer.sw = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                // Serial number and model come from the device at GlobalVar.deviceSelected, so the
                // index must be set beforehand.
                infoComputer.sn = GlobalVar.DevicesFound[GlobalVar.deviceSelected].SerialNumber; // uses the serial number of the selected hw device
                // Each ID is written as four uppercase hex digits and the two are joined. For
                // example, VID 0x1234 and PID 0x00AB give "123400AB".
                infoComputer.model = GlobalVar.DevicesFound[GlobalVar.deviceSelected].VID.ToString("X4") + GlobalVar.DevicesFound[GlobalVar.deviceSelected].PID.ToString("X4");   // uses VID + PID of the selected hw device
                // get CPU ID
                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    foreach (ManagementObject mo in moc)
                    {
                        // With several processors, each pass overwrites the field, so the last
                        // processor's ID is kept.
                        infoComputer.CPUID = mo.Properties["ProcessorId"].Value.ToString();
                    }
                }
                // get DSN
                using (ManagementObject ds = new ManagementObject("Win32_LogicalDisk.DeviceID=\"C:\""))
                {
                    // Get loads the properties of the C: logical disk before its volume serial
                    // number is read.
                    ds.Get();
                    infoComputer.DSN = ds["VolumeSerialNumber"].ToString();
                }
                // get MAC address
                infoComputer.mac = GetMacAddress();
                // get app hash
                infoComputer.hash = HashCalc("MD5");
                // get hostname
                infoComputer.pcname = Environment.MachineName;

            }
            catch (Exception ex)
            {
                MessageBox.Show("ERR_C_100");
                strLog = Name + " -> getInfo: " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strLog, "EXC");
            }
        }

        /// <summary>
        /// Reads each pair of hex digits as one byte. For example, "0AFF" has length 4 and gives
        /// {0x0A, 0xFF}. Case does not matter.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
		{
			int NumberChars = hex.Length;
			byte[] bytes = new byte[NumberChars / 2];
			for (int i = 0;i < NumberChars;i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
			return bytes;
		}
        // GetMacAddress
        private string GetMacAddress()
        {
            //retrieve Mac Address of first card
            String sMacAddress = string.Empty;

            // Takes the address of the first adapter whose status is Up, in enumeration order. The
            // result is an empty string if no adapter is up.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    sMacAddress += adapter.GetPhysicalAddress().ToString();
                    break;
                }
            }
            return sMacAddress;
        }
        // HashCalc
        private string HashCalc(string _syscrit)
        {
            // _syscrit = MD5 or SHA
            if (!File.Exists("openSSL.dll")) return "";
            // Returns an empty string if the file is absent or _syscrit is neither "MD5" nor
            // "SHA".
            string hash = "";
            using (var fs = File.OpenRead("openSSL.dll"))
            {
                switch (_syscrit)
                {
                    case "MD5":
                        hash = GetHash<MD5>(fs);
                        break;

                    case "SHA":
                        hash = GetHash<SHA256>(fs);
                        break;
                }
            }
            return hash;
        }
        private string GetHash<T>(Stream stream) where T : HashAlgorithm
        {
            StringBuilder sb = new StringBuilder();
            // Finds the parameterless static Create method on T by reflection and invokes it to
            // get the algorithm instance. The instance is disposed after hashing.
            System.Reflection.MethodInfo create = typeof(T).GetMethod("Create", new Type[] { });
            using (T crypt = (T)create.Invoke(null, null))
            {
                byte[] hashBytes = crypt.ComputeHash(stream);
                foreach (byte bt in hashBytes)
                {
                    // Writes two lowercase hex digits per byte, so an MD5 hash of 16 bytes becomes
                    // 32 characters.
                    sb.Append(bt.ToString("x2"));
                }
            }
            return sb.ToString();
        }

        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Disposes designer components only when called from Dispose, not from a finalizer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnStartOcta = new System.Windows.Forms.Button();
			this.listHW = new System.Windows.Forms.ListBox();
			this.labelWait = new System.Windows.Forms.Label();
			this.btndemo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnStartOcta
			// 
			this.btnStartOcta.Location = new System.Drawing.Point(265, 140);
			this.btnStartOcta.Name = "btnStartOcta";
			this.btnStartOcta.Size = new System.Drawing.Size(168, 31);
			this.btnStartOcta.TabIndex = 1;
			this.btnStartOcta.Text = "Connect";
			this.btnStartOcta.UseVisualStyleBackColor = true;
			this.btnStartOcta.Click += new System.EventHandler(this.button1_Click);
			// 
			// listHW
			// 
			this.listHW.FormattingEnabled = true;
			this.listHW.ItemHeight = 15;
			this.listHW.Location = new System.Drawing.Point(71, 38);
			this.listHW.Name = "listHW";
			this.listHW.Size = new System.Drawing.Size(361, 94);
			this.listHW.TabIndex = 3;
			// 
			// labelWait
			// 
			this.labelWait.AutoSize = true;
			this.labelWait.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWait.Location = new System.Drawing.Point(77, 178);
			this.labelWait.Name = "labelWait";
			this.labelWait.Size = new System.Drawing.Size(0, 21);
			this.labelWait.TabIndex = 6;
			// 
			// btndemo
			// 
			this.btndemo.Location = new System.Drawing.Point(71, 140);
			this.btndemo.Name = "btndemo";
			this.btndemo.Size = new System.Drawing.Size(168, 31);
			this.btndemo.TabIndex = 7;
			this.btndemo.Text = "Demo";
			this.btndemo.UseVisualStyleBackColor = true;
			this.btndemo.Click += new System.EventHandler(this.btndemo_Click);
			// 
			// ctlLogin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Controls.Add(this.btndemo);
			this.Controls.Add(this.labelWait);
			this.Controls.Add(this.btnStartOcta);
			this.Controls.Add(this.listHW);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ctlLogin";
			this.Size = new System.Drawing.Size(548, 296);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
