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
        /// Plays the notice sound on a thread of its own, so a slow sound device never holds a
        /// window nor the thread pool (under Mono without a sound card, plays at once can hang).
        /// </summary>
        public static void Play()
        {
            new Thread(() => SystemSounds.Exclamation.Play()) { IsBackground = true }.Start();
        }
    }
}
