namespace Renlaza.AVS.UI.Controls
{
    using Telerik.WinControls.UI.Docking;

    /// <summary>
    /// Window that hosts the service controls in its documents.
    /// </summary>
    public interface IControlContainer
    {
        void CloseDocument(DocumentWindow window);
    }
}
