// Stand-in for Unity's UI, navigation and scene modules: an image's fill and a text's string and
// colour (nothing is drawn), an agent that walks straight to its destination (no navmesh).
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        [SerializeField] float fill = 1;

        /// <summary>Clamped to 0..1, as Unity clamps it.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool updatePosition = true;
        public bool updateRotation = true;
        internal Vector3? destination;

        public void SetDestination(Vector3 target) { destination = target; }

        public Vector3 desiredVelocity
        {
            get { return destination.HasValue ? (destination.Value - transform.position).normalized * speed : Vector3.zero; }
        }

        /// <summary>Called by the host after Update: straight toward the destination at speed.</summary>
        internal void Step()
        {
            if (updatePosition && destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Genral imports this namespace and calls nothing in it.</summary>
    public static class SceneManager { }
}
