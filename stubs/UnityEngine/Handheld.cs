// Stand-in for Unity's Handheld (UnityEngine): the device's vibrator. Each Vibrate() is counted.
namespace UnityEngine
{
    public static class Handheld
    {
        /// <summary>How many times the device has vibrated in this process.</summary>
        public static int Vibrations;

        public static void Vibrate()
        {
            Vibrations++;
            Debug.Log("Vibrate");
        }
    }
}
