namespace Renlaza.AVS.Common.Util
{
    /// <summary>
    /// Answer codes sent by the gateway. The name of each value is its message key.
    /// </summary>
    public enum ErrorsCode
    {
        Ok = 0,
        Client0 = 100,
        Client1 = 101,
        Client2 = 102,
        Client3 = 103,
        Client4 = 104,
        Client5 = 105,
        Client6 = 106,
        Server0 = 200,
        Server1 = 201
    }
}
