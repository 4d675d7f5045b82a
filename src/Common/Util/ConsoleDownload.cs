namespace Renlaza.AVS.Common.Util
{
    /// <summary>
    /// Whether the gateway offers a newer console.
    /// </summary>
    public enum ConsoleDownload
    {
        No,
        Optional,
        Mandatory
    }
}
