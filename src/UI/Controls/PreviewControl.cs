using System;
using System.Windows.Forms;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI.Controls
{
    /// <summary>
    /// Start page of the main window: the own session id, the agent installers' download
    /// addresses and links to find an agent, find a specialist and send the session id.
    /// </summary>
    public partial class PreviewControl : UserControl
    {
        /// <summary>
        /// Builds the page with one installer entry per agent system (Windows, Linux, Mac); the
        /// owner puts each entry's download address in its Tag.
        /// </summary>
        public PreviewControl()
        {
            InitializeComponent();
            this.BackColor = StyleTemplate.BackColor;

            this.lblWelcome.Text = string.Format(GetMessage("PreviewWelcome"), Application.ProductName);
            this.lblSessionId.Text = GetMessage("PreviewSessionId");
            this.lblSendSessionId.Text = GetMessage("PreviewSendSessionId");
            this.grpInstaller.Text = GetMessage("PreviewAgentInstaller");
            this.lblInstaller.Text = GetMessage("PreviewInstallerFor");
            this.lblAgentUrl.Text = GetMessage("PreviewAgentUrl");
            this.lblFindAgent.Text = GetMessage("rmiFindAgent");
            this.lblFindSpecialist.Text = GetMessage("rmiFindSpecialist");

            this.cbxAgentInstaller.Items.AddRange(
                new RadComboBoxItem(GetMessage("InstallerWindows")),
                new RadComboBoxItem(GetMessage("InstallerLinux")),
                new RadComboBoxItem(GetMessage("InstallerMac")));
        }

        /// <summary>
        /// Gets the read-only box with the own session id.
        /// </summary>
        public RadTextBox TxtSessionId
        {
            get { return this.txtSessionId; }
        }

        /// <summary>
        /// Gets the read-only box with the download address of the chosen installer.
        /// </summary>
        public RadTextBox TxtAgentUrl
        {
            get { return this.txtAgentUrl; }
        }

        /// <summary>
        /// Gets the installer list: 0 Windows, 1 Linux, 2 Mac; each item's Tag is its address.
        /// </summary>
        public RadComboBox CbxAgentInstaller
        {
            get { return this.cbxAgentInstaller; }
        }

        /// <summary>
        /// Gets the "find agent" link.
        /// </summary>
        public LinkLabel LblFindAgent
        {
            get { return this.lblFindAgent; }
        }

        /// <summary>
        /// Gets the "find specialist" link.
        /// </summary>
        public LinkLabel LblFindSpecialist
        {
            get { return this.lblFindSpecialist; }
        }

        /// <summary>
        /// Gets the "send session id" link.
        /// </summary>
        public LinkLabel LblSendSessionId
        {
            get { return this.lblSendSessionId; }
        }

        /// <summary>
        /// Shows the address of the chosen installer.
        /// </summary>
        private void cbxAgentInstaller_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadComboBoxItem item = this.cbxAgentInstaller.SelectedItem;
            this.txtAgentUrl.Text = item != null && item.Tag != null ? item.Tag.ToString() : string.Empty;
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(PreviewControl).Assembly, msgCode);
        }
    }
}
