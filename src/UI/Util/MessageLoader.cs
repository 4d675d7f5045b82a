namespace Renlaza.AVS.Console.UI.Util
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Resources;

    /// <summary>
    /// Reads the localized texts of the messages resource (UI/Util/Messages.resx).
    /// </summary>
    public static class MessageLoader
    {
        private static readonly Dictionary<Assembly, ResourceManager> Managers = new Dictionary<Assembly, ResourceManager>();

        /// <summary>
        /// Gets the text of a message code in the current UI culture.
        /// </summary>
        /// <param name="assembly">Assembly that holds the messages resource.</param>
        /// <param name="msgCode">Message code.</param>
        /// <returns>The text, or an empty string when the code is unknown.</returns>
        public static string ShowMessages(Assembly assembly, string msgCode)
        {
            ResourceManager manager;
            lock (Managers)
            {
                if (!Managers.TryGetValue(assembly, out manager))
                {
                    manager = new ResourceManager(assembly.GetName().Name + ".UI.Util.Messages", assembly);
                    Managers[assembly] = manager;
                }
            }

            return manager.GetString(msgCode) ?? string.Empty;
        }
    }
}
