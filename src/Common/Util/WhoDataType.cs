namespace Renlaza.AVS.Common.Util
{
    /// <summary>
    /// Kind of data asked by FrmWho, and kind of chat peer.
    /// </summary>
    public enum WhoDataType
    {
        Agent,
        Specialist,
        Pass
    }
}
