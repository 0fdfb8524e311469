using UnityEngine;

/// <summary>
/// While movementStarted is set, pushes the rigidbody along +z by a unit force each physics step.
/// </summary>
public class BubbleFocusMovement : MonoBehaviour {
    public bool movementStarted;
    public float randomMovementAmplitude = 2;
    public float randomMovementDamping = 2;
	void FixedUpdate () {
        if (movementStarted)
        {
            rigidbody.AddForce(Vector3.forward);
        }
	}
}
