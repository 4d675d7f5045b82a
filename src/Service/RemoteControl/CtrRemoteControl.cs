namespace Renlaza.AVS.Service.RemoteControl
{
    using System;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using Renlaza.AVS.Common.Interfaces.UI.Console;
    using Renlaza.AVS.Common.Util;
    using Renlaza.AVS.Console.UI.Util;
    using Renlaza.AVS.UI.Controls;
    using Telerik.WinControls.UI.Docking;
    using Unity;

    /// <summary>
    /// Remote-control session with an agent. The remote screen is not rebuilt: the control shows the
    /// description of the agent's desktop that the gateway sends, and holds the service connection
    /// until either side ends it.
    /// </summary>
    public partial class CtrRemoteControl : UserControl
    {
        /// <summary>
        /// <see cref="ViewerCodeError"/> when the gateway cannot be reached or the connection is lost.
        /// </summary>
        public const int ConnectionError = -1;

        private readonly IConfiguration configuration;
        private readonly string serviceSession;
        private readonly IControlContainer controlContainer;
        private IUnityContainer unityContainer;
        private ServiceConnection connection;
        private Thread readThread;
        private volatile bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrRemoteControl"/> class.
        /// </summary>
        /// <param name="configuration">Console configuration (gateway host and port).</param>
        /// <param name="serviceSession">Service session code given by the gateway.</param>
        /// <param name="container">Window that hosts the control's document.</param>
        public CtrRemoteControl(IConfiguration configuration, string serviceSession, IControlContainer container)
        {
            this.InitializeComponent();
            this.configuration = configuration;
            this.serviceSession = serviceSession;
            this.controlContainer = container;

            this.Name = "ctrRemoteControl";
            this.BackColor = StyleTemplate.BackColor;
            this.tsmiTransfer.Text = GetMessage("RemoteControlTransfer");
            this.lblSession.Text = string.Format(GetMessage("ServiceSession"), serviceSession);
        }

        /// <summary>
        /// Gets or sets the code of the agent under remote control.
        /// </summary>
        public string AgentSessionId { get; set; }

        /// <summary>
        /// Gets or sets the document window that holds the control.
        /// </summary>
        public DocumentWindow BaseForm { get; set; }

        /// <summary>
        /// Gets the "Transfer to" menu; its items are the online specialists.
        /// </summary>
        public ToolStripMenuItem MenuTransfer
        {
            get { return this.tsmiTransfer; }
        }

        /// <summary>
        /// Gets the reason the session ended: 0 closed normally, the <see cref="ErrorsCode"/> value of
        /// a refusal, or <see cref="ConnectionError"/>.
        /// </summary>
        public int ViewerCodeError { get; private set; }

        /// <summary>
        /// Keeps the application's container.
        /// </summary>
        /// <param name="container">Unity container.</param>
        public void assignController(ref IUnityContainer container)
        {
            this.unityContainer = container;
        }

        /// <summary>
        /// Opens the service connection and joins the session. On a refusal or a connection failure
        /// it sets <see cref="ViewerCodeError"/> and asks the container to close the document.
        /// </summary>
        public void StartSession()
        {
            this.lblAgent.Text = string.Format(GetMessage("ServiceAgent"), this.AgentSessionId);
            ErrorsCode? answer = null;
            string failure = GetMessage("ServiceLost");
            try
            {
                this.connection = new ServiceConnection(this.configuration.GatewayConfig.Host,
                    this.configuration.GatewayConfig.Port);
                answer = this.connection.OpenService(this.serviceSession);
            }
            catch (SocketException ex)
            {
                failure = string.Format(GetMessage("ServiceNoConnection"), ex.Message);
            }

            if (answer != ErrorsCode.Client0)
            {
                this.closed = true;
                if (this.connection != null)
                {
                    this.connection.Close();
                }

                this.ViewerCodeError = answer.HasValue ? (int)answer.Value : ConnectionError;
                this.txtDesktop.Text = answer.HasValue ?
                    string.Format(GetMessage("ServiceRefused"), GetMessage(answer.Value.ToString())) : failure;
                this.controlContainer.CloseDocument(this.BaseForm);
                return;
            }

            if (!string.IsNullOrEmpty(this.connection.AgentCode))
            {
                this.lblAgent.Text = string.Format(GetMessage("ServiceAgent"), this.connection.AgentCode);
            }

            this.txtDesktop.Text = GetMessage("RemoteControlWaiting");
            this.readThread = new Thread(this.ReadLoop);
            this.readThread.IsBackground = true;
            this.readThread.Name = "RemoteControl " + this.serviceSession;
            this.readThread.Start();
        }

        /// <summary>
        /// Ends the session normally (BYE) and closes the connection. Safe to call twice.
        /// </summary>
        public void CloseControl()
        {
            this.ViewerCodeError = 0;
            if (this.closed)
            {
                return;
            }

            this.closed = true;
            if (this.connection != null)
            {
                this.connection.Send("BYE");
                this.connection.Close();
            }
        }

        /// <summary>
        /// Reads the gateway's lines until the connection ends.
        /// </summary>
        private void ReadLoop()
        {
            string[] fields;
            while ((fields = this.connection.Read()) != null)
            {
                if (fields[0] == "DESKTOP" && fields.Length > 1)
                {
                    this.ShowDesktop(fields[1]);
                }
            }

            this.ConnectionLost();
        }

        /// <summary>
        /// Shows the description of the agent's desktop.
        /// </summary>
        /// <param name="description">Description sent by the gateway.</param>
        private void ShowDesktop(string description)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(this.ShowDesktop), description);
                return;
            }

            if (!this.closed)
            {
                this.txtDesktop.Text = description;
            }
        }

        /// <summary>
        /// Ends the session when the connection ended without <see cref="CloseControl"/>. Runs on the
        /// UI thread, so a close by the user at the same time is seen.
        /// </summary>
        private void ConnectionLost()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new MethodInvoker(this.ConnectionLost));
                }
                catch (InvalidOperationException)
                {
                    // The window is already gone.
                }

                return;
            }

            if (this.closed)
            {
                return;
            }

            this.closed = true;
            this.connection.Close();
            this.ViewerCodeError = ConnectionError;
            this.txtDesktop.Text = GetMessage("ServiceLost");
            this.controlContainer.CloseDocument(this.BaseForm);
        }

        /// <summary>
        /// Gets the text of a message code.
        /// </summary>
        /// <param name="code">Message code.</param>
        /// <returns>The text.</returns>
        private static string GetMessage(string code)
        {
            return MessageLoader.ShowMessages(typeof(CtrRemoteControl).Assembly, code);
        }
    }
}
