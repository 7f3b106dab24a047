/*
 * Shows the map image of a measurement session with its measured points drawn over it, lists those
 * points in mapGrid, and turns a left click on the map into a new measurement at that spot. On
 * Load, InitCtlMappa lays out the panels and starts a camera thread, and the session combo is
 * filled. Choosing a session runs LoadDBIHCSessione, which reads the image and settings from the
 * SQLite database and calls UpdateImage_Grid_ctlMappa to rebind the grid and redraw the overlay.
 * Most state lives in static GlobalVar fields. The UI thread and the camera thread exchange work
 * only through cam_inFlag, cam_outFlag and cam_data.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using MainSolution;
using System.Threading;
using System.Reflection;

namespace DralaDex
{
    public partial class ctlMappa : UserControl
    {
        #region// informazioni di runtime di immagini, immagini e thread
        /// <summary>
        /// inputImage is the map as loaded. outputImage is its zoomed copy from GetOutputImage,
        /// read by the right-click zoom and DisplayTemporaryMessage.
        /// </summary>
        private Bitmap inputImage;
        private Bitmap outputImage;
        #endregion
        #region// informazioni di runtime del thread TCP CAMERA
        /// <summary>
        /// Runs TcpCam_ThreadRoutine for the life of the control. It is created in InitCtlMappa.
        /// CloseCtlMappa asks it to stop by clearing cam_bThreadRunning, then waits up to about a
        /// second for it.
        /// </summary>
        private Thread cam_thread = null;
        /// <summary>
        /// Each TcpCam_OpenConnection makes a new client and stream, and TcpCam_CloseConnection
        /// closes them in the Disconnection state, so they live for one camera exchange only.
        /// </summary>
        private TcpClient cam_tcpClient;
        private NetworkStream cam_networkStream;
        #endregion
        #region//  comboPrjInLoad
        /// <summary>
        /// True while CaricaTutteSessioni rebinds comboPrj. Rebinding raises SelectedIndexChanged,
        /// and this flag stops comboPrj_SelectedIndexChanged from loading a session during it.
        /// </summary>
        private bool comboPrjInLoad = false;
        #endregion
        #region// riferimenti alla finestra underlied
        /// <summary>
        /// The owning main form. Nearly every method calls through it for logging, texts, dialogs
        /// and database queries, so it must be set before the control loads or any public method is
        /// called.
        /// </summary>
        public fMain reffMain { get; set; }
        #endregion
        #region// zoom factor e cursor moode
        /// <summary>
        /// Scale used by GetOutputImage, taken from combozoom: "150%" gives 1.5. Changing it does
        /// not redraw. The new scale appears on the next UpdateImage_Grid_ctlMappa, for example
        /// after a right click on the map.
        /// </summary>
        private double zoomFactor = 1;
        /// <summary>
        /// Side, in image pixels, of the marker square that a left click creates. The click is
        /// accepted only if the whole square around the clicked point lies inside inputImage.
        /// </summary>
        private int pointDimension = 30;
        private System.Drawing.Color pointColor = MainSolution.IHCDef.defaultPointColor;
        /// <summary>
        /// Point where the left button went down on pictureBox1. pictureBox1_MouseMove pans by the
        /// distance from it.
        /// </summary>
        private Point mousePoint = new Point();
        /// <summary>
        /// True when splitContainer2's splitter sits at 120 and false when it sits at 353.
        /// ChangeSplitterPosition reads it to toggle between the two.
        /// </summary>
        private bool splitterPosition = true;
        /// <summary>
        /// MouseDown and MouseUp track button state here. An ...AndMoving flag turns true on any
        /// MouseMove while its button is held. pictureBox1_Click ignores a click while either
        /// moving flag is true, so a drag neither creates a measure nor toggles zoom.
        /// </summary>
        private bool bLeftButtonDown = false;
        private bool bRightButtonDown = false;
        private bool bLeftButtonDownAndMoving = false;
        private bool bRightButtonDownAndMoving = false;
        /// <summary>
        /// True when pictureBox1 shows the image at full size (AutoSize) inside the scrolling
        /// panel1. False when it is docked and scaled to fit (Zoom). A right click toggles it.
        /// </summary>
        private bool bZoom = false;
        #endregion
        #region// informazioni di running del thread TCP CAMERA e callback
        /// <summary>
        /// Loop condition of TcpCam_ThreadRoutine. CloseCtlMappa sets it false, and the thread ends
        /// after its current pass.
        /// </summary>
        private bool cam_bThreadRunning = false;
        /// <summary>
        /// Current state of the camera state machine, written by the camera thread. A request runs
        /// Idle, Connection, GetToken, TakePicture, PushAnswer, Disconnection and back to Idle. A
        /// failing step jumps straight to PushAnswer with an error text.
        /// </summary>
        private MainSolution.CamTcpStatus cam_tcpStatus = MainSolution.CamTcpStatus.Idle;
        /// <summary>
        /// Set after a successful connect and cleared on close. While it is false,
        /// TcpCam_SendCommand and TcpCam_ReceiveData return ClientNotConnected without touching the
        /// stream.
        /// </summary>
        private bool cam_bClientConnected = false;
        /// <summary>
        /// The UI sets it to ask for one picture. The camera thread clears it when it leaves Idle,
        /// so one set gives one exchange.
        /// </summary>
        private bool cam_inFlag = false;
        /// <summary>
        /// The camera thread sets it once cam_data holds the result. The left-click handler polls
        /// it and clears it after reading.
        /// </summary>
        private bool cam_outFlag = false;
        /// <summary>
        /// Result of the last exchange. It holds the picture path on success; otherwise it holds
        /// one of the texts "Error Conn", "Error Send", "Error Recv" or "Error Answ", which
        /// ProcessCamAnswer turns into a message.
        /// </summary>
        private string cam_data = "";
        #endregion

        /// <summary>
        /// True while code sets the settings controls itself. Their change handlers skip saving and
        /// redrawing while it is true.
        /// </summary>
        private bool onload = true;

        /// <summary>
        /// Grid row under the last right click, read by the Delete Row and Move Point Info menu
        /// handlers. It is -1 when the click hit no row; those two items are then not offered.
        /// </summary>
        private int currentMouseOverRow = -1;


        public ctlMappa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the captions of the session buttons, the system and Main radio buttons, the
        /// settings group and the settings labels from reffMain.Traduci, passing a text and a key.
        /// All other captions keep their designer text.
        /// </summary>
        public void InitTraduzioni()
        {
            buttonNew.Text = reffMain.Traduci("New Session", "btn_0104");
            buttonEdit.Text = reffMain.Traduci("Edit Session", "btn_0105");
            radio_entrance.Text = reffMain.Traduci("Entrance", "rd_0100");
            radio_freefield.Text = reffMain.Traduci("Free Field", "rd_0101");
            radio_inhouse.Text = reffMain.Traduci("In House", "rd_0102");


            radioMain.Text = reffMain.Traduci("Main", "msg_0079");

            groupBox1.Text = reffMain.Traduci("Settings", "msg_0080");

            label1.Text = reffMain.Traduci("MK info", "msg_0081");
            lblMKtype.Text = reffMain.Traduci("MK type", "msg_0082");
            lblMksize.Text = reffMain.Traduci("MK size", "msg_0083");
        }

        #region// ControlLoadEvents
        /// <summary>
        /// Points the control at the session last used for the current GlobalVar.refApp and refills
        /// the session list. onload stays true meanwhile, so control changes made by code do not
        /// save or redraw.
        /// </summary>
        public void InizializeCtlMappa()
        {
            onload = true;

            // IHC and FM each keep their own last session id and name. Any other refApp value
            // leaves the title and the session globals as they were.
            switch (GlobalVar.refApp)// in apertura nuova è la sequenza con il cursore
            {
                case "IHC":
                    lblTitleMap.Text = reffMain.Traduci("Inhouse Coverage Meas", "lbl_0111");
                    GlobalVar.IDloadSessione = GlobalVar.sessione_LastLoadedIHC;
                    GlobalVar.session_name = GlobalVar.session_nameIHC;
                break;

                case "FM":
                    lblTitleMap.Text = reffMain.Traduci("Surrounding Field Meas", "lbl_0112");
                    GlobalVar.IDloadSessione = GlobalVar.sessione_LastLoadedMAP;
                    GlobalVar.session_name = GlobalVar.session_nameMAP;
                break;
            }


            // Makes the next LoadDBIHCSessione reload even when it is asked for the session
            // already in IDloadSessione.
            GlobalVar.ReloadSession = true;
       

            // Only refills comboPrj. comboPrjInLoad stops the rebinding from loading the session
            // itself.
            CaricaTutteSessioni();

            onload = false;
        }

        /// <summary>
        /// Inverse of InizializeCtlMappa: copies the current session id and name back into the slot
        /// for the current refApp. Call it before refApp changes, or the values land in the other
        /// mode's slot.
        /// </summary>
        public void SaveReferenceCtlMappa()
        {
            switch (GlobalVar.refApp)// in apertura nuova è la sequenza con il cursore
            {
                case "IHC":
                    GlobalVar.sessione_LastLoadedIHC = GlobalVar.IDloadSessione;
                    GlobalVar.session_nameIHC = GlobalVar.session_name;
                break;

                case "FM":
                    GlobalVar.sessione_LastLoadedMAP = GlobalVar.IDloadSessione;
                    GlobalVar.session_nameMAP = GlobalVar.session_name;
                break;
            }
        }
        #endregion


        #region // PROJECTS METHODS
        /// <summary>
        /// Empties the project globals. prj_note and the session fields are left untouched.
        /// </summary>
        private void InitProjectParameters()
        {
            GlobalVar.prj_name = "";
            GlobalVar.prj_place = "";
            GlobalVar.prj_company = "";
            GlobalVar.prj_operator = "";
            GlobalVar.prj_imagesNumber = 0;
            GlobalVar.prj_imageUsed = false;
            GlobalVar.prj_imageName = "";

        }

        public void CloseProject()
        {
            string name;

            // Read before ClearMap, because ClearMap empties GlobalVar.prj_name through
            // InitProjectParameters; this way the log line still shows the closed project's name.
            name = GlobalVar.prj_name;

            SetProjectInformationLabel(MainSolution.ProjectOperation.CloseProject);
            ClearMap();


            reffMain.Log("Project \"" + name + "\" closed.", "PRJ");
        }

        /// <summary>
        /// Shows EditProjectForm modally and applies its result. OK stores the edited or created
        /// session and its image, No deletes the current session, and any other result changes
        /// nothing. The session globals and IDs are updated in place, partly through ref parameters
        /// passed to reffMain.EditMapImage.
        /// </summary>
        private void OpenEditProjectWindow(MainSolution.EditType editType)
        {
            DialogResult result;
            EditProjectForm edProj = new EditProjectForm(editType);
            edProj.reffMain = reffMain;

            if (editType == MainSolution.EditType.Create) edProj.descriptionLabel = reffMain.Traduci("Create new session", "msg_0037");
            if (editType == MainSolution.EditType.Edit) edProj.descriptionLabel = reffMain.Traduci("Edit session settings for", "msg_0038") + " \"" + MainSolution.GlobalVar.session_name + "\"";


            // Set before the dialog opens in both modes, so the edit dialog always receives
            // bImageUsed as true.
            GlobalVar.prj_imageUsed = true;
            if (editType == MainSolution.EditType.Edit)
            {

                edProj.sessionName = GlobalVar.session_name;
                edProj.sessionLevel = GlobalVar.session_level;
                edProj.imageString = GlobalVar.prj_imageName;
                edProj.bImageUsed = GlobalVar.prj_imageUsed;
                edProj.bImageChosen = true;
            }
            else
            {
                // A new session starts with the level text for key msg_0048.
                edProj.sessionLevel = reffMain.Traduci("Ground", "msg_0048");
            }

            edProj.EditProjectFormLogCallback = new MainSolution.Delegate_Log(reffMain.Log);

            result = edProj.ShowDialog();

            if (DialogResult.OK == result)
            {
                if (editType == MainSolution.EditType.Edit)
                {
                    GlobalVar.session_name = edProj.sessionName;
                    GlobalVar.session_level = edProj.sessionLevel;

                    GlobalVar.prj_imagesNumber = 1;

                    try
                    {
                        // EditMapImage receives the session and map IDs by ref and may change
                        // them. A failure is logged and shown. The label is still refreshed
                        // afterwards, because the catch does not return.
                        reffMain.EditMapImage(MainSolution.EditType.Edit, ref GlobalVar.IDloadSessione, ref GlobalVar.IDloadMappa);
                    }
                    catch (Exception ex)
                    {
                        string strErrorLog;
                        strErrorLog = "Error during image initialization.";
                        strErrorLog = strErrorLog + "\n" + ex.Message;
                        strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                        string strErrorUser;
                        strErrorUser = "Error during image initialization.";
                        strErrorUser = strErrorUser + "\n\n" + ex.Message;

                        reffMain.Log(strErrorLog, "EXC");
                        MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    SetProjectInformationLabel(MainSolution.ProjectOperation.LoadProject);
                }
                else if (editType == MainSolution.EditType.Create)
                {
                    GlobalVar.session_name = edProj.sessionName;
                    GlobalVar.session_level = edProj.sessionLevel;
                    GlobalVar.prj_imageName = edProj.imageString;

                    GlobalVar.prj_imageUsed = true;
                    GlobalVar.prj_imagesNumber = 1;
                    // Not inside any try. An exception here ends the method and reaches
                    // buttonNew_Click, which logs it; the image load, list refresh and label
                    // update below are then skipped.
                    reffMain.EditMapImage(MainSolution.EditType.Create, ref GlobalVar.IDloadSessione, ref GlobalVar.IDloadMappa);


                    if (edProj.bImageChosen)
                    {

                        // Keeps only the file name of the chosen path, so C:\maps\floor1.png
                        // becomes floor1.png. LoadMappaFromtblMappe may overwrite it again through
                        // its ref parameter.
                        GlobalVar.prj_imageName = Path.GetFileName(edProj.imageString);
                        GlobalVar.prj_imageUsed = true;
                        GlobalVar.prj_imagesNumber = 1;

                        try
                        {
                            // Reads the image by the IDloadMappa that EditMapImage has just set
                            // through its ref parameter.
                            inputImage = reffMain.LoadMappaFromtblMappe(GlobalVar.IDloadMappa, ref GlobalVar.prj_imageName);

                            // GetOutputImage also sets outputImage, which the right-click zoom
                            // needs.
                            pictureBox1.Image = GetOutputImage(inputImage);
                            pictureBox1.Cursor = MainSolution.IHCDef.cursor_select;
                        }
                        catch (Exception ex)
                        {
                            string strErrorLog;
                            strErrorLog = "Error during image initialization.";
                            strErrorLog = strErrorLog + "\n" + ex.Message;
                            strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                            string strErrorUser;
                            strErrorUser = "Error during image initialization.";
                            strErrorUser = strErrorUser + "\n\n" + ex.Message;

                            reffMain.Log(strErrorLog, "EXC");
                            MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

           
                    }

                    buttonEdit.Enabled = true;


                    // Refills the list, which now includes the new session.
                    CaricaTutteSessioni();

                    // Selecting the last item relies on the new session being the last row
                    // returned. comboPrjInLoad is false again here, so the selection raises
                    // comboPrj_SelectedIndexChanged, which saves the session variables and calls
                    // LoadDBIHCSessione.
                    comboPrj.SelectedIndex = comboPrj.Items.Count - 1;
                    SetProjectInformationLabel(MainSolution.ProjectOperation.NewProject);
                }
            }
            else if (DialogResult.No == result)
            {
                // No deletes the session in IDloadSessione. It then sets the id to -1, empties the
                // grid and labels, and refills the list without that session.
                reffMain.DeleteSessione(GlobalVar.IDloadSessione.ToString());
                GlobalVar.IDloadSessione = -1;
                mapGrid.DataSource = null;
                mapGrid.Refresh();
                buttonEdit.Enabled = true;
                CaricaTutteSessioni();
                SetProjectInformationLabel(MainSolution.ProjectOperation.CloseProject);
            }
        }

        /// <summary>
        /// CloseProject blanks both labels. Any other operation fills them with the two texts that
        /// reffMain.ProjectInformationLabel builds, shown side by side in lblInfoPrj and lbblInfo.
        /// </summary>
        private void SetProjectInformationLabel(MainSolution.ProjectOperation prjOp)
        {
            if (prjOp == MainSolution.ProjectOperation.CloseProject)
            {
                lblInfoPrj.Text = "";
                lbblInfo.Text = "";
            }

            else
            {
                string prjInfoText1 = "";
                string prjInfoText2 = "";

                reffMain.ProjectInformationLabel(ref prjInfoText1, ref prjInfoText2);

                lblInfoPrj.Text = prjInfoText1;
                lbblInfo.Text = prjInfoText2;
            }
        }
        #endregion

        #region// TCP CAMERA COMMANDS
        /// <summary>
        /// Turns the camera thread's answer into a picture file name. A success answer is cut after
        /// its last '/', so "/sd/pic/0042.jpg" gives "0042.jpg". With no '/' the name stays empty
        /// but is still logged. An empty answer, or one starting with "Error", shows a message box
        /// and returns an empty string.
        /// </summary>
        private string ProcessCamAnswer(string camAnswer)
        {
            string picturePath = "";

            if ((camAnswer != "") && (camAnswer.Substring(0, 5) != "Error"))
            {
                try
                {
                    int index = camAnswer.LastIndexOf('/');
                    if (index >= 0) picturePath = camAnswer.Substring(index + 1);
                }
                catch (Exception ex)
                {
                    string strErrorLog;
                    strErrorLog = "Error getting picture name for measure. Project : " + GlobalVar.prj_name;
                    strErrorLog = strErrorLog + "\n" + ex.Message;
                    strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                    string strErrorUser;
                    strErrorUser = "Error getting picture name for measure.";
                    strErrorUser = strErrorUser + "\n\n" + ex.Message;
 
                    reffMain.Log(strErrorLog, "EXC");
                    MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                string logMessage;
                logMessage = "Retrieved picture name: " + picturePath;
                reffMain.Log(logMessage, "PRJ");
            }
            else
            {
                string stringMessage;

                stringMessage = "Camera communication error.\n\n";
                // Maps the fixed error texts set by TcpCam_ThreadRoutine to a detail line. Any
                // other text, such as an unknown "Error..." string, gets the generic line. Listing
                // default first does not change how the cases match.
                switch (camAnswer)
                {
                    default:
                        stringMessage = stringMessage + "(Generic error)";
                        break;

                    case "":
                        stringMessage = stringMessage + "(Picture name not retrieved)";
                        break;

                    case "Error Conn":
                        stringMessage = stringMessage + "(Connection error)";
                        break;

                    case "Error Send":
                        stringMessage = stringMessage + "(Sending error)";
                        break;

                    case "Error Recv":
                        stringMessage = stringMessage + "(Reception error)";
                        break;

                    case "Error Answ":
                        stringMessage = stringMessage + "(Wrong answer)";
                        break;
                }

                MessageBox.Show(stringMessage, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return picturePath;
        }
        #endregion

        #region// DATAGRIDVIEW E CONVERSIONI DATI
        /// <summary>
        /// Drops the map image and resets the project globals. It returns the picture box to fit
        /// mode. The grid keeps its rows; only its selection is cleared.
        /// </summary>
        public void ClearMap()
        {
            mapGrid.ClearSelection();

            InitProjectParameters();

            pictureBox1.Cursor = MainSolution.IHCDef.cursor_idle;
            inputImage = null;
            pictureBox1.Image = null;
            bZoom = false;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// Paints message in black on a WhiteSmoke box over a copy of outputImage, 20 pixels in
        /// from the visible top-left corner, and shows that copy. The text stays until the next
        /// redraw replaces pictureBox1.Image. outputImage must already exist; if it is null, the
        /// exception is caught and only logged.
        /// </summary>
        private void DisplayTemporaryMessage(string message)
        {
            try
            {
                Bitmap tempBmp = new Bitmap(outputImage.Width, outputImage.Height);
                Graphics tempGraph = Graphics.FromImage(tempBmp);
                tempGraph.DrawImage(outputImage, 0, 0, tempBmp.Width, tempBmp.Height);

                SolidBrush brush = new SolidBrush(Color.Black);
                int fontSize = 30;
                Font font = new Font("Segoe UI", fontSize);

                SizeF stringSize = new SizeF();
                stringSize = tempGraph.MeasureString(message, font);

                // AutoScrollPosition is negative when scrolled, so negating it gives the visible
                // origin in image pixels. A scroll of (-300,-100) puts the text at (320,120).
                int xPos = -panel1.AutoScrollPosition.X + 20;
                int yPos = -panel1.AutoScrollPosition.Y + 20;
                tempGraph.FillRectangle(Brushes.WhiteSmoke, xPos, yPos, stringSize.Width, stringSize.Height);
                tempGraph.DrawString(message, font, brush, xPos, yPos);
                brush.Dispose();
                font.Dispose();

                // Shows a copy, so tempBmp can be disposed straight after.
                pictureBox1.Image = new Bitmap(tempBmp);
                tempBmp.Dispose();
                tempGraph.Dispose();
                pictureBox1.Refresh();
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (DisplayTemporaryMessage) (" + message + "): " + ex.Message + "\n" + ex.StackTrace;

                reffMain.Log(strError, "EXC");
            }
        }
        #endregion

        #region//  TCP CAMERA

        // USER CONTROL TCP CAMERA EVENTS
        private void TcpCam_StartThead()
        {
            // The thread is a foreground thread, so it keeps the process alive until CloseCtlMappa
            // stops its loop.
            cam_thread = new Thread(new ThreadStart(TcpCam_ThreadRoutine));
            cam_thread.Start();
        }

        /// <summary>
        /// True only when the text parses as an IPv4 or IPv6 address. Null or malformed text gives
        /// false.
        /// </summary>
        private bool IsIpAddressValid(string ipAddressStr)
        {
            bool ipIsValid = false;
            try
            {
                if (IPAddress.TryParse(ipAddressStr, out IPAddress ipAddress))
                {
                    ipIsValid = true;
                }
            }
            catch (Exception) { }
            return ipIsValid;
        }

        //------------------------------------------------------------------------------------------------------
        //   CAMERA TCP THREAD LOOP
        //------------------------------------------------------------------------------------------------------
        private void TcpCam_ThreadRoutine()
        {
            // Camera state machine run on cam_thread. Each pass does one step for the current
            // cam_tcpStatus, then sleeps 10 ms. It waits in Idle for cam_inFlag, connects, and
            // sends two commands. It then publishes a path or an error text through cam_data and
            // cam_outFlag, disconnects, and returns to Idle. Every step logs through reffMain.Log
            // from this thread.
            string logMessage;

            string tcpCommand = "";
            CamTcpResult result;
            string answer = "";
            int camToken = 0;
            string picturePath = "";

            cam_bThreadRunning = true;
            logMessage = "Cam Thread started.";
            reffMain.Log(logMessage, "TCP");

            while (cam_bThreadRunning)
            {
                try
                {
                    switch (cam_tcpStatus)
                    {
                        //-------------------------
                        // STATUS WAIT FOR FLAG
                        //-------------------------
                        case CamTcpStatus.Idle:
                            // Clears the request as soon as it is taken, so the UI can set it
                            // again for the next picture.
                            if (cam_inFlag)
                            {
                                cam_tcpStatus = CamTcpStatus.Connection;
                                cam_inFlag = false;
                            }
                            break;

                        //---------------------------
                        // STATUS OPEN CONNECTION
                        //---------------------------
                        case CamTcpStatus.Connection:
                            // Connects to the configured camera address on the fixed port 7878.
                            // Any non-zero result counts as failure, which relies on
                            // CamTcpResult.Ok having the value 0.
                            result = TcpCam_OpenConnection(GlobalVar.cfgCameraIpAddress, 7878);
                            if ((int)result != 0)
                            {
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                answer = "Error Conn";
                                logMessage = "Cam OpenConnection error: " + result.ToString();
                                reffMain.Log(logMessage, "TCP");
                            }
                            else
                            {
                                cam_tcpStatus = CamTcpStatus.GetToken;
                                answer = "";
                                logMessage = "Cam Client connected.";
                                reffMain.Log(logMessage, "TCP");
                            }
                            break;

                        //--------------------
                        // STATUS GET TOKEN
                        //--------------------
                        case CamTcpStatus.GetToken:
                            // First command, sent with token 0. The reply must contain the same
                            // msg_id text and a "param" value; TcpCam_GetToken turns that value
                            // into the token used in the TakePicture state.
                            tcpCommand = "{\"msg_id\":257,\"token\":0}";
                            result = TcpCam_SendCommand(tcpCommand);
                            if ((int)result != 0)
                            {
                                answer = "Error Send";
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                logMessage = "Cam GetToken Send error: " + result.ToString() + ". Command: " + tcpCommand;
                                reffMain.Log(logMessage, "TCP");
                                break;
                            }

                            // A length of 0 means no expected byte count is checked.
                            result = TcpCam_ReceiveData(0, ref answer);
                            if ((int)result != 0)
                            {
                                logMessage = "Cam GetToken Reception error: " + result.ToString() + ". Answer: " + answer;
                                reffMain.Log(logMessage, "TCP");
                                answer = "Error Recv";
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                break;
                            }

                            if (!TcpCam_GetToken(answer, ref camToken))
                            {
                                logMessage = "Cam GetToken Answer error: " + answer;
                                reffMain.Log(logMessage, "TCP");
                                answer = "Error Answ";
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                break;
                            }

                            logMessage = "Cam GetToken answer: " + answer;
                            reffMain.Log(logMessage, "TCP");
                            cam_tcpStatus = CamTcpStatus.TakePicture;
                            break;

                        //-----------------------
                        // STATUS TAKE PICTURE
                        //-----------------------
                        case CamTcpStatus.TakePicture:
                            // Second command, carrying the token from the GetToken step.
                            tcpCommand = "{\"msg_id\":769,\"token\":" + camToken.ToString() + "}";
                            result = TcpCam_SendCommand(tcpCommand);
                            if ((int)result != 0)
                            {
                                answer = "Error Send";
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                logMessage = "Cam TakePicture Send error: " + result.ToString() + ". Command: " + tcpCommand;
                                reffMain.Log(logMessage, "TCP");
                                break;
                            }

                            // Waits 5 s before reading the reply. This pause uses half of the 10 s
                            // that the left-click handler waits for cam_outFlag.
                            Thread.Sleep(5000);

                            result = TcpCam_ReceiveData(0, ref answer);
                            if ((int)result != 0)
                            {
                                logMessage = "Cam TakePicture Reception error: " + result.ToString() + ". Answer: " + answer;
                                reffMain.Log(logMessage, "TCP");
                                answer = "Error Recv";
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                break;
                            }

                            if (!TcpCam_GetPicturePath(answer, ref picturePath))
                            {
                                logMessage = "Cam TakePicture Answer error: " + answer;
                                reffMain.Log(logMessage, "TCP");
                                answer = "Error Answ";
                                cam_tcpStatus = CamTcpStatus.PushAnswer;
                                break;
                            }

                            logMessage = "Cam TakePicture answer: " + answer;
                            reffMain.Log(logMessage, "TCP");
                            // On success, the answer handed to the UI is the extracted picture
                            // path, not the raw reply.
                            answer = picturePath;
                            cam_tcpStatus = CamTcpStatus.PushAnswer;

                            break;


                        //------------------------
                        // STATUS RETURN CAM DATA
                        //------------------------
                        case CamTcpStatus.PushAnswer:
                            // cam_data is written before cam_outFlag, and the UI reads cam_data
                            // only after it sees the flag.
                            cam_data = answer;
                            cam_outFlag = true;
                            cam_tcpStatus = CamTcpStatus.Disconnection;
                            break;

                        //------------------------
                        // STATUS CLOSE CONNECTION
                        //------------------------
                        case CamTcpStatus.Disconnection:
                            // Reached after every PushAnswer and after any exception, so the
                            // connection is closed whatever happened.
                            TcpCam_CloseConnection();
                            cam_tcpStatus = CamTcpStatus.Idle;
                            logMessage = "Cam Client disconnected.";
                            reffMain.Log(logMessage, "TCP");
                            break;

                    }//fine di switch su stato: switch (cam_tcpStatus)
                }//fine di try su thread loop

                catch (Exception ex)
                {
                    // An exception skips PushAnswer, so cam_outFlag is not set for this request.
                    // The UI waits out its timeout, and ProcessCamAnswer then reports the picture
                    // name as not retrieved.
                    logMessage = "Form1 (TcpCam_ThreadRoutine): " + ex.Message + "\n" + ex.StackTrace;
                    reffMain.Log(logMessage, "EXC");
                    cam_tcpStatus = CamTcpStatus.Disconnection;
                }

                // With this pause the Idle state does not spin; the request flag is polled about
                // 100 times a second.
                Thread.Sleep(10);

            }//fine del while (bThreadRunning)

            logMessage = "Cam Thread stopped.";
            reffMain.Log(logMessage, "TCP");

        }//fine della funzione TcpCam_ThreadRoutine()

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE TcpCam_GetToken()
        //  Estrae il token di sessione dalla risposta della camera
        //------------------------------------------------------------------------------------------------------
        private bool TcpCam_GetToken(string answer, ref int token)
        {
            // Finds the msg_id text, then the first "param": in the answer, and reads the number
            // after it up to the next comma: ..."param":12,... gives 12. Any failure throws inside
            // the try and is logged, leaving res false and token 0. That includes a missing comma
            // after the number.
            bool res = false;
            int index;
            int camToken = 0;
            int indexPos = 0;
            int indexPosEnd = 0;

            try
            {
                indexPos = answer.IndexOf("\"msg_id\":257");
                if (indexPos >= 0)
                {
                    indexPos = answer.IndexOf("\"param\":");
                    if (indexPos >= 0)
                    {
                        indexPosEnd = answer.IndexOf(',', indexPos);
                        if (indexPos >= 0)
                        {
                            // 8 is the length of "param": with its quotes, so index points at the
                            // first character of the value.
                            index = indexPos + 8;
                            string camTokenString = answer.Substring(index, indexPosEnd - index);
                            camToken = Convert.ToInt32(camTokenString);
                            res = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string logMessage;
                logMessage = "Form1 (TcpCam_GetToken): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(logMessage, "EXC");
            }

            // On failure the caller receives 0.
            token = camToken;

            return res;
        }

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE TcpCam_GetPicturePath()
        //  Estrae il percorso di salvataggio dello scatto dalla risposta della camera
        //------------------------------------------------------------------------------------------------------
        private bool TcpCam_GetPicturePath(string answer, ref string picturePath)
        {
            // Finds "photo_taken", then the next "param": after it. It takes the quoted text up to
            // the next '}', without its quotes: ..."photo_taken","param":"/tmp/a.jpg"} gives
            // /tmp/a.jpg. Failures are logged and return false with an empty path.
            bool res = false;
            string tmpPicturePath = "";
            int index;
            int indexPos = 0;
            int indexPosEnd = 0;

            try
            {
                indexPos = answer.IndexOf("\"photo_taken\"");
                if (indexPos >= 0)
                {
                    indexPos = answer.IndexOf("\"param\":", indexPos);
                    if (indexPos >= 0)
                    {
                        indexPosEnd = answer.IndexOf('}', indexPos);
                        if (indexPos >= 0)
                        {
                            // 9 skips "param": and the opening quote. Moving the end back by one
                            // drops the closing quote before '}'.
                            index = indexPos + 9;
                            indexPosEnd -= 1;
                            tmpPicturePath = answer.Substring(index, indexPosEnd - index);
                            res = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string logMessage;
                logMessage = "Form1 (TcpCam_GetToken): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(logMessage, "EXC");
            }

            picturePath = tmpPicturePath;

            return res;
        }

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE DI CALLBACK TcpCam_ConnectCallback()
        //------------------------------------------------------------------------------------------------------
        private void TcpCam_ConnectCallback(IAsyncResult iAsyncResult)
        {
            // Only logs. Completion is detected by waiting on the async handle in
            // TcpCam_OpenConnection, and EndConnect is called there, not here.
            string logMessage;
            logMessage = "Cam ConnectCallback.";
            reffMain.Log(logMessage, "TCP");
        }

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE DI APERTURA DELLA CONNESSIONE TCP CON LA CAMERA TcpCam_OpenConnection()
        //------------------------------------------------------------------------------------------------------
        private CamTcpResult TcpCam_OpenConnection(string ipAddress, int port)
        {
            // Starts an asynchronous connect and waits at most 3 s. On timeout the client is
            // closed and NoSignal is returned. On completion, EndConnect raises any connect error,
            // which becomes CodeException; otherwise the stream gets a 3 s read timeout and the
            // connected flag is set. The wait handle is closed in every case.
            CamTcpResult result = CamTcpResult.Ok;
            string logMessage;

            cam_tcpClient = new TcpClient();
            IAsyncResult ar = cam_tcpClient.BeginConnect(ipAddress, port, new AsyncCallback(TcpCam_ConnectCallback), cam_tcpClient);
            WaitHandle wh = ar.AsyncWaitHandle;

            try
            {
                if (!ar.AsyncWaitHandle.WaitOne(3000, false))
                {
                    cam_tcpClient.Close();

                    result = CamTcpResult.NoSignal;
                    logMessage = "Cam client closing. No signal.";
                    reffMain.Log(logMessage, "TCP");
                }
                else
                {
                    // Rethrows a refused or failed connection, which the catch below handles.
                    cam_tcpClient.EndConnect(ar);

                    cam_networkStream = cam_tcpClient.GetStream();
                    cam_networkStream.ReadTimeout = 3000;
                    cam_bClientConnected = true;
                }
            }
            catch (Exception ex)
            {
                result = CamTcpResult.CodeException;

                logMessage = "Form1 (TcpCam_OpenConnection): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(logMessage, "EXC");
            }
            finally
            {
                wh.Close();
            }

            return result;
        }

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE PER CHIUDERE LA CONNESSIONE TcpCam_CloseConnection()
        //------------------------------------------------------------------------------------------------------
        private CamTcpResult TcpCam_CloseConnection()
        {
            // Closes whichever of the stream and client exist. The connected flag is cleared only
            // if closing throws nothing.
            string logMessage;
            CamTcpResult result = CamTcpResult.Ok;

            try
            {
                if (cam_networkStream != null) cam_networkStream.Close();
                if (cam_tcpClient != null) cam_tcpClient.Close();
                cam_bClientConnected = false;
            }
            catch (Exception ex)
            {
                result = CamTcpResult.CodeException;
                logMessage = "Form1 (TcpCam_CloseConnection): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(logMessage, "EXC");
            }

            return result;
        }

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE PER L'INVIO DI DATI VIA SOCKET TCP TcpCam_SendCommand()
        //------------------------------------------------------------------------------------------------------
        private CamTcpResult TcpCam_SendCommand(string data)
        {
            // Writes data as ASCII bytes, with no terminator or length prefix. Characters outside
            // ASCII are sent as '?'.
            string logMessage;
            CamTcpResult result = CamTcpResult.Ok;

            if (!cam_bClientConnected)
            {
                result = CamTcpResult.ClientNotConnected;
            }
            else
            {
                Byte[] sendBytes = System.Text.Encoding.ASCII.GetBytes(data);

                try
                {
                    cam_networkStream.Write(sendBytes, 0, sendBytes.Length);
                }
                catch (Exception ex)
                {
                    result = CamTcpResult.CodeException;

                    logMessage = "Form1 (TcpCam_SendCommand): " + ex.Message + "\n" + ex.StackTrace;
                    reffMain.Log(logMessage, "EXC");
                }
            }

            return result;
        }

        //------------------------------------------------------------------------------------------------------
        // FUNZIONE PER LA RICEZIONE DI DATI VIA SOCKET TCP TcpCam_ReceiveData()
        //------------------------------------------------------------------------------------------------------
        private CamTcpResult TcpCam_ReceiveData(int bytesToRead, ref string readBuffer)
        {
            // Reads one reply into a 5000-byte buffer and keeps reading while the stream reports
            // more data already arrived; a part that arrives after a gap is not waited for. Each
            // Read blocks for up to the 3 s ReadTimeout, and a timeout throws and becomes
            // CodeException with an empty buffer. With bytesToRead non-zero, only the count of the
            // last Read is compared.
            string logMessage;
            CamTcpResult result = CamTcpResult.Ok;
            StringBuilder completeMessage = new StringBuilder();
            Byte[] receiveBytes = new Byte[5000];
            int bytesRead = 0;

            if (!cam_bClientConnected)
            {
                readBuffer = "";
                result = CamTcpResult.ClientNotConnected;
            }
            else
            {
                try
                {
                    if (cam_networkStream.CanRead)
                    {
                        do
                        {
                            // Read returns 0 when the camera closes the connection. The loop then
                            // ends with an empty result and Ok.
                            bytesRead = cam_networkStream.Read(receiveBytes, 0, receiveBytes.Length);
                            completeMessage.AppendFormat("{0}", Encoding.ASCII.GetString(receiveBytes, 0, bytesRead));
                        }
                        while (cam_networkStream.DataAvailable);

                        readBuffer = completeMessage.ToString();

                        if (bytesToRead != 0)
                        {
                            if (bytesToRead != bytesRead)
                            {
                                result = CamTcpResult.WrongBytesNumber;
                                logMessage = "Cam error. Received " + bytesRead + " bytes instead of " + bytesToRead + ".";
                                reffMain.Log(logMessage, "TCP");
                            }
                        }
                    }
                    else
                    {
                        readBuffer = "";
                        result = CamTcpResult.StreamCannotRead;
                    }
                }
                catch (Exception ex)
                {
                    readBuffer = "";
                    result = CamTcpResult.CodeException;

                    logMessage = "Form1 (TcpCam_ReceiveData): " + ex.Message + "\n" + ex.StackTrace;
                    reffMain.Log(logMessage, "EXC");
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Converts a point on pictureBox1, shown in Zoom mode, into pixel coordinates of img by
        /// comparing aspect ratios. The image fills the box's width or height and is centred, with
        /// bars along the other axis. A click in a bar gives a coordinate below 0 or beyond the
        /// image size, which callers must check.
        /// </summary>
        private void GetImageCoordinates(int xIn, int yIn, ref int xOut, ref int yOut, Bitmap img)
        {
            //retrieve the ratio img-dimensions
            float u = (float)img.Width / (float)img.Height;

            //and the ratio picture control-dimensions
            float v = (float)pictureBox1.Width / (float)pictureBox1.Height;

            // Here the box is proportionally taller than the image, which spans the full width
            // with bars above and below. Example: 800x600 in a 400x400 box is shown 300 high with
            // bars of 50, so yIn 50 maps to 0 and xIn 200 maps to 400.
            if (v < u)
            {
                //mean image height must be resized to fit in surface
                xOut = (int)((float)xIn / (float)pictureBox1.Width * img.Width);

                //given the x point I calculate the y with this formula which must take into account the space above and below the image
                float yFactor = img.Height * pictureBox1.Width / img.Width;//real height
                float spAboveBelow = (pictureBox1.Height - yFactor) / 2;//Total Space above or below the image, so this plus yFactor is the height of control, which is what you want, I mean e.y

                //Apply first a translation, then scale the coordinates
                yOut = (int)((yIn - spAboveBelow) * img.Width / pictureBox1.Width);
            }
            else if (v > u)
            {
                //mean image width must be resized to fit in surface
                float xFactor = img.Width * pictureBox1.Height / img.Height;
                // Here the box is proportionally wider, and the image spans the full height with
                // bars left and right. Example: 800x600 in a 1000x500 box. xFactor is computed in
                // integers as 666 and the bars are 167 wide, so a click at (500,250) maps to
                // (399,300).
                float spLeftRight = (pictureBox1.Width - xFactor) / 2;

                //Apply first a translation, then scale the coordinates
                xOut = (int)((xIn - spLeftRight) * img.Height / pictureBox1.Height);
                yOut = (int)((float)yIn / (float)pictureBox1.Height * img.Height);
            }
            else
            {//it is the same, make the simple calculation
                // Equal ratios: no bars, plain scaling on both axes.
                xOut = (int)((float)xIn / (float)pictureBox1.Width * img.Width);
                yOut = (int)((float)yIn / (float)pictureBox1.Height * img.Height);
            }
        }

        /// <summary>
        /// Moves splitContainer2's splitter. Change toggles between 353 and 120 using
        /// splitterPosition, Down sets 120, and Up sets 353. An exception from setting
        /// SplitterDistance is logged, and splitterPosition keeps its old value.
        /// </summary>
        private void ChangeSplitterPosition(MainSolution.SplitterPosition pos)
        {
            int rightPosition = MainSolution.GlobalVar.refApp == "IHC" ? 353 : 353;
            try
            {
                if (pos == MainSolution.SplitterPosition.Change)
                {
                    if (splitterPosition == true)
                    {
                        splitContainer2.SplitterDistance = rightPosition;
                        splitterPosition = false;
                    }
                    else
                    {
                        splitContainer2.SplitterDistance = 120;
                        splitterPosition = true;
                    }
                }
                else if (pos == MainSolution.SplitterPosition.Down)
                {
                    splitContainer2.SplitterDistance = 120;
                    splitterPosition = true;
                }
                else if (pos == MainSolution.SplitterPosition.Up)
                {
                    splitContainer2.SplitterDistance = rightPosition;
                    splitterPosition = false;
                }
            }
            catch (Exception ex)
            {
                string strError;
                strError = "ChangeSplitterPosition: " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }
        }

        #region // database tables for View users
        /// <summary>
        /// Can be called from any thread; Invoke runs the work synchronously on the UI thread. It
        /// warns when no non-eliminated row exists for IDlastEvento, redraws the map and grid
        /// either way, and then resets IDlastEvento to -1. If Invoke itself fails, for example
        /// before the control has a handle, the id is still reset and the error is logged and
        /// shown.
        /// </summary>
        public void UpdateTabellaMap()
        {
            try
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    if (!InserteNewMeasure())
                    {
                        MessageBox.Show(reffMain.Traduci("No Decoded Channel", "msg_0112"), MainSolution.GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    UpdateImage_Grid_ctlMappa();
                    MainSolution.GlobalVar.IDlastEvento = -1;
                }));

            }
            catch (Exception ex)
            {
                MainSolution.GlobalVar.IDlastEvento = -1;

                string strErrorLog;
                strErrorLog = "Error updating table. Project : " + GlobalVar.prj_name;
                strErrorLog = strErrorLog + "\n" + ex.Message;
                strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                string strErrorUser;
                strErrorUser = "Error updating table.";
                strErrorUser = strErrorUser + "\n\n" + ex.Message;
                
                reffMain.Log(strErrorLog, "EXC");
                MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Rebinds comboPrj to the non-eliminated sessions of the current project and of the
        /// application id from reffMain.findIDSysApplicazione. Errors show in a plain message box.
        /// comboPrjInLoad is reset in finally either way.
        /// </summary>
        private void CaricaTutteSessioni()
        {
            try
            {
                comboPrjInLoad = true;

                using (DataAccessLayer.DALUtility sqlite = new DataAccessLayer.DALUtility())
                {
                    string idtruckQueryString=reffMain.findIDSysApplicazione();
                    string Qry = "SELECT idSessione AS ID, dscSessione AS valore FROM tblSessioni where idSysApplicazione = " + idtruckQueryString.ToString() + " and idProgetti=" + GlobalVar.IDloadProject.ToString() + " and eliminated = 0";
                    comboPrj.DataSource = sqlite.GetValuesForComboSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, Qry, true,reffMain.Traduci("- SELECT -", "msg_0077"));
                    GlobalVar.SetMembersCombo(comboPrj);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);

            }
            finally
            {
                comboPrjInLoad = false;
            }


        }
        /// <summary>
        /// Saves the session variables, then redraws the map and grid with them. The settings
        /// handlers and the delete and move-label menu items all end here.
        /// </summary>
        private void Save_and_Reload_Sessionvar()
        {
            try
            {
                reffMain.SaveDBsessionvar();
                UpdateImage_Grid_ctlMappa();
                pictureBox1.Cursor = MainSolution.IHCDef.cursor_select;
                buttonEdit.Enabled = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }
        /// <summary>
        /// Loads a session into the control: map image, project and level globals, session
        /// variables and settings controls, then redraws. Ids of 0 or less are ignored. The id
        /// already in IDloadSessione is skipped unless ReloadSession is set; the flag is then
        /// cleared. So true with the same id reloads, false with the same id returns, and a
        /// different id always loads. Errors go to a message box, keeping whatever was loaded so
        /// far.
        /// </summary>
        public void LoadDBIHCSessione(long IDXSessione)
        {
            if (IDXSessione <= 0) return;
 
            try
            {
                if (MainSolution.GlobalVar.ReloadSession == true)
                {
                    MainSolution.GlobalVar.ReloadSession = false;
                }
                else if (MainSolution.GlobalVar.IDloadSessione == IDXSessione)
                    return;


                using (DataAccessLayer.DALUtility sqlite = new DataAccessLayer.DALUtility())
                {

                    // Set before the queries below, which read it.
                    MainSolution.GlobalVar.IDloadSessione = IDXSessione;
                    DataTable result = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT idMappe FROM tblMappeXSessioni WHERE idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString());

                    if (result.Rows.Count > 0)
                    {
                        // Only the first linked map is used. The (long) cast needs the value boxed
                        // as a long; any other type throws InvalidCastException, which the catch
                        // below handles.
                        long idmappa = (long)result.Rows[0][0];

                        inputImage = reffMain.LoadMappaFromtblMappe(idmappa, ref MainSolution.GlobalVar.prj_imageName);

                        MainSolution.GlobalVar.prj_imageUsed = true;
                    }
                    else
                    {
                        // A session with no linked map shows no image.
                        inputImage = null;
                        pictureBox1.Image = null;
                        MainSolution.GlobalVar.prj_imageUsed = false;
                    }

                    result = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT dscProgetto, luogo, azienda, utente, note FROM tblProgetti WHERE IDProgetti = " + MainSolution.GlobalVar.IDloadProject.ToString());
                    // If there is more than one row, the last one wins.
                    foreach (DataRow row in result.Rows)
                    {
                        MainSolution.GlobalVar.prj_name = row["dscProgetto"].ToString();
                        MainSolution.GlobalVar.prj_place = row["luogo"].ToString();
                        MainSolution.GlobalVar.prj_company = row["azienda"].ToString();
                        MainSolution.GlobalVar.prj_operator = row["utente"].ToString();
                        MainSolution.GlobalVar.prj_note = row["note"].ToString();
                    }

  
                    result = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, "SELECT level FROM tblSessioni WHERE idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString());
                    foreach (DataRow row in result.Rows)
                    {
                        MainSolution.GlobalVar.session_level = row["level"].ToString();
                    }


                    // The next lines push GlobalVar.MarkerMapSize, PointTypeMap and PointInfoMap
                    // into the controls, so these values must be current after this call.
                    reffMain.LoadDBsessionvar();

                    // Set before onload is raised below. A changed value therefore runs
                    // numMarkerMapSize_ValueChanged, which saves and redraws, unless onload is
                    // already true from InizializeCtlMappa. A value outside the designer range of
                    // 1 to 500 throws and ends the load.
                    numMarkerMapSize.Value = MainSolution.GlobalVar.MarkerMapSize.UiVal;

                    // The indexes come straight from the enum values and must fall within the
                    // items (3 shapes, 7 info choices), or the setter throws.
                    onload = true;
                    comboMapPointType.SelectedIndex = (int)MainSolution.GlobalVar.PointTypeMap;
                    comboInfo.SelectedIndex = (int)MainSolution.GlobalVar.PointInfoMap;
                    onload = false;

                    SetProjectInformationLabel(MainSolution.ProjectOperation.LoadProject);
                    UpdateImage_Grid_ctlMappa();

                    pictureBox1.Cursor = MainSolution.IHCDef.cursor_select;
                    buttonEdit.Enabled = true;

                    this.Refresh();
                }//fine di using
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Colours each MaxCP cell. It starts from the colour named in PointColor; for IHC and FM
        /// that colour is replaced by FindColorPointPeasure of the MaxCP value. A non-numeric MaxCP
        /// or a missing column stops the loop with a message box.
        /// </summary>
        private void ColorIHCcell()
        {
            try
            {
                foreach (DataGridViewRow row in mapGrid.Rows)
                {
                    Color mycolorsys = System.Drawing.Color.FromName(row.Cells["PointColor"].Value.ToString());
                    double systemp = System.Convert.ToDouble(row.Cells["MaxCP"].Value.ToString());

                    if (GlobalVar.refApp == "IHC" || GlobalVar.refApp == "FM")
                        mycolorsys = MainSolution.GlobalVar.FindColorPointPeasure(systemp);

                    row.Cells["MaxCP"].Style.BackColor = mycolorsys;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Central redraw. It rebinds mapGrid to the main-receiver rows. It then annotates those
        /// rows (main receiver) or replaces them with the selected sub receiver's rows. Markers
        /// from the table are drawn onto inputImage with GlobalVar.OverlayImage, and the result is
        /// shown scaled by zoomFactor. The grid is hidden during the rebuild and shown again in
        /// finally. An exception is swallowed and the previous picture stays.
        /// </summary>
        private void UpdateImage_Grid_ctlMappa()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                mapGrid.Visible = false;
                mapGrid.DataSource = null;
                mapGrid.Columns.Clear();
                mapGrid.Refresh();

                string linfosys;

                // Binds the grid as a side effect and returns the same table, which the
                // sub-receiver branch also uses to number its rows.
                DataTable dt = SearchMaxCPonDB();
                Bitmap ResMapImage;

                if (MainSolution.GlobalVar.SelectedReceiver == 0)
                {
                    // Main receiver: markers are drawn from the CP column of the bound table. The
                    // grid renames that column to MaxCP, but the table keeps the name CP.
                    ResMapImage = MainSolution.GlobalVar.OverlayImage(MainSolution.GlobalVar.PointTypeMap, inputImage, dt, "CP", 0, 0);

                    int idx = 0;

                    // Rows are numbered downwards: with 3 rows the first shows 3 and the last
                    // shows 1. The Tag of the ID cell keeps the event id that the delete menu
                    // uses.
                    int nRow = mapGrid.Rows.Count;
                    int pointMarkerType;

                    var infoAntennaList = reffMain.SearchInfoAntenna();

                    foreach (DataGridViewRow row in mapGrid.Rows)
                    {
                        row.Cells["ID"].Value = nRow;
                        nRow--;
                        row.Cells["ID"].Tag = row.Cells["idEvento"].Value;
                        // When SessionBWextraTetraCounter is 0, the raw CH value moves to the Tag
                        // and tooltip, and the cell shows CalculateChannel of that value times
                        // 0.000001. A value of 400000000 is passed as 400.
                        if (MainSolution.GlobalVar.SessionBWextraTetraCounter == 0)
                        {
                            row.Cells["CH"].Tag = row.Cells["CH"].Value;
                            row.Cells["CH"].ToolTipText = row.Cells["CH"].Value.ToString();
                            row.Cells["CH"].Value = MainSolution.GlobalVar.CalculateChannel(Convert.ToInt32(row.Cells["CH"].Value) * 0.000001);
                        }


                        Int64 idAnt = Convert.ToInt64(row.Cells["idAntenna"].Value);
                        pointMarkerType = Convert.ToInt32(row.Cells["idCPBandwidth"].Value);
                        int latDeg = Convert.ToInt32(row.Cells["latitudineDEG"].Value);
                        int latMin = Convert.ToInt32(row.Cells["latitudineMIN"].Value);
                        double latSec = Convert.ToDouble(row.Cells["latitudine"].Value);
                        string latDir = row.Cells["latitudineDIR"].Value.ToString();
                        int lonDeg = Convert.ToInt32(row.Cells["longitudineDEG"].Value);
                        int lonMin = Convert.ToInt32(row.Cells["longitudineMIN"].Value);
                        double lonSec = Convert.ToDouble(row.Cells["longitudine"].Value);
                        string lonDir = row.Cells["longitudineDIR"].Value.ToString();
                        string posInfo = "";
                        // Position text is built only when both degree values are above 0, giving
                        // for example N 10°5'03.50'' E 20°1'07.00''.
                        if ((latDeg > 0) && (lonDeg > 0))
                        {
                            posInfo = latDir + " " + latDeg.ToString() + "°" + latMin.ToString() + "'" + latSec.ToString("00.00") + "'' " + lonDir + " " + lonDeg.ToString() + "°" + lonMin.ToString() + "'" + lonSec.ToString("00.00") + "''";
                        }

                        // Antenna text is type:dsc of the entry whose id equals the row's
                        // idAntenna, or empty when none matches.
                        int idxAntenna = infoAntennaList.FindIndex(x => x.id == idAnt);
                        if (idxAntenna >= 0)
                            linfosys = infoAntennaList[idxAntenna].type + ":" + infoAntennaList[idxAntenna].dsc;
                        else
                            linfosys = "";
                        // FilterBwPresetStr is indexed by idCPBandwidth, which must be a valid
                        // index or this row throws.
                        row.Cells["ID"].ToolTipText = "CF:" + row.Cells["CenterFrequency"].Value.ToString() + "Hz" + "\nSpan:" + row.Cells["Span"].Value.ToString() + "Hz" + "\nBW:" + MainSolution.GlobalVar.FilterBwPresetStr[pointMarkerType] + "\n" + reffMain.DecodeSetupEvent(row.Cells["Setup"].Value.ToString()) + "GPS:" + posInfo + "\n" + linfosys;

                        idx = Convert.ToInt32(row.Cells["ID"].Value);

                        Color mycolorsys = System.Drawing.Color.FromName(row.Cells["PointColor"].Value.ToString());
                        double systemp = System.Convert.ToDouble(row.Cells["MaxCP"].Value.ToString());

                        if (GlobalVar.refApp == "IHC" || GlobalVar.refApp == "FM")
                            mycolorsys = MainSolution.GlobalVar.FindColorPointPeasure(systemp);

                        row.Cells["MaxCP"].Style.BackColor = mycolorsys;
                    }
                }
                else
                {
                    // Sub receiver: arrIDidx holds the main rows' IDs and arrIDidx2 the numbers
                    // the main view would show (the same downward numbering), so sub rows can
                    // reuse them.
                    int[] arrIDidx = new int[dt.Rows.Count];
                    int[] arrIDidx2 = new int[dt.Rows.Count];
                    int i = 0;
                    int nRow = dt.Rows.Count;
                    for (i = 0; i < dt.Rows.Count; i++)
                    {
                        arrIDidx[i] = Convert.ToInt32(dt.Rows[i]["ID"]);
                        arrIDidx2[i] = nRow;
                        nRow--;
                    }

                    // Rebinds the grid to the sub receiver's rows.
                    DataTable dtSub = SearchCPonSub(MainSolution.GlobalVar.SelectedReceiver);

                    i = 0;
                    // Each sub row's ID becomes the number of its main event. Example: main IDs
                    // 57, 52 and 40 are numbered 3, 2 and 1. A sub row with ID 52 becomes 2, and
                    // one with ID 45 becomes -1.
                    for (i = 0; i < dtSub.Rows.Count; i++)
                    {
                        int idEventoMain = Convert.ToInt32(dtSub.Rows[i]["ID"]);
                        nRow = Array.IndexOf(arrIDidx, idEventoMain);
                        if (nRow >= 0)
                        {
                            dtSub.Rows[i]["ID"] = arrIDidx2[nRow];
                        }
                        else
                        {
                            dtSub.Rows[i]["ID"] = -1;
                        }
                    }

                    // Rows marked -1 have no main event and are deleted. Walking backwards works
                    // whether Delete removes a row at once or only marks it. AcceptChanges then
                    // drops them from the table.
                    for (int k = dtSub.Rows.Count - 1; k >= 0; k--)
                    {
                        DataRow row = dtSub.Rows[k];

                        int idx = Convert.ToInt32(row["ID"]);

                        if (idx < 0) row.Delete();
                    }

                    dtSub.AcceptChanges();

                    // Sub-receiver markers are drawn from the MaxCP column.
                    ResMapImage = MainSolution.GlobalVar.OverlayImage(MainSolution.GlobalVar.PointTypeMap, inputImage, dtSub, "MaxCP", 0, 0);
                    var infoAntennaList = reffMain.SearchInfoAntenna();
 
                    foreach (DataGridViewRow row in mapGrid.Rows)
                    {
                        Int64 idAnt = Convert.ToInt64(row.Cells["idAntenna"].Value);
                        int pointMarkerType = Convert.ToInt32(row.Cells["idCPBandwidth"].Value);
                        int latDeg = Convert.ToInt32(row.Cells["latitudineDEG"].Value);
                        int latMin = Convert.ToInt32(row.Cells["latitudineMIN"].Value);
                        double latSec = Convert.ToDouble(row.Cells["latitudine"].Value);
                        string latDir = row.Cells["latitudineDIR"].Value.ToString();
                        int lonDeg = Convert.ToInt32(row.Cells["longitudineDEG"].Value);
                        int lonMin = Convert.ToInt32(row.Cells["longitudineMIN"].Value);
                        double lonSec = Convert.ToDouble(row.Cells["longitudine"].Value);
                        string lonDir = row.Cells["longitudineDIR"].Value.ToString();
                        string posInfo = "";
                        if ((latDeg > 0) && (lonDeg > 0))
                        {
                            posInfo = latDir + " " + latDeg.ToString() + "°" + latMin.ToString() + "'" + latSec.ToString("00.00") + "'' " + lonDir + " " + lonDeg.ToString() + "°" + lonMin.ToString() + "'" + lonSec.ToString("00.00") + "''";
                        }

                        int idxAntenna = infoAntennaList.FindIndex(x => x.id == idAnt);
                        if (idxAntenna >= 0)
                            linfosys = infoAntennaList[idxAntenna].type + ":" + infoAntennaList[idxAntenna].dsc;
                        else
                            linfosys = "";

                        // The Tag takes the sub event id, so the delete menu acts on the sub
                        // event.
                        row.Cells["ID"].Tag = row.Cells["idEventoSub"].Value;
                        row.Cells["ID"].ToolTipText = "CF:" + row.Cells["CenterFrequency"].Value.ToString() + "Hz" + "\nSpan:" + row.Cells["Span"].Value.ToString() + "Hz" + "\nBW:" + MainSolution.GlobalVar.FilterBwPresetStr[pointMarkerType] + "\n" + reffMain.DecodeSetupEvent(row.Cells["Setup"].Value.ToString()) + "GPS:" + posInfo + "\n" + linfosys;

                        Color mycolorsys = System.Drawing.Color.FromName(row.Cells["PointColor"].Value.ToString());
                        double systemp = System.Convert.ToDouble(row.Cells["MaxCP"].Value.ToString());

                        if (GlobalVar.refApp == "IHC" || GlobalVar.refApp == "FM")
                            mycolorsys = MainSolution.GlobalVar.FindColorPointPeasure(systemp);

                        row.Cells["MaxCP"].Style.BackColor = mycolorsys;
                    }


                }

                // GetOutputImage also updates outputImage for the zoom and message drawing.
                pictureBox1.Image = GetOutputImage(ResMapImage);
                pictureBox1.Refresh();

            }
            catch (Exception e)
            {
                string error = e.Message;
            }
            finally
            {
                mapGrid.Visible = true;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// True when viewIHC has a non-eliminated row for IDlastEvento. A query error is logged and
        /// gives false.
        /// </summary>
        private bool InserteNewMeasure()
        {
            bool bres = false;

            try
            {
                using (DataAccessLayer.DALUtility sqlite = new DataAccessLayer.DALUtility())
                {
                    string strquery = "Select * from viewIHC WHERE idEvento = " + MainSolution.GlobalVar.IDlastEvento.ToString() + " AND eliminated = 0";
                    DataTable dt = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, strquery);
                    if (dt.Rows.Count > 0) bres = true;
                }//fine di using
            }
            catch (Exception ex)
            {
                string strError;
                strError = "fMain (InserteNewMeasure): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "Main");
            }


            return bres;
        }

        /// <summary>
        /// Binds mapGrid to reffMain.QrySearchMaxIHC and shapes its columns. For the main receiver,
        /// Frequency is renamed CH when SessionBWextraTetraCounter is 0, and VER becomes EVM. CP
        /// becomes MaxCP in both cases. UpdateImage_Grid_ctlMappa finds cells by these grid names.
        /// An error shows a message box; the table is still returned if the query succeeded.
        /// </summary>
        private DataTable SearchMaxCPonDB()
        {
            DataTable result = null;
            try
            {
                result = reffMain.QrySearchMaxIHC();

                int idx = 9;

                mapGrid.DataSource = result;

                for (int i = 0; i < mapGrid.Columns.Count; i++)
                {
                    if (MainSolution.GlobalVar.SelectedReceiver == 0)
                    {
                        if (MainSolution.GlobalVar.SessionBWextraTetraCounter==0)
                        {
                            if (mapGrid.Columns[i].Name == "Frequency")
                            {
                                mapGrid.Columns[i].Name = "CH";
                                mapGrid.Columns[i].HeaderText = "CH";
                            }
                        }

                        if (mapGrid.Columns[i].Name == "VER")
                        {
                            mapGrid.Columns[i].Name = "EVM";
                            mapGrid.Columns[i].HeaderText = "EVM";
                        }
                    }

                    if (mapGrid.Columns[i].Name == "CP")
                    {
                        mapGrid.Columns[i].Name = "MaxCP";
                        mapGrid.Columns[i].HeaderText = "MaxCP";
                    }

                    // idx is 9, so columns 0 to 8 are shown at width 55. The rest are hidden but
                    // can still be read for tooltips and markers.
                    if (i < idx) mapGrid.Columns[i].Width = 55;
                    else mapGrid.Columns[i].Visible = false;

                }

                // These fixed indexes need at least 8 columns; fewer columns throw into the catch.
                mapGrid.Columns[0].Width = 35;

                if (MainSolution.GlobalVar.SessionBWextraTetraCounter == 0)
                {
                    mapGrid.Columns[1].Width = 50;
                }
                else
                {
                    mapGrid.Columns[1].Width = 80;
                }

                mapGrid.Columns[6].Width = 80;
                mapGrid.Columns[7].Width = 80;
                mapGrid.Columns[1].Visible = true;
                mapGrid.Refresh();


            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Binds mapGrid to reffMain.QrySearchCPonSub for the current session and receiver idxSub.
        /// It renames CP to MaxCP and shows the first 5 columns, then hides column 1 as well.
        /// Errors show a message box.
        /// </summary>
        private DataTable SearchCPonSub(int idxSub)
        {
            DataTable result = null;
            try
            {
                result = reffMain.QrySearchCPonSub(MainSolution.GlobalVar.IDloadSessione, idxSub);

                int idx = 5;

                mapGrid.DataSource = result;

                for (int i = 0; i < mapGrid.Columns.Count; i++)
                {
                    if (mapGrid.Columns[i].Name == "CP")
                    {
                        mapGrid.Columns[i].Name = "MaxCP";
                        mapGrid.Columns[i].HeaderText = "MaxCP";
                    }

                    if (i < idx) mapGrid.Columns[i].Width = 55;
                    else mapGrid.Columns[i].Visible = false;
                }

                mapGrid.Columns[0].Width = 35;
                mapGrid.Columns[6].Width = 80;
                mapGrid.Columns[1].Visible = false;

                mapGrid.Refresh();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return result;
        }
        #endregion

        #region// DELETE FUNCTIONS
        /// <summary>
        /// Marks as eliminated every event of the current session that shares the counter of the
        /// given event. If event 120 has counter 7, every event with counter 7 in that session is
        /// flagged. Rows stay in the table. A non-numeric id returns at once, and errors show a
        /// message box.
        /// </summary>
        private void DeleteAllEvent(string idEvento)
        {
            long idEventoValue;
            if (!long.TryParse(idEvento, out idEventoValue)) return;

            try
            {
                using (DataAccessLayer.DALUtility sqlite = new DataAccessLayer.DALUtility())
                {
                    string strquery = "select counter from tblEventi WHERE idEvento = " + idEventoValue.ToString();
                    DataTable dtAux = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, strquery);
                    if (dtAux.Rows.Count > 0)
                    {
                        string counter = dtAux.Rows[0]["counter"].ToString();

                        strquery = "update tblEventi set eliminated = 1 WHERE counter = " + counter + " AND idSessione = " + MainSolution.GlobalVar.IDloadSessione.ToString();
                        dtAux = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, strquery);

                    }
                }//fine di using
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Marks only the given event as eliminated. A non-numeric id returns at once.
        /// </summary>
        private void DeleteEvento(string idEvento)
        {
            long idEventoValue;
            if (!long.TryParse(idEvento, out idEventoValue)) return;

            try
            {
                using (DataAccessLayer.DALUtility sqlite = new DataAccessLayer.DALUtility())
                {
                    string strquery = "update tblEventi set eliminated = 1 WHERE idEvento = " + idEventoValue.ToString();
                    DataTable dtAux = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, strquery);
                }//fine di using
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Stores pos as text in the event's LblPositionMap. MenuItemMoveLabel_Click reads it back
        /// from the grid column of that name.
        /// </summary>
        private void UpdateMapPosPoint(int eventid, int pos)
        {
            try
            {
                using (DataAccessLayer.DALUtility sqlite = new DataAccessLayer.DALUtility())
                {
                    string strquery = "update tblEventi set LblPositionMap = '" + pos.ToString() + "' where idEvento = " + eventid.ToString();
                    DataTable dt = sqlite.GetTbl_From_StringSQLite(GlobalVar.DBlist[GlobalVar._idxDBlist]._path, strquery);

                }//fine di using
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region// CONTROL FUNCTIONS
        /// <summary>
        /// Sets the start layout and selects the radio button for SelectedReceiver. It then starts
        /// the camera thread in a try of its own, so a layout error does not stop the thread from
        /// starting.
        /// </summary>
        private void InitCtlMappa()
        {
            try
            {
                buttonEdit.Enabled = false;
                lblInfoPrj.Text = "";

                splitContainer2.SplitterDistance = MainSolution.GlobalVar.refApp == "IHC" ? 353 : 353;
                splitterPosition = false;

                mapGrid.Dock = DockStyle.Fill;
                mapGrid.RowCount = 0;

                panel1.Dock = DockStyle.Fill;

                bZoom = false;
                pictureBox1.Dock = DockStyle.Fill;
                pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

                // Checking a radio button raises its CheckedChanged handler, which loads the
                // current session for that receiver. The designer already checks radioMain, so
                // case 0 raises nothing. Values outside 0 to 3 leave Main selected.
                switch (MainSolution.GlobalVar.SelectedReceiver)
                {
                    case 0:
                        radioMain.Checked = true;
                        break;
                    case 1:
                        radioSub1.Checked = true;
                        break;
                    case 2:
                        radioSub2.Checked = true;
                        break;
                    case 3:
                        radioSub3.Checked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                string strErrorLog;
                strErrorLog = "Error during software startup.";
                strErrorLog = strErrorLog + "\n" + ex.Message;
                strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                string strErrorUser;
                strErrorUser = "Error during software startup.";
                strErrorUser = strErrorUser + "\n\n" + ex.Message;

                reffMain.Log(strErrorLog, "EXC");
                MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                TcpCam_StartThead();
            }
            catch (Exception ex)
            {
                string strErrorLog;
                strErrorLog = "Error during CAM thread startup.";
                strErrorLog = strErrorLog + "\n" + ex.Message;
                strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                string strErrorUser;
                strErrorUser = "Error during CAM thread startup.";
                strErrorUser = strErrorUser + "\n\n" + ex.Message;

                reffMain.Log(strErrorLog, "EXC");
                MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Asks the camera thread to stop and waits up to 10 x 100 ms. If the thread is inside the
        /// 5 s pause of TakePicture, the wait ends first and the thread finishes later on its own.
        /// The session buttons are then reset.
        /// </summary>
        public void CloseCtlMappa()
        {
            try
            {
                int count = 0;

                reffMain.Log("Software closing.", "CLS");

                cam_bThreadRunning = false;

                count = 0;
                if (cam_thread != null)
                {
                    while (cam_thread.IsAlive == true)
                    {
                        Thread.Sleep(100);
                        count++;
                        if (count >= 10) break;
                    }
                }

                buttonNew.Enabled = true;
                buttonNew.Text = reffMain.Traduci("New Project", "btn_0104");
                buttonEdit.Enabled = false;
            }
            catch (Exception ex)
            {
                string strErrorLog;
                strErrorLog = "Error during software closing.";
                strErrorLog = strErrorLog + "\n" + ex.Message;
                strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                string strErrorUser;
                strErrorUser = "Error during software closing.";
                strErrorUser = strErrorUser + "\n\n" + ex.Message;

                reffMain.Log(strErrorLog, "EXC");
                MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// Shows signalIndicator with one decimal, so 123.456 shows as "123.5" and -7.04 as "-7.0",
        /// coloured by FindColorPoint. It updates controls without Invoke, so call it on the UI
        /// thread. Errors are swallowed.
        /// </summary>
        public void RefreshSignalValue(double signalIndicator)
        {
            try
            {
                lblavgsign.Text = signalIndicator.ToString("##0.0");
                lblavgsign.BackColor = MainSolution.GlobalVar.FindColorPoint(signalIndicator);
                lblavgsign.Refresh();
            }
            catch (Exception e)
            {
                string error = e.Message;
            }
        }

        /// <summary>
        /// InitCtlMappa must run before InitLoadSessioni, because it sets the layout and receiver
        /// selection that the session load draws into.
        /// </summary>
        private void ctlMappa_Load(object sender, EventArgs e)
        {
            InitCtlMappa();
            InitLoadSessioni();
        }

        /// <summary>
        /// Refills the list and, when a session id is set, selects it again, which loads that
        /// session. Exceptions are swallowed.
        /// </summary>
        private void InitLoadSessioni()
        {
            try
            {
                CaricaTutteSessioni();

                if (GlobalVar.IDloadSessione > 0)
                {
                    // Setting SelectedValue to the session's ID selects that item. This raises
                    // comboPrj_SelectedIndexChanged and loads the session.
                    comboPrj.SelectedValue = (int)GlobalVar.IDloadSessione;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int nCellSelected = mapGrid.GetCellCount(DataGridViewElementStates.Selected);
                if (nCellSelected == 1)
                {
                    int row = mapGrid.SelectedCells[0].RowIndex;
                    int col = mapGrid.SelectedCells[0].ColumnIndex;
                }
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (dataGridView1_CellClick): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }

        }

        #endregion

        #region// MOUSE CLICK EVENTS
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ChangeSplitterPosition(MainSolution.SplitterPosition.Change);//create center rule
        }


        /// <summary>
        /// The cast relies on Click receiving MouseEventArgs, as it does for mouse clicks on a
        /// PictureBox. A left click creates a measure at the clicked image point. A right click
        /// toggles between fit and full-size zoom. Both are ignored after a drag.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            MouseEventArgs eventArgs = (MouseEventArgs)e;
            //Convert the mouse cliks on the picture of the form on the rectangle of the imageBox2
            if (eventArgs.Button == MouseButtons.Left)
            {
                try
                {
                    // Nothing is created while reffMain.WaitScan() returns 1.
                    if (reffMain.WaitScan() == 1) return;


                    if (bLeftButtonDownAndMoving == false && bRightButtonDownAndMoving == false)
                    {

                        if (inputImage == null)
                            return;
                        if (pictureBox1.Image == null)
                            return;

                        int X = eventArgs.Location.X;
                        int Y = eventArgs.Location.Y;


                        // New markers start with the colour for the value 0.0.
                        Color pointColorLocale = MainSolution.GlobalVar.FindColorPointPeasure(0.0);
                        
                        // The click is converted from box pixels to inputImage pixels. The square
                        // of side pointDimension around it must fit: with 30 and an 800x600 image,
                        // X must be 15 to 785 and Y 15 to 585.
                        GetImageCoordinates(X, Y, ref X, ref Y, inputImage);
                        if (((X - pointDimension / 2) >= 0) && ((Y - pointDimension / 2) >= 0) && ((X + pointDimension / 2) <= inputImage.Width) && ((Y + pointDimension / 2) <= inputImage.Height))
                        {
                            int x1 = X - pointDimension / 2;
                            int y1 = Y - pointDimension / 2;

                            // With cfgNewMeasConfirm set, any answer but Yes cancels.
                            if (GlobalVar.cfgNewMeasConfirm)
                            {
                                string message;

                                message = "Create a new measure ?";

                                if (DialogResult.Yes != (MessageBox.Show(message, GlobalVar.appAndCompanyName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                                    return;
                            }

                            pictureBox1.Cursor = IHCDef.cursor_wait;


                            string picturePath = "";
                            try
                            {
                                // Without GlobalVar.UseHW, no scan is started and no picture is
                                // taken.
                                if (GlobalVar.UseHW)
                                {
                                    string camAnswer = "";

                                    if (MainSolution.GlobalVar.cfgUseCamera)
                                    {
                                        // The camera request is raised before StartScanEvent, so
                                        // the camera thread works while the scan runs. The out
                                        // flag and data are cleared before the in flag is set, so
                                        // the wait below reads only this request's answer.
                                        DisplayTemporaryMessage("WAITING FOR CAMERA ...");
                                        cam_outFlag = false;
                                        cam_data = "";
                                        cam_inFlag = true;
                                    }

                                    int idxMappa = reffMain.CalcNewIdxPosizione();

                                    // The mode is "CP" when the main receiver is disabled or the
                                    // selected bandwidth preset's step is not 25000; otherwise it
                                    // is "Scan". The returned event id goes to IDlastEvento, which
                                    // UpdateTabellaMap later checks and resets.
                                    if ((MainSolution.GlobalVar.DisableMainReceiverIHC == true) ||
                                        (MainSolution.GlobalVar.FilterBwPresetStep[MainSolution.GlobalVar.BwFilterIdx.UiVal] != 25000))
                                    {
                                        MainSolution.GlobalVar.IDlastEvento = reffMain.StartScanEvent(MainSolution.GlobalVar.IDloadSessione, "CP", idxMappa, -1, 0, X, Y, pointDimension, pointColorLocale, "", MainSolution.GlobalVar.PointLevelSpectrum, "");
                                    }
                                    else
                                    {
                                        MainSolution.GlobalVar.IDlastEvento = reffMain.StartScanEvent(MainSolution.GlobalVar.IDloadSessione, "Scan", idxMappa, -1, 0, X, Y, pointDimension, pointColorLocale, "", MainSolution.GlobalVar.PointLevelSpectrum, "");
                                    }

                                    // The wait blocks the UI thread, so the control does not
                                    // repaint meanwhile. If no answer arrives, camAnswer stays
                                    // empty and ProcessCamAnswer reports the picture name as not
                                    // retrieved.
                                    if (MainSolution.GlobalVar.cfgUseCamera)
                                    {
                                        // attendi che TCP CAMERA rilevi la terminazione degli scatti (max 10 secondi)
                                        for (int k = 0; k < 100; k++)
                                        {
                                            if (cam_outFlag == true)
                                            {
                                                camAnswer = cam_data;
                                                cam_outFlag = false;
                                                break;
                                            }
                                            Thread.Sleep(100);
                                        }

                                        picturePath = ProcessCamAnswer(camAnswer);
                                    }
                                }
                            }

                            catch (Exception ex)
                            {
                                string strErrorLog;
                                strErrorLog = "Error getting measure or picture . Project : " + GlobalVar.prj_name;
                                strErrorLog = strErrorLog + "\n" + ex.Message;
                                strErrorLog = strErrorLog + "\n" + ex.StackTrace;

                                string strErrorUser;
                                strErrorUser = "Error getting measure or picture .";
                                strErrorUser = strErrorUser + "\n\n" + ex.Message;

                                reffMain.Log(strErrorLog, "EXC");
                                MessageBox.Show(strErrorUser, GlobalVar.appAndCompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }


                            pictureBox1.Cursor = IHCDef.cursor_select;


                        }
                    }
                }
                catch (Exception ex)
                {
                    string strError;
                    strError = "Form1 (picBox_LeftMouseClick): " + ex.Message + "\n" + ex.StackTrace;
                    reffMain.Log(strError, "EXC");
                }

            }//fine di if su dx/sx
            else if (eventArgs.Button == MouseButtons.Right)
            {
                try
                {
                    if (bLeftButtonDownAndMoving == false && bRightButtonDownAndMoving == false)
                    {
                        // Ignored when there is no image or while the left button is held.
                        if (pictureBox1.Image == null)
                            return;
                        if (bLeftButtonDown == true)
                            return;

                        // Leaving zoom redraws at the current zoomFactor and returns to fit mode.
                        if (bZoom == true)
                        {
                            UpdateImage_Grid_ctlMappa();
                            bZoom = false;
                            pictureBox1.Dock = DockStyle.Fill;
                            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                        }
                        else
                        {
                            // Entering zoom first redraws so outputImage is current. It maps the
                            // click into outputImage pixels and subtracts half the box size to
                            // centre that point. Example: outputImage 1600x1200 in an 800x600 box;
                            // a click at (400,300) maps to (800,600) and the scroll becomes
                            // (400,300). The box size used is the docked one, read before AutoSize
                            // changes it.
                            UpdateImage_Grid_ctlMappa();
                            int x, y;
                            x = 0;
                            y = 0;
                            GetImageCoordinates(eventArgs.X, eventArgs.Y, ref x, ref y, outputImage);

                            x = x - pictureBox1.Width / 2;
                            y = y - pictureBox1.Height / 2;

                            bZoom = true;
                            pictureBox1.Dock = DockStyle.None;
                            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;

                            panel1.AutoScrollPosition = new Point(x, y);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string strError;
                    strError = "Form1 (picBox_RightMouseClick): " + ex.Message + "\n" + ex.StackTrace;
                    reffMain.Log(strError, "EXC");
                }
            }

        }

        /// <summary>
        /// Returns a copy of inimage scaled by zoomFactor and keeps it in outputImage, which the
        /// right-click zoom and DisplayTemporaryMessage use. Example: 800×600 at 150% gives
        /// 1200×900. If the Bitmap cannot be created, for instance at a size of 0 or one too large
        /// to allocate, outputImage becomes a same-size copy and inimage itself is returned.
        /// </summary>
        private Bitmap GetOutputImage(Bitmap inimage)
        {
            // Sizes are truncated to whole pixels: 333x250 at 25% gives 83x62.
            Size size = new Size((int)(inimage.Width * zoomFactor), (int)(inimage.Height * zoomFactor));
            try
            {
                outputImage = new Bitmap(inimage, size.Width, size.Height);
                return outputImage;
            }
            catch (SystemException e)
            {
                outputImage = new Bitmap(inimage, inimage.Width, inimage.Height);
                // restituisce immagine ridimensionata di 100%
                string error = e.Message;
                return inimage;
            }

        }

        /// <summary>
        /// Scales source to size with bicubic filtering on a transparent background, keeping its
        /// pixel format and DPI (where set). Graphics.FromImage throws for indexed pixel formats, so such
        /// sources cannot be used.
        /// </summary>
        public static Bitmap RescaleImage(System.Drawing.Image source, Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height, source.PixelFormat);
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.Transparent);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // Stretches the source over the full target rectangle, so size alone sets the
                // aspect ratio of the result.
                g.DrawImage(source, new Rectangle(0, 0, size.Width, size.Height));
            }
            return result;
        }

        /// <summary>
        /// Pans panel1 while the left button drags in zoom mode. e is relative to pictureBox1,
        /// which moves with the scroll, so the pressed point stays under the cursor without
        /// updating mousePoint. Example: with a scroll of (-200,-100), an anchor at (300,300) and
        /// the mouse at (280,310), the new scroll is (220,90).
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The first move while the button is held marks the press as a drag. In zoom mode
                // the cursor also changes to the move symbol.
                if ((bLeftButtonDown == true) && (bLeftButtonDownAndMoving == false))
                {
                    bLeftButtonDownAndMoving = true;
                    if (bZoom == true)
                    {
                        pictureBox1.Cursor = IHCDef.cursor_move;
                    }
                }

                if ((bRightButtonDown == true) && (bRightButtonDownAndMoving == false))
                {
                    bRightButtonDownAndMoving = true;
                }

                if (bLeftButtonDown == true && bRightButtonDown == false)
                {

                    if (bZoom == true)
                    {
                        if (pictureBox1.Image == null)
                            return;

                        // Pans only when the image is larger than the panel in at least one
                        // direction.
                        if ((pictureBox1.Image.Width > panel1.ClientSize.Width) || (pictureBox1.Image.Height > panel1.ClientSize.Height))
                        {
                            panel1.AutoScrollPosition = new Point(-panel1.AutoScrollPosition.X + (mousePoint.X - e.X), -panel1.AutoScrollPosition.Y + (mousePoint.Y - e.Y));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (picBox_MouseMove): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }

        }

        /// <summary>
        /// Clears the drag state for the released button. For the left button it also restores the
        /// select cursor when an image is shown.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.Button == MouseButtons.Left)
                {
                    bLeftButtonDown = false;
                    bLeftButtonDownAndMoving = false;
                    if (pictureBox1.Image == null)
                    {
                        return;
                    }
                    pictureBox1.Cursor = IHCDef.cursor_select;
                }
                else if (eventArgs.Button == MouseButtons.Right)
                {
                    bRightButtonDown = false;
                    bRightButtonDownAndMoving = false;
                }
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (picBox_MouseUp): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }

        }


        /// <summary>
        /// Records which button is held and, for the left one, the anchor point for panning. The
        /// moving flags start false until the first MouseMove.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.Button == MouseButtons.Left)
                {
                    bLeftButtonDown = true;
                    bLeftButtonDownAndMoving = false;
                    if (pictureBox1.Image == null)
                        return;
                    mousePoint = eventArgs.Location;
                }
                else if (eventArgs.Button == MouseButtons.Right)
                {
                    bRightButtonDown = true;
                    bRightButtonDownAndMoving = false;
                }
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (picBox_MouseDown): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }

        }
        #endregion

        #region// COMBOS CLICK EVENTS
        /// <summary>
        /// Errors from the create path are logged here, including one from EditMapImage.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                OpenEditProjectWindow(MainSolution.EditType.Create);
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (EditProjectButton): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs whatever the dialog result, so the list is also reloaded after Cancel.
                OpenEditProjectWindow(MainSolution.EditType.Edit);
                // Reloads the list and reselects the session by its ID.
                InitLoadSessioni();
            }
            catch (Exception ex)
            {
                string strError;
                strError = "Form1 (EditProjectButton): " + ex.Message + "\n" + ex.StackTrace;
                reffMain.Log(strError, "EXC");
            }
        }

        /// <summary>
        /// Loads the session the user picked. The session variables are saved first, before
        /// LoadDBIHCSessione loads the new session's variables. A null value converts to 0 and,
        /// like any value of 0 or less, is ignored by LoadDBIHCSessione; session_name is still
        /// updated. Skipped entirely while CaricaTutteSessioni rebinds.
        /// </summary>
        private void comboPrj_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!comboPrjInLoad)
            {
                long newSessione = Convert.ToInt64(comboPrj.SelectedValue);
                reffMain.SaveDBsessionvar();
                GlobalVar.session_name = comboPrj.Text;

                LoadDBIHCSessione(newSessione);

                reffMain.InitControls2();

            }


        }
        #endregion

        private void radio_entrance_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radio_freefield_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radio_inhouse_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A right click opens a menu. Both exports are always offered; Delete Row and Move Point
        /// Info appear only when the click is on a row. HitTest gives -1 for headers and empty
        /// space.
        /// </summary>
        private void mapGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ContextMenu mnu = new ContextMenu();
                mnu.MenuItems.Add(new MenuItem(string.Format("EXPORT TO .xlsx", new object[] { }), new EventHandler(MenuSaveEXCEL_Click)));
                mnu.MenuItems.Add(new MenuItem(string.Format("EXPORT TO .csv", new object[] { }), new EventHandler(MenuSaveCSV_Click)));

                currentMouseOverRow = this.mapGrid.HitTest(e.X, e.Y).RowIndex;

                if (currentMouseOverRow >= 0)
                {
                    mnu.MenuItems.Add(new MenuItem(string.Format(reffMain.Traduci("Delete Row", "msg_0212"), new object[] { }), new EventHandler(MenuItemDelete_Click)));
                    mnu.MenuItems.Add(new MenuItem(string.Format(reffMain.Traduci("Move Point Info", "msg_0205"), new object[] { }), new EventHandler(MenuItemMoveLabel_Click)));
                }

                mnu.Show(this.mapGrid, new Point(e.X, e.Y));
            }

        }

        /// <summary>
        /// Exports the grid's rows through reffMain as an Excel file.
        /// </summary>
        private void MenuSaveEXCEL_Click(object sender, EventArgs e)
        {
            DataTable dgvDataTable = reffMain.GetDataTableFromDGV(this.mapGrid);
            reffMain.SaveExcelGrid(dgvDataTable);
        }

        /// <summary>
        /// Same as the Excel export, but written as CSV.
        /// </summary>
        private void MenuSaveCSV_Click(object sender, EventArgs e)
        {
            DataTable dgvDataTable = reffMain.GetDataTableFromDGV(this.mapGrid);
            reffMain.SaveCSVGrid(dgvDataTable);
        }

        private void mapGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void mapGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }

        /// <summary>
        /// Applies the MaxCP colours again after every sort.
        /// </summary>
        private void mapGrid_Sorted(object sender, EventArgs e)
        {
            ColorIHCcell();
        }

        private void mapGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
        }

        /// <summary>
        /// Asks for confirmation using the number shown in column 0. It then reads that cell's Tag,
        /// set in UpdateImage_Grid_ctlMappa to idEvento or idEventoSub, flags that event and every
        /// event sharing its counter, and redraws. Errors, such as a missing Tag, are swallowed.
        /// </summary>
        private void MenuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string cellID = mapGrid.Rows[currentMouseOverRow].Cells[0].Value.ToString();

                if (
                    MessageBox.Show(reffMain.Traduci("Delete ID", "msg_0050") + " " + cellID + " " + reffMain.Traduci(" from session", "msg_0051") + "?", reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes
                    )
                {
                    string lblID = mapGrid.Rows[currentMouseOverRow].Cells[0].Value.ToString();
                    string idEvento = mapGrid.Rows[currentMouseOverRow].Cells[0].Tag.ToString();
                    DeleteAllEvent(idEvento);
                    Save_and_Reload_Sessionvar();
                }
            }
            catch (Exception ex)
            {
                string strError;
                strError = ex.Message;
            }
        }

        /// <summary>
        /// Opens MoveLblPoint with the row's stored label position, or 0 when it is empty. On OK it
        /// writes the chosen index for the row's event and redraws.
        /// </summary>
        private void MenuItemMoveLabel_Click(object sender, EventArgs e)
        {
            string lblID = mapGrid.Rows[currentMouseOverRow].Cells[0].Value.ToString();
            string idEvento = mapGrid.Rows[currentMouseOverRow].Cells[0].Tag.ToString();
            string lblPos = mapGrid.Rows[currentMouseOverRow].Cells["LblPositionMap"].Value.ToString();
            int lblPosIdx = 0;
            int lblIdEvento = 0;

            if (lblPos.Length > 0) lblPosIdx = Convert.ToInt16(lblPos);
            if (idEvento.Length > 0) lblIdEvento = Convert.ToInt32(idEvento);

            MoveLblPoint moveLbl = new MoveLblPoint(reffMain, lblPosIdx);

            if (DialogResult.OK == moveLbl.ShowDialog())
            {
                lblPosIdx = moveLbl.indexPosition;
                UpdateMapPosPoint(lblIdEvento, lblPosIdx);
                Save_and_Reload_Sessionvar();
            }
        }

        /// <summary>
        /// Ignored while onload is true. Otherwise stores the new size in the session variables and
        /// redraws.
        /// </summary>
        private void numMarkerMapSize_ValueChanged(object sender, EventArgs e)
        {
            if (onload == false)
            {
                MainSolution.GlobalVar.MarkerMapSize.UiVal = (int)numMarkerMapSize.Value;
                Save_and_Reload_Sessionvar();
            }

        }

        private void comboMapPointType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onload == false)
            {
                // The index is cast straight to the enum, so the item order in the designer list
                // must match the enum order.
                MainSolution.GlobalVar.PointTypeMap = (MainSolution.PointType)comboMapPointType.SelectedIndex;
                Save_and_Reload_Sessionvar();
            }
        }

        private void comboInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onload == false)
            {
                // Same direct cast as the marker type: the designer item order must match the enum
                // order.
                MainSolution.GlobalVar.PointInfoMap = (MainSolution.PointInfo)comboInfo.SelectedIndex;
                Save_and_Reload_Sessionvar();
            }
        }

        private void combozoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Strips '%' and divides by 100, so "150%" gives 1.5. No redraw happens here.
            string zm = combozoom.Text.Replace("%", "");
            zoomFactor = Convert.ToDouble(zm) / 100;
        }

        private void combozoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            string separator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            char separatorAsChar = Convert.ToChar(separator);
            // Only digits, '%' and control keys reach the text, so only whole percentages can be
            // typed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '%')
            {
                e.Handled = true;
            }

            // Enter applies the typed text: "250" gives 2.5. Text that does not parse leaves
            // zoomFactor unchanged.
            if (e.KeyChar == '\r')
            {
                string zm = combozoom.Text.Replace("%", "");
                double zv;
                if (double.TryParse(zm, out zv)) zoomFactor = zv / 100;
            }
        }

        private void radioMain_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the radio being unchecked, so only the newly checked
            // one acts. ReloadSession makes LoadDBIHCSessione reload the same session for the new
            // receiver.
            if (radioMain.Checked)
            {
                GlobalVar.SelectedReceiver = 0;
                GlobalVar.ReloadSession = true;
                LoadDBIHCSessione(GlobalVar.IDloadSessione);
                reffMain.InitControls2();
            }
        }

        private void radioSub1_CheckedChanged(object sender, EventArgs e)
        {
            // Same as radioMain_CheckedChanged, for sub receiver 1.
            if (radioSub1.Checked)
            {
                GlobalVar.SelectedReceiver = 1;
                GlobalVar.ReloadSession = true;
                LoadDBIHCSessione(GlobalVar.IDloadSessione);
                reffMain.InitControls2();
            }
        }

        private void radioSub2_CheckedChanged(object sender, EventArgs e)
        {
            // Same as radioMain_CheckedChanged, for sub receiver 2.
            if (radioSub2.Checked)
            {
                GlobalVar.SelectedReceiver = 2;
                GlobalVar.ReloadSession = true;
                LoadDBIHCSessione(GlobalVar.IDloadSessione);
                reffMain.InitControls2();
            }
        }

        private void radioSub3_CheckedChanged(object sender, EventArgs e)
        {
            // Same as radioMain_CheckedChanged, for sub receiver 3.
            if (radioSub3.Checked)
            {
                GlobalVar.SelectedReceiver = 3;
                GlobalVar.ReloadSession = true;
                LoadDBIHCSessione(GlobalVar.IDloadSessione);
                reffMain.InitControls2();
            }
        }

        /// <summary>
        /// Saves the map through a save dialog. In zoom mode the saved image is the visible part of
        /// pictureBox1's image; otherwise it is the whole shown image. Filter index 1 saves JPEG, 2
        /// BMP and 3 GIF. Any exception, for instance when no image is shown, ends the method
        /// without a message.
        /// </summary>
        private void btnExportImage_Click(object sender, EventArgs e)
        {
            try
            {
                Bitmap MapImageOri = new Bitmap(pictureBox1.Image);
                if (bZoom == true)
                {
                    Bitmap MapImageClone = new Bitmap(pictureBox1.Image);
                    Rectangle rect;
                    int x=-panel1.AutoScrollPosition.X;
                    int y=-panel1.AutoScrollPosition.Y;
                    // When the panel is at least as big as the picture, the crop has the picture's
                    // full size and starts at the scroll offset.
                    if ((panel1.Size.Width >= pictureBox1.Width) && (panel1.Size.Height >= pictureBox1.Height))
                    {
                        rect = new Rectangle(x, y, pictureBox1.Width, pictureBox1.Height);
                        
                    }
                    else
                    {
                        // The crop keeps the panel size, cut to the image size, and is moved back
                        // inside the image. Example: with an image 2000 wide, a panel of 600 and a
                        // scroll of 1500, x becomes 1400.
                        int w = Math.Min(panel1.Size.Width, pictureBox1.Width);
                        int h = Math.Min(panel1.Size.Height, pictureBox1.Height);
                        if ((x + w) >= pictureBox1.Width)
                        {
                            x = pictureBox1.Width - w;
                        }
                        if ((y + h) >= pictureBox1.Height)
                        {
                            y = pictureBox1.Height - h;
                        }
                        rect = new Rectangle(x, y, w, h);
                    }
                    PixelFormat format = MapImageClone.PixelFormat;
                    MapImageOri = MapImageClone.Clone(rect, format);

                }
                // Needs a session id of 0 or more; otherwise a warning is shown.
                if (GlobalVar.IDloadSessione >= 0)
                {
                    SaveFileDialog SaveFileDialogimage = new SaveFileDialog();
                    SaveFileDialogimage.Filter = "JPeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
                    SaveFileDialogimage.Title = "Save an Image File";
                    // The dialog result is not checked. A cancelled dialog leaves FileName empty,
                    // so nothing is saved.
                    SaveFileDialogimage.ShowDialog();

                    // Se c'è il nome
                    if (SaveFileDialogimage.FileName != "")
                    {
                        switch (SaveFileDialogimage.FilterIndex)
                        {
                            case 1:
                                if (bZoom == true)
                                {
                                    MapImageOri.Save(SaveFileDialogimage.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                                }
                                else
                                {
                                    System.IO.FileStream fs = (System.IO.FileStream)SaveFileDialogimage.OpenFile();
                                    pictureBox1.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                                    fs.Close();
                                }
                                break;

                            case 2:
                                if (bZoom == true)
                                {
                                    MapImageOri.Save(SaveFileDialogimage.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                                }
                                else
                                {
                                    System.IO.FileStream fs = (System.IO.FileStream)SaveFileDialogimage.OpenFile();
                                    pictureBox1.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                                    fs.Close();
                                }
                                break;

                            case 3:
                                if (inputImage.Width > panel1.Size.Width || inputImage.Height > panel1.Size.Height)
                                {
                                    MapImageOri.Save(SaveFileDialogimage.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                                }
                                else
                                {
                                    System.IO.FileStream fs = (System.IO.FileStream)SaveFileDialogimage.OpenFile();
                                    pictureBox1.Image.Save(fs, System.Drawing.Imaging.ImageFormat.Gif);
                                    fs.Close();
                                }
                                break;
                        }
                    }

                }
                else
                {
                    MessageBox.Show(reffMain.Traduci("Please Select a session", "msg_0110") + "!", reffMain.Traduci("Warning", "msg_0111"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                string shelaa = ex.Message;
            }
        }

        /// <summary>
        /// Writes cp into the hidden lbldbg on the UI thread through Invoke, in the format "00.00",
        /// so 3.456 shows as 03.46. Errors are ignored.
        /// </summary>
        public void ShowCPSub(float cp)
        {
            try
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    lbldbg.Text = cp.ToString("00.00");
                }));
            }
            catch (Exception)
            {
            }
        }

    }
}
