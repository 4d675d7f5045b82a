namespace Renlaza.AVS.Common.Util
{
    /// <summary>
    /// State of a session or of an agent.
    /// </summary>
    public enum ServiceState
    {
        Run,
        Stop,
        Enable,
        Disable
    }
}
