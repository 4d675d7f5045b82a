/*
 * Drives the console's login window: it connects to the gateway, shows version and session
 * details, sends the user's sign-in and closes with a DialogResult that tells the caller how it
 * ended. The container constructor resolves the configuration and starts a worker thread whose
 * ConectToGateway call is marshalled back to the UI thread. There it resolves the sender and
 * receiver controllers and hands this form to the receiver as CtrLogin. ResponseGatewayVersion,
 * ResponseLogin and CloseConnection may arrive on other threads, so each re-enters itself through
 * Invoke before touching controls. A keep-alive timer runs from the version response until the
 * connection or the form closes, and the notifyError flag decides whether a dropped connection is
 * re-established or the user is asked to configure.
 */
using Renlaza.AVS.Common.Interfaces.Business.Console;
using Renlaza.AVS.Common.Interfaces.UI.Console;
using Renlaza.AVS.Common.Util;
using Renlaza.AVS.Console.Properties;
using Renlaza.AVS.Console.UI;
using Renlaza.AVS.Console.UI.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Unity;
using Microsoft.Practices.Unity.Configuration;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console
{
    /// <summary>
    /// The form's result starts as No and becomes OK only after a confirmed sign-in, Abort after a
    /// saved configuration, and Cancel through the cancel button.
    /// </summary>
    public class FrmLogin : RadForm, ILogin
    {
        #region Controls

        /// <summary>
        /// Owns the keep-alive timer, so Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadButton btnCancel;
        private RadButton btnLogin;
        private RadTextBox txtUsername;
        private RadTextBox txtPassword;
        private RadLabel lblPassword;
        private Panel panelLogin;
        private RadMenu radMenu;
        private RadMenuItem rmiConection;
        private RadMenuItem rmiHelp;
        private RadMenuItem rmiConfiguration;
        private RadMenuItem rmiExit;
        private RadMenuItem rmiOnlineHelper;
        private RadMenuItem rmiHelper;
        private RadMenuItem rmiFeedback;
        private RadMenuItem rmiLogFiles;
        private RadMenuSeparatorItem radMenuSeparatorItem;
        private RadMenuItem rmiAbout;
        private RadTextBox txtStatus;
        private Office2007SilverTheme office2007SilverTheme;
        private RadStatusStrip radStatusStrip;
        private RadLabelElement tsslConsoleVersion;
        private RadLabelElement tsslProtocolVersion;
        private RadLabelElement tsslSessionState;
        private RadToolStripSeparatorItem radToolStripSeparatorItem1;
        private RadToolStripSeparatorItem radToolStripSeparatorItem2;
        private RadLabel lblUsername;
        private RadMenuSeparatorItem rmsConection;
        /// <summary>
        /// Keep-alive timer; ResponseGatewayVersion sets its interval from SessionConfig.KeekAlive
        /// and starts it, and CloseConnection and FrmLogin_FormClosing stop it.
        /// </summary>
        private Timer timer;

        #endregion Controls

        #region PrivateMembers

        /// <summary>
        /// Filled by each read of FormConfig, which is how rmiConfiguration_Click can dispose the
        /// exact dialog it just showed.
        /// </summary>
        private FrmConfig frmConfig;
        /// <summary>
        /// Last About window built by FormAbout; it is shown modeless and is not disposed in this
        /// class.
        /// </summary>
        private FrmAbout frmAbout;
        private IConfiguration configuration;
        /// <summary>
        /// Null until ConectToGateway resolves it; Login, timer_Tick and FrmLogin_FormClosing all
        /// call through it.
        /// </summary>
        private ISenderBusinessController senderBusinessController;
        /// <summary>
        /// Container passed to the constructor; ConectToGateway resolves the controllers from it
        /// and LoadContainer reconfigures it before a reconnect.
        /// </summary>
        private IUnityContainer unityContainer;
        /// <summary>
        /// Set to true by a failed ResponseLogin and read by CloseConnection to choose between
        /// reconnecting and asking for configuration; nothing in this class sets it back to false.
        /// </summary>
        private bool notifyError;

        #endregion PrivateMembers

        /// <summary>
        /// Gets or sets User Name
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets User Password
        /// </summary>
        public string UserPassword { get; set; }

        /// <summary>
        /// Gets or sets thread for a gateway connection
        /// </summary>
        private static System.Threading.Thread thdListener;

        /// <summary>
        /// Gets or set Form Configuration
        /// </summary>
        public FrmConfig FormConfig
        {
            get
            {
                // Every read builds a new dialog over the current Configuration and records it in
                // frmConfig, so a value given to the setter is replaced on the next read.
                frmConfig = new FrmConfig(Configuration) { Owner = this };
                return frmConfig;
            }
            set { frmConfig = value; }
        }

        /// <summary>
        /// Gets or sets Form About
        /// </summary>
        public FrmAbout FormAbout
        {
            set { frmAbout = value; }
            get
            {
                // Every read creates a new About window owned by this form, so repeated reads open
                // separate windows.
                frmAbout = new FrmAbout() { Owner = this };
                return frmAbout;
            }
        }

        /// <summary>
        /// Default Login constructor
        /// </summary>
        public FrmLogin()
        {
            // Without a container this constructor neither resolves the configuration nor starts a
            // connection.
            InitializeComponent();
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Default Login constructor
        /// </summary>
        /// <param name="myContainer">Container Controller</param>
        public FrmLogin(IUnityContainer myContainer)
        {
            InitializeComponent();
            ThemeResolutionService.ApplicationThemeName = "Office2007Silver";

            BackColor = StyleTemplate.BackColor;
            DialogResult = DialogResult.No;
            // Inputs stay disabled and the wait cursor on until the gateway side answers;
            // EnableForm(true) and ResponseGatewayVersion undo them.
            EnableForm(false);
            DialogResult = DialogResult.No;
            UseWaitCursor = true;

            //Traducción del menú
            LoadRadMenu();

            // Kept for reconnects: CloseConnection reconfigures this same container and resolves
            // the configuration from it again.
            unityContainer = myContainer;
            Configuration = unityContainer.Resolve<IConfiguration>("Configuration");
            // The handle must exist before the connecting thread starts, or its InvokeRequired
            // check cannot send it back to this form's thread.
            CreateHandle();
            // Returns at once; the connection work itself runs through ConectToGateway.
            InitConnection();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including the timer, are released only on an explicit dispose,
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wiring: Alt+C on the menu raises the Configuration item's Click,
        /// Enter triggers btnLogin through AcceptButton and Escape triggers btnCancel through
        /// CancelButton. btnLogin has DialogResult None, so clicking it never closes the form by
        /// itself, while btnCancel carries Cancel. The Helper menu item is disabled and collapsed,
        /// and the timer is created with the components container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            Telerik.WinControls.Keyboard.InputBinding inputBinding1 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord1 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier1 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Elements.ClickCommand clickCommand1 = new Telerik.WinControls.Elements.ClickCommand();
            this.rmiConfiguration = new Telerik.WinControls.UI.RadMenuItem();
            this.lblUsername = new Telerik.WinControls.UI.RadLabel();
            this.btnLogin = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.txtUsername = new Telerik.WinControls.UI.RadTextBox();
            this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
            this.lblPassword = new Telerik.WinControls.UI.RadLabel();
            this.radMenu = new Telerik.WinControls.UI.RadMenu();
            this.rmiConection = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiExit = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiHelper = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiOnlineHelper = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFeedback = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiLogFiles = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmiAbout = new Telerik.WinControls.UI.RadMenuItem();
            this.txtStatus = new Telerik.WinControls.UI.RadTextBox();
            this.rmsConection = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.panelLogin = new System.Windows.Forms.Panel();
            this.office2007SilverTheme = new Telerik.WinControls.Themes.Office2007SilverTheme();
            this.radStatusStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.tsslConsoleVersion = new Telerik.WinControls.UI.RadLabelElement();
            this.radToolStripSeparatorItem1 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.tsslProtocolVersion = new Telerik.WinControls.UI.RadLabelElement();
            this.radToolStripSeparatorItem2 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.tsslSessionState = new Telerik.WinControls.UI.RadLabelElement();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lblUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
            this.panelLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rmiConfiguration
            // 
            resources.ApplyResources(this.rmiConfiguration, "rmiConfiguration");
            this.rmiConfiguration.Name = "rmiConfiguration";
            this.rmiConfiguration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiConfiguration.ToolTipText = null;
            this.rmiConfiguration.Click += new System.EventHandler(this.rmiConfiguration_Click);
            // 
            // lblUsername
            // 
            this.lblUsername.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.RootElement.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.RootElement.ToolTipText = null;
            // 
            // btnLogin
            // 
            this.btnLogin.AllowShowFocusCues = true;
            this.btnLogin.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.RootElement.ToolTipText = null;
            this.btnLogin.ThemeName = "Office2007Silver";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AllowShowFocusCues = true;
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.ToolTipText = null;
            this.btnCancel.ThemeName = "Office2007Silver";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtUsername
            // 
            this.txtUsername.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtUsername.RootElement.ToolTipText = null;
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtPassword.RootElement.ToolTipText = null;
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RootElement.ForeColor = System.Drawing.Color.Black;
            this.lblPassword.RootElement.ToolTipText = null;
            // 
            // radMenu
            // 
            this.radMenu.AllowMerge = false;
            this.radMenu.BackColor = System.Drawing.Color.Transparent;
            chordModifier1.AltModifier = true;
            chordModifier1.ControlModifier = false;
            chordModifier1.ShiftModifier = false;
            chord1.ChordModifier = chordModifier1;
            chord1.Keys = "Alt+C";
            inputBinding1.Chord = chord1;
            clickCommand1.ContextType = null;
            clickCommand1.ImageList = null;
            clickCommand1.Name = "ActionCommand";
            clickCommand1.OwnerType = typeof(Telerik.WinControls.RadItem);
            clickCommand1.Text = "This command rises the Click event of a selected RadItem instance.";
            clickCommand1.Type = "";
            inputBinding1.Command = clickCommand1;
            inputBinding1.CommandContext = this.rmiConfiguration;
            this.radMenu.CommandBindings.AddRange(new Telerik.WinControls.Keyboard.InputBinding[] {
            inputBinding1});
            this.radMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiConection,
            this.rmiHelp});
            resources.ApplyResources(this.radMenu, "radMenu");
            this.radMenu.Name = "radMenu";
            this.radMenu.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radMenu.RootElement.ToolTipText = null;
            this.radMenu.ThemeName = "Office2007Silver";
            // 
            // rmiConection
            // 
            this.rmiConection.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.rmiConection.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiConfiguration,
            this.rmiExit});
            this.rmiConection.Name = "rmiConection";
            resources.ApplyResources(this.rmiConection, "rmiConection");
            this.rmiConection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiConection.ToolTipText = null;
            // 
            // rmiExit
            // 
            resources.ApplyResources(this.rmiExit, "rmiExit");
            this.rmiExit.Name = "rmiExit";
            this.rmiExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiExit.ToolTipText = null;
            this.rmiExit.Click += new System.EventHandler(this.rmiExit_Click);
            // 
            // rmiHelp
            // 
            this.rmiHelp.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.rmiHelp.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiHelper,
            this.rmiOnlineHelper,
            this.rmiFeedback,
            this.rmiLogFiles,
            this.radMenuSeparatorItem,
            this.rmiAbout});
            this.rmiHelp.Name = "rmiHelp";
            resources.ApplyResources(this.rmiHelp, "rmiHelp");
            this.rmiHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiHelp.ToolTipText = null;
            // 
            // rmiHelper
            // 
            this.rmiHelper.Enabled = false;
            resources.ApplyResources(this.rmiHelper, "rmiHelper");
            this.rmiHelper.Name = "rmiHelper";
            this.rmiHelper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiHelper.ToolTipText = null;
            this.rmiHelper.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.rmiHelper.Click += new System.EventHandler(this.rmiHelper_Click);
            // 
            // rmiOnlineHelper
            // 
            resources.ApplyResources(this.rmiOnlineHelper, "rmiOnlineHelper");
            this.rmiOnlineHelper.Name = "rmiOnlineHelper";
            this.rmiOnlineHelper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiOnlineHelper.ToolTipText = null;
            this.rmiOnlineHelper.Click += new System.EventHandler(this.rmiOnlineHelper_Click);
            // 
            // rmiFeedback
            // 
            resources.ApplyResources(this.rmiFeedback, "rmiFeedback");
            this.rmiFeedback.Name = "rmiFeedback";
            this.rmiFeedback.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiFeedback.ToolTipText = null;
            this.rmiFeedback.Click += new System.EventHandler(this.rmiFeedback_Click);
            // 
            // rmiLogFiles
            // 
            resources.ApplyResources(this.rmiLogFiles, "rmiLogFiles");
            this.rmiLogFiles.Name = "rmiLogFiles";
            this.rmiLogFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiLogFiles.ToolTipText = null;
            this.rmiLogFiles.Click += new System.EventHandler(this.rmiLogFiles_Click);
            // 
            // radMenuSeparatorItem
            // 
            this.radMenuSeparatorItem.AutoSize = false;
            this.radMenuSeparatorItem.Bounds = new System.Drawing.Rectangle(0, 96, 78, 1);
            this.radMenuSeparatorItem.Class = "RadMenuItem";
            this.radMenuSeparatorItem.Name = "radMenuSeparatorItem";
            this.radMenuSeparatorItem.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            resources.ApplyResources(this.radMenuSeparatorItem, "radMenuSeparatorItem");
            this.radMenuSeparatorItem.ToolTipText = null;
            // 
            // rmiAbout
            // 
            resources.ApplyResources(this.rmiAbout, "rmiAbout");
            this.rmiAbout.Name = "rmiAbout";
            this.rmiAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiAbout.ToolTipText = null;
            this.rmiAbout.Click += new System.EventHandler(this.rmiAbout_Click);
            // 
            // txtStatus
            // 
            this.txtStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtStatus.RootElement.StretchVertically = true;
            this.txtStatus.RootElement.ToolTipText = null;
            // 
            // rmsConection
            // 
            this.rmsConection.Class = "RadMenuItem";
            this.rmsConection.Name = "rmsConection";
            this.rmsConection.ToolTipText = null;
            // 
            // panelLogin
            // 
            this.panelLogin.BackgroundImage = global::Renlaza.AVS.Console.Properties.Resources.login_con_mensajes;
            this.panelLogin.Controls.Add(this.txtStatus);
            this.panelLogin.Controls.Add(this.lblUsername);
            this.panelLogin.Controls.Add(this.btnCancel);
            this.panelLogin.Controls.Add(this.txtUsername);
            this.panelLogin.Controls.Add(this.btnLogin);
            this.panelLogin.Controls.Add(this.lblPassword);
            this.panelLogin.Controls.Add(this.txtPassword);
            resources.ApplyResources(this.panelLogin, "panelLogin");
            this.panelLogin.Name = "panelLogin";
            // 
            // radStatusStrip
            // 
            resources.ApplyResources(this.radStatusStrip, "radStatusStrip");
            this.radStatusStrip.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.tsslConsoleVersion,
            this.radToolStripSeparatorItem1,
            this.tsslProtocolVersion,
            this.radToolStripSeparatorItem2,
            this.tsslSessionState});
            this.radStatusStrip.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.Stack;
            this.radStatusStrip.Name = "radStatusStrip";
            this.radStatusStrip.SizingGrip = false;
            this.radStatusStrip.ThemeName = "Office2007Silver";
            // 
            // tsslConsoleVersion
            // 
            resources.ApplyResources(this.tsslConsoleVersion, "tsslConsoleVersion");
            this.tsslConsoleVersion.Name = "tsslConsoleVersion";
            this.radStatusStrip.SetSpring(this.tsslConsoleVersion, false);
            // 
            // radToolStripSeparatorItem1
            // 
            resources.ApplyResources(this.radToolStripSeparatorItem1, "radToolStripSeparatorItem1");
            this.radToolStripSeparatorItem1.Name = "radToolStripSeparatorItem1";
            this.radStatusStrip.SetSpring(this.radToolStripSeparatorItem1, false);
            // 
            // tsslProtocolVersion
            // 
            resources.ApplyResources(this.tsslProtocolVersion, "tsslProtocolVersion");
            this.tsslProtocolVersion.Name = "tsslProtocolVersion";
            this.radStatusStrip.SetSpring(this.tsslProtocolVersion, false);
            // 
            // radToolStripSeparatorItem2
            // 
            resources.ApplyResources(this.radToolStripSeparatorItem2, "radToolStripSeparatorItem2");
            this.radToolStripSeparatorItem2.Name = "radToolStripSeparatorItem2";
            this.radStatusStrip.SetSpring(this.radToolStripSeparatorItem2, false);
            // 
            // tsslSessionState
            // 
            this.tsslSessionState.Image = global::Renlaza.AVS.Console.Properties.Resources.estado_inactivo;
            resources.ApplyResources(this.tsslSessionState, "tsslSessionState");
            this.tsslSessionState.Name = "tsslSessionState";
            this.radStatusStrip.SetSpring(this.tsslSessionState, false);
            this.tsslSessionState.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.btnLogin;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(208, 212, 221);
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.radMenu);
            this.Controls.Add(this.radStatusStrip);
            this.Controls.Add(this.panelLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmLogin";
            this.RootElement.ApplyShapeToControl = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ThemeName = "Office2007Silver";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLogin_FormClosing);
            this.Shown += new System.EventHandler(this.FrmLogin_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.lblUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
            this.panelLogin.ResumeLayout(false);
            this.panelLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Event rmiConfiguration of class. Opens configuration's window.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        private void rmiConfiguration_Click(object sender, EventArgs e)
        {
            // FormConfig builds a fresh dialog on each read; the field it fills is the one
            // disposed right after the dialog returns.
            DialogResult result = FormConfig.ShowDialog(this);
            frmConfig.Dispose();
            if (result == DialogResult.OK)
            {
                // Abort, rather than OK or No, lets the caller tell a saved configuration apart
                // from a sign-in or a cancelled login.
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Event rmiExit of class. Closes this form.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        private void rmiExit_Click(object sender, EventArgs e)
        {
            // Closes without changing DialogResult, which is normally still No.
            Close();
        }

        /// <summary>
        /// Event rmiHelper_Click of class. Opens console user manual's file.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        /// <remarks>Issue #363</remarks>
        private void rmiHelper_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is joined by plain string concatenation, so any separator between the
                // startup folder and LocalPath must come from LocalPath.
                Process.Start(Application.StartupPath + Configuration.HelpConfig.LocalPath);
            }
            catch (Win32Exception ex)
            {
                // Only Win32Exception is caught; if the policy asks for a rethrow, a warning is
                // shown instead of rethrowing. Any other exception type propagates to the caller.
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Event rmiOnlineHelper_Click of class. Opens Web site for remote support.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        private void rmiOnlineHelper_Click(object sender, EventArgs e)
        {
            try
            {
                // Url is handed to the shell as is, without the scheme check applied to the
                // download link.
                Process.Start(Configuration.HelpConfig.Url);
            }
            catch (Win32Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Event rmiFeedback_Click of class. Opens mail software.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        private void rmiFeedback_Click(object sender, EventArgs e)
        {
            try
            {
                // Disposing the Process object releases only this handle; the started mail program
                // keeps running.
                using (Process myProcess = new Process())
                {
                    myProcess.StartInfo.FileName = Configuration.HelpConfig.Mail;
                    myProcess.Start();
                }
            }
            catch (Win32Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Event rmiLogFiles_Click of class. Opens log's files location.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        private void rmiLogFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // Same concatenation as the local help path: any separator must come from
                // LogsPath.
                Process.Start(Application.StartupPath + Configuration.HelpConfig.LogsPath);
            }
            catch (Win32Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Event rmiAbout of class. Opens about window.
        /// </summary>
        /// <param name="sender">RadMenuItem</param>
        /// <param name="e">EventArgs</param>
        private void rmiAbout_Click(object sender, EventArgs e)
        {
            // Shown modeless, so the login form stays usable while About is open.
            FormAbout.Show(this);
        }

        /// <summary>
        /// Event btnCancel of class. Closes this form.
        /// </summary>
        /// <param name="sender">RadButton</param>
        /// <param name="e">EventArgs</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so when the form is shown modally its result is
            // Cancel when it closes.
            Close();
        }

        /// <summary>
        /// Event btnLogin of class. Try a console login.
        /// </summary>
        /// <param name="sender">RadButton</param>
        /// <param name="e">EventArgs</param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Both fields need at least one character, and nothing is trimmed, so a single space
            // passes. A user name with an empty password falls through to the YouMustLoginData
            // warning.
            if (txtPassword.Text.Length > 0 && txtUsername.Text.Length > 0)
            {
                this.UserName = txtUsername.Text;
                this.UserPassword = txtPassword.Text;

                // Login only sends the request; closing with OK happens in ResponseLogin.
                this.Login();
                return;
            }

            // raise message
            NotificationCodeMessage("YouMustLoginData", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Event FrmLogin_FormClosing of class. Close the console and especial gateway controller
        /// if it does  'nt closed before.
        /// </summary>
        /// <param name="sender">FrmLogin</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keep-alives stop first, so no tick fires while the connection is being torn down.
            timer.Enabled = false;
            // Clears the application theme that the container constructor set.
            ThemeResolutionService.ApplicationThemeName = null;
            // A null SessionId means no sign-in completed. An empty one, as CloseConnection
            // leaves, does not match, so no second close request is sent.
            if(Configuration.SessionConfig.SessionId == null)
                SenderBusinessController.SendCloseConnection();
        }

        /// <summary>
        /// Subscribed to Shown but does nothing.
        /// </summary>
        private void FrmLogin_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets or sets sender controller to server.
        /// </summary>
        public ISenderBusinessController SenderBusinessController
        {
            get { return this.senderBusinessController; }
            set { this.senderBusinessController = value; }
        }

        /// <summary>
        /// Gets or sets AVS configuration.
        /// </summary>
        public IConfiguration Configuration
        {
            get { return this.configuration; }
            set { this.configuration = value; }
        }

        /// <summary>
        /// Response Login
        /// </summary>
        /// <param name="errorCode">Response Error Code</param>
        public void ResponseLogin(ErrorsCode errorCode)
        {
            // Calls from another thread re-enter through Invoke, which blocks until the UI thread
            // has run this method.
            if (InvokeRequired)
            {
                Invoke(new ResponseLoginDelegate(ResponseLogin), errorCode);
                return;
            }

            // Both an Ok code and a session id are required; Ok with a null id falls through to
            // the failure path and shows Ok's own message.
            if (errorCode == ErrorsCode.Ok && Configuration.SessionConfig.SessionId != null)
            {
                AddLog("RequestSpecialistSignInOK");
                // The configuration is saved only after a confirmed sign-in.
                Configuration.SaveConfiguration();
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            DialogResult = DialogResult.No;

            // Looks the code's name up twice and falls back to UnknownError when the lookup
            // returns an empty string. The final text is the enum's number, a colon and that
            // message.
            string message = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");
            string text = (int)errorCode + ": " + message;

            AddLog(text);

            NotificationMessage(text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Written to the Warnings category with priority 4, event id 101, Information severity
            // and the title ResponseLogin.
            Logger.Write(text, "Warnings", 4, 101, TraceEventType.Information, "ResponseLogin");

            // Inputs stay disabled after a failure; only a later EnableForm(true), for example
            // from a reconnect, brings them back.
            EnableForm(false);

            // Tells CloseConnection to rebuild the container and reconnect rather than ask for
            // configuration.
            this.notifyError = true;
        }

        /// <summary>
        /// Event if the specialist is updated or not
        /// </summary>
        /// <param name="download">ConsoleDownload</param>
        /// <param name="protocol">Protocol</param>
        /// <param name="version">Version</param>
        /// <param name="downloadUrl">Download url</param>
        public void ResponseGatewayVersion(ConsoleDownload download, string protocol, string version, string downloadUrl)
        {
            if (InvokeRequired)
            {
                // The same Invoke pattern as ResponseLogin, passing all four arguments through.
                Invoke(new ResponseGatewayVersionDelegate(ResponseGatewayVersion), download, protocol, version, downloadUrl);
                return;
            }

            try
            {
                // Each label fills {0} of a localized format string with the version, the protocol
                // or the Run state.
                tsslConsoleVersion.Text = string.Format(MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, "ConsoleVersion"), version);
                tsslProtocolVersion.Text = string.Format(MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, "ProtocolVersion"), protocol);
                tsslSessionState.Text = string.Format(MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, "SessionState"), ServiceState.Run);
                tsslSessionState.Image = Resources.estado_activo;

                // Starts as Cancel, so a download value other than No, Mandatory or Optional shows
                // no prompt and changes nothing.
                var dialogResult = DialogResult.Cancel;
                if (download == ConsoleDownload.No)
                {
                    AddLog("ConsoleDownloadNo");
                    // Only this branch enables the inputs here. Optional leaves them as they were,
                    // and a declined Mandatory update disables them.
                    EnableForm(true);
                }
                else
                {
                    if (download == ConsoleDownload.Mandatory)
                    {
                        dialogResult = NotificationCodeMessage("ConsoleDownloadMandatory", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }
                    else if (download == ConsoleDownload.Optional)
                    {
                        dialogResult = NotificationCodeMessage("ConsoleDownloadOptional", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    }

                    if (dialogResult == DialogResult.OK)
                    {
                        Uri downloadUri;
                        // Only an absolute http or https address is opened; anything else is
                        // skipped without a message.
                        if (Uri.TryCreate(downloadUrl, UriKind.Absolute, out downloadUri)
                            && (downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps))
                        {
                            Process.Start(downloadUri.AbsoluteUri);
                        }
                    }
                    else if (dialogResult == DialogResult.Cancel && download == ConsoleDownload.Mandatory)
                    {
                        AddLog("ConsoleConnectedFail");
                        EnableForm(false);
                    }
                }
                UseWaitCursor = false;

                // Timer.Interval is in milliseconds and throws below 1, so a KeekAlive of 0 ends
                // in the catch below as ConsoleConnectedFail.
                timer.Interval = Configuration.SessionConfig.KeekAlive;
                timer.Enabled = true;
            }
            catch (Exception ex)
            {
                AddLog("ConsoleConnectedFail");
                EnableForm(false);
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("ConsoleConnectedFail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Repeated after the try block so the failure path also clears the wait cursor.
            UseWaitCursor = false;
        }

        /// <summary>
        /// Perform the login
        /// </summary>
        public void Login()
        {
            try
            {
                this.UseWaitCursor = true;

                // Stored before sending, so the session holds the user name whatever the answer.
                Configuration.SessionConfig.UserName = txtUsername.Text;
                
                this.AddLog("RequestSpecialistSignIn");
                
                // The password leaves this form only in the form AVSPassword.EncryptedPassword
                // returns. After a successful send the wait cursor stays on.
                SenderBusinessController.RequestSpecialistSignIn(txtUsername.Text, AVSPassword.EncryptedPassword(txtPassword.Text));
            }
            catch (Exception ex)
            {
                AddLog("ConsoleConnectedFail");
                EnableForm(false);
                this.UseWaitCursor = false;
                // Uses CommunicationPolicy, unlike the InterfaseExceptionPolicy used by the menu
                // handlers.
                bool rethrow = ExceptionPolicy.HandleException(ex, "CommunicationPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("ConsoleConnectedFail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Close the connection
        /// </summary>
        public void CloseConnection()
        {
            if (InvokeRequired)
            {
                Invoke(new CloseConnectionDelegate(CloseConnection));
                return;
            }

            try
            {
                // Empty rather than null marks the session as closed; FrmLogin_FormClosing tests
                // for null.
                Configuration.SessionConfig.SessionId = string.Empty;
                Configuration.SessionConfig.SessionState = ServiceState.Stop;
                // No keep-alive is sent on a closed session.
                this.timer.Enabled = false;
                tsslSessionState.Text = string.Format(MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, "SessionState"), Configuration.SessionConfig.SessionState);
                tsslSessionState.Image = Resources.estado_inactivo;
                this.AddLog("CloseConnection");

                // After a failed sign-in the connection is rebuilt. Otherwise the user is told to
                // check the configuration, and the inputs stay as they were.
                if (this.notifyError)
                {
                    // The container is reconfigured first, so the configuration resolved next and
                    // the controllers resolved by InitConnection come from the reloaded
                    // registrations.
                    LoadContainer();
                    Configuration = unityContainer.Resolve<IConfiguration>("Configuration");
                    InitConnection();
                }
                else
                {
                    NotificationCodeMessage("YouMustConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                UseWaitCursor = false;
            }
            catch (Exception ex)
            {
                this.AddLog("ConnectedFail");
                // The policy's return value is ignored; the failure is only logged and nothing is
                // shown to the user.
                Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.ExceptionPolicy.HandleException(ex, "CommunicationPolicy");
            }
        }

        /// <summary>
        /// Connect with gateway
        /// </summary>
        public void ConectToGateway()
        {
            // Started on thdListener, this call moves straight to the UI thread. The resolves and
            // StartConnection run there, and the worker thread ends when Invoke returns.
            if (InvokeRequired)
            {
                Invoke(new ConectToGatewayDelegate(ConectToGateway));
                return;
            }

            try
            {
                // Resolved anew on every connect, replacing any earlier controller.
                SenderBusinessController = unityContainer.Resolve<ISenderBusinessController>("SenderBusinessController");
                IReceiverBusinessController receiver = unityContainer.Resolve<IReceiverBusinessController>("ReceiverBusinessController");

                // Gives the receiver this form, so it can reach the ILogin members defined here.
                receiver.CtrLogin = this;
                
                this.AddLog("StartConnection");

                // Skips a second start when the controller already reports a connection.
                if (!SenderBusinessController.Connected())
                {
                    SenderBusinessController.StartConnection();
                }

                // Inputs are enabled only if the controller reports a connection after the start.
                EnableForm(SenderBusinessController.Connected());
            }
            catch (Exception ex)
            {
                this.AddLog("ConnectedFail");
                EnableForm(false);
                this.UseWaitCursor = false;
                bool rethrow = ExceptionPolicy.HandleException(ex, "CommunicationPolicy");
                if (rethrow)
                {
                    NotificationCodeMessage("ConnectedFail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Raise a personal message
        /// </summary>
        /// <param name="message">Message text to show</param>
        /// <param name="messageBoxButtons">Buttons of Message Box</param>
        /// <param name="messageBoxIcon">Icon of Message Box</param>
        /// <returns>MessageBox Result</returns>
        private DialogResult NotificationMessage(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // Text is shown as given, with the product name as caption and this form as owner.
            return MessageBox.Show(this, message, Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Raise a personal message
        /// </summary>
        /// <param name="msgCode">Message code to show</param>
        /// <param name="messageBoxButtons">Buttons of Message Box</param>
        /// <param name="messageBoxIcon">Icon of Message Box</param>
        /// <returns>MessageBox Result</returns>
        private DialogResult NotificationCodeMessage(string msgCode, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // Same as NotificationMessage, but the text is first looked up by message code.
            return MessageBox.Show(this, GetMessage(msgCode), Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Get a personal message
        /// </summary>
        /// <param name="msgCode">Message Code</param>
        /// <returns>Message</returns>
        private string GetMessage(string msgCode)
        {
            // Returns whatever MessageLoader gives for the code; ResponseLogin treats an empty
            // string as not found.
            return MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, msgCode);
        }

        /// <summary>
        /// Add a new text in txt's log
        /// </summary>
        /// <param name="text">Text to add</param>
        private void AddLog(string text)
        {
            // Treats the argument as a message code and appends its localized text, a space and
            // CRLF, so each call adds one line.
            txtStatus.Text += string.Format("{0} {1}", GetMessage(text), "\r\n");
            // Moves the caret to the end so ScrollToCaret brings the newest line into view.
            txtStatus.Select(this.txtStatus.Text.Length, 0);
            txtStatus.ScrollToCaret();
        }

        /// <summary>
        /// Load radMenu traductions
        /// </summary>
        private void LoadRadMenu()
        {
            // Replaces the resource texts of the menu items with localized messages keyed by each
            // item's name.
            rmiConection.Text = GetMessage("rmiConection");
            rmiHelp.Text = GetMessage("rmiHelp");
            rmiConfiguration.Text = GetMessage("rmiConfiguration");
            rmiExit.Text = GetMessage("rmiExit");
            rmiHelper.Text = GetMessage("rmiHelper");
            rmiOnlineHelper.Text = GetMessage("rmiOnlineHelper");
            rmiFeedback.Text = GetMessage("rmiFeedback");
            rmiLogFiles.Text = GetMessage("rmiLogFiles");
            rmiAbout.Text = GetMessage("rmiAbout");
        }

        /// <summary>
        /// Init connection gateway
        /// </summary>
        private void InitConnection()
        {
            // Static, so each start replaces the shared reference. The thread only hands control
            // to ConectToGateway on the UI thread.
            thdListener = new System.Threading.Thread(ConectToGateway);
            thdListener.Start();
        }

        /// <summary>
        /// Enadle or disable FrmLogin's controls
        /// </summary>
        /// <param name="enable">Value, true if enable require otherwise false</param>
        public void EnableForm(bool enable)
        {
            txtUsername.Enabled = enable;
            txtPassword.Enabled = enable;
            btnLogin.Enabled = enable;
            // Disabling writes no log entry; enabling also focuses the user name box and logs
            // Connected.
            if (enable)
            {
                txtUsername.Focus();
                AddLog("Connected");
            }
        }

        /// <summary>
        /// Send the keep alive to gateway
        /// </summary>
        /// <param name="sender">Timer</param>
        /// <param name="e">EventArgs</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Sends a keep-alive on each tick through the controller resolved by ConectToGateway.
            SenderBusinessController.RequestKeepAlive();
        }

        /// <summary>
        /// Load the container with the configuration parameters
        /// </summary>
        private void LoadContainer()
        {
            // Reads the unity section from the application configuration and applies
            // containerOne's registrations to the existing container instead of creating a new
            // one.
            UnityConfigurationSection section = (UnityConfigurationSection)ConfigurationManager.GetSection(UnityConfigurationSection.SectionName);
            section.Containers["containerOne"].Configure(unityContainer);
        }

        /// <summary>
        /// Signatures used with Invoke so each public entry point can re-enter itself on the UI
        /// thread.
        /// </summary>
        private delegate void CloseConnectionDelegate();
        private delegate void ConectToGatewayDelegate();
        private delegate void ResponseGatewayVersionDelegate(ConsoleDownload download, string protocol, string version, string downloadUrl);
        private delegate void ResponseLoginDelegate(ErrorsCode errorCode);
        private delegate void SetStateTextDelegate(string text);
    }
}
