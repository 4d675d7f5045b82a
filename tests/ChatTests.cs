namespace Renlaza.AVS.Console.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using Renlaza.AVS.Common.Util;
    using Renlaza.AVS.Console.Controls;
    using Renlaza.AVS.Console.UI;
    using Renlaza.AVS.Console.UI.Controls;
    using Renlaza.AVS.Console.UI.Util;
    using Renlaza.AVS.UI.Controls;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Xunit;

    /// <summary>
    /// Chat with agents and with other specialists, as FrmMain opens FrmChat from the program's own
    /// start, against the gateway stand-in; the second specialist is a raw protocol client.
    /// </summary>
    public class ChatTests : IDisposable
    {
        private readonly string settings = File.ReadAllText(Configuration.FileName);

        private Gateway gateway;

        [Fact]
        public void AgentListChatSendsTypedLineToAgent()
        {
            var gateway = this.StartGateway();
            var main = SignIn();
            var list = main.Field<CtrAgentList>("ctrAgentList");
            Select(main, list.AgentListBox, "A1001");
            Run(main, () => list.Menu.Items[1].PerformClick());
            var chat = ChatWith(main, "A1001");
            Assert.Equal(string.Format(Msg("ChatTitle"), "A1001 (jdoe)"), chat.Call(() => chat.Text));

            Send(chat, "hello agent");
            Assert.True(gateway.WaitOutput("chat to A1001 from alice: hello agent"));
            Assert.Contains("alice: hello agent", Conversation(chat));
            Assert.Equal(string.Empty, chat.Call(() => chat.Field<RadTextBox>("txtMessage").Text));
        }

        [Fact]
        public void InventoryChatActionChatsWithCurrentAgent()
        {
            var gateway = this.StartGateway();
            var main = SignIn();
            var list = main.Field<CtrAgentList>("ctrAgentList");
            Select(main, list.AgentListBox, "A1002");
            Run(main, () => list.Menu.Items[0].PerformClick());
            Assert.True(Ui.WaitFor(() => main.AgentSessionId == "A1002"));
            Run(main, () => main.Field<CtrInventory>("ctrInventory").BtnAction.Items[1].PerformClick());

            Send(ChatWith(main, "A1002"), "from inventory");
            Assert.True(gateway.WaitOutput("chat to A1002 from alice: from inventory"));
        }

        [Fact]
        public void SpecialistListChatAndDoubleClickOpenWindowThatTalksToIt()
        {
            var gateway = this.StartGateway();
            using (var bob = new RawConsole(gateway.Port, "bob", "bob123"))
            {
                var main = SignIn();
                var list = main.Field<CtrConsoleList>("ctrConsoleList");
                Select(main, list.ConsoleListBox, bob.Session);
                Run(main, () => list.Menu.Items[0].PerformClick());
                var chat = ChatWith(main, bob.Session);
                Assert.Equal(string.Format(Msg("ChatTitle"), "bob"), chat.Call(() => chat.Text));

                Send(chat, "hi bob");
                Assert.Equal("CHAT\tSpecialist\t" + Me(main) + "\thi bob", bob.Expect("CHAT"));

                // After the window is closed, a double-click on the specialist opens a new one.
                chat.Do(() => chat.Close());
                Run(main, () => Raise(list.ConsoleListBox, "OnDoubleClick"));
                var again = ChatWith(main, bob.Session);
                Assert.NotSame(chat, again);

                // The reply comes into that window.
                bob.Send("CHAT", "Specialist", Me(main), "hi alice");
                Assert.True(Ui.WaitFor(() => Conversation(again).Contains("bob: hi alice")), Conversation(again));
                Assert.Single(Chats());
            }
        }

        [Fact]
        public void FindSpecialistLetsUserPickOnlineSpecialistFromMenuAndStartPage()
        {
            var gateway = this.StartGateway();
            using (var bob = new RawConsole(gateway.Port, "bob", "bob123"))
            {
                var main = SignIn();
                Assert.True(Ui.WaitFor(() => main.Configuration.ConsoleList.ContainsKey(bob.Session)));
                Run(main, () => main.Field<RadMenuItem>("rmiFindSpecialist").PerformClick());
                var chat = Ui.Window<FrmChat>();
                Assert.Equal(Msg("ChatTitleChoose"), chat.Call(() => chat.Text));
                var pick = chat.Field<RadComboBox>("cbxSpecialist");
                Assert.Equal(new[] { bob.Session + " - bob" }, chat.Call(() => Enumerable.Range(0, pick.Items.Count).Select(i => pick.Items[i].Text).ToArray()));

                Send(chat, "picked you");
                Assert.Equal("CHAT\tSpecialist\t" + Me(main) + "\tpicked you", bob.Expect("CHAT"));
                Assert.Equal(string.Format(Msg("ChatTitle"), "bob"), chat.Call(() => chat.Text));
                Assert.False(chat.Call(() => chat.Field<Panel>("pnlPick").Visible));

                // The picked specialist's reply comes into this window: it stands for that peer now.
                bob.Send("CHAT", "Specialist", Me(main), "got it");
                Assert.True(Ui.WaitFor(() => Conversation(chat).Contains("bob: got it")), Conversation(chat));
                Assert.Single(Chats());

                // The start page's link opens a new window to pick in.
                Run(main, () => Raise(main.Field<PreviewControl>("preview").LblFindSpecialist, "OnClick"));
                Assert.Equal(2, Chats().Count);
                var second = Chats().First(c => c != chat);
                Assert.Equal(Msg("ChatTitleChoose"), second.Call(() => second.Text));
            }
        }

        [Fact]
        public void IncomingAgentChatIsLoggedNotifiedAndOpensItsWindow()
        {
            var gateway = this.StartGateway();
            var main = SignIn();
            gateway.Type("chat A1001 hello console");
            string notice = string.Format(Msg("LoadChat"), Msg("Agent"), "A1001");
            Assert.True(Ui.WaitFor(() => Popups(notice) == 1));
            Assert.Contains(Msg("Notification") + notice, Log(main));
            var chat = ChatWith(main, "A1001");
            Assert.True(Ui.WaitFor(() => Conversation(chat).Contains("A1001 (jdoe): hello console")), Conversation(chat));
            Assert.DoesNotContain(Msg("ChatNoSpecialist"), Conversation(chat));
        }

        [Fact]
        public void IncomingSpecialistChatIsLoggedNotifiedAndOpensItsWindow()
        {
            var gateway = this.StartGateway();
            using (var bob = new RawConsole(gateway.Port, "bob", "bob123"))
            {
                var main = SignIn();
                Assert.True(Ui.WaitFor(() => main.Configuration.ConsoleList.ContainsKey(bob.Session)));
                bob.Send("CHAT", "Specialist", Me(main), "hello alice");
                string notice = string.Format(Msg("LoadChat"), Msg("Specialist"), bob.Session);
                Assert.True(Ui.WaitFor(() => Popups(notice) == 1));
                Assert.Contains(Msg("Notification") + notice, Log(main));
                var chat = ChatWith(main, bob.Session);
                Assert.True(Ui.WaitFor(() => Conversation(chat).Contains("bob: hello alice")), Conversation(chat));
            }
        }

        [Fact]
        public void OneWindowPerPeerReusedWhileOpenAndDisposedOneReplaced()
        {
            var gateway = this.StartGateway();
            var main = SignIn();
            gateway.Type("chat A1001 first");
            var chat = ChatWith(main, "A1001");
            Assert.True(Ui.WaitFor(() => Conversation(chat).Contains("first")));

            // The same agent again, by a message and from the list: the same window.
            gateway.Type("chat A1001 second");
            Assert.True(Ui.WaitFor(() => Conversation(chat).Contains("A1001 (jdoe): second")), Conversation(chat));
            var list = main.Field<CtrAgentList>("ctrAgentList");
            Select(main, list.AgentListBox, "A1001");
            Run(main, () => list.Menu.Items[1].PerformClick());
            Assert.Single(Chats());

            // Another agent: its own window.
            gateway.Type("chat A1002 to the other window");
            var other = ChatWith(main, "A1002");
            Assert.NotSame(chat, other);
            Assert.DoesNotContain("to the other window", Conversation(chat));

            // A closed window is replaced by a new one with only the new message.
            chat.Do(() => chat.Close());
            Assert.True(Ui.WaitFor(() => chat.IsDisposed));
            gateway.Type("chat A1001 third");
            Assert.True(Ui.WaitFor(() => Chats().Any(c => c != chat && c != other)));
            var again = ChatWith(main, "A1001");
            Assert.NotSame(chat, again);
            Assert.True(Ui.WaitFor(() => Conversation(again).Contains("A1001 (jdoe): third")));
            Assert.DoesNotContain("second", Conversation(again));
        }

        [Fact]
        public void ChatSwitchesDecideNoticeButMessagesAreAlwaysLoggedAndShown()
        {
            var document = System.Xml.Linq.XDocument.Load(Configuration.FileName);
            document.Root.Element("NotifyConfig").Element("ChatAgent").Value = "false";
            document.Save(Configuration.FileName);
            var gateway = this.StartGateway();
            using (var bob = new RawConsole(gateway.Port, "bob", "bob123"))
            {
                var main = SignIn();
                Assert.True(Ui.WaitFor(() => main.Configuration.ConsoleList.ContainsKey(bob.Session)));
                string agentNotice = string.Format(Msg("LoadChat"), Msg("Agent"), "A1001");
                string bobNotice = string.Format(Msg("LoadChat"), Msg("Specialist"), bob.Session);

                // ChatAgent off, ChatSpecialist on.
                gateway.Type("chat A1001 quiet");
                bob.Send("CHAT", "Specialist", Me(main), "loud");
                Assert.True(Ui.WaitFor(() => Popups(bobNotice) == 1));
                Assert.True(Ui.WaitFor(() => Conversation(ChatWith(main, "A1001")).Contains("quiet")));
                Assert.Contains(agentNotice, Log(main));
                Assert.Equal(0, Popups(agentNotice));

                // ChatSpecialist off, ChatAgent on (as FrmNotify sets them).
                Application.OpenForms.OfType<PopupNotify>().ToList().ForEach(p => p.Do(() => p.Close()));
                main.Do(() => main.Configuration.NotifyConfig.ChatAgent = true);
                main.Do(() => main.Configuration.NotifyConfig.ChatSpecialist = false);
                bob.Send("CHAT", "Specialist", Me(main), "quiet now");
                gateway.Type("chat A1001 loud now");
                Assert.True(Ui.WaitFor(() => Popups(agentNotice) == 1));
                Assert.True(Ui.WaitFor(() => Conversation(ChatWith(main, bob.Session)).Contains("quiet now")));
                Assert.Equal(0, Popups(bobNotice));
            }
        }

        [Fact]
        public void EmptyMessageIsNotSentAndNoPeerToPickSendsNothing()
        {
            var gateway = this.StartGateway();
            var main = SignIn();

            // No other specialist online: the picking window says so and sends nothing.
            Run(main, () => main.Field<RadMenuItem>("rmiFindSpecialist").PerformClick());
            var pick = Ui.Window<FrmChat>();
            Assert.Contains(Msg("ChatNoSpecialist"), Conversation(pick));
            Send(pick, "to nobody");
            Assert.Equal("to nobody", pick.Call(() => pick.Field<RadTextBox>("txtMessage").Text));
            Assert.Equal(Msg("ChatTitleChoose"), pick.Call(() => pick.Text));

            // A blank message to a specialist is not sent: the next line bob gets is the real one.
            using (var bob = new RawConsole(gateway.Port, "bob", "bob123"))
            {
                var list = main.Field<CtrConsoleList>("ctrConsoleList");
                Select(main, list.ConsoleListBox, bob.Session);
                Run(main, () => list.Menu.Items[0].PerformClick());
                var chat = ChatWith(main, bob.Session);
                Send(chat, "  ");
                Send(chat, "after blank");
                Assert.Equal("CHAT\tSpecialist\t" + Me(main) + "\tafter blank", bob.Expect("CHAT"));
                Assert.DoesNotContain("alice:  ", Conversation(chat));
            }
        }

        [Fact]
        public void ChatToSpecialistWhoLeftShowsClient4()
        {
            var gateway = this.StartGateway();
            var main = SignIn();
            var bob = new RawConsole(gateway.Port, "bob", "bob123");
            var list = main.Field<CtrConsoleList>("ctrConsoleList");
            Select(main, list.ConsoleListBox, bob.Session);
            Run(main, () => list.Menu.Items[0].PerformClick());
            var chat = ChatWith(main, bob.Session);
            bob.Dispose();
            Assert.True(gateway.WaitOutput("session " + bob.Session + " of bob ended"));

            Send(chat, "still there?");
            string error = string.Format(Msg("ShowError"), "104: " + Msg("Client4"), bob.Session);
            Assert.True(Ui.WaitFor(() => Log(main).Contains(error)), Log(main));
        }

        /// <summary>
        /// Closes the main window as the user does while the gateway still runs (the program's
        /// start then ends with Application.Exit, which would close the next test's windows),
        /// then stops the stand-in.
        /// </summary>
        public void Dispose()
        {
            var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
            if (main != null)
            {
                main.BeginInvoke(new Action(() => main.Close()));
                Ui.WaitFor(() => Application.OpenForms.Count == 0, 5000);
            }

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
        /// Runs Program's start, signs alice in through the login window and returns the main window.
        /// </summary>
        private static FrmMain SignIn()
        {
            Ui.StartProgram();
            var login = Ui.Window<FrmLogin>(f => !f.IsDisposed && f.Call(() => f.Visible));
            Assert.True(Ui.WaitFor(() => login.Call(() => login.Field<RadButton>("btnLogin").Enabled)), "the sign-in window did not connect");
            login.Do(() =>
            {
                login.Field<RadTextBox>("txtUsername").Text = "alice";
                login.Field<RadTextBox>("txtPassword").Text = "alice123";
            });
            login.BeginInvoke(new Action(() => login.Field<RadButton>("btnLogin").PerformClick()));
            var main = Ui.Window<FrmMain>();
            Assert.True(Ui.WaitFor(() => main.Configuration.ConsoleList != null && main.Configuration.AgentList.ContainsKey("A1002") && main.Call(() => main.Visible)));
            return main;
        }

        private static string Me(FrmMain main)
        {
            return main.Configuration.SessionConfig.SessionId;
        }

        /// <summary>
        /// Runs an action on the window's thread and waits for its end; a modal window it opens
        /// (an error box) fails the wait instead of blocking the test.
        /// </summary>
        private static void Run(Control owner, Action action)
        {
            bool done = false;
            owner.BeginInvoke(new Action(() => { action(); done = true; }));
            Assert.True(Ui.WaitFor(() => done), "the action did not end");
        }

        /// <summary>
        /// Raises a control's event as the user's click or double-click does.
        /// </summary>
        private static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Select(FrmMain main, RadListBox list, string text)
        {
            Assert.True(Ui.WaitFor(() => main.Call(() => list.Items.Cast<RadItem>().Any(i => i.Text == text))), text + " is not listed");
            main.Do(() => list.SelectedItem = list.Items.Cast<RadItem>().First(i => i.Text == text));
        }

        /// <summary>
        /// Waits for the main window's open chat window with a peer.
        /// </summary>
        private static FrmChat ChatWith(FrmMain main, string peer)
        {
            FrmChat chat = null;
            Assert.True(Ui.WaitFor(() => main.Call(() => main.ChatsForms.TryGetValue(peer, out object open) && (chat = (FrmChat)open).Visible)), "no chat window with " + peer);
            return chat;
        }

        private static List<FrmChat> Chats()
        {
            return Application.OpenForms.OfType<FrmChat>().ToList();
        }

        private static void Send(FrmChat chat, string text)
        {
            chat.Do(() =>
            {
                chat.Field<RadTextBox>("txtMessage").Text = text;
                chat.Field<RadButton>("btnSend").PerformClick();
            });
        }

        private static string Conversation(FrmChat chat)
        {
            return chat.Call(() => chat.Field<TextBox>("txtConversation").Text);
        }

        private static string Log(FrmMain main)
        {
            return main.Call(() => main.Field<TextBox>("logTextBox").Text);
        }

        private static int Popups(string message)
        {
            return Application.OpenForms.OfType<PopupNotify>().Count(p => p.Call(() => p.NotifyMessageLabel.Text) == message);
        }

        /// <summary>
        /// A second specialist speaking the protocol's lines on its own connection.
        /// </summary>
        private sealed class RawConsole : IDisposable
        {
            private readonly TcpClient client;
            private readonly StreamReader reader;
            private readonly StreamWriter writer;

            public RawConsole(int port, string user, string password)
            {
                this.client = new TcpClient("127.0.0.1", port);
                this.reader = new StreamReader(this.client.GetStream(), new UTF8Encoding(false));
                this.writer = new StreamWriter(this.client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                this.client.ReceiveTimeout = 15000;
                this.Send("HELLO", "2.0.0.0");
                this.Send("SIGNIN", user, AVSPassword.EncryptedPassword(password));
                this.Session = this.Expect("SIGNIN\tOk").Split('\t')[2];
            }

            public string Session { get; private set; }

            public void Send(params string[] fields)
            {
                this.writer.WriteLine(string.Join("\t", fields));
            }

            /// <summary>
            /// Reads lines until one starts with a text and returns it.
            /// </summary>
            public string Expect(string start)
            {
                string line;
                while ((line = this.reader.ReadLine()) != null)
                {
                    if (line.StartsWith(start, StringComparison.Ordinal))
                    {
                        return line;
                    }
                }

                return null;
            }

            public void Dispose()
            {
                this.client.Close();
            }
        }
    }
}
