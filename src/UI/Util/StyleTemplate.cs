namespace Renlaza.AVS.Console.UI.Util
{
    using System.Drawing;

    /// <summary>
    /// Colours shared by the console's windows.
    /// </summary>
    public static class StyleTemplate
    {
        public static Color BackColor
        {
            get { return Color.FromArgb(208, 212, 221); }
        }
    }
}
