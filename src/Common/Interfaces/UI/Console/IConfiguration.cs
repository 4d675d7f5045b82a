namespace Renlaza.AVS.Common.Interfaces.UI.Console
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Renlaza.AVS.Common.Entities;
    using Renlaza.AVS.Common.Util;

    /// <summary>
    /// Settings and session data of the console.
    /// </summary>
    public interface IConfiguration
    {
        SessionConfig SessionConfig { get; }

        HelpConfig HelpConfig { get; }

        GatewayConfig GatewayConfig { get; }

        NotifyConfig NotifyConfig { get; }

        ServiceConfig ServiceConfig { get; }

        SortedList<string, AgentSession> AgentList { get; }

        SortedList<string, ConsoleSession> ConsoleList { get; }

        Dictionary<string, string> CommonData { get; }

        void SaveConfiguration();
    }

    public class SessionConfig
    {
        public string UserName { get; set; }

        [XmlIgnore]
        public string SessionId { get; set; }

        [XmlIgnore]
        public ServiceState SessionState { get; set; }

        /// <summary>
        /// Keep-alive period in milliseconds.
        /// </summary>
        public int KeekAlive { get; set; }

        [XmlIgnore]
        public DateTime StartAt { get; set; }
    }

    public class HelpConfig
    {
        public string LocalPath { get; set; }

        public string Url { get; set; }

        public string Mail { get; set; }

        public string LogsPath { get; set; }

        public string SessionIdMail { get; set; }
    }

    public class GatewayConfig
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string UrlAgentInstaller { get; set; }
    }

    public class NotifyConfig
    {
        public bool EnableSound { get; set; }

        public bool EnableVisual { get; set; }

        public bool NewAgent { get; set; }

        public bool NewSpecialist { get; set; }

        public bool RequestService { get; set; }

        public bool ChatAgent { get; set; }

        public bool ChatSpecialist { get; set; }
    }

    public class ServiceConfig
    {
        public string RemoteControlCode { get; set; }

        public string FileTransferCode { get; set; }
    }
}
