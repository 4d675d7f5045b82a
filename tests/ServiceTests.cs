namespace Renlaza.AVS.Console.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Renlaza.AVS.Common.Util;
    using Renlaza.AVS.Console.Controls;
    using Renlaza.AVS.Console.UI;
    using Renlaza.AVS.Console.UI.Controls;
    using Renlaza.AVS.Console.UI.Util;
    using Renlaza.AVS.Service.FileTransfer;
    using Renlaza.AVS.Service.RemoteControl;
    using Renlaza.AVS.UI.Controls;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Docking;
    using Xunit;

    /// <summary>
    /// Remote control and file transfer, agents' requests and transfers between consoles, as FrmMain
    /// runs them against the gateway stand-in from the program's own start.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        private readonly string settings = File.ReadAllText(Configuration.FileName);
        private Gateway gateway;

        public ServiceTests()
        {
            // Mono's system sound can block the window thread here (seen once as a hung run): notices stay silent.
            var document = XDocument.Load(Configuration.FileName);
            document.Root.Element("NotifyConfig").Element("EnableSound").Value = "false";
            document.Save(Configuration.FileName);
        }

        [Fact]
        public void RemoteControlAsksPasswordOpensDesktopAndSecondStartActivatesIt()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            StartFromList(main, "A1001", 3, "pass1001");
            var doc = Document(main, Msg("RemoteControl") + " - A1001");
            Assert.True(Ui.WaitFor(() => Desktop(main, doc).StartsWith("PC-01 (jdoe) Windows 10 Pro")), Desktop(main, doc));

            // The inventory panel's remote control acts on the same agent: the open document is activated.
            var dock = main.Field<RadDock>("radDock");
            main.Do(() => dock.ActivateWindow(main.Field<DocumentWindow>("dockPrincipal")));
            ClickLater(main, main.Field<CtrInventory>("ctrInventory").BtnAction.Items[3]);
            Assert.True(Ui.WaitFor(() => main.Call(() => dock.ActiveWindow) == doc));
            Assert.True(gateway.WaitOutput("alice starts RC on A1001: Client0"));
            Assert.Equal(1, main.Call(() => dock.DockWindows.Count(w => w.Text == doc.Text)));
            Assert.DoesNotContain(Application.OpenForms.OfType<FrmWho>(), f => f.Visible);
        }

        [Fact]
        public void RefusedPasswordIsClearedShowsGatewayErrorAndNextStartAsksAgain()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            StartFromList(main, "A1001", 3, "wrong");
            Assert.True(gateway.WaitOutput("alice starts RC on A1001: Client3"));
            string error = string.Format(Msg("ShowProblemStartService"), Msg("RemoteControl"), "A1001", "103: " + Msg("Client3"));
            Assert.True(Ui.WaitFor(() => Log(main).Contains(error)), Log(main));
            Assert.Equal(string.Empty, main.Configuration.AgentList["A1001"].SessionPassword);

            // Cancel on the password window sends the start with no password; it is refused too.
            ClickLater(main, main.Field<CtrAgentList>("ctrAgentList").Menu.Items[4]);
            var who = Ui.Window<FrmWho>(f => f.Visible && !f.IsDisposed);
            who.Do(() => who.Field<RadButton>("btnCancel").PerformClick());
            Assert.True(gateway.WaitOutput("alice starts FT on A1001: Client3"));

            StartFromList(main, "A1001", 3, "pass1001");
            Document(main, Msg("RemoteControl") + " - A1001");
        }

        [Fact]
        public void TransferMenuOffersSessionToOtherConsoleAndOffersFromItAreAsked()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            using (var bob = new OtherConsole(gateway.Port, "bob", "bob123"))
            {
                StartFromList(main, "A1001", 3, "pass1001");
                var doc = Document(main, Msg("RemoteControl") + " - A1001");
                var menu = ((CtrRemoteControl)doc.Controls["ctrRemoteControl"]).MenuTransfer;
                Assert.True(Ui.WaitFor(() => main.Call(() => menu.Enabled && menu.DropDownItems.Count == 1)));
                Assert.Equal(bob.Session + " - bob", main.Call(() => menu.DropDownItems[0].Text));

                // Alice sends the session to bob, who declines: the decline comes back.
                string alice = main.Configuration.SessionConfig.SessionId;
                main.Do(() => menu.DropDownItems[0].PerformClick());
                bob.WaitLine("TRANSFEROFFER\t" + alice + "\tA1001\tRC");
                bob.Send("TRANSFERNO", alice, "A1001", "RC");
                string declined = string.Format(Msg("ShowNotStartService"), bob.Session, Msg("RemoteControl"), "A1001", "105: " + Msg("Client5"));
                Assert.True(Ui.WaitFor(() => Log(main).Contains(declined)), Log(main));

                // Bob offers alice file transfer on A1002: she is asked; OK starts it, Cancel declines.
                bob.Send("TRANSFER", "A1002", alice, "FT");
                Assert.Equal(string.Format(Msg("ShowSendStartService"), bob.Session, Msg("FileTransfer"), "A1002"), Ui.Answer(DialogResult.OK));
                AnswerPassword("pass1002");
                Document(main, Msg("FileTransfer") + " - A1002");

                bob.Send("TRANSFER", "A1002", alice, "RC");
                Ui.Answer(DialogResult.Cancel);
                bob.WaitLine("TRANSFERDECLINED\t" + alice + "\tA1002\tRC\tClient5");
            }
        }

        [Fact]
        public void ClosingDocumentEndsSessionWithBye()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            StartFromList(main, "A1001", 3, "pass1001");
            var doc = Document(main, Msg("RemoteControl") + " - A1001");
            Assert.True(gateway.WaitOutput("opens RC"));
            main.Do(() => main.Field<RadDock>("radDock").CloseWindow(doc));
            Assert.True(gateway.WaitOutput("RC V1 on A1001 ended"));
        }

        [Fact]
        public void DroppedSessionShowsRetryBoxWhoseRetryStartsAgainAndCancelClosesDocument()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            StartFromList(main, "A1001", 3, "pass1001");
            string title = Msg("RemoteControl") + " - A1001";
            var doc = Document(main, title);
            Assert.True(gateway.WaitOutput("opens RC"));

            gateway.Type("drop A1001");
            var retry = RetryBox(main, doc);
            main.Do(() => retry.BtnRetry.PerformClick());
            Assert.True(gateway.WaitOutput("alice starts RC on A1001: Client0", 2));
            Assert.True(Ui.WaitFor(() => Desktop(main, doc).StartsWith("PC-01")), Desktop(main, doc));

            gateway.Type("drop A1001");
            retry = RetryBox(main, doc);
            main.Do(() => retry.BtnCancel.Select());
            main.Do(() => retry.BtnCancel.PerformClick());
            Assert.True(Ui.WaitFor(() => !main.Call(() => main.Field<RadDock>("radDock").DockWindows.Any(w => w.Text == title))));
            Assert.True(main.Call(() => main.Visible), "the main window closed");
        }

        [Fact]
        public void FileTransferListsSendsAndSavesAgentFiles()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            // Beside a remote control of the same agent, which stays as it is.
            StartFromList(main, "A1002", 3, "pass1002");
            var desktop = Document(main, Msg("RemoteControl") + " - A1002");
            Assert.True(gateway.WaitOutput("opens RC"));
            ClickLater(main, main.Field<CtrAgentList>("ctrAgentList").Menu.Items[4]);
            var doc = Document(main, Msg("FileTransfer") + " - A1002");
            Assert.NotSame(desktop, doc);
            Assert.True(main.Call(() => desktop.Text == Msg("RemoteControl") + " - A1002" && desktop.Controls.ContainsKey("ctrRemoteControl")));
            var files = (CtrFileTransfer)doc.Controls["ctrFileTransfer"];
            Assert.True(Ui.WaitFor(() => main.Call(() => files.AgentFiles.Contains("notes.txt"))));

            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "agents", "A1002");
            string local = Path.Combine(Path.GetTempPath(), "svc-test-upload.txt");
            File.WriteAllText(local, "from the console");
            File.Delete(Path.Combine(dir, "svc-test-upload.txt"));
            try
            {
                main.Do(() => files.SendFile(local));
                Assert.Equal("from the console", File.ReadAllText(Path.Combine(dir, "svc-test-upload.txt")));
                Assert.Contains("svc-test-upload.txt", main.Call(() => files.AgentFiles.ToList()));

                string saved = Path.Combine(Path.GetTempPath(), "svc-test-notes.txt");
                main.Do(() => files.SaveFile("notes.txt", saved));
                Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "notes.txt")), File.ReadAllBytes(saved));

                // A file the agent does not have: the gateway's error shows, the session goes on.
                main.Do(() => files.SaveFile("missing.txt", saved));
                Assert.Contains(Msg("Server0"), main.Call(() => files.StatusText));
                main.Do(() => files.RefreshFiles());
                Assert.Equal(string.Format(Msg("FileTransferListed"), 2), main.Call(() => files.StatusText));
            }
            finally
            {
                File.Delete(Path.Combine(dir, "svc-test-upload.txt"));
            }
        }

        [Fact]
        public void AgentRequestOkStartsServiceAndCancelTellsGateway()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            gateway.Type("request A1002 FT");
            Assert.Equal(string.Format(Msg("ShowAgentRequestToStartService"), "A1002", Msg("FileTransfer")), Ui.Answer(DialogResult.OK));
            AnswerPassword("pass1002");
            Document(main, Msg("FileTransfer") + " - A1002");

            gateway.Type("request A1001 RC");
            Ui.Answer(DialogResult.Cancel);
            Assert.True(gateway.WaitOutput("alice declines the request of A1001 for RC"));
        }

        [Fact]
        public void GatewayRefusalsOfTransferAndServiceSignInShowInOutput()
        {
            var gateway = this.StartGateway();
            var main = SignIn("alice", "alice123");
            var bob = new OtherConsole(gateway.Port, "bob", "bob123");
            StartFromList(main, "A1001", 3, "pass1001");
            var doc = Document(main, Msg("RemoteControl") + " - A1001");
            var menu = ((CtrRemoteControl)doc.Controls["ctrRemoteControl"]).MenuTransfer;
            Assert.True(Ui.WaitFor(() => main.Call(() => menu.DropDownItems.Count == 1)));
            var item = main.Call(() => menu.DropDownItems[0]);

            // The specialist leaves while the menu entry is still open: Client4.
            bob.Dispose();
            Assert.True(Ui.WaitFor(() => main.Call(() => menu.DropDownItems.Count == 0 && !menu.Enabled)), "the menu kept the specialist who left");
            main.Do(() => item.PerformClick());
            string refused = string.Format(Msg("ShowResponseStartService"), Msg("RemoteControl"), bob.Session, "104: " + Msg("Client4"));
            Assert.True(Ui.WaitFor(() => Log(main).Contains(refused)), Log(main));

            // A service connection with a session code already in use: Client6 on the main connection.
            using (var client = new TcpClient("127.0.0.1", gateway.Port))
            {
                var line = Encoding.UTF8.GetBytes("SERVICE\tV1\n");
                client.GetStream().Write(line, 0, line.Length);
                string signIn = string.Format(Msg("ShowResponseStartService"), Msg("RemoteControl"), "A1001", "106: " + Msg("Client6"));
                Assert.True(Ui.WaitFor(() => Log(main).Contains(signIn)), Log(main));
            }
        }

        public void Dispose()
        {
            // The windows close before the gateway stops, so the console does not start reconnecting.
            Ui.CloseAll();
            this.gateway?.Dispose();
            File.WriteAllText(Configuration.FileName, this.settings);
        }

        private Gateway StartGateway()
        {
            return this.gateway = new Gateway();
        }

        private static string Msg(string code)
        {
            return MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, code);
        }

        /// <summary>
        /// Runs Program's start, signs in through the login window and returns the main window.
        /// </summary>
        private static FrmMain SignIn(string user, string password)
        {
            var old = Application.OpenForms.OfType<FrmLogin>().ToList();
            Ui.StartProgram();
            var login = Ui.Window<FrmLogin>(f => !old.Contains(f));
            Assert.True(Ui.WaitFor(() => login.Call(() => login.Field<RadButton>("btnLogin").Enabled)), "the sign-in window did not connect");
            login.Do(() =>
            {
                login.Field<RadTextBox>("txtUsername").Text = user;
                login.Field<RadTextBox>("txtPassword").Text = password;
            });
            login.BeginInvoke(new Action(() => login.Field<RadButton>("btnLogin").PerformClick()));
            var main = Ui.Window<FrmMain>(f => f.UserName == user);
            Assert.True(Ui.WaitFor(() => main.Configuration.ConsoleList != null && main.Call(() => main.Visible)));
            return main;
        }

        /// <summary>
        /// Selects an agent in the agents list, clicks a menu item and answers the password window.
        /// </summary>
        private static void StartFromList(FrmMain main, string agent, int menuItem, string password)
        {
            var list = main.Field<CtrAgentList>("ctrAgentList");
            Assert.True(Ui.WaitFor(() => main.Call(() => list.AgentListBox.Items.Cast<RadItem>().Any(i => i.Text == agent))), "the agent is not listed");
            main.Do(() => list.AgentListBox.SelectedItem = list.AgentListBox.Items.Cast<RadItem>().First(i => i.Text == agent));
            ClickLater(main, list.Menu.Items[menuItem]);
            AnswerPassword(password);
        }

        private static void AnswerPassword(string password)
        {
            var who = Ui.Window<FrmWho>(f => f.Visible && !f.IsDisposed);
            who.Do(() =>
            {
                who.Field<RadTextBox>("txtData").Text = password;
                who.Field<RadButton>("btnOk").PerformClick();
            });
        }

        /// <summary>
        /// Clicks a menu item without waiting, as it may open a modal window.
        /// </summary>
        private static void ClickLater(Control owner, ToolStripItem item)
        {
            owner.BeginInvoke(new Action(() => item.PerformClick()));
        }

        private static DocumentWindow Document(FrmMain main, string title)
        {
            var dock = main.Field<RadDock>("radDock");
            DocumentWindow doc = null;
            Assert.True(Ui.WaitFor(() => (doc = main.Call(() => dock.DockWindows.OfType<DocumentWindow>().FirstOrDefault(w => w.Text == title))) != null), title + " did not open");
            return doc;
        }

        private static string Desktop(FrmMain main, DocumentWindow doc)
        {
            return main.Call(() => doc.Controls["ctrRemoteControl"]?.Field<TextBox>("txtDesktop").Text ?? string.Empty);
        }

        private static RetryMessageBox RetryBox(FrmMain main, DocumentWindow doc)
        {
            RetryMessageBox box = null;
            Assert.True(Ui.WaitFor(() => (box = main.Call(() => doc.Controls.OfType<RetryMessageBox>().FirstOrDefault())) != null), "no retry box");
            return box;
        }

        private static string Log(FrmMain main)
        {
            return main.Call(() => main.Field<TextBox>("logTextBox").Text);
        }

        /// <summary>
        /// Another specialist's console, driven as protocol lines on its own connection.
        /// </summary>
        private sealed class OtherConsole : IDisposable
        {
            private readonly TcpClient client;
            private readonly StreamWriter writer;
            private readonly List<string> lines = new List<string>();

            public OtherConsole(int port, string user, string password)
            {
                this.client = new TcpClient("127.0.0.1", port);
                var stream = this.client.GetStream();
                this.writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                var reader = new StreamReader(stream, Encoding.UTF8);
                new Thread(() =>
                {
                    try
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lock (this.lines)
                            {
                                this.lines.Add(line);
                            }
                        }
                    }
                    catch (IOException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }) { IsBackground = true }.Start();
                this.Send("HELLO", "2.0.0.0");
                this.Send("SIGNIN", user, AVSPassword.EncryptedPassword(password));
                this.Session = this.WaitLine("SIGNIN\tOk\t").Split('\t')[2];
            }

            public string Session { get; private set; }

            public void Send(params string[] fields)
            {
                this.writer.WriteLine(string.Join("\t", fields));
            }

            public string WaitLine(string start)
            {
                string found = null;
                Assert.True(Ui.WaitFor(() => { lock (this.lines) { return (found = this.lines.FirstOrDefault(l => l.StartsWith(start))) != null; } }), "no " + start);
                return found;
            }

            public void Dispose()
            {
                this.client.Close();
            }
        }
    }
}
