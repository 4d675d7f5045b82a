// Gateway stand-in.
//
// Stands for the gateway server, the server that commands the agents' machines; that server is not
// rebuilt. This small program speaks the console's line protocol (UTF-8 lines ending in "\n",
// fields separated by TAB) on 127.0.0.1 and answers from a plain data file.
//
// Usage: mono Gateway.exe [port] [dataFile]      (defaults: 4530, gateway.data beside the program)
// Prints "listening on <port>" once it accepts connections.
//
// Main connection (console -> gateway: answers)
//   HELLO <version>                      VERSION <No|Optional|Mandatory> <protocol> <latest> <url>
//   SIGNIN <user> <passwordHash>         SIGNIN Ok <sessionId> <startAt>, or SIGNIN Client1 then CLOSE
//   KEEPALIVE                            printed as "keep-alive from <user or address>"
//   CLOSE                                the gateway closes the socket
//   AGENTS                               AGENTS <total> <num> <count> + AGENT lines (online agents)
//   SEARCH <text> <searchId>             SEARCH <searchId> <total> <num> <count> + AGENT lines
//   SPECIALISTS                          SPECIALISTS <total> <num> <count> + SPECIALIST lines
//   INVENTORY <agent>                    INVENTORY ... or USERERROR Client2 <agent>
//   START <agent> <service> <pwdHash>    STARTSERVICE <agent> <V1..> <service> Client0 (or Client2 / Client3)
//   AGENTREQUESTNO <agent> <service>     printed
//   TRANSFER <agent> <session> <service> TRANSFEROFFER to that console + TRANSFERRESPONSE Client0, or Client4
//   TRANSFERNO <session> <agent> <svc>   TRANSFERDECLINED <decliner> <agent> <svc> Client5 to the offering console
//   CHAT Agent <agent> <message>         printed as "chat to <agent> from <user>: <message>"
//   CHAT Specialist <session> <message>  CHAT Specialist <sender session> <message> to it, or USERERROR Client4
// Before a sign-in only HELLO, SIGNIN, KEEPALIVE and CLOSE are served (others: ERROR Server1).
// Other consoles get SPECIALISTSTATE Enable/Disable when a console signs in / leaves, and
// DOUBLESESSION when the same user signs in again elsewhere.
// A console connection lost without a CLOSE keeps its session: the user's next sign-in, while no
// other console of that user is signed in, gets the same session id and start time back.
//
// Service connection (a new connection): SERVICE <serviceSessionCode> -> SERVICE <code> <service> <agent>
//   RC: DESKTOP <description>, held until BYE or drop.
//   FT: LIST -> FILES <n> + FILE <name> <size>; GET <name> -> DATA <name> <base64>; PUT <name> <base64> -> OK <name>;
//       errors: ERROR Server1 (bad name or request), ERROR Server0 (missing file, write failure); BYE closes.
//   A service session code serves one connection; an unknown or used code gets SERVICE Client6 (and the
//   owning console SERVICESIGNIN <agent> <service> <code> Client6).
//
// Data file: one record per line, fields separated by '|', '#' starts a comment:
//   version|<latest console version>|<minimum console version>|<download url>
//   protocol|<protocol version>
//   package|<entries per list package>
//   account|<user>|<password>
//   agent|<code>|<session password>|<user>|<Windows|Linux|Mac>|<online|offline>|<pc name>|<domain>|<memory>|
//         <processor>|<frequency>|<os>|<os type>|<os version>|<path>|<language>|<folder relative to the data file>
//
// Standard input (the agents' side), one command per line:
//   online <agent>            the agent comes online (AGENTSTATE Enable to the signed-in consoles)
//   offline <agent>           the agent goes offline (AGENTSTATE Disable)
//   chat <agent> <text>       the agent writes a chat line (CHAT Agent to the signed-in consoles)
//   request <agent> <RC|FT>   the agent asks for a service (AGENTREQUEST to the signed-in consoles)
//   drop <agent>              the agent's service connections close without a word
//   close <user>              CLOSE to that user's consoles, then close them
//   close *                   CLOSE to every console, signed in or not, then close them
//   kick <user>               that user's console sockets close without a word
//   quit                      stop the stand-in
// The end of standard input only stops reading; the server keeps running.
namespace Renlaza.AVS.Stubs.Gateway
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// An agent of the data file.
    /// </summary>
    internal class Agent
    {
        public string[] Fields;

        public string Code => this.Fields[1];

        public string PasswordHash;

        public string User => this.Fields[3];

        public string Os => this.Fields[4];

        public bool Online;

        public string PcName => this.Fields[6];

        public string Guid;

        public string Folder;

        public string State => this.Online ? "Enable" : "Disable";
    }

    /// <summary>
    /// A console's main connection.
    /// </summary>
    internal class Peer
    {
        public TcpClient Client;

        public StreamWriter Writer;

        public string Address;

        public string User;

        public string SessionId;

        public string StartAt;

        /// <summary>
        /// True once a CLOSE ended the connection: its session ends for good.
        /// </summary>
        public bool Closed;

        /// <summary>
        /// Writes one line of TAB-separated fields; TAB, CR and LF inside a field become spaces.
        /// </summary>
        public void Send(params string[] fields)
        {
            lock (this)
            {
                try
                {
                    this.Writer.WriteLine(Program.Line(fields));
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }

    /// <summary>
    /// A service session opened by START.
    /// </summary>
    internal class ServiceSession
    {
        public string Code;

        public Peer Owner;

        public Agent Agent;

        public string Service;

        public bool Used;
    }

    /// <summary>
    /// The stand-in's entry point, state and handlers.
    /// </summary>
    internal static class Program
    {
        private static readonly object Sync = new object();

        private static readonly List<Peer> Peers = new List<Peer>();

        /// <summary>
        /// Sessions of connections lost without a CLOSE, by user: a sign-in of that user takes them on.
        /// </summary>
        private static readonly Dictionary<string, Peer> Lost = new Dictionary<string, Peer>();

        private static readonly Dictionary<string, ServiceSession> Services = new Dictionary<string, ServiceSession>();

        private static readonly List<KeyValuePair<Agent, TcpClient>> ServiceClients = new List<KeyValuePair<Agent, TcpClient>>();

        private static readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();

        private static readonly Dictionary<string, Agent> Agents = new Dictionary<string, Agent>(StringComparer.OrdinalIgnoreCase);

        private static Version latestVersion;

        private static Version minimumVersion;

        private static string downloadUrl = string.Empty;

        private static string protocol = "1.0";

        private static int package = 10;

        private static int nextSession = 1000;

        private static int nextService = 1;

        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 4530;
            string dataFile = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway.data");
            LoadData(dataFile);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on " + port);
            new Thread(() => Accept(listener)).Start();

            string line;
            while ((line = System.Console.ReadLine()) != null)
            {
                Command(line.Trim());
            }

            return 0;
        }

        /// <summary>
        /// Joins fields with TAB after turning TAB, CR and LF inside them into spaces.
        /// </summary>
        internal static string Line(string[] fields)
        {
            return string.Join("\t", fields.Select(f => (f ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ')));
        }

        private static void Log(string text)
        {
            lock (Sync)
            {
                System.Console.Out.WriteLine(text);
                System.Console.Out.Flush();
            }
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        private static void LoadData(string dataFile)
        {
            string folder = Path.GetDirectoryName(dataFile);
            foreach (var raw in File.ReadAllLines(dataFile))
            {
                int comment = raw.IndexOf('#');
                string text = (comment >= 0 ? raw.Substring(0, comment) : raw).Trim();
                if (text.Length == 0)
                {
                    continue;
                }

                string[] f = text.Split('|').Select(x => x.Trim()).ToArray();
                switch (f[0])
                {
                    case "version":
                        latestVersion = Version.Parse(f[1]);
                        minimumVersion = Version.Parse(f[2]);
                        downloadUrl = f[3];
                        break;
                    case "protocol":
                        protocol = f[1];
                        break;
                    case "package":
                        package = int.Parse(f[1]);
                        break;
                    case "account":
                        Accounts[f[1]] = Hash(f[2]);
                        break;
                    case "agent":
                        using (var md5 = MD5.Create())
                        {
                            Agents[f[1]] = new Agent
                            {
                                Fields = f,
                                PasswordHash = Hash(f[2]),
                                Online = f[5] == "online",
                                Guid = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(f[1]))).ToString(),
                                Folder = Path.Combine(folder, f[16].Replace('/', Path.DirectorySeparatorChar)),
                            };
                        }

                        break;
                }
            }
        }

        private static void Accept(TcpListener listener)
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Serves one connection: a service connection when its first line is SERVICE, else a
        /// console's main connection.
        /// </summary>
        private static void Serve(TcpClient client)
        {
            var peer = new Peer
            {
                Client = client,
                Address = client.Client.RemoteEndPoint.ToString(),
                Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true },
            };
            var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
            try
            {
                string line = reader.ReadLine();
                if (line != null && line.StartsWith("SERVICE\t", StringComparison.Ordinal))
                {
                    ServeService(peer, reader, line.Split('\t'));
                    return;
                }

                Log("connection from " + peer.Address);
                lock (Sync)
                {
                    Peers.Add(peer);
                }

                while (line != null && Request(peer, line.Split('\t')))
                {
                    line = reader.ReadLine();
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                client.Close();
            }

            Leave(peer);
        }

        /// <summary>
        /// Removes a console that left or dropped and tells the others.
        /// </summary>
        private static void Leave(Peer peer)
        {
            List<Peer> others;
            lock (Sync)
            {
                if (!Peers.Remove(peer))
                {
                    return;
                }

                others = Peers.Where(p => p.SessionId != null).ToList();
                if (peer.SessionId != null && !peer.Closed)
                {
                    Lost[peer.User] = peer;
                }
            }

            if (peer.SessionId != null)
            {
                Log("session " + peer.SessionId + " of " + peer.User + " ended");
                foreach (var other in others)
                {
                    other.Send("SPECIALISTSTATE", "Disable", peer.User, peer.SessionId);
                }
            }
            else
            {
                Log("connection from " + peer.Address + " ended");
            }
        }

        /// <summary>
        /// Answers one request of a main connection. Returns false when the connection ends.
        /// </summary>
        private static bool Request(Peer peer, string[] f)
        {
            string command = f[0];
            string Arg(int i) => i < f.Length ? f[i] : string.Empty;
            if (peer.SessionId == null && command != "HELLO" && command != "SIGNIN" && command != "KEEPALIVE" && command != "CLOSE")
            {
                peer.Send("ERROR", "Server1");
                return true;
            }

            switch (command)
            {
                case "HELLO":
                    Version version;
                    string download = !Version.TryParse(Arg(1), out version) || version < minimumVersion ? "Mandatory"
                        : version < latestVersion ? "Optional" : "No";
                    Log(peer.Address + " says hello, console " + Arg(1) + ": download " + download);
                    peer.Send("VERSION", download, protocol, latestVersion.ToString(), downloadUrl);
                    return true;

                case "SIGNIN":
                    return SignIn(peer, Arg(1), Arg(2));

                case "KEEPALIVE":
                    Log("keep-alive from " + (peer.User ?? peer.Address));
                    return true;

                case "CLOSE":
                    peer.Closed = true;
                    Log((peer.User ?? peer.Address) + " closes");
                    return false;

                case "AGENTS":
                    List<Agent> online;
                    lock (Sync)
                    {
                        online = Agents.Values.Where(a => a.Online).OrderBy(a => a.Code).ToList();
                    }

                    SendAgents(peer, null, online);
                    return true;

                case "SEARCH":
                    string text = Arg(1);
                    List<Agent> found;
                    lock (Sync)
                    {
                        found = Agents.Values.Where(a => a.Online && (Contains(a.Code, text) || Contains(a.User, text) || Contains(a.PcName, text)))
                            .OrderBy(a => a.Code).ToList();
                    }

                    Log(peer.User + " searches \"" + text + "\": " + found.Count + " found");
                    SendAgents(peer, Arg(2), found);
                    return true;

                case "SPECIALISTS":
                    List<Peer> others;
                    lock (Sync)
                    {
                        others = Peers.Where(p => p.SessionId != null && p != peer).ToList();
                    }

                    int total = Math.Max(1, (others.Count + package - 1) / package);
                    for (int num = 1; num <= total; num++)
                    {
                        var part = others.Skip((num - 1) * package).Take(package).ToList();
                        lock (peer)
                        {
                            peer.Send("SPECIALISTS", total.ToString(), num.ToString(), part.Count.ToString());
                            foreach (var p in part)
                            {
                                peer.Send("SPECIALIST", p.SessionId, p.User);
                            }
                        }
                    }

                    return true;

                case "INVENTORY":
                    var agent = OnlineAgent(Arg(1));
                    if (agent == null)
                    {
                        peer.Send("USERERROR", "Client2", Arg(1));
                    }
                    else
                    {
                        var a = agent.Fields;
                        peer.Send("INVENTORY", agent.Code, agent.User, agent.Os, agent.State, agent.Guid, a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15]);
                    }

                    return true;

                case "START":
                    Start(peer, Arg(1), Arg(2), Arg(3));
                    return true;

                case "AGENTREQUESTNO":
                    Log(peer.User + " declines the request of " + Arg(1) + " for " + Arg(2));
                    return true;

                case "TRANSFER":
                    var target = FindSession(Arg(2));
                    if (target == null || target == peer)
                    {
                        Log(peer.User + " offers " + Arg(3) + " on " + Arg(1) + " to " + Arg(2) + ": not online");
                        peer.Send("TRANSFERRESPONSE", Arg(2), Arg(3), "Client4");
                    }
                    else
                    {
                        Log(peer.User + " offers " + Arg(3) + " on " + Arg(1) + " to " + target.User + " (" + target.SessionId + ")");
                        target.Send("TRANSFEROFFER", peer.SessionId, Arg(1), Arg(3));
                        peer.Send("TRANSFERRESPONSE", Arg(2), Arg(3), "Client0");
                    }

                    return true;

                case "TRANSFERNO":
                    Log(peer.User + " declines the offer of " + Arg(1) + ": " + Arg(3) + " on " + Arg(2));
                    var offering = FindSession(Arg(1));
                    if (offering != null)
                    {
                        offering.Send("TRANSFERDECLINED", peer.SessionId, Arg(2), Arg(3), "Client5");
                    }

                    return true;

                case "CHAT":
                    if (Arg(1) == "Agent")
                    {
                        Log("chat to " + Arg(2) + " from " + peer.User + ": " + Arg(3));
                    }
                    else
                    {
                        var to = FindSession(Arg(2));
                        if (to == null)
                        {
                            peer.Send("USERERROR", "Client4", Arg(2));
                        }
                        else
                        {
                            Log("chat to " + to.User + " (" + to.SessionId + ") from " + peer.User);
                            to.Send("CHAT", "Specialist", peer.SessionId, Arg(3));
                        }
                    }

                    return true;

                default:
                    peer.Send("ERROR", "Server1");
                    return true;
            }
        }

        private static bool SignIn(Peer peer, string user, string hash)
        {
            string expected;
            if (peer.SessionId != null || !Accounts.TryGetValue(user, out expected) || expected != hash)
            {
                Log(peer.Address + " sign-in of " + user + " refused");
                peer.Send("SIGNIN", "Client1", string.Empty, string.Empty);
                peer.Send("CLOSE");
                return false;
            }

            List<Peer> others;
            lock (Sync)
            {
                peer.User = user;
                Peer lost;
                if (Lost.TryGetValue(user, out lost) && !Peers.Any(p => p.SessionId != null && p.User == user))
                {
                    Lost.Remove(user);
                    peer.SessionId = lost.SessionId;
                    peer.StartAt = lost.StartAt;
                }
                else
                {
                    peer.SessionId = "S" + nextSession++;
                    peer.StartAt = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                }

                others = Peers.Where(p => p.SessionId != null && p != peer).ToList();
            }

            Log(user + " signed in: session " + peer.SessionId);
            peer.Send("SIGNIN", "Ok", peer.SessionId, peer.StartAt);
            foreach (var other in others)
            {
                other.Send("SPECIALISTSTATE", "Enable", user, peer.SessionId);
                if (other.User == user)
                {
                    other.Send("DOUBLESESSION");
                }
            }

            return true;
        }

        private static void Start(Peer peer, string code, string service, string hash)
        {
            var agent = OnlineAgent(code);
            string error = agent == null ? "Client2" : agent.PasswordHash != hash ? "Client3" : "Client0";
            string serviceSession = string.Empty;
            if (error == "Client0")
            {
                lock (Sync)
                {
                    serviceSession = "V" + nextService++;
                    Services[serviceSession] = new ServiceSession { Code = serviceSession, Owner = peer, Agent = agent, Service = service };
                }
            }

            Log(peer.User + " starts " + service + " on " + code + ": " + error + " " + serviceSession);
            peer.Send("STARTSERVICE", code, serviceSession, service, error);
        }

        private static void SendAgents(Peer peer, string searchId, List<Agent> agents)
        {
            int total = Math.Max(1, (agents.Count + package - 1) / package);
            for (int num = 1; num <= total; num++)
            {
                var part = agents.Skip((num - 1) * package).Take(package).ToList();
                lock (peer)
                {
                    if (searchId == null)
                    {
                        peer.Send("AGENTS", total.ToString(), num.ToString(), part.Count.ToString());
                    }
                    else
                    {
                        peer.Send("SEARCH", searchId, total.ToString(), num.ToString(), part.Count.ToString());
                    }

                    foreach (var a in part)
                    {
                        peer.Send("AGENT", a.Code, a.User, a.PcName, a.Os, a.State);
                    }
                }
            }
        }

        private static bool Contains(string value, string text)
        {
            return value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static Agent OnlineAgent(string code)
        {
            lock (Sync)
            {
                Agent agent;
                return Agents.TryGetValue(code, out agent) && agent.Online ? agent : null;
            }
        }

        private static Peer FindSession(string sessionId)
        {
            lock (Sync)
            {
                return Peers.FirstOrDefault(p => p.SessionId != null && p.SessionId == sessionId);
            }
        }

        /// <summary>
        /// Serves a service connection (remote control or file transfer).
        /// </summary>
        private static void ServeService(Peer connection, StreamReader reader, string[] first)
        {
            ServiceSession session;
            bool accepted = false;
            lock (Sync)
            {
                if (Services.TryGetValue(first[1], out session) && !session.Used)
                {
                    session.Used = true;
                    ServiceClients.Add(new KeyValuePair<Agent, TcpClient>(session.Agent, connection.Client));
                    accepted = true;
                }
            }

            if (!accepted)
            {
                Log("service connection " + first[1] + " refused");
                connection.Send("SERVICE", "Client6", string.Empty, string.Empty);
                if (session != null)
                {
                    session.Owner.Send("SERVICESIGNIN", session.Agent.Code, session.Service, session.Code, "Client6");
                }

                return;
            }

            Log(session.Owner.User + " opens " + session.Service + " " + session.Code + " on " + session.Agent.Code);
            connection.Send("SERVICE", "Client0", session.Service, session.Agent.Code);
            string line = null;
            try
            {
                if (session.Service == "RC")
                {
                    var a = session.Agent.Fields;
                    connection.Send("DESKTOP", a[6] + " (" + a[3] + ") " + a[11] + " " + a[13] + " - the remote screen is not rebuilt");
                }

                while ((line = reader.ReadLine()) != null && line != "BYE")
                {
                    if (session.Service == "FT")
                    {
                        FileRequest(connection, session.Agent.Folder, line.Split('\t'));
                    }
                }
            }
            finally
            {
                Log(session.Service + " " + session.Code + " on " + session.Agent.Code + (line == "BYE" ? " ended" : " dropped"));
                lock (Sync)
                {
                    ServiceClients.RemoveAll(c => c.Value == connection.Client);
                }
            }
        }

        /// <summary>
        /// Answers one file-transfer request on the agent's folder.
        /// </summary>
        private static void FileRequest(Peer connection, string folder, string[] f)
        {
            string name = f.Length > 1 ? f[1] : string.Empty;
            bool validName = name.Length > 0 && name.IndexOf('/') < 0 && name.IndexOf('\\') < 0 && !name.Contains("..");
            string path = Path.Combine(folder, name);
            switch (f[0])
            {
                case "LIST":
                    var files = new DirectoryInfo(folder).GetFiles().OrderBy(x => x.Name).ToList();
                    lock (connection)
                    {
                        connection.Send("FILES", files.Count.ToString());
                        foreach (var file in files)
                        {
                            connection.Send("FILE", file.Name, file.Length.ToString());
                        }
                    }

                    break;

                case "GET":
                    if (!validName)
                    {
                        connection.Send("ERROR", "Server1");
                    }
                    else if (!File.Exists(path))
                    {
                        connection.Send("ERROR", "Server0");
                    }
                    else
                    {
                        Log("file sent: " + name);
                        connection.Send("DATA", name, Convert.ToBase64String(File.ReadAllBytes(path)));
                    }

                    break;

                case "PUT":
                    byte[] content;
                    try
                    {
                        content = Convert.FromBase64String(f.Length > 2 ? f[2] : string.Empty);
                    }
                    catch (FormatException)
                    {
                        content = null;
                    }

                    if (!validName || content == null)
                    {
                        connection.Send("ERROR", "Server1");
                        break;
                    }

                    try
                    {
                        File.WriteAllBytes(path, content);
                        Log("file received: " + name + " (" + content.Length + " bytes)");
                        connection.Send("OK", name);
                    }
                    catch (IOException)
                    {
                        connection.Send("ERROR", "Server0");
                    }
                    catch (UnauthorizedAccessException)
                    {
                        connection.Send("ERROR", "Server0");
                    }

                    break;

                default:
                    connection.Send("ERROR", "Server1");
                    break;
            }
        }

        /// <summary>
        /// Runs one standard-input command (the agents' side).
        /// </summary>
        private static void Command(string line)
        {
            if (line.Length == 0)
            {
                return;
            }

            string[] words = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string command = words[0];
            string arg = words.Length > 1 ? words[1] : string.Empty;
            string rest = words.Length > 2 ? words[2] : string.Empty;
            List<Peer> signedIn, all;
            Agent agent;
            lock (Sync)
            {
                all = Peers.ToList();
                signedIn = Peers.Where(p => p.SessionId != null).ToList();
                Agents.TryGetValue(arg, out agent);
            }

            switch (command)
            {
                case "online":
                case "offline":
                    if (agent == null)
                    {
                        Log("unknown agent " + arg);
                        return;
                    }

                    lock (Sync)
                    {
                        agent.Online = command == "online";
                    }

                    Log(agent.Code + " is " + command);
                    foreach (var p in signedIn)
                    {
                        p.Send("AGENTSTATE", agent.State, agent.Code, agent.User, agent.Os);
                    }

                    break;

                case "chat":
                case "request":
                    if (agent == null)
                    {
                        Log("unknown agent " + arg);
                        return;
                    }

                    Log(command == "chat" ? "chat from " + agent.Code + ": " + rest : agent.Code + " asks for " + rest);
                    foreach (var p in signedIn)
                    {
                        if (command == "chat")
                        {
                            p.Send("CHAT", "Agent", agent.Code, rest);
                        }
                        else
                        {
                            p.Send("AGENTREQUEST", agent.Code, rest);
                        }
                    }

                    break;

                case "drop":
                    List<TcpClient> clients;
                    lock (Sync)
                    {
                        clients = ServiceClients.Where(c => string.Equals(c.Key.Code, arg, StringComparison.OrdinalIgnoreCase)).Select(c => c.Value).ToList();
                    }

                    Log("dropping " + clients.Count + " service connection(s) of " + arg);
                    clients.ForEach(c => c.Close());
                    break;

                case "close":
                case "kick":
                    var users = command == "close" && arg == "*" ? all : signedIn.Where(p => p.User == arg).ToList();
                    Log(command + " " + users.Count + " console(s) of " + arg);
                    foreach (var p in users)
                    {
                        if (command == "close")
                        {
                            p.Closed = true;
                            p.Send("CLOSE");
                        }

                        // Left before the socket closes, so a sign-in that follows at once finds it gone.
                        Leave(p);
                        p.Client.Close();
                    }

                    break;

                case "quit":
                    Log("quit");
                    Environment.Exit(0);
                    break;

                default:
                    Log("unknown command: " + line);
                    break;
            }
        }
    }
}
