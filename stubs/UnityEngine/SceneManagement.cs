// Stand-in for UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) and UnityEngine.AsyncOperation:
// a load happens at the end of the frame; the host builds the scene in its sceneLoaded handler.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene _active = new Scene { name = "" };
        private static string _pendingName;
        private static AsyncOperation _pendingOperation;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return _active;
        }

        public static void LoadScene(string sceneName)
        {
            _pendingName = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            _pendingName = sceneName;
            _pendingOperation = new AsyncOperation();
            return _pendingOperation;
        }

        internal static void LoadPending()
        {
            if (_pendingName == null)
            {
                return;
            }
            string sceneName = _pendingName;
            AsyncOperation operation = _pendingOperation;
            _pendingName = null;
            _pendingOperation = null;
            foreach (GameObject go in EngineHost.AllObjects.ToArray())
            {
                if (go && go.transform.parent == null && !go._keep)
                {
                    EngineHost.DestroyNow(go);
                }
            }
            _active = new Scene { name = sceneName };
            EngineHost.BeginDeferring();
            try
            {
                sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
            }
            finally
            {
                EngineHost.EndDeferring();
            }
            if (operation != null)
            {
                operation.isDone = true;
            }
        }

        internal static void ResetScenes()
        {
            _active = new Scene { name = "" };
            _pendingName = null;
            _pendingOperation = null;
        }
    }
}
