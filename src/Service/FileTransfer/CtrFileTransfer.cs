namespace Renlaza.AVS.Service.FileTransfer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using Renlaza.AVS.Common.Interfaces.UI.Console;
    using Renlaza.AVS.Common.Util;
    using Renlaza.AVS.Console.UI.Util;
    using Renlaza.AVS.UI.Controls;
    using Telerik.WinControls.UI.Docking;

    /// <summary>
    /// File-transfer session with an agent: lists the agent's folder, sends files to it and saves
    /// its files here. Each step is one request and its answer on the service connection.
    /// </summary>
    public partial class CtrFileTransfer : UserControl
    {
        private readonly IConfiguration configuration;
        private readonly string serviceSession;
        private readonly IControlContainer controlContainer;
        private readonly List<string> agentFiles = new List<string>();
        private ServiceConnection connection;
        private bool closed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrFileTransfer"/> class.
        /// </summary>
        /// <param name="configuration">Console configuration (gateway host and port).</param>
        /// <param name="serviceSession">Service session code given by the gateway.</param>
        /// <param name="container">Window that hosts the control's document.</param>
        public CtrFileTransfer(IConfiguration configuration, string serviceSession, IControlContainer container)
        {
            this.InitializeComponent();
            this.configuration = configuration;
            this.serviceSession = serviceSession;
            this.controlContainer = container;

            this.Name = "ctrFileTransfer";
            this.BackColor = StyleTemplate.BackColor;
            this.btnSend.Text = GetMessage("FileTransferSend");
            this.btnSave.Text = GetMessage("FileTransferSave");
            this.btnRefresh.Text = GetMessage("FileTransferRefresh");
            this.chName.Text = GetMessage("FileTransferName");
            this.chSize.Text = GetMessage("FileTransferSize");
            this.lblSession.Text = string.Format(GetMessage("ServiceSession"), serviceSession);
            this.EnableButtons(false);
        }

        /// <summary>
        /// Gets or sets the document window that holds the control.
        /// </summary>
        public DocumentWindow BaseForm { get; set; }

        /// <summary>
        /// Gets the names of the agent's files, as last listed.
        /// </summary>
        public IList<string> AgentFiles
        {
            get { return this.agentFiles.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the text of the status line (the outcome of the last step).
        /// </summary>
        public string StatusText
        {
            get { return this.lblStatus.Text; }
        }

        /// <summary>
        /// Opens the service connection, joins the session and lists the agent's files.
        /// </summary>
        public void StartSession()
        {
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

                this.SetStatus(answer.HasValue ?
                    string.Format(GetMessage("ServiceRefused"), GetMessage(answer.Value.ToString())) : failure);
                return;
            }

            if (!string.IsNullOrEmpty(this.connection.AgentCode))
            {
                this.lblSession.Text = string.Format(GetMessage("ServiceAgent"), this.connection.AgentCode) +
                    "    " + string.Format(GetMessage("ServiceSession"), this.serviceSession);
            }

            this.EnableButtons(true);
            this.RefreshFiles();
        }

        /// <summary>
        /// Lists the agent's files (LIST).
        /// </summary>
        public void RefreshFiles()
        {
            string[] answer = this.Request("LIST");
            if (answer == null)
            {
                return;
            }

            if (answer[0] != "FILES" || answer.Length < 2)
            {
                this.ShowError(answer);
                return;
            }

            int count = int.Parse(answer[1]);
            this.agentFiles.Clear();
            this.lvFiles.BeginUpdate();
            this.lvFiles.Items.Clear();
            for (int i = 0; i < count; i++)
            {
                string[] file = this.connection.Read();
                if (file == null)
                {
                    this.lvFiles.EndUpdate();
                    this.ConnectionLost();
                    return;
                }

                if (file[0] == "FILE" && file.Length > 2)
                {
                    this.agentFiles.Add(file[1]);
                    this.lvFiles.Items.Add(new ListViewItem(new string[] { file[1], file[2] }));
                }
            }

            this.lvFiles.EndUpdate();
            this.SetStatus(string.Format(GetMessage("FileTransferListed"), count));
        }

        /// <summary>
        /// Sends a local file to the agent's folder (PUT), then lists the folder again.
        /// </summary>
        /// <param name="localPath">Path of the local file.</param>
        public void SendFile(string localPath)
        {
            byte[] content;
            try
            {
                content = File.ReadAllBytes(localPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                this.SetStatus(string.Format(GetMessage("FileTransferLocalError"), ex.Message));
                return;
            }

            string name = Path.GetFileName(localPath);
            string[] answer = this.Request("PUT", name, Convert.ToBase64String(content));
            if (answer == null)
            {
                return;
            }

            if (answer[0] != "OK")
            {
                this.ShowError(answer);
                return;
            }

            this.RefreshFiles();
            if (!this.closed)
            {
                this.SetStatus(string.Format(GetMessage("FileTransferSent"), name));
            }
        }

        /// <summary>
        /// Gets a file of the agent (GET) and writes it to a local path.
        /// </summary>
        /// <param name="agentFileName">Name of the file in the agent's folder.</param>
        /// <param name="localPath">Path of the local file to write.</param>
        public void SaveFile(string agentFileName, string localPath)
        {
            string[] answer = this.Request("GET", agentFileName);
            if (answer == null)
            {
                return;
            }

            if (answer[0] != "DATA" || answer.Length < 3)
            {
                this.ShowError(answer);
                return;
            }

            try
            {
                File.WriteAllBytes(localPath, Convert.FromBase64String(answer[2]));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                this.SetStatus(string.Format(GetMessage("FileTransferLocalError"), ex.Message));
                return;
            }

            this.SetStatus(string.Format(GetMessage("FileTransferSaved"), agentFileName, localPath));
        }

        /// <summary>
        /// Ends the session (BYE) and closes the connection. Safe to call twice.
        /// </summary>
        public void CloseControl()
        {
            if (this.closed)
            {
                return;
            }

            this.closed = true;
            this.EnableButtons(false);
            if (this.connection != null)
            {
                this.connection.Send("BYE");
                this.connection.Close();
            }
        }

        /// <summary>
        /// Sends a request and reads its answer; reports a lost connection.
        /// </summary>
        /// <param name="fields">Command and its fields.</param>
        /// <returns>The answer's fields, or null when the connection is lost.</returns>
        private string[] Request(params string[] fields)
        {
            string[] answer = this.closed ? null : this.connection.Request(fields);
            if (answer == null)
            {
                this.ConnectionLost();
            }

            return answer;
        }

        /// <summary>
        /// Shows that the connection is lost and disables the buttons.
        /// </summary>
        private void ConnectionLost()
        {
            this.closed = true;
            if (this.connection != null)
            {
                this.connection.Close();
            }

            this.EnableButtons(false);
            this.SetStatus(GetMessage("ServiceLost"));
        }

        /// <summary>
        /// Shows an unexpected answer; for ERROR the text of its code.
        /// </summary>
        /// <param name="answer">The answer's fields.</param>
        private void ShowError(string[] answer)
        {
            string code = answer[0] == "ERROR" && answer.Length > 1 ? answer[1] : answer[0];
            string text = GetMessage(code);
            if (text == string.Empty)
            {
                text = GetMessage("UnknownError");
            }

            this.SetStatus(string.Format(GetMessage("FileTransferError"), code, text));
        }

        private void SetStatus(string text)
        {
            this.lblStatus.Text = text;
        }

        private void EnableButtons(bool enabled)
        {
            this.btnSend.Enabled = enabled;
            this.btnSave.Enabled = enabled;
            this.btnRefresh.Enabled = enabled;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.SendFile(dialog.FileName);
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.lvFiles.SelectedItems.Count == 0)
            {
                this.SetStatus(GetMessage("FileTransferSelectFile"));
                return;
            }

            string name = this.lvFiles.SelectedItems[0].Text;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = name;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.SaveFile(name, dialog.FileName);
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshFiles();
        }

        /// <summary>
        /// Gets the text of a message code.
        /// </summary>
        /// <param name="code">Message code.</param>
        /// <returns>The text.</returns>
        private static string GetMessage(string code)
        {
            return MessageLoader.ShowMessages(typeof(CtrFileTransfer).Assembly, code);
        }
    }
}
