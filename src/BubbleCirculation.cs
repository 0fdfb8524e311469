/*
 * Makes each spawned bubble orbit a focus object. Start gives it a sideways kick perpendicular to
 * the line toward the focus. Each physics step then adds a spring-like pull, which Scene02's
 * Second sub-scene reverses.
 */
using UnityEngine;

public class BubbleCirculation : MonoBehaviour {
    public GameObject focusBubble;
    public float circulationForce = 20;
    public float gravitationalForce = 1;
    public int randomSeed = 42;
    /// <summary>
    /// Static, so the first instance seeds Random once for all clones. Reseeding in every Start
    /// would give every bubble the same vector.
    /// </summary>
    static bool seeded;
    
    Vector3 GetRandomInitialForce(Vector3 focusBubblePosition, Vector3 bubbleClonePosition)
    {
        Vector3 diff = focusBubblePosition - bubbleClonePosition;
        Vector3 vec = new Vector3(Random.value, Random.value, 0);
        // z is solved so that vec·diff = 0, which makes the kick perpendicular. Example: diff
        // (1,0,2), vec (0.5,0.5,z) gives z = -0.25. This needs diff.z to be nonzero.
        vec.z = -(diff.x * vec.x + diff.y * vec.y) / diff.z;
        vec = Vector3.Normalize(vec);
        return vec;
    }

    // Use this for initialization
    void Start () {
        if (!seeded)
        {
            Random.seed = randomSeed;
            seeded = true;
        }
        rigidbody.AddForce(GetRandomInitialForce(focusBubble.transform.position, transform.position) * circulationForce);
	}

	// Update is called once per frame
	void FixedUpdate () {
        // Normalize(d)·|d| equals d, so the pull grows linearly with distance. A negative
        // gravitationalForce turns it into a push.
        rigidbody.AddForce(Vector3.Normalize(focusBubble.transform.position - transform.position) * Vector3.Magnitude(focusBubble.transform.position - transform.position) * gravitationalForce);
	}
}
