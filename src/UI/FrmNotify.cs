using System;
using System.Windows.Forms;
using Renlaza.AVS.Common.Interfaces.UI.Console;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI
{
    /// <summary>
    /// Edits the notification switches (NotifyConfig). OK stores them and saves the configuration;
    /// Cancel leaves them as they were.
    /// </summary>
    public partial class FrmNotify : RadForm
    {
        private readonly IConfiguration configuration;

        /// <summary>
        /// Builds the window with the current switches.
        /// </summary>
        /// <param name="configuration">Configuration whose NotifyConfig is edited.</param>
        public FrmNotify(IConfiguration configuration)
        {
            InitializeComponent();
            this.configuration = configuration;
            this.BackColor = StyleTemplate.BackColor;

            this.Text = GetMessage("NotifyTitle");
            this.grpHow.Text = GetMessage("NotifyHow");
            this.grpWhen.Text = GetMessage("NotifyWhen");
            this.chkEnableSound.Text = GetMessage("NotifyEnableSound");
            this.chkEnableVisual.Text = GetMessage("NotifyEnableVisual");
            this.chkNewAgent.Text = GetMessage("NotifyNewAgent");
            this.chkNewSpecialist.Text = GetMessage("NotifyNewSpecialist");
            this.chkRequestService.Text = GetMessage("NotifyRequestService");
            this.chkChatAgent.Text = GetMessage("NotifyChatAgent");
            this.chkChatSpecialist.Text = GetMessage("NotifyChatSpecialist");
            this.btnOk.Text = GetMessage("DialogOk");
            this.btnCancel.Text = GetMessage("DialogCancel");

            NotifyConfig notify = configuration.NotifyConfig;
            this.chkEnableSound.Checked = notify.EnableSound;
            this.chkEnableVisual.Checked = notify.EnableVisual;
            this.chkNewAgent.Checked = notify.NewAgent;
            this.chkNewSpecialist.Checked = notify.NewSpecialist;
            this.chkRequestService.Checked = notify.RequestService;
            this.chkChatAgent.Checked = notify.ChatAgent;
            this.chkChatSpecialist.Checked = notify.ChatSpecialist;
        }

        /// <summary>
        /// Stores the switches, saves the configuration and closes with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            NotifyConfig notify = this.configuration.NotifyConfig;
            notify.EnableSound = this.chkEnableSound.Checked;
            notify.EnableVisual = this.chkEnableVisual.Checked;
            notify.NewAgent = this.chkNewAgent.Checked;
            notify.NewSpecialist = this.chkNewSpecialist.Checked;
            notify.RequestService = this.chkRequestService.Checked;
            notify.ChatAgent = this.chkChatAgent.Checked;
            notify.ChatSpecialist = this.chkChatSpecialist.Checked;
            this.configuration.SaveConfiguration();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes with Cancel, leaving the switches as they were.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmNotify).Assembly, msgCode);
        }
    }
}
