namespace Renlaza.AVS.Common.Interfaces.UI.Console
{
    using System.Collections.Generic;
    using Renlaza.AVS.Common.Entities;
    using Renlaza.AVS.Common.Util;

    /// <summary>
    /// Callbacks of the main window.
    /// </summary>
    public interface IMain
    {
        int SearchId();

        void LoadInventory(AgentSession agentSession);

        void LoadAgentList(int totalpackages, int numpackages, SortedList<string, AgentSession> agentsList);

        void LoadConsoleList(int totalpackages, int numpackages, int consoleCount);

        void ShowError(ErrorsCode errorCode);

        void ShowUserError(ErrorsCode errorCode, string sessionId);

        void ShowResponseStartService(string sessionId, string serviceCode, ErrorsCode errorCode);

        void ShowResponseSpecialistServiceSignIn(string sessionId, string serviceCode, string serviceSessionId, ErrorsCode errorCode);

        void ShowAgentState(ServiceState serviceState, string agentSessionId, string userName, AgentSession.OsCodes oscode);

        void ShowSpecialistState(ServiceState serviceState, string specialistUserName, string sessionId);

        void ShowDoubleSpecialistSession();

        void ShowAgentRequestToStartService(string agentSessionCode, string serviceCode);

        void ShowProblemStartService(string agentSessionCode, string serviceSessionCode, string serviceCode, ErrorsCode errorCode);

        void ShowSendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode);

        void ShowNotStartService(string specialistSessionCode, string agentSessionCode, string serviceCode, ErrorsCode errorCode);

        void LoadSpecialistReply(string specialistSender, string message);

        void LoadAgentReply(string agentSender, string message);

        void CloseConnection();

        void ShowReconnecting();

        void HideReconnecting();

        void CloseWindow();
    }
}
