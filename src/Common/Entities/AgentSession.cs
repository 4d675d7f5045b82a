namespace Renlaza.AVS.Common.Entities
{
    using Renlaza.AVS.Common.Util;

    /// <summary>
    /// An agent (remote machine) known to the console, with its inventory.
    /// </summary>
    public class AgentSession
    {
        /// <summary>
        /// Operating system families of an agent.
        /// </summary>
        public enum OsCodes
        {
            Windows,
            Linux,
            Mac
        }

        public string SessionCode { get; set; }

        /// <summary>
        /// Encrypted session password of the agent, empty until the specialist gives it.
        /// </summary>
        public string SessionPassword { get; set; }

        public string UserName { get; set; }

        public string PCName { get; set; }

        public OsCodes OSCode { get; set; }

        public ServiceState State { get; set; }

        public string Guid { get; set; }

        public string Domain { get; set; }

        public string Memory { get; set; }

        public string Processor { get; set; }

        public string Frequency { get; set; }

        public string Os { get; set; }

        public string OsType { get; set; }

        public string OsVersion { get; set; }

        public string Path { get; set; }

        public string Language { get; set; }
    }
}
