namespace Renlaza.AVS.Console.UI.Util
{
    using System.Media;

    /// <summary>
    /// Sound of the console's notices.
    /// </summary>
    public static class SoundAlarm
    {
        public static void Play()
        {
            SystemSounds.Exclamation.Play();
        }
    }
}
