// Stand-in for Unity's Debug, Time and Screen (UnityEngine): the host sets the time and the
// screen size that the engine would, and the log goes to the console.
namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get { return (true); } }

        public static void Log(object rMessage)
        {
            System.Console.WriteLine(rMessage);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the game started; the host advances it before each frame.
        /// </summary>
        public static float time = 0.00f;
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 1280;
    }
}
