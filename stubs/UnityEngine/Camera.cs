// Stand-in for UnityEngine.Camera, UnityEngine.Screen and SleepTimeout: a fixed 1920 x 1080 screen; Camera.main is the
// first active, enabled camera whose GameObject is tagged "MainCamera". Nothing is rendered.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;

        public static int sleepTimeout { get; set; } = -2;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public int cullingMask { get; set; } = -1;

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }
}
