using System;
using System.Windows.Forms;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI
{
    /// <summary>
    /// Shows the product name, the version of the program and a short description.
    /// </summary>
    public partial class FrmAbout : RadForm
    {
        /// <summary>
        /// Builds the window.
        /// </summary>
        public FrmAbout()
        {
            InitializeComponent();
            this.BackColor = StyleTemplate.BackColor;
            this.picLogo.Image = Properties.Resources.logo48;

            this.Text = string.Format(GetMessage("AboutTitle"), Application.ProductName);
            this.lblProduct.Text = Application.ProductName;
            this.lblVersion.Text = string.Format(GetMessage("AboutVersion"), typeof(FrmAbout).Assembly.GetName().Version);
            this.lblDescription.Text = GetMessage("AboutDescription");
            this.lblCopyright.Text = GetMessage("Copyright");
            this.btnOk.Text = GetMessage("DialogOk");
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmAbout).Assembly, msgCode);
        }
    }
}
