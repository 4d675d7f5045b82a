namespace Renlaza.AVS.Console.Business
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Renlaza.AVS.Common.Entities;
    using Renlaza.AVS.Common.Interfaces.Business.Console;
    using Renlaza.AVS.Common.Interfaces.UI.Console;
    using Renlaza.AVS.Common.Util;
    using Unity;

    /// <summary>
    /// Reads the gateway's lines on its own thread, keeps the configuration up to date and calls
    /// the sign-in or main window back. The connection itself is opened by SenderBusinessController,
    /// which hands it over through Listen.
    /// </summary>
    public class ReceiverBusinessController : IReceiverBusinessController
    {
        private readonly object sync = new object();

        private TcpClient client;

        private int generation;

        private bool open;

        private bool closedByConsole;

        /// <summary>
        /// Creates the receiver with the console's configuration.
        /// </summary>
        /// <param name="configuration">Configuration shared with the forms.</param>
        public ReceiverBusinessController([Dependency("Configuration")] IConfiguration configuration)
        {
            this.Configuration = configuration;
        }

        /// <summary>
        /// Gets or sets the sign-in window called back before the main window exists.
        /// </summary>
        public ILogin CtrLogin { get; set; }

        /// <summary>
        /// Gets or sets the main window called back once the session is open.
        /// </summary>
        public IMain CtrMain { get; set; }

        /// <summary>
        /// Gets the configuration kept up to date from the gateway's messages.
        /// </summary>
        public IConfiguration Configuration { get; private set; }

        /// <summary>
        /// Starts reading a new connection. The reader of a previous connection stops quietly.
        /// </summary>
        /// <param name="tcpClient">The connected client.</param>
        internal void Listen(TcpClient tcpClient)
        {
            int current;
            lock (this.sync)
            {
                this.client = tcpClient;
                this.open = true;
                this.closedByConsole = false;
                current = ++this.generation;
            }

            var thread = new Thread(() => this.Read(tcpClient, current)) { IsBackground = true, Name = "Gateway reader" };
            thread.Start();
        }

        /// <summary>
        /// Tells whether the given client is the current connection and is still open.
        /// </summary>
        /// <param name="tcpClient">The client to check.</param>
        /// <returns>True while it is open.</returns>
        internal bool IsOpen(TcpClient tcpClient)
        {
            lock (this.sync)
            {
                return tcpClient != null && tcpClient == this.client && this.open;
            }
        }

        /// <summary>
        /// Records that the console itself closes the given connection.
        /// </summary>
        /// <param name="tcpClient">The client being closed.</param>
        internal void ClosedByConsole(TcpClient tcpClient)
        {
            lock (this.sync)
            {
                if (tcpClient == this.client)
                {
                    this.closedByConsole = true;
                    this.open = false;
                }
            }
        }

        private bool IsCurrent(int readerGeneration)
        {
            lock (this.sync)
            {
                return readerGeneration == this.generation;
            }
        }

        /// <summary>
        /// Reading loop of one connection.
        /// </summary>
        private void Read(TcpClient tcpClient, int readerGeneration)
        {
            bool closeReceived = false;
            try
            {
                var reader = new StreamReader(tcpClient.GetStream(), new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!this.IsCurrent(readerGeneration))
                    {
                        return;
                    }

                    if (line == "CLOSE")
                    {
                        closeReceived = true;
                        break;
                    }

                    try
                    {
                        this.Handle(reader, line.Split('\t'), readerGeneration);
                    }
                    catch (Exception ex) when (!(ex is IOException))
                    {
                        ExceptionPolicy.HandleException(ex, "CommunicationPolicy");
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }

            bool byConsole;
            lock (this.sync)
            {
                if (readerGeneration != this.generation)
                {
                    return;
                }

                this.open = false;
                byConsole = this.closedByConsole;
            }

            tcpClient.Close();
            var main = this.CtrMain;
            if (byConsole)
            {
                if (main != null)
                {
                    this.Call(readerGeneration, main.CloseConnection);
                }
            }
            else if (main != null)
            {
                this.Call(readerGeneration, closeReceived ? (Action)main.CloseConnection : main.ShowReconnecting);
            }
            else if (this.CtrLogin != null)
            {
                this.Call(readerGeneration, this.CtrLogin.CloseConnection);
            }
        }

        /// <summary>
        /// Calls a window back unless the connection was replaced; the window's exceptions go to
        /// the communication policy.
        /// </summary>
        private void Call(int readerGeneration, Action callback)
        {
            if (!this.IsCurrent(readerGeneration))
            {
                return;
            }

            try
            {
                callback();
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "CommunicationPolicy");
            }
        }

        /// <summary>
        /// Handles one gateway line (and the lines of a list package that follow it).
        /// </summary>
        private void Handle(TextReader reader, string[] f, int g)
        {
            var main = this.CtrMain;
            switch (f[0])
            {
                case "VERSION":
                    var login = this.CtrLogin;
                    if (main == null && login != null)
                    {
                        var download = Parse<ConsoleDownload>(f[1]);
                        this.Call(g, () => login.ResponseGatewayVersion(download, f[2], f[3], f[4]));
                    }

                    break;

                case "SIGNIN":
                    var code = Parse<ErrorsCode>(f[1]);
                    if (code == ErrorsCode.Ok)
                    {
                        this.Configuration.SessionConfig.SessionId = f[2];
                        this.Configuration.SessionConfig.StartAt = DateTime.ParseExact(f[3], "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                        this.Configuration.SessionConfig.SessionState = ServiceState.Run;
                        if (main != null)
                        {
                            this.Call(g, main.HideReconnecting);
                        }
                        else if (this.CtrLogin != null)
                        {
                            this.Call(g, () => this.CtrLogin.ResponseLogin(code));
                        }
                    }
                    else if (main != null)
                    {
                        this.Call(g, () => main.ShowError(code));
                    }
                    else if (this.CtrLogin != null)
                    {
                        this.Call(g, () => this.CtrLogin.ResponseLogin(code));
                    }

                    break;

                case "AGENTS":
                    this.ReadAgentPackage(reader, f[1], f[2], f[3], null, g);
                    break;

                case "SEARCH":
                    this.ReadAgentPackage(reader, f[2], f[3], f[4], f[1], g);
                    break;

                case "SPECIALISTS":
                    int total = int.Parse(f[1]), num = int.Parse(f[2]), count = int.Parse(f[3]);
                    if (num == 1)
                    {
                        this.Configuration.ConsoleList.Clear();
                    }

                    for (int i = 0; i < count; i++)
                    {
                        var s = ReadFields(reader);
                        this.Configuration.ConsoleList[s[1]] = new ConsoleSession { SessionCode = s[1], UserName = s[2] };
                    }

                    if (main != null)
                    {
                        this.Call(g, () => main.LoadConsoleList(total, num, count));
                    }

                    break;

                case "INVENTORY":
                    var inventory = this.GetAgent(f[1]);
                    inventory.UserName = f[2];
                    inventory.OSCode = Parse<AgentSession.OsCodes>(f[3]);
                    inventory.State = Parse<ServiceState>(f[4]);
                    inventory.Guid = f[5];
                    inventory.PCName = f[6];
                    inventory.Domain = f[7];
                    inventory.Memory = f[8];
                    inventory.Processor = f[9];
                    inventory.Frequency = f[10];
                    inventory.Os = f[11];
                    inventory.OsType = f[12];
                    inventory.OsVersion = f[13];
                    inventory.Path = f[14];
                    inventory.Language = f[15];
                    if (main != null)
                    {
                        this.Call(g, () => main.LoadInventory(inventory));
                    }

                    break;

                case "USERERROR":
                    var userError = Parse<ErrorsCode>(f[1]);
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowUserError(userError, f[2]));
                    }

                    break;

                case "ERROR":
                    var error = Parse<ErrorsCode>(f[1]);
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowError(error));
                    }

                    break;

                case "AGENTSTATE":
                    var agentState = Parse<ServiceState>(f[1]);
                    var os = Parse<AgentSession.OsCodes>(f[4]);
                    if (agentState == ServiceState.Enable)
                    {
                        var agent = this.GetAgent(f[2]);
                        agent.UserName = f[3];
                        agent.OSCode = os;
                        agent.State = ServiceState.Enable;
                    }
                    else
                    {
                        this.Configuration.AgentList.Remove(f[2]);
                    }

                    if (main != null)
                    {
                        this.Call(g, () => main.ShowAgentState(agentState, f[2], f[3], os));
                    }

                    break;

                case "SPECIALISTSTATE":
                    var specialistState = Parse<ServiceState>(f[1]);
                    if (specialistState == ServiceState.Enable)
                    {
                        this.Configuration.ConsoleList[f[3]] = new ConsoleSession { SessionCode = f[3], UserName = f[2] };
                    }
                    else
                    {
                        this.Configuration.ConsoleList.Remove(f[3]);
                    }

                    if (main != null)
                    {
                        this.Call(g, () => main.ShowSpecialistState(specialistState, f[2], f[3]));
                    }

                    break;

                case "DOUBLESESSION":
                    if (main != null)
                    {
                        this.Call(g, main.ShowDoubleSpecialistSession);
                    }

                    break;

                case "STARTSERVICE":
                    var startCode = Parse<ErrorsCode>(f[4]);
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowProblemStartService(f[1], f[2], f[3], startCode));
                    }

                    break;

                case "AGENTREQUEST":
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowAgentRequestToStartService(f[1], f[2]));
                    }

                    break;

                case "TRANSFERRESPONSE":
                    var transferCode = Parse<ErrorsCode>(f[3]);
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowResponseStartService(f[1], f[2], transferCode));
                    }

                    break;

                case "TRANSFEROFFER":
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowSendStartService(f[1], f[2], f[3]));
                    }

                    break;

                case "TRANSFERDECLINED":
                    var declinedCode = Parse<ErrorsCode>(f[4]);
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowNotStartService(f[1], f[2], f[3], declinedCode));
                    }

                    break;

                case "SERVICESIGNIN":
                    var serviceCode = Parse<ErrorsCode>(f[4]);
                    if (main != null)
                    {
                        this.Call(g, () => main.ShowResponseSpecialistServiceSignIn(f[1], f[2], f[3], serviceCode));
                    }

                    break;

                case "CHAT":
                    if (main != null)
                    {
                        if (Parse<WhoDataType>(f[1]) == WhoDataType.Agent)
                        {
                            this.Call(g, () => main.LoadAgentReply(f[2], f[3]));
                        }
                        else
                        {
                            this.Call(g, () => main.LoadSpecialistReply(f[2], f[3]));
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Reads the AGENT lines of an AGENTS or SEARCH package, stores them and hands the package
        /// to the main window. A search package of another search id is read and dropped.
        /// </summary>
        private void ReadAgentPackage(TextReader reader, string total, string num, string count, string searchId, int g)
        {
            var main = this.CtrMain;
            var lines = new List<string[]>();
            for (int i = int.Parse(count); i > 0; i--)
            {
                lines.Add(ReadFields(reader));
            }

            if (searchId != null && (main == null || searchId != main.SearchId().ToString()))
            {
                return;
            }

            var package = new SortedList<string, AgentSession>();
            foreach (var a in lines)
            {
                var agent = this.GetAgent(a[1]);
                agent.UserName = a[2];
                agent.PCName = a[3];
                agent.OSCode = Parse<AgentSession.OsCodes>(a[4]);
                agent.State = Parse<ServiceState>(a[5]);
                package[agent.SessionCode] = agent;
            }

            if (main != null)
            {
                this.Call(g, () => main.LoadAgentList(int.Parse(total), int.Parse(num), package));
            }
        }

        /// <summary>
        /// Returns the AgentList entry of a code, adding a new one when there is none.
        /// </summary>
        private AgentSession GetAgent(string code)
        {
            AgentSession agent;
            if (!this.Configuration.AgentList.TryGetValue(code, out agent))
            {
                agent = new AgentSession { SessionCode = code, SessionPassword = string.Empty };
                this.Configuration.AgentList[code] = agent;
            }

            return agent;
        }

        private static string[] ReadFields(TextReader reader)
        {
            var line = reader.ReadLine();
            if (line == null)
            {
                throw new IOException("The gateway closed the connection inside a package.");
            }

            return line.Split('\t');
        }

        private static T Parse<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
