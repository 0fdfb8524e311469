/*
 * Pushes a bubble rigidbody down while startMovement is set, until the object named "Auto" comes
 * within 3.3 units. From then on it stays in a swirl: for 4 seconds a force circles in the y-z
 * plane with an added x kick, and a steady upward push follows.
 */
using UnityEngine;

public class AutoForceOnBubble : MonoBehaviour {
    private bool startWirbel;
    public float wirbelSpeed = 6f;
    public float forceAmount = 1f;
    public float wirbelSize = 1f;
    public bool startMovement;
    private float startTime;

	// Use this for initialization
	void Start () {
        startMovement = false;
        startWirbel = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        Vector3 target = GameObject.Find("Auto").transform.position;
        double dist = Vector3.Distance(transform.position, target);
        // startTime is taken one physics step after startWirbel flips, because the flip happens
        // further down. Zero means it has not been taken yet.
        if (startTime == 0 && startWirbel)
        {
            startTime = Time.time;
        }

        if (dist < 3.3f && !startWirbel)
        {
            startWirbel = true;

        }

        if (!startWirbel && startMovement)
        {
            rigidbody.AddForce(Vector3.down * 0.4f);
        }

        if (startWirbel)
        {
            float diff = Time.time - startTime;

            if (diff < 4)
            {
                Vector3 forceModification = Vector3.zero;
                // The bounds are strict, so at exactly 0.2 or 0.4 s no x force is added for that
                // step.
                if (diff < 0.2) { forceModification = Vector3.left; }
                if (diff > 0.2 && diff < 0.4) { forceModification = Vector3.right * 2.4f; }
                if (diff > 0.4) { forceModification = Vector3.right * 0.2f; }

                // With wirbelSpeed 6, one turn takes 2π/6 ≈ 1.05 s, so about 3.8 turns fit into
                // the 4 s window.
                Vector3 toApply = new Vector3(0f, wirbelSize * Mathf.Sin(diff * wirbelSpeed), wirbelSize * -Mathf.Cos(diff * wirbelSpeed)) + forceModification;
                rigidbody.AddForce(toApply * forceAmount);
                Debug.DrawRay(transform.position, toApply * forceAmount);

            }

            rigidbody.AddForce(Vector3.up * 0.4f);
        }
	
	}
}
