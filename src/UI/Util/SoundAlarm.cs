namespace Renlaza.AVS.Console.UI.Util
{
    using System.Media;
    using System.Threading;

    /// <summary>
    /// Sound of the console's notices.
    /// </summary>
    public static class SoundAlarm
    {
        /// <summary>
        /// Plays the notice sound on a pool thread, so a slow sound device never holds a window.
        /// </summary>
        public static void Play()
        {
            ThreadPool.QueueUserWorkItem(state => SystemSounds.Exclamation.Play());
        }
    }
}
