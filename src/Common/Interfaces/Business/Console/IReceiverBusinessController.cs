namespace Renlaza.AVS.Common.Interfaces.Business.Console
{
    using Renlaza.AVS.Common.Interfaces.UI.Console;

    /// <summary>
    /// Reads the gateway's messages and hands them to the sign-in or main window.
    /// </summary>
    public interface IReceiverBusinessController
    {
        ILogin CtrLogin { get; set; }

        IMain CtrMain { get; set; }
    }
}
