using UnityEngine;
 public class Destroyy : MonoBehaviour
{
    // Use this for initialization
    public float timer;
    public GameObject Particle;
    void Start()
    {

        // The object removes itself after timer seconds, or 0.3 s after its first collision,
        // whichever comes first.
        Destroy(this.gameObject, timer);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision collision)
    {
        Particle.SetActive(true);
        Destroy(gameObject, .3f);
    }
}
