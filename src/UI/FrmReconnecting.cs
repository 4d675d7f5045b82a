using System;
using System.Threading;
using System.Windows.Forms;
using Renlaza.AVS.Common.Interfaces.Business.Console;
using Renlaza.AVS.Common.Util;
using Renlaza.AVS.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.AVS.Console.UI
{
    /// <summary>
    /// Shown while the gateway connection is lost. A background loop tries to connect every three
    /// seconds and, once connected, signs in again with the main window's user; the main window
    /// closes this window when the sign-in is accepted. Cancel closes the main window.
    /// </summary>
    public partial class FrmReconnecting : RadForm
    {
        private const int RetryMilliseconds = 3000;

        private readonly ISenderBusinessController senderController;
        private readonly FrmMain main;

        /// <summary>
        /// Set when the window closes or is disposed; ends the loop and wakes it from its wait.
        /// </summary>
        private readonly ManualResetEvent stop = new ManualResetEvent(false);

        private Thread loop;

        /// <summary>
        /// Builds the window.
        /// </summary>
        /// <param name="sender">Controller that reconnects and signs in.</param>
        /// <param name="main">Main window whose UserName and UserPassword sign in again.</param>
        public FrmReconnecting(ISenderBusinessController sender, FrmMain main)
        {
            InitializeComponent();
            this.senderController = sender;
            this.main = main;
            this.BackColor = StyleTemplate.BackColor;

            this.Text = Application.ProductName;
            this.lblMessage.Text = GetMessage("Reconnecting");
            this.btnCancel.Text = GetMessage("DialogCancel");
            this.Disposed += (s, e) => this.stop.Set();
        }

        /// <summary>
        /// Starts the reconnect loop when the window appears.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.loop = new Thread(this.Reconnect) { IsBackground = true, Name = "Reconnect" };
            this.loop.Start();
        }

        /// <summary>
        /// Stops the reconnect loop.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.stop.Set();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Tries to connect every three seconds until the window closes; once connected it sends
        /// the sign-in, and starts again if that connection is lost before the window closes. It
        /// touches only the controller and the main window's credentials, never this window.
        /// </summary>
        private void Reconnect()
        {
            while (!this.stop.WaitOne(0))
            {
                try
                {
                    this.senderController.StartConnection();
                    if (this.stop.WaitOne(0))
                    {
                        return;
                    }

                    this.senderController.RequestSpecialistSignIn(this.main.UserName, AVSPassword.EncryptedPassword(this.main.UserPassword));

                    // The window closes once the sign-in is accepted; a connection lost before
                    // that (the main window then asks for no second dialog) is tried again.
                    while (!this.stop.WaitOne(RetryMilliseconds) && this.senderController.Connected())
                    {
                    }
                }
                catch (Exception)
                {
                    // The gateway is still unreachable: try again after the wait, unless the
                    // window closes meanwhile.
                    this.stop.WaitOne(RetryMilliseconds);
                }
            }
        }

        /// <summary>
        /// Stops the loop, closes this window and the main window.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.stop.Set();
            this.Close();

            // The main window is closed a moment later, once this dialog's modal loop has ended:
            // closing the owner from inside that loop leaves the program hanging under Mono.
            FrmMain owner = this.main;
            var later = new System.Windows.Forms.Timer { Interval = 100 };
            later.Tick += (s, args) =>
            {
                later.Dispose();
                owner.CloseWindow();
            };
            later.Start();
        }

        private static string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmReconnecting).Assembly, msgCode);
        }
    }
}
