namespace Renlaza.AVS.Console.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Renlaza.AVS.Common.Interfaces.Business.Console;
    using Renlaza.AVS.Common.Interfaces.UI.Console;
    using Renlaza.AVS.Common.Util;
    using Renlaza.AVS.Console.UI;
    using Renlaza.AVS.Console.UI.Util;
    using Telerik.WinControls.UI;
    using Unity;
    using Xunit;

    /// <summary>
    /// The sign-in window as Program runs it, against the gateway stand-in, and the rules of the
    /// gateway connection it rests on.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly string settings = File.ReadAllText(Configuration.FileName);

        private Gateway gateway;

        [Fact]
        public void StartConnectsAndShowsVersionsAndSessionState()
        {
            this.StartGateway(t => t.Replace("protocol|1.0", "protocol|1.7"));
            var login = StartLogin();
            Assert.True(Ui.WaitFor(() => login.Call(() => Text(login, "tsslSessionState")).Contains("Run")));
            Assert.Equal(string.Format(Msg("ConsoleVersion"), "2.0.0.0"), login.Call(() => Text(login, "tsslConsoleVersion")));
            Assert.Equal(string.Format(Msg("ProtocolVersion"), "1.7"), login.Call(() => Text(login, "tsslProtocolVersion")));
            Assert.Contains(Msg("ConsoleDownloadNo"), login.Call(() => Text(login, "txtStatus")));
        }

        [Fact]
        public void NewerConsoleAsksOptionalOrMandatoryUpdateAndDeclinedMandatoryDisablesInputs()
        {
            this.StartGateway(t => SetVersions(t, "2.1.0.0", "1.0.0.0"));
            Ui.StartProgram();
            var login = Ui.Window<FrmLogin>();
            Assert.Equal(Msg("ConsoleDownloadOptional"), Ui.Answer(DialogResult.Cancel));
            Assert.True(Ui.WaitFor(() => InputsEnabled(login)), "a declined optional update keeps the inputs");

            this.StartGateway(t => SetVersions(t, "3.0.0.0", "2.5.0.0"));
            Ui.StartProgram();
            login = Ui.Window<FrmLogin>();
            Assert.Equal(Msg("ConsoleDownloadMandatory"), Ui.Answer(DialogResult.Cancel));
            Assert.True(Ui.WaitFor(() => login.Call(() => Text(login, "txtStatus")).Contains(Msg("ConsoleConnectedFail"))));
            Assert.False(InputsEnabled(login));
        }

        [Fact]
        public void EmptyUserOrPasswordShowsYouMustLoginData()
        {
            this.StartGateway();
            var login = StartLogin();
            foreach (var pair in new[] { new[] { string.Empty, "alice123" }, new[] { "alice", string.Empty } })
            {
                SetInputs(login, pair[0], pair[1]);
                Click(login, "btnLogin");
                Assert.Equal(Msg("YouMustLoginData"), Ui.Answer());
            }

            Assert.DoesNotContain(Msg("RequestSpecialistSignIn"), login.Call(() => Text(login, "txtStatus")));

            // Closed after that, the window does not report a sign-in to Program.
            Click(login, "rmiExit");
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(login)));
            Assert.Equal(DialogResult.No, login.DialogResult);
        }

        [Fact]
        public void WrongPasswordShowsCodeLogsItAndReconnects()
        {
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                this.StartGateway();
                var login = StartLogin();
                SetInputs(login, "alice", "wrong");
                Click(login, "btnLogin");
                string text = "101: " + Msg("Client1");
                Assert.Equal(text, Ui.Answer());
                    Assert.True(Ui.WaitFor(() => log.ToString().Contains("ResponseLogin | " + text)), "the rejection was not logged");

                // The gateway closes; the window connects again and a right password then works.
                Assert.True(this.gateway.WaitOutput("says hello", 2));
                Assert.True(Ui.WaitFor(() => InputsEnabled(login)));
                SetInputs(login, "alice", "alice123");
                Click(login, "btnLogin");
                Ui.Window<FrmMain>();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }

        [Fact]
        public void RightPasswordStoresSessionSavesUserAndOpensMain()
        {
            this.StartGateway();
            var login = StartLogin();
            SetInputs(login, "alice", "alice123");
            Click(login, "btnLogin");
            Ui.Window<FrmMain>();

            Assert.True(this.gateway.WaitOutput("alice signed in: session S1000"));
            Assert.Equal("S1000", login.Configuration.SessionConfig.SessionId);
            Assert.Equal("alice", Setting("SessionConfig", "UserName"));
            Assert.Null(new Configuration().SessionConfig.SessionId);

            // Closing the sign-in window with a session open leaves the connection to the main window.
            Assert.True(login.SenderBusinessController.Connected());
        }

        [Fact]
        public void ConfigurationSavesGatewayAndClosesWithAbort()
        {
            this.StartGateway();
            var result = DialogResult.None;
            Ui.Start(() =>
            {
                var form = new FrmLogin(Ui.LoadContainer());
                Application.Run(form);
                result = form.DialogResult;
            });
            var login = WaitConnected(Ui.Window<FrmLogin>());

            // Cancel keeps the settings and the window.
            Click(login, "rmiConfiguration");
            var config = Ui.Window<FrmConfig>(f => f.Call(() => f.Visible));
            config.Do(() => config.Field<RadButton>("btnCancel").PerformClick());
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(config)));
            Assert.Equal(DialogResult.None, result);

            Click(login, "rmiConfiguration");
            config = Ui.Window<FrmConfig>(f => f != config && f.Call(() => f.Visible));
            config.Do(() =>
            {
                config.Field<RadTextBox>("txtHost").Text = "127.0.0.1";
                config.Field<NumericUpDown>("numPort").Value = 4999;
                config.Field<RadButton>("btnOk").PerformClick();
            });
            Assert.True(Ui.WaitFor(() => result == DialogResult.Abort));
            Assert.Equal("127.0.0.1", Setting("GatewayConfig", "Host"));
            Assert.Equal("4999", Setting("GatewayConfig", "Port"));
        }

        [Fact]
        public void PortWithoutGatewayShowsConnectedFail()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Gateway.SetPort(((IPEndPoint)listener.LocalEndpoint).Port);
            listener.Stop();

            Ui.StartProgram();
            var login = Ui.Window<FrmLogin>();
            Assert.Equal(Msg("ConnectedFail"), Ui.Answer());
            Assert.False(InputsEnabled(login));
        }

        [Fact]
        public void HelpItemsWarnWhenShellCannotOpenAndAboutOpens()
        {
            this.StartGateway();
            var login = StartLogin();
            foreach (var item in new[] { "rmiOnlineHelper", "rmiFeedback", "rmiLogFiles" })
            {
                Click(login, item);
                Assert.Equal(Msg("Win32Exception"), Ui.Answer());
            }

            Click(login, "rmiAbout");
            var about = Ui.Window<FrmAbout>();
            Assert.Same(login, about.Call(() => about.Owner));
        }

        [Fact]
        public void KeepAliveIsSentEveryKeekAlive()
        {
            SetSetting("SessionConfig", "KeekAlive", "200");
            this.StartGateway();
            StartLogin();
            Assert.True(this.gateway.WaitOutput("keep-alive from", 3));
        }

        [Fact]
        public void ExitAndCancelCloseAndSendClose()
        {
            this.StartGateway();
            int count = 0;
            foreach (var item in new[] { "rmiExit", "btnCancel" })
            {
                var login = StartLogin();
                Click(login, item);
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(login)), item + " did not close");
                Assert.True(this.gateway.WaitOutput(" closes", ++count), item + " sent no close");
            }
        }

        [Fact]
        public void GatewayClosingBeforeSignInShowsYouMustConfig()
        {
            this.StartGateway();
            var login = StartLogin();
            Assert.True(this.gateway.WaitOutput("says hello"));
            this.gateway.Type("close *");
            Assert.Equal(Msg("YouMustConfig"), Ui.Answer());
            Assert.Contains("Stop", login.Call(() => Text(login, "tsslSessionState")));
        }

        [Fact]
        public void GatewayTellsNoOptionalOrMandatoryFromConsoleVersion()
        {
            // The console is 2.0.0.0: equal to the latest is No, equal to the minimum is Optional.
            var cases = new[]
            {
                new[] { "2.0.0.0", "1.0.0.0", "No" },
                new[] { "2.0.0.1", "2.0.0.0", "Optional" },
                new[] { "3.0.0.0", "2.0.0.1", "Mandatory" },
            };
            foreach (var c in cases)
            {
                this.StartGateway(t => SetVersions(t, c[0], c[1]));
                var probe = new Probe();
                var sender = Connect(probe, out _);
                sender.StartConnection();
                Assert.True(probe.Wait("Version " + c[2] + " 1.0 " + c[0] + " http://localhost:4530/download/console"), string.Join(", ", probe.Calls));
                sender.CloseConnection();
            }
        }

        [Fact]
        public void GatewayAcceptsOnlyThePasswordHash()
        {
            this.StartGateway();
            var probe = new Probe();
            var sender = Connect(probe, out var configuration);
            int closes = 0;
            foreach (var wrong in new[] { "alice123", AVSPassword.EncryptedPassword("bob123") })
            {
                sender.StartConnection();
                sender.RequestSpecialistSignIn("alice", wrong);
                Assert.True(probe.Wait("Close", ++closes), string.Join(", ", probe.Calls));
            }

            Assert.Equal(2, probe.Count("Login Client1"));
            Assert.Null(configuration.SessionConfig.SessionId);

            sender.StartConnection();
            sender.RequestSpecialistSignIn("alice", AVSPassword.EncryptedPassword("alice123"));
            Assert.True(probe.Wait("Login Ok"), string.Join(", ", probe.Calls));
            Assert.StartsWith("S", configuration.SessionConfig.SessionId);
            Assert.Equal(ServiceState.Run, configuration.SessionConfig.SessionState);
            sender.SendCloseConnection();
        }

        [Fact]
        public void ReceiverCallsBackOnlyWhenGatewayClosesCurrentConnection()
        {
            this.StartGateway();
            var probe = new Probe();
            var sender = Connect(probe, out _);

            // Closed by the console itself: no call back.
            sender.StartConnection();
            Assert.True(probe.Wait("Version", 1));
            sender.SendCloseConnection();
            Assert.True(this.gateway.WaitOutput(" closes"));

            // A connection replaced by a new one: no call back.
            sender.StartConnection();
            Assert.True(probe.Wait("Version", 2));
            sender.StartConnection();
            Assert.True(probe.Wait("Version", 3));
            Assert.True(this.gateway.WaitOutput(" ended", 2));
            Thread.Sleep(300);
            Assert.Equal(0, probe.Count("Close"));

            // Closed by the gateway: one call back.
            this.gateway.Type("close *");
            Assert.True(probe.Wait("Close", 1));
            Thread.Sleep(300);
            Assert.Equal(1, probe.Count("Close"));
        }

        public void Dispose()
        {
            Ui.CloseAll();
            this.gateway?.Dispose();
            File.WriteAllText(Configuration.FileName, this.settings);
        }

        /// <summary>
        /// Starts the gateway stand-in, after closing the windows and the stand-in of a previous step.
        /// </summary>
        private void StartGateway(Func<string, string> edit = null)
        {
            Ui.CloseAll();
            this.gateway?.Dispose();
            this.gateway = new Gateway(edit);
        }

        private static string Msg(string code)
        {
            return MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, code);
        }

        private static string SetVersions(string data, string latest, string minimum)
        {
            return Regex.Replace(data, @"(?m)^version\|[^|]*\|[^|]*\|", "version|" + latest + "|" + minimum + "|");
        }

        private static string Setting(string section, string name)
        {
            return XDocument.Load(Configuration.FileName).Root.Element(section).Element(name).Value;
        }

        private static void SetSetting(string section, string name, string value)
        {
            var document = XDocument.Load(Configuration.FileName);
            document.Root.Element(section).Element(name).Value = value;
            document.Save(Configuration.FileName);
        }

        /// <summary>
        /// Runs Program's start and waits until the sign-in window is shown and connected.
        /// </summary>
        private static FrmLogin StartLogin()
        {
            Ui.StartProgram();
            return WaitConnected(Ui.Window<FrmLogin>());
        }

        /// <summary>
        /// Waits until the window is shown, connected and has handled the gateway's version (the keep-alive timer runs).
        /// </summary>
        private static FrmLogin WaitConnected(FrmLogin login)
        {
            var timer = login.Field<System.Windows.Forms.Timer>("timer");
            Assert.True(Ui.WaitFor(() => login.Call(() => login.Visible && timer.Enabled) && InputsEnabled(login)), "the sign-in window did not connect");
            return login;
        }

        private static bool InputsEnabled(FrmLogin login)
        {
            return login.Call(() => login.Field<RadTextBox>("txtUsername").Enabled && login.Field<RadButton>("btnLogin").Enabled);
        }

        private static string Text(FrmLogin login, string name)
        {
            var field = login.Field<object>(name);
            return field is Control control ? control.Text : ((ToolStripItem)field).Text;
        }

        private static void SetInputs(FrmLogin login, string user, string password)
        {
            login.Do(() =>
            {
                login.Field<RadTextBox>("txtUsername").Text = user;
                login.Field<RadTextBox>("txtPassword").Text = password;
            });
        }

        /// <summary>
        /// Clicks a button or menu item without waiting, as it may open a modal window.
        /// </summary>
        private static void Click(FrmLogin login, string name)
        {
            var field = login.Field<object>(name);
            login.BeginInvoke(new Action(() =>
            {
                if (field is Button button)
                {
                    button.PerformClick();
                }
                else
                {
                    ((ToolStripItem)field).PerformClick();
                }
            }));
        }

        /// <summary>
        /// The program's controllers from its container, calling back a probe instead of the window.
        /// </summary>
        private static ISenderBusinessController Connect(Probe probe, out IConfiguration configuration)
        {
            var container = Ui.LoadContainer();
            configuration = container.Resolve<IConfiguration>("Configuration");
            container.Resolve<IReceiverBusinessController>("ReceiverBusinessController").CtrLogin = probe;
            return container.Resolve<ISenderBusinessController>("SenderBusinessController");
        }

        /// <summary>
        /// Records the calls the receiver makes on the sign-in window.
        /// </summary>
        private sealed class Probe : ILogin
        {
            private readonly List<string> calls = new List<string>();

            public string[] Calls
            {
                get { lock (this.calls) { return this.calls.ToArray(); } }
            }

            public void ResponseLogin(ErrorsCode errorCode)
            {
                this.Add("Login " + errorCode);
            }

            public void ResponseGatewayVersion(ConsoleDownload download, string protocol, string version, string downloadUrl)
            {
                this.Add(string.Join(" ", "Version", download, protocol, version, downloadUrl));
            }

            public void CloseConnection()
            {
                this.Add("Close");
            }

            public int Count(string start)
            {
                return this.Calls.Count(c => c.StartsWith(start, StringComparison.Ordinal));
            }

            public bool Wait(string start, int count = 1)
            {
                return Ui.WaitFor(() => this.Count(start) >= count, 5000);
            }

            private void Add(string call)
            {
                lock (this.calls)
                {
                    this.calls.Add(call);
                }
            }
        }
    }
}
