namespace Renlaza.AVS.Common.Entities
{
    /// <summary>
    /// A specialist console signed in to the gateway.
    /// </summary>
    public class ConsoleSession
    {
        public string SessionCode { get; set; }

        public string UserName { get; set; }
    }
}
