namespace Renlaza.AVS.Console.Business
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using Renlaza.AVS.Common.Interfaces.Business.Console;
    using Renlaza.AVS.Common.Interfaces.UI.Console;
    using Renlaza.AVS.Common.Util;
    using Unity;

    /// <summary>
    /// Opens the connection to the gateway and writes the console's requests, one line each.
    /// The receiver given at construction reads the same connection.
    /// </summary>
    public class SenderBusinessController : ISenderBusinessController
    {
        private readonly object sync = new object();

        private readonly ReceiverBusinessController receiver;

        private TcpClient client;

        private StreamWriter writer;

        /// <summary>
        /// Creates the sender with the console's configuration and the receiver of the same
        /// connection.
        /// </summary>
        /// <param name="configuration">Configuration with the gateway's host and port.</param>
        /// <param name="receiver">Receiver that reads the gateway's lines.</param>
        public SenderBusinessController(
            [Dependency("Configuration")] IConfiguration configuration,
            [Dependency("ReceiverBusinessController")] IReceiverBusinessController receiver)
        {
            this.Configuration = configuration;
            this.receiver = (ReceiverBusinessController)receiver;
        }

        /// <summary>
        /// Gets the configuration with the gateway's address.
        /// </summary>
        public IConfiguration Configuration { get; private set; }

        /// <summary>
        /// Tells whether the connection to the gateway is open.
        /// </summary>
        /// <returns>True while the socket is open.</returns>
        public bool Connected()
        {
            lock (this.sync)
            {
                return this.receiver.IsOpen(this.client);
            }
        }

        /// <summary>
        /// Connects to GatewayConfig.Host:Port, hands the connection to the receiver and says
        /// HELLO with the console's version. Throws when the gateway cannot be reached.
        /// </summary>
        public void StartConnection()
        {
            lock (this.sync)
            {
                var newClient = new TcpClient(this.Configuration.GatewayConfig.Host, this.Configuration.GatewayConfig.Port);
                var oldClient = this.client;
                this.client = newClient;
                this.writer = new StreamWriter(newClient.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                this.receiver.Listen(newClient);
                if (oldClient != null)
                {
                    oldClient.Close();
                }

                this.Send("HELLO", typeof(SenderBusinessController).Assembly.GetName().Version.ToString());
            }
        }

        /// <summary>
        /// Closes the connection without telling the gateway.
        /// </summary>
        public void CloseConnection()
        {
            lock (this.sync)
            {
                if (this.receiver.IsOpen(this.client))
                {
                    this.receiver.ClosedByConsole(this.client);
                    this.client.Close();
                }
            }
        }

        /// <summary>
        /// Tells the gateway that the console leaves, then closes the connection.
        /// </summary>
        public void SendCloseConnection()
        {
            lock (this.sync)
            {
                if (this.receiver.IsOpen(this.client))
                {
                    // Marked first: the gateway may close its side before this method ends.
                    this.receiver.ClosedByConsole(this.client);
                    this.Write("CLOSE");
                    this.client.Close();
                }
            }
        }

        /// <summary>
        /// Asks to open a specialist session.
        /// </summary>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password already passed through AVSPassword.EncryptedPassword.</param>
        public void RequestSpecialistSignIn(string userName, string password)
        {
            this.Send("SIGNIN", userName, password);
        }

        /// <summary>
        /// Tells the gateway the console is still there.
        /// </summary>
        public void RequestKeepAlive()
        {
            this.Send("KEEPALIVE");
        }

        /// <summary>
        /// Asks for the online agents.
        /// </summary>
        public void RequestOnlineAgentsList()
        {
            this.Send("AGENTS");
        }

        /// <summary>
        /// Asks for the agents whose code, user or PC name contains a text.
        /// </summary>
        /// <param name="text">Text to look for.</param>
        /// <param name="searchId">Id the answer carries back.</param>
        public void RequestSearchAgent(string text, string searchId)
        {
            this.Send("SEARCH", text, searchId);
        }

        /// <summary>
        /// Asks for the other online specialists.
        /// </summary>
        public void RequestOnlineSpecialistList()
        {
            this.Send("SPECIALISTS");
        }

        /// <summary>
        /// Asks for an agent's inventory.
        /// </summary>
        /// <param name="agentSessionId">Agent code.</param>
        public void RequestAgentInventory(string agentSessionId)
        {
            this.Send("INVENTORY", agentSessionId);
        }

        /// <summary>
        /// Asks to start a service on an agent.
        /// </summary>
        /// <param name="agentSessionId">Agent code.</param>
        /// <param name="serviceCode">Service code (remote control or file transfer).</param>
        /// <param name="sessionPassword">Agent's session password, already encrypted.</param>
        public void RequestStartService(string agentSessionId, string serviceCode, string sessionPassword)
        {
            this.Send("START", agentSessionId, serviceCode, sessionPassword);
        }

        /// <summary>
        /// Declines an agent's request for a service.
        /// </summary>
        /// <param name="agentSessionCode">Agent code.</param>
        /// <param name="serviceCode">Service code.</param>
        public void NotifyAgentRequestToStartService(string agentSessionCode, string serviceCode)
        {
            this.Send("AGENTREQUESTNO", agentSessionCode, serviceCode);
        }

        /// <summary>
        /// Offers another specialist a service on an agent.
        /// </summary>
        /// <param name="agentSessionId">Agent code.</param>
        /// <param name="specialistSessionCode">Session code of the other specialist.</param>
        /// <param name="serviceCode">Service code.</param>
        public void RequestSendStartService(string agentSessionId, string specialistSessionCode, string serviceCode)
        {
            this.Send("TRANSFER", agentSessionId, specialistSessionCode, serviceCode);
        }

        /// <summary>
        /// Declines a service offered by another specialist.
        /// </summary>
        /// <param name="specialistSessionCode">Session code of the offering specialist.</param>
        /// <param name="agentSessionCode">Agent code.</param>
        /// <param name="serviceCode">Service code.</param>
        public void NotifySendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode)
        {
            this.Send("TRANSFERNO", specialistSessionCode, agentSessionCode, serviceCode);
        }

        /// <summary>
        /// Sends a chat message to an agent or to another specialist.
        /// </summary>
        /// <param name="receiverType">Agent or Specialist.</param>
        /// <param name="receiver">Agent code or specialist session code.</param>
        /// <param name="message">Message text.</param>
        public void RequestChatMessage(WhoDataType receiverType, string receiver, string message)
        {
            this.Send("CHAT", receiverType.ToString(), receiver, message);
        }

        /// <summary>
        /// Writes one line when the connection is open; does nothing otherwise.
        /// </summary>
        private void Send(params string[] fields)
        {
            lock (this.sync)
            {
                if (this.receiver.IsOpen(this.client))
                {
                    this.Write(fields);
                }
            }
        }

        /// <summary>
        /// Writes one line of TAB-separated fields; TAB, CR and LF inside a field become spaces.
        /// A failed write closes the socket, so the receiver reports the lost connection.
        /// </summary>
        private void Write(params string[] fields)
        {
            lock (this.sync)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = (fields[i] ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
                }

                try
                {
                    this.writer.WriteLine(string.Join("\t", fields));
                }
                catch (IOException)
                {
                    this.client.Close();
                }
                catch (ObjectDisposedException)
                {
                    this.client.Close();
                }
            }
        }
    }
}
