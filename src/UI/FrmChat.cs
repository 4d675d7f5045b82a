using System;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Renlaza.AVS.Common.Entities;
using Renlaza.AVS.Common.Interfaces.Business.Console;
using Renlaza.AVS.Common.Interfaces.UI.Console;
using Renlaza.AVS.Common.Util;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;
using Unity;

namespace Renlaza.AVS.Console.UI
{
    /// <summary>
    /// Chat window with one peer (an agent or a specialist). LoadReply sets the peer; opened
    /// without it, the window lets the user pick one of the online specialists first.
    /// </summary>
    public partial class FrmChat : RadForm
    {
        private readonly IConfiguration configuration;
        private readonly ISenderBusinessController senderController;
        private WhoDataType peerType;

        /// <summary>
        /// Session code of the peer; null until LoadReply or the user's pick sets it.
        /// </summary>
        private string peer;

        /// <summary>
        /// Builds the window; the specialist list offers the specialists online now.
        /// </summary>
        /// <param name="container">Container with "Configuration" and "SenderBusinessController".</param>
        public FrmChat(IUnityContainer container)
        {
            InitializeComponent();
            this.BackColor = StyleTemplate.BackColor;
            this.configuration = container.Resolve<IConfiguration>("Configuration");
            this.senderController = container.Resolve<ISenderBusinessController>("SenderBusinessController");

            this.Text = GetMessage("ChatTitleChoose");
            this.lblSpecialist.Text = GetMessage("ChatSpecialist");
            this.btnSend.Text = GetMessage("ChatSend");

            foreach (ConsoleSession console in this.configuration.ConsoleList.Values)
            {
                // The own console is not offered as a peer.
                if (console.SessionCode != this.configuration.SessionConfig.SessionId)
                {
                    this.cbxSpecialist.Items.Add(new RadComboBoxItem(console.SessionCode + " - " + console.UserName) { Tag = console.SessionCode });
                }
            }

            if (this.cbxSpecialist.Items.Count > 0)
            {
                this.cbxSpecialist.SelectedIndex = 0;
            }
            else
            {
                this.AppendLine(GetMessage("ChatNoSpecialist"));
            }
        }

        /// <summary>
        /// Sets the peer of the window and, when message is not null, shows its message.
        /// </summary>
        /// <param name="userType">Agent or Specialist.</param>
        /// <param name="peer">Session code of the agent or specialist.</param>
        /// <param name="message">Message received from the peer, or null.</param>
        public void LoadReply(WhoDataType userType, string peer, string message)
        {
            this.SetPeer(userType, peer);
            if (message != null)
            {
                this.AppendLine(this.PeerName() + ": " + message);
            }
        }

        /// <summary>
        /// Fixes the peer: hides the specialist list and shows the peer in the title.
        /// </summary>
        private void SetPeer(WhoDataType userType, string peer)
        {
            // The pick's note (no other specialist online) is no part of a peer's conversation.
            if (this.peer == null)
            {
                this.txtConversation.Clear();
            }

            this.peerType = userType;
            this.peer = peer;
            this.pnlPick.Visible = false;
            this.Text = string.Format(GetMessage("ChatTitle"), this.PeerName());
        }

        /// <summary>
        /// Name of the peer: a specialist's user name, or an agent's code with its user, as far as
        /// the lists know them; otherwise the session code.
        /// </summary>
        private string PeerName()
        {
            if (this.peerType == WhoDataType.Specialist)
            {
                ConsoleSession console;
                if (this.configuration.ConsoleList.TryGetValue(this.peer, out console) && !string.IsNullOrEmpty(console.UserName))
                {
                    return console.UserName;
                }
            }
            else
            {
                AgentSession agent;
                if (this.configuration.AgentList.TryGetValue(this.peer, out agent) && !string.IsNullOrEmpty(agent.UserName))
                {
                    return this.peer + " (" + agent.UserName + ")";
                }
            }

            return this.peer;
        }

        /// <summary>
        /// Registers this window in the main window's ChatsForms under the peer, unless an open
        /// window is there already, so that the peer's replies come here.
        /// </summary>
        private void RegisterInMain()
        {
            FrmMain main = this.Owner as FrmMain;
            if (main == null)
            {
                return;
            }

            object open;
            if (!main.ChatsForms.TryGetValue(this.peer, out open) || ((Form)open).IsDisposed)
            {
                main.ChatsForms[this.peer] = this;
            }
        }

        /// <summary>
        /// Sends the typed message to the peer (the chosen specialist when no peer is set yet) and
        /// shows it; an empty message is not sent.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string text = this.txtMessage.Text.Trim();
            if (text.Length == 0)
            {
                return;
            }

            try
            {
                if (this.peer == null)
                {
                    RadComboBoxItem item = this.cbxSpecialist.SelectedItem;
                    if (item == null)
                    {
                        return;
                    }

                    this.SetPeer(WhoDataType.Specialist, (string)item.Tag);
                    this.RegisterInMain();
                }

                this.senderController.RequestChatMessage(this.peerType, this.peer, text);
                this.AppendLine(this.configuration.SessionConfig.UserName + ": " + text);
                this.txtMessage.Clear();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    MessageBox.Show(this, GetMessage("Win32Exception"), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            this.txtMessage.Focus();
        }

        /// <summary>
        /// Adds a line at the end of the conversation and scrolls to it.
        /// </summary>
        private void AppendLine(string line)
        {
            this.txtConversation.AppendText(line + Environment.NewLine);
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmChat).Assembly, msgCode);
        }
    }
}
