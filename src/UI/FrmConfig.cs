using System;
using System.Windows.Forms;
using Renlaza.AVS.Common.Interfaces.UI.Console;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI
{
    /// <summary>
    /// Edits the gateway host and port. OK saves the configuration and returns DialogResult.OK.
    /// </summary>
    public partial class FrmConfig : RadForm
    {
        private readonly IConfiguration configuration;

        /// <summary>
        /// Builds the window with the current gateway settings.
        /// </summary>
        /// <param name="configuration">Configuration whose GatewayConfig is edited.</param>
        public FrmConfig(IConfiguration configuration)
        {
            InitializeComponent();
            this.configuration = configuration;
            this.BackColor = StyleTemplate.BackColor;

            this.Text = GetMessage("ConfigTitle");
            this.lblHost.Text = GetMessage("ConfigHost");
            this.lblPort.Text = GetMessage("ConfigPort");
            this.btnOk.Text = GetMessage("DialogOk");
            this.btnCancel.Text = GetMessage("DialogCancel");

            this.txtHost.Text = configuration.GatewayConfig.Host;
            this.numPort.Value = Math.Max(this.numPort.Minimum, Math.Min(this.numPort.Maximum, configuration.GatewayConfig.Port));
        }

        /// <summary>
        /// Stores the host and port, saves the configuration and closes with OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.configuration.GatewayConfig.Host = this.txtHost.Text.Trim();
            this.configuration.GatewayConfig.Port = (int)this.numPort.Value;
            this.configuration.SaveConfiguration();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmConfig).Assembly, msgCode);
        }
    }
}
