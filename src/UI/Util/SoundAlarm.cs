namespace Renlaza.AVS.Console.UI.Util
{
    using System.Threading;

    /// <summary>
    /// Sound of the console's notices.
    /// </summary>
    public static class SoundAlarm
    {
        /// <summary>
        /// Beeps on a thread of its own, so a slow sound device never holds a window; a beep
        /// leaves nothing running where no sound device answers.
        /// </summary>
        public static void Play()
        {
            new Thread(() => System.Console.Beep()) { IsBackground = true }.Start();
        }
    }
}
