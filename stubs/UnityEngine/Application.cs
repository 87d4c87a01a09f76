// Stand-in for Unity's Application and its frame loop: the host calls RunFrame once a frame.
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static bool HasQuit { get; private set; }

        public static void Quit()
        {
            HasQuit = true;
        }

        /// <summary>
        /// Runs one frame of 1/30 s: Start on components not yet started, Update on those active
        /// in hierarchy, then the pending Destroys.
        /// </summary>
        public static void RunFrame()
        {
            Time.deltaTime = 1f / 30;
            foreach (var go in GameObject.All.ToArray())
            {
                foreach (var behaviour in go.Components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!go.activeInHierarchy)
                        break;
                    if (!behaviour.Started)
                    {
                        behaviour.Started = true;
                        GameObject.Invoke(behaviour, "Start", null);
                    }
                    GameObject.Invoke(behaviour, "Update", null);
                }
            }
            Object.DestroyPending();
        }
    }
}
