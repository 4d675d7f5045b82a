using System.Windows.Forms;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.UI.Controls
{
    /// <summary>
    /// Notice laid over a remote-control document whose connection was lost, with a retry and a
    /// cancel button. Each button is nested so that five Parent steps from it reach the window the
    /// notice is added to: button, flow panel, panel, table, this control, window.
    /// </summary>
    public partial class RetryMessageBox : UserControl
    {
        /// <summary>
        /// Builds the notice.
        /// </summary>
        public RetryMessageBox()
        {
            InitializeComponent();
            this.BackColor = StyleTemplate.BackColor;

            this.lblMessage.Text = GetMessage("RetryConnectionMessage");
            this.btnRetry.Text = GetMessage("DialogRetry");
            this.btnCancel.Text = GetMessage("DialogCancel");
        }

        /// <summary>
        /// Gets the button that retries the connection.
        /// </summary>
        public RadButton BtnRetry
        {
            get { return this.btnRetry; }
        }

        /// <summary>
        /// Gets the button that gives up and closes the document.
        /// </summary>
        public RadButton BtnCancel
        {
            get { return this.btnCancel; }
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(RetryMessageBox).Assembly, msgCode);
        }
    }
}
