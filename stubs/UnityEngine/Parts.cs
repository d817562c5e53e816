// Part of the plain stand-in for the Unity engine, not Unity's code.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text
        {
            get;
            // Unlike Unity's Text, setting a new value also prints it as name: value, which the
            // tests read.
            set
            {
                if (value != field)
                {
                    Debug.Log(name + ": " + value);
                }
                field = value;
            }
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move(float seconds)
        {
            var d = (destination ?? transform.position) - transform.position;
            transform.position += d.magnitude <= speed * seconds ? d : d * (speed * seconds / d.magnitude);
        }
    }
}
