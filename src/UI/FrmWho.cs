using System;
using System.Windows.Forms;
using Renlaza.AVS.Common.Interfaces.UI.Console;
using Renlaza.AVS.Common.Util;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI
{
    /// <summary>
    /// Asks an agent id (WhoDataType.Agent) or an agent's session password (WhoDataType.Pass).
    /// OK leaves the text in Configuration.CommonData under the type's name and returns OK.
    /// </summary>
    public partial class FrmWho : RadForm
    {
        private readonly WhoDataType dataType;
        private readonly IConfiguration configuration;

        /// <summary>
        /// Builds the window for the kind of data asked.
        /// </summary>
        /// <param name="dataType">Agent for an agent id, Pass for a session password (masked).</param>
        /// <param name="configuration">Configuration whose CommonData receives the text.</param>
        public FrmWho(WhoDataType dataType, IConfiguration configuration)
        {
            InitializeComponent();
            this.dataType = dataType;
            this.configuration = configuration;
            this.BackColor = StyleTemplate.BackColor;

            this.Text = GetMessage("Who" + dataType + "Title");
            this.lblPrompt.Text = GetMessage("Who" + dataType + "Prompt");
            this.btnOk.Text = GetMessage("DialogOk");
            this.btnCancel.Text = GetMessage("DialogCancel");
            if (dataType == WhoDataType.Pass)
            {
                this.txtData.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Stores a non-empty text and closes with OK; an empty text is refused and the window stays.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // A password is kept as typed; an agent id loses surrounding blanks.
            string text = this.dataType == WhoDataType.Pass ? this.txtData.Text : this.txtData.Text.Trim();
            if (text.Length == 0)
            {
                MessageBox.Show(this, GetMessage("Who" + this.dataType + "Empty"), Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtData.Focus();
                return;
            }

            this.configuration.CommonData[this.dataType.ToString()] = text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmWho).Assembly, msgCode);
        }
    }
}
