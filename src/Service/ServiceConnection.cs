namespace Renlaza.AVS.Service
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using Renlaza.AVS.Common.Util;

    /// <summary>
    /// A service connection to the gateway (remote control, file transfer): one TCP connection that
    /// carries UTF-8 lines of TAB separated fields.
    /// </summary>
    public class ServiceConnection
    {
        private readonly TcpClient client;
        private readonly StreamReader reader;
        private readonly StreamWriter writer;
        private bool closed;

        /// <summary>
        /// Connects to the gateway.
        /// </summary>
        /// <param name="host">Gateway host.</param>
        /// <param name="port">Gateway port.</param>
        /// <exception cref="SocketException">The gateway cannot be reached.</exception>
        public ServiceConnection(string host, int port)
        {
            this.client = new TcpClient(host, port);
            NetworkStream stream = this.client.GetStream();
            Encoding encoding = new UTF8Encoding(false);
            this.reader = new StreamReader(stream, encoding);
            this.writer = new StreamWriter(stream, encoding);
            this.writer.NewLine = "\n";
            this.writer.AutoFlush = true;
        }

        /// <summary>
        /// Gets the service code that the gateway named in its answer to <see cref="OpenService"/>.
        /// </summary>
        public string ServiceCode { get; private set; }

        /// <summary>
        /// Gets the agent code that the gateway named in its answer to <see cref="OpenService"/>.
        /// </summary>
        public string AgentCode { get; private set; }

        /// <summary>
        /// Joins the service session: sends SERVICE and reads the gateway's answer.
        /// </summary>
        /// <param name="serviceSessionCode">Service session code given by the gateway.</param>
        /// <returns>The answer code (Client0 accepted), or null when the connection ended first.</returns>
        public ErrorsCode? OpenService(string serviceSessionCode)
        {
            string[] answer = this.Request("SERVICE", serviceSessionCode);
            ErrorsCode code;
            if (answer == null || answer.Length < 2 || answer[0] != "SERVICE" ||
                !Enum.TryParse(answer[1], out code))
            {
                return null;
            }

            this.ServiceCode = answer.Length > 2 ? answer[2] : string.Empty;
            this.AgentCode = answer.Length > 3 ? answer[3] : string.Empty;
            return code;
        }

        /// <summary>
        /// Writes one line. TAB, CR and LF inside a field are replaced by a space.
        /// </summary>
        /// <param name="fields">Command and its fields.</param>
        /// <returns>false when the connection is lost.</returns>
        public bool Send(params string[] fields)
        {
            string[] clean = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                clean[i] = (fields[i] ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
            }

            try
            {
                this.writer.WriteLine(string.Join("\t", clean));
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads one line and splits it into its fields.
        /// </summary>
        /// <returns>The fields, or null when the connection has ended.</returns>
        public string[] Read()
        {
            try
            {
                string line = this.reader.ReadLine();
                return line == null ? null : line.Split('\t');
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends one line and reads the answer line.
        /// </summary>
        /// <param name="fields">Command and its fields.</param>
        /// <returns>The answer's fields, or null when the connection is lost.</returns>
        public string[] Request(params string[] fields)
        {
            return this.Send(fields) ? this.Read() : null;
        }

        /// <summary>
        /// Closes the connection; a thread blocked in <see cref="Read"/> gets null. Safe to call twice.
        /// </summary>
        public void Close()
        {
            if (this.closed)
            {
                return;
            }

            this.closed = true;
            try
            {
                this.client.Client.Shutdown(SocketShutdown.Both);
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                // The other side has already closed it.
            }

            this.client.Close();
        }
    }
}
