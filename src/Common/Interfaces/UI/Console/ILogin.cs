namespace Renlaza.AVS.Common.Interfaces.UI.Console
{
    using Renlaza.AVS.Common.Util;

    /// <summary>
    /// Callbacks of the sign-in window.
    /// </summary>
    public interface ILogin
    {
        void ResponseLogin(ErrorsCode errorCode);

        void ResponseGatewayVersion(ConsoleDownload download, string protocol, string version, string downloadUrl);

        void CloseConnection();
    }
}
