/*
 * Trails a camera behind the target along -x. Height and position are eased separately, and the
 * view is slerped toward the target.
 */
using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour {

    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public float movementDamping = 2.0f;
	    
	/// <summary>
	/// In FixedUpdate, Time.deltaTime is the fixed step, so with damping 2 and a 0.02 s step each
	/// lerp closes 4% of the gap.
	/// </summary>
	void FixedUpdate () {
	
        if (!target)
            return;

        float wantedHeight = target.position.y + height;

        float currentHeight = transform.position.y;

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        transform.position = Vector3.Lerp(transform.position, target.position - Vector3.right * distance, movementDamping * Time.deltaTime);

        // This overwrites the y from the position lerp with the separately damped height.
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        Quaternion wantedrotation = Quaternion.LookRotation(target.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, wantedrotation, Time.deltaTime * rotationDamping);
	}
}
