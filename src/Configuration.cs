namespace Renlaza.AVS.Console
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Renlaza.AVS.Common.Entities;
    using Renlaza.AVS.Common.Interfaces.UI.Console;

    /// <summary>
    /// Settings of the console, read from Console.settings.xml beside the program. Session data,
    /// the agent and specialist lists and CommonData live in memory only.
    /// </summary>
    public class Configuration : IConfiguration
    {
        /// <summary>
        /// The part of the configuration that is kept in the settings file.
        /// </summary>
        [XmlRoot("Configuration")]
        public class Settings
        {
            public SessionConfig SessionConfig { get; set; }

            public HelpConfig HelpConfig { get; set; }

            public GatewayConfig GatewayConfig { get; set; }

            public NotifyConfig NotifyConfig { get; set; }

            public ServiceConfig ServiceConfig { get; set; }
        }

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Settings));

        private readonly Settings settings;

        /// <summary>
        /// Loads the settings file.
        /// </summary>
        public Configuration()
        {
            using (var stream = File.OpenRead(FileName))
            {
                this.settings = (Settings)Serializer.Deserialize(stream);
            }

            // Session data starts empty on every load: no session id until a sign-in.
            this.settings.SessionConfig.SessionId = null;
            this.AgentList = new SortedList<string, AgentSession>();
            this.ConsoleList = new SortedList<string, ConsoleSession>();
            this.CommonData = new Dictionary<string, string>();
        }

        /// <summary>
        /// Gets the settings file's path.
        /// </summary>
        public static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Console.settings.xml"); }
        }

        public SessionConfig SessionConfig
        {
            get { return this.settings.SessionConfig; }
        }

        public HelpConfig HelpConfig
        {
            get { return this.settings.HelpConfig; }
        }

        public GatewayConfig GatewayConfig
        {
            get { return this.settings.GatewayConfig; }
        }

        public NotifyConfig NotifyConfig
        {
            get { return this.settings.NotifyConfig; }
        }

        public ServiceConfig ServiceConfig
        {
            get { return this.settings.ServiceConfig; }
        }

        public SortedList<string, AgentSession> AgentList { get; private set; }

        public SortedList<string, ConsoleSession> ConsoleList { get; private set; }

        public Dictionary<string, string> CommonData { get; private set; }

        /// <summary>
        /// Writes the settings back to the settings file.
        /// </summary>
        public void SaveConfiguration()
        {
            using (var stream = File.Create(FileName))
            {
                Serializer.Serialize(stream, this.settings);
            }
        }
    }
}
