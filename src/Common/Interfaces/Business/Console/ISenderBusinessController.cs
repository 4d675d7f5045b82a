namespace Renlaza.AVS.Common.Interfaces.Business.Console
{
    using Renlaza.AVS.Common.Util;

    /// <summary>
    /// Sends the console's requests to the gateway.
    /// </summary>
    public interface ISenderBusinessController
    {
        bool Connected();

        void StartConnection();

        void CloseConnection();

        void SendCloseConnection();

        void RequestSpecialistSignIn(string userName, string password);

        void RequestKeepAlive();

        void RequestOnlineAgentsList();

        void RequestSearchAgent(string text, string searchId);

        void RequestOnlineSpecialistList();

        void RequestAgentInventory(string agentSessionId);

        void RequestStartService(string agentSessionId, string serviceCode, string sessionPassword);

        void NotifyAgentRequestToStartService(string agentSessionCode, string serviceCode);

        void RequestSendStartService(string agentSessionId, string specialistSessionCode, string serviceCode);

        void NotifySendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode);

        void RequestChatMessage(WhoDataType receiverType, string receiver, string message);
    }
}
