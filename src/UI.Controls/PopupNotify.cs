using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renlaza.AVS.UI.Controls
{
    /// <summary>
    /// Small notice window at the bottom right of the screen. It appears without taking the focus
    /// and closes itself after about five seconds. A click on it raises its Click event; its
    /// message label (NotifyMessageLabel) can be clicked too.
    /// </summary>
    public partial class PopupNotify : Form
    {
        private const int VisibleMilliseconds = 5000;

        /// <summary>
        /// Builds the notice; Show fills it.
        /// </summary>
        public PopupNotify()
        {
            InitializeComponent();
            // The title and the logo belong to the notice: clicking them clicks the notice.
            this.lblTitle.Click += (s, e) => this.OnClick(e);
            this.picLogo.Click += (s, e) => this.OnClick(e);
        }

        /// <summary>
        /// Gets the label that shows the message.
        /// </summary>
        public Label NotifyMessageLabel
        {
            get { return this.lblMessage; }
        }

        /// <summary>
        /// Shows the notice at the bottom right of the screen without activating it; it closes
        /// itself after about five seconds.
        /// </summary>
        /// <param name="title">Title line.</param>
        /// <param name="message">Message text.</param>
        /// <param name="logo">Image beside the title, or null.</param>
        /// <param name="background">Background image, or null.</param>
        /// <param name="backColor">Background colour.</param>
        public void Show(string title, string message, Image logo, Image background, Color backColor)
        {
            this.lblTitle.Text = title;
            this.lblMessage.Text = message;
            this.picLogo.Image = logo;
            this.BackgroundImage = background;
            this.BackColor = backColor;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width - 8, area.Bottom - this.Height - 8);
            this.Show();
            this.timerClose.Interval = VisibleMilliseconds;
            this.timerClose.Start();
        }

        /// <summary>
        /// The notice does not take the focus from the window the user works in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            this.timerClose.Stop();
            this.Close();
        }
    }
}
