namespace Renlaza.AVS.Console.Tests
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Renlaza.AVS.Common.Util;
    using Renlaza.AVS.Console.Controls;
    using Renlaza.AVS.Console.UI;
    using Renlaza.AVS.Console.UI.Controls;
    using Renlaza.AVS.Console.UI.Util;
    using Renlaza.AVS.Console.Util;
    using Renlaza.AVS.UI.Controls;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Telerik.WinControls.UI.Docking;
    using Telerik.WinControls.UI.Export;
    using Xunit;

    /// <summary>
    /// The jobs of the main window as the program runs it after a sign-in, against the gateway stand-in.
    /// </summary>
    public class MainTests : IDisposable
    {
        private readonly string settings = File.ReadAllText(Configuration.FileName);

        [Fact]
        public void StartPageStatusBarAndPanelsShowTheSession()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var preview = main.Field<PreviewControl>("preview");
                string url = main.Configuration.GatewayConfig.UrlAgentInstaller;
                Assert.Equal("S1000", main.Call(() => preview.TxtSessionId.Text));
                Assert.Equal(string.Format(url, 0), main.Call(() => preview.TxtAgentUrl.Text));
                main.Do(() => preview.CbxAgentInstaller.SelectedIndex = 2);
                Assert.Equal(string.Format(url, 3), main.Call(() => preview.TxtAgentUrl.Text));

                foreach (var panel in new[] { "dockAgentList", "dockConsoleList", "dockInventory", "dockOutput", "dockPrincipal" })
                {
                    Assert.True(main.Call(() => Shown(main.Field<DockWindow>(panel))), panel);
                }

                var expected = new[]
                {
                    "tsslGateway", string.Format(Msg("Gateway"), "localhost:" + gateway.Port),
                    "tsslSessionId", string.Format(Msg("SessionId"), "S1000"),
                    "tsslStartAt", string.Format(Msg("StartAt"), main.Configuration.SessionConfig.StartAt.ToString("dd/MM/yyyy HH:mm:ss")),
                    "tsslUsername", string.Format(Msg("Username"), "alice"),
                    "tsslSessionState", string.Format(Msg("SessionState"), "Run"),
                };
                for (int i = 0; i < expected.Length; i += 2)
                {
                    Assert.Equal(expected[i + 1], Text(main, main, expected[i]));
                }

                string update = Text(main, main, "tsslLastAgentUpdate");
                string prefix = string.Format(Msg("LastAgentListUpdate"), string.Empty);
                Assert.StartsWith(prefix, update);
                var at = DateTime.ParseExact(update.Substring(prefix.Length), "dd/MM/yyyy HH:mm:ss", null);
                Assert.True(Math.Abs((DateTime.Now - at).TotalMinutes) < 5, update);
            }
        }

        [Fact]
        public void AgentsLoadInPackagesRefreshSortAndCount()
        {
            using (var gateway = new Gateway(t => t.Replace("package|2", "package|1")))
            {
                var main = SignIn();
                var list = main.Field<CtrAgentList>("ctrAgentList");
                string last = string.Format(Msg("LoadAgentList"), 1, 2, 2);
                Assert.True(Ui.WaitFor(() => Count(Log(main), last) == 1 && Log(main).Contains(string.Format(Msg("LoadAgentList"), 1, 1, 2))), Log(main));
                Assert.Equal(new[] { "A1001", "A1002" }, Texts(main, list.AgentListBox));
                Assert.Equal(string.Format(Msg("AgentCount"), 2), Text(main, list, "lblCount"));

                Later(main, list.Menu.Items[8]);
                Assert.True(Ui.WaitFor(() => Count(Log(main), last) == 2));
                main.BeginInvoke(new Action(() => list.UpdateAgentsButton.PerformClick()));
                Assert.True(Ui.WaitFor(() => Count(Log(main), last) == 3));
                Assert.Equal(new[] { "A1001", "A1002" }, Texts(main, list.AgentListBox));

                // A1001 is PC-01 and A1002 LAB-02: each item changes the order.
                var steps = new[] { "tsmiDesc", "A1002 A1001", "tsmiPcName", "A1001 A1002", "tsmiAsc", "A1002 A1001", "tsmiSessionId", "A1001 A1002" };
                for (int i = 0; i < steps.Length; i += 2)
                {
                    main.Do(() => list.Field<ToolStripItem>(steps[i]).PerformClick());
                    Assert.Equal(steps[i + 1], string.Join(" ", Texts(main, list.AgentListBox)));
                }
            }
        }

        [Fact]
        public void SearchShowsTheAgentsFoundAndNoneWhenNothingMatches()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var list = main.Field<CtrAgentList>("ctrAgentList");
                Assert.True(Ui.WaitFor(() => Log(main).Contains(string.Format(Msg("LoadAgentList"), 2, 1, 1))), Log(main));

                foreach (var search in new[] { "A1002", "zzz" })
                {
                    main.Do(() =>
                    {
                        list.SearchTextBox.Text = search;
                        list.SearchButton.PerformClick();
                    });
                    Assert.True(gateway.WaitOutput("alice searches \"" + search + "\""));
                    var found = search == "zzz" ? new string[0] : new[] { search };
                    Assert.True(Ui.WaitFor(() => Texts(main, list.AgentListBox).SequenceEqual(found)), string.Join(" ", Texts(main, list.AgentListBox)));
                    if (search == "A1002")
                    {
                        // Its inventory and a state notice update the agent found: it stays listed.
                        Select(main, list.AgentListBox, "A1002");
                        main.Do(() => Raise(list.AgentListBox, "OnDoubleClick"));
                        WaitInventory(main, "A1002", "LAB-02", "16 GB", "/home/msmith", "Enable");
                        gateway.Type("online A1002");
                        Assert.True(Ui.WaitFor(() => Log(main).Contains(string.Format(Msg("ShowAgentState"), "A1002", "Enable"))), Log(main));
                        Assert.Equal(found, Texts(main, list.AgentListBox));
                    }
                }

                Assert.True(Ui.WaitFor(() => Log(main).Contains(string.Format(Msg("LoadAgentList"), 0, 1, 1))), Log(main));
            }
        }

        [Fact]
        public void DoubleClickAndGetInventoryShowSelectedAgentAndNoSelectionWarns()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var list = main.Field<CtrAgentList>("ctrAgentList");
                Later(main, list.Menu.Items[0]);
                Assert.Equal(Msg("YouMustSelectAgent"), Ui.Answer());

                Select(main, list.AgentListBox, "A1002");
                main.Do(() => Raise(list.AgentListBox, "OnDoubleClick"));
                WaitInventory(main, "A1002", "LAB-02", "16 GB", "/home/msmith", "Enable");

                Select(main, list.AgentListBox, "A1001");
                main.Do(() => list.Menu.Items[0].PerformClick());
                WaitInventory(main, "A1001", "PC-01", "8 GB", @"C:\Users\jdoe", "Enable");
                Assert.True(main.Call(() => Shown(main.Field<DockWindow>("dockInventory"))));
            }
        }

        [Fact]
        public void SpecialistsLoadRefreshSortAndFollowOtherConsoles()
        {
            using (var gateway = new Gateway(t => t + "\naccount|zed|zed123\n"))
            using (var zed = new RawConsole(gateway, "zed", "zed123"))
            {
                Assert.True(gateway.WaitOutput("zed signed in: session S1000"));
                var main = SignIn();
                var list = main.Field<CtrConsoleList>("ctrConsoleList");
                Assert.True(Ui.WaitFor(() => Texts(main, list.ConsoleListBox).SequenceEqual(new[] { "S1000" })));

                using (var bob = new RawConsole(gateway, "bob", "bob123"))
                {
                    Assert.True(Ui.WaitFor(() => Texts(main, list.ConsoleListBox).Length == 2));
                    Assert.Equal(string.Format(Msg("SpecialistCount"), 2), Text(main, list, "lblCount"));
                    Assert.Contains(string.Format(Msg("ShowSpecialistState"), "bob", "S1002", "Enable"), Log(main));

                    string loaded = string.Format(Msg("LoadConsoleList"), 2, 1, 1);
                    main.Do(() => list.Menu.Items[4].PerformClick());
                    Assert.True(Ui.WaitFor(() => Log(main).Contains(loaded)), Log(main));

                    // zed is S1000 and bob S1002: each item changes the order.
                    var steps = new[] { "tsmiUsername", "S1002 S1000", "tsmiSessionId", "S1000 S1002", "tsmiDesc", "S1002 S1000", "tsmiAsc", "S1000 S1002" };
                    for (int i = 0; i < steps.Length; i += 2)
                    {
                        main.Do(() => list.Field<ToolStripItem>(steps[i]).PerformClick());
                        Assert.Equal(steps[i + 1], string.Join(" ", Texts(main, list.ConsoleListBox)));
                    }
                }

                Assert.True(Ui.WaitFor(() => Texts(main, list.ConsoleListBox).SequenceEqual(new[] { "S1000" })));
                Assert.Equal(string.Format(Msg("SpecialistCount"), 1), Text(main, list, "lblCount"));
            }
        }

        [Fact]
        public void AgentOnlineOfflineUpdatesListInventoryAgentListAndNotifiesAsSet()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var list = main.Field<CtrAgentList>("ctrAgentList");
                Select(main, list.AgentListBox, "A1001");
                main.Do(() => list.Menu.Items[0].PerformClick());
                WaitInventory(main, "A1001", "PC-01", "8 GB", @"C:\Users\jdoe", "Enable");

                gateway.Type("online A1003");
                Assert.True(Ui.WaitFor(() => Texts(main, list.AgentListBox).Contains("A1003")));
                Assert.True(main.Configuration.AgentList.ContainsKey("A1003"));
                string online = string.Format(Msg("ShowAgentState"), "A1003", "Enable");
                Assert.Contains(online, Log(main));
                Assert.True(Ui.WaitFor(() => Popup(online)), "no popup");

                main.Configuration.NotifyConfig.NewAgent = false;
                gateway.Type("offline A1001");
                Assert.True(Ui.WaitFor(() => !Texts(main, list.AgentListBox).Contains("A1001")));
                Assert.False(main.Configuration.AgentList.ContainsKey("A1001"));
                Assert.Equal("Disable", Text(main, main.Field<CtrInventory>("ctrInventory"), "txtState"));
                string offline = string.Format(Msg("ShowAgentState"), "A1001", "Disable");
                Assert.Contains(offline, Log(main));
                Assert.False(Popup(offline));
            }
        }

        [Fact]
        public void FindAgentFromMenuStartPageAndInventoryAction()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                Later(main, main.Field<ToolStripItem>("rmiFindAgent"));
                var who = Ui.Window<FrmWho>();
                who.BeginInvoke(new Action(() => who.Field<RadButton>("btnOk").PerformClick()));
                Assert.Equal(Msg("WhoAgentEmpty"), Ui.Answer());
                Answer(who, "A1002");
                WaitInventory(main, "A1002", "LAB-02", "16 GB", "/home/msmith", "Enable");
                Assert.False(main.Configuration.CommonData.ContainsKey("Agent"));

                // The start page's link; an unknown id brings the gateway's user error.
                main.BeginInvoke(new Action(() => Click(main.Field<PreviewControl>("preview").LblFindAgent)));
                Answer(Ui.Window<FrmWho>(f => f != who), "A9999");
                string error = string.Format(Msg("ShowError"), "102: " + Msg("Client2"));
                Assert.True(Ui.WaitFor(() => Log(main).Contains(error)), Log(main));
                Assert.True(Ui.WaitFor(() => Popup(Msg("Client2"))), "no popup");

                Later(main, main.Field<CtrInventory>("ctrInventory").BtnAction.Items[0]);
                Answer(Ui.Window<FrmWho>(f => f.Call(() => f.Visible)), "A1001");
                WaitInventory(main, "A1001", "PC-01", "8 GB", @"C:\Users\jdoe", "Enable");
            }
        }

        [Fact]
        public void InventoriesWindowListsEveryAgentAndExportsExcelAndPdf()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var list = main.Field<CtrAgentList>("ctrAgentList");
                foreach (var agent in new[] { "A1001", "A1002" })
                {
                    Select(main, list.AgentListBox, agent);
                    main.Do(() => list.Menu.Items[0].PerformClick());
                    Assert.True(Ui.WaitFor(() => Log(main).Contains(string.Format(Msg("LoadInventory"), agent))));
                }

                Assert.True(main.Call(() => main.Field<ToolStripItem>("rmiViewInventories").Enabled));
                Later(main, main.Field<ToolStripItem>("rmiViewInventories"));
                var form = Ui.Window<FrmInventory>();
                var grid = form.Field<RadGridView>("dgvInventory");
                var values = form.Call(() => grid.Rows.SelectMany(r => r.Cells.Select(c => c.Value?.ToString())).ToList());
                Assert.Equal(2 * 13, values.Count);
                Assert.DoesNotContain(values, v => string.IsNullOrEmpty(v));
                Assert.Contains("LAB-02", values);
                Assert.Contains("Enable", values);
                var headers = form.Call(() => grid.Columns.Select(c => c.HeaderText).ToList());

                string dir = Path.Combine(Path.GetTempPath(), "main-tests");
                Directory.CreateDirectory(dir);
                string pdf = Path.Combine(dir, "inventory.pdf"), xls = Path.Combine(dir, "inventory.xls");
                form.Do(() =>
                {
                    Export.ToPdf(grid, pdf);
                    new ExportToExcelML(grid) { SummariesExportOption = SummariesOption.ExportAll, ExportVisualSettings = true }.RunExport(xls);
                });
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                string text = Regex.Replace(PdfText(pdf), @"\s", string.Empty);
                var excel = XDocument.Load(xls).Descendants().Where(e => !e.HasElements).Select(e => e.Value).ToList();
                Assert.Contains(Regex.Replace(Msg("Footer"), @"\s", string.Empty), text);
                foreach (var value in values.Concat(headers))
                {
                    Assert.Contains(Regex.Replace(value, @"\s", string.Empty), text);
                    Assert.Contains(value, excel);
                }
            }
        }

        [Fact]
        public void GatewayNoticesReachLogAndPopupAsNotifySettingsSay()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                string twice = Msg("ShowDoubleSpecialistSession");
                using (new RawConsole(gateway, "alice", "alice123"))
                {
                    Assert.True(Ui.WaitFor(() => Log(main).Contains(Msg("Notification") + twice)), Log(main));
                    Assert.True(Ui.WaitFor(() => Popup(twice)), "no popup");
                }

                // Help > Notifications turns the popup off and saves it.
                Later(main, main.Field<ToolStripItem>("rmiNotifications"));
                var notify = Ui.Window<FrmNotify>();
                Assert.True(notify.Call(() => notify.Field<CheckBox>("chkEnableVisual").Checked));
                notify.Do(() =>
                {
                    notify.Field<CheckBox>("chkEnableVisual").Checked = false;
                    notify.Field<RadButton>("btnOk").PerformClick();
                });
                Assert.False(main.Configuration.NotifyConfig.EnableVisual);
                Assert.False(new Configuration().NotifyConfig.EnableVisual);
                Assert.True(new Configuration().NotifyConfig.EnableSound);

                foreach (var popup in Application.OpenForms.OfType<PopupNotify>().ToList())
                {
                    popup.Do(() => popup.Close());
                }

                main.ShowError(ErrorsCode.Server0);
                Assert.Contains(string.Format(Msg("ShowError"), "200: " + Msg("Server0")), Log(main));
                Assert.Empty(Application.OpenForms.OfType<PopupNotify>());
            }
        }

        [Fact]
        public void SendSessionIdFromMenuAndStartPageHandsMailToShell()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                Later(main, main.Field<ToolStripItem>("rmiSendSessionId"));
                Assert.Equal(Msg("Win32Exception"), Ui.Answer());
                main.BeginInvoke(new Action(() => Click(main.Field<PreviewControl>("preview").LblSendSessionId)));
                Assert.Equal(Msg("Win32Exception"), Ui.Answer());
                Assert.True(Ui.WaitFor(() => Count(Log(main), string.Format(Msg("ShowError"), string.Empty)) == 2), Log(main));
            }
        }

        [Fact]
        public void ViewMenuTogglesStatusBarAndBringsClosedPanelsBack()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var item = main.Field<RadMenuItem>("rmiStatusBar");
                var strip = main.Field<Control>("radStatusStrip");
                foreach (var visible in new[] { false, true })
                {
                    main.Do(() => item.PerformClick());
                    Assert.Equal(visible, main.Call(() => strip.Visible));
                    Assert.Equal(visible, main.Call(() => item.IsChecked));
                }

                var dock = main.Field<RadDock>("radDock");
                // Agents and Specialists share a strip: closing the one shown shows the other.
                main.Do(() => dock.CloseWindow(main.Field<DockWindow>("dockAgentList")));
                Assert.True(main.Call(() => main.Field<CtrConsoleList>("ctrConsoleList").Visible));
                main.Do(() => main.Field<ToolStripItem>("rmiOnlineAgents").PerformClick());

                var panels = new[] { "dockInventory", "rmiInventory", "dockAgentList", "rmiOnlineAgents", "dockConsoleList", "rmiOnlineSpecialist", "dockOutput", "rmiOutput" };
                for (int i = 0; i < panels.Length; i += 2)
                {
                    var panel = main.Field<DockWindow>(panels[i]);
                    main.Do(() => dock.CloseWindow(panel));
                    Assert.False(main.Call(() => Shown(panel)), panels[i]);
                    main.Do(() => main.Field<ToolStripItem>(panels[i + 1]).PerformClick());
                    Assert.True(main.Call(() => Shown(panel) && dock.ActiveWindow == panel), panels[i + 1]);
                }
            }
        }

        [Fact]
        public void TrayMenuAndPopupClickRestoreHideAndClose()
        {
            // Xvfb has no window manager: a window cannot become minimized there, so the hidden
            // state that minimizing leads to is set directly.
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                main.Do(() => main.Hide());
                main.Do(() => main.Field<ToolStripItem>("tsmiRestore").PerformClick());
                Assert.True(main.Call(() => main.Visible));

                gateway.Type("online A1003");
                Assert.True(Ui.WaitFor(() => Popup(string.Format(Msg("ShowAgentState"), "A1003", "Enable"))));
                var popup = Application.OpenForms.OfType<PopupNotify>().First();
                popup.Do(() => Click(popup.NotifyMessageLabel));
                Assert.True(main.Call(() => main.Visible));

                main.Do(() => main.Field<ToolStripItem>("tsmiClose").PerformClick());
                Assert.True(main.IsDisposed);
                Assert.True(gateway.WaitOutput("alice closes"));
            }
        }

        [Fact]
        public void LostConnectionReconnectsSignsInAgainAndCancelClosesWindow()
        {
            var first = new Gateway();
            Gateway second = null;
            try
            {
                var main = SignIn();
                first.Type("quit");
                Ui.Window<FrmReconnecting>(f => f.Call(() => f.Visible));

                // The gateway comes back (on another port): the window signs in again and hides.
                second = new Gateway();
                main.Configuration.GatewayConfig.Port = second.Port;
                Assert.True(second.WaitOutput("alice signed in: session S1000"));
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<FrmReconnecting>().Any()));
                Assert.Equal(ServiceState.Run, main.Configuration.SessionConfig.SessionState);
                Assert.True(main.Call(() => main.Visible));

                // A dropped socket: the same, at once, and the session goes on.
                second.Type("kick alice");
                Assert.True(second.WaitOutput("alice signed in: session S1000", 2));
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<FrmReconnecting>().Any()));
                second.Type("quit");
                var reconnecting = Ui.Window<FrmReconnecting>(f => f.Call(() => f.Visible));
                reconnecting.Do(() => reconnecting.Field<RadButton>("btnCancel").PerformClick());
                Assert.True(Ui.WaitFor(() => main.IsDisposed), "the main window stayed open");
            }
            finally
            {
                first.Dispose();
                second?.Dispose();
            }
        }

        [Fact]
        public void GatewayCloseClosesWindowUnlessAGatewayErrorWasShown()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                gateway.Type("close alice");
                Assert.True(Ui.WaitFor(() => main.IsDisposed), "the main window stayed open");

                main = SignIn();
                main.ShowUserError(ErrorsCode.Client2, "A9999");
                gateway.Type("close alice");
                Assert.True(Ui.WaitFor(() => !main.SenderBusinessController.Connected()));
                Thread.Sleep(500);
                Assert.True(main.Call(() => main.Visible));
            }
        }

        [Fact]
        public void ClosingDisposesDocumentsAndSendsClose()
        {
            using (var gateway = new Gateway())
            {
                var main = SignIn();
                var home = main.Field<DocumentWindow>("dockPrincipal");
                main.Do(() => main.Field<ToolStripItem>("rmiExit").PerformClick());
                Assert.True(home.IsDisposed);
                Assert.True(gateway.WaitOutput("alice closes"));
                Assert.True(gateway.WaitOutput("session S1000 of alice ended"));
            }
        }

        public void Dispose()
        {
            Ui.CloseAll();
            File.WriteAllText(Configuration.FileName, this.settings);
        }

        private static string Msg(string code)
        {
            return MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, code);
        }

        /// <summary>
        /// Runs Program's start, signs in alice through the login window and returns the main window.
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
            var main = Ui.Window<FrmMain>(f => !f.IsDisposed);
            var list = main.Field<CtrAgentList>("ctrAgentList");
            Assert.True(Ui.WaitFor(() => main.Call(() => main.Visible && list.AgentListBox.Items.Count > 0)), "the agents were not loaded");
            return main;
        }

        private static string Log(FrmMain main)
        {
            return Text(main, main, "logTextBox");
        }

        /// <summary>
        /// The text of a control or item that a private field of an owner holds.
        /// </summary>
        private static string Text(FrmMain main, object owner, string name)
        {
            return main.Call(() => owner.Field<object>(name) is Control c ? c.Text : owner.Field<ToolStripItem>(name).Text);
        }

        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        private static string[] Texts(FrmMain main, RadListBox list)
        {
            return main.Call(() => list.Items.Cast<RadItem>().Select(i => i.Text).ToArray());
        }

        private static void Select(FrmMain main, RadListBox list, string text)
        {
            main.Do(() => list.SelectedItem = list.Items.Cast<RadItem>().First(i => i.Text == text));
        }

        private static bool Shown(DockWindow window)
        {
            return window.Parent?.Parent != null;
        }

        private static bool Popup(string text)
        {
            return Application.OpenForms.OfType<PopupNotify>().Any(p => p.Call(() => p.NotifyMessageLabel.Text) == text);
        }

        private static void Click(Control control)
        {
            Raise(control, "OnClick");
        }

        private static void Raise(Control control, string method)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicks an item without waiting, as it may open a modal window.
        /// </summary>
        private static void Later(Control owner, ToolStripItem item)
        {
            owner.BeginInvoke(new Action(() => item.PerformClick()));
        }

        private static void Answer(FrmWho who, string text)
        {
            who.Do(() =>
            {
                who.Field<RadTextBox>("txtData").Text = text;
                who.Field<RadButton>("btnOk").PerformClick();
            });
        }

        private static void WaitInventory(FrmMain main, params string[] values)
        {
            var inventory = main.Field<CtrInventory>("ctrInventory");
            var names = new[] { "txtSessionCode", "txtPcName", "txtMemory", "txtPath", "txtState" };
            Assert.True(Ui.WaitFor(() => main.Call(() => names.Select(n => inventory.Field<Control>(n).Text).SequenceEqual(values))), "the inventory of " + values[0] + " was not shown");
        }

        /// <summary>
        /// The PDF's text: the strings of its content streams, inflated.
        /// </summary>
        private static string PdfText(string path)
        {
            var bytes = File.ReadAllBytes(path);
            var latin = Encoding.GetEncoding(28591);
            string raw = latin.GetString(bytes);
            var text = new StringBuilder(raw);
            foreach (Match m in Regex.Matches(raw, "(?<!end)stream\r?\n"))
            {
                int start = m.Index + m.Length, end = raw.IndexOf("endstream", start);
                try
                {
                    using (var z = new DeflateStream(new MemoryStream(bytes, start + 2, end - start - 2), CompressionMode.Decompress))
                    using (var reader = new StreamReader(z, latin))
                    {
                        text.Append(reader.ReadToEnd());
                    }
                }
                catch (InvalidDataException)
                {
                }
            }

            // The strings shown (a long value wraps into several), unescaped.
            return string.Concat(Regex.Matches(text.ToString(), @"\(((?:\\.|[^\\)])*)\)\s*Tj").Cast<Match>()
                .Select(t => Regex.Replace(t.Groups[1].Value, @"\\(.)", "$1")));
        }

        /// <summary>
        /// A second console signed in to the stand-in over a raw connection (two program instances in
        /// one process share static state).
        /// </summary>
        private sealed class RawConsole : IDisposable
        {
            private readonly TcpClient client;
            private readonly StreamWriter writer;

            public RawConsole(Gateway gateway, string user, string password)
            {
                this.client = new TcpClient("127.0.0.1", gateway.Port);
                this.writer = new StreamWriter(this.client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                this.writer.WriteLine("HELLO\t2.0.0.0");
                this.writer.WriteLine("SIGNIN\t" + user + "\t" + AVSPassword.EncryptedPassword(password));
            }

            public void Dispose()
            {
                this.writer.WriteLine("CLOSE");
                this.client.Close();
            }
        }
    }
}
