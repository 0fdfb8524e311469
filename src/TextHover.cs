/*
 * On each physics step, pushes this object's rigidbody upward by hoverSpeed while an object named
 * Auto is within 30 units; with no Auto it does nothing.
 */
using UnityEngine;

public class TextHover : MonoBehaviour 
    {

    public float hoverSpeed = 1.0f;

	// Use this for initialization
	void Start ()
	{
	
	}

    void FixedUpdate() 
        {

        GameObject player = GameObject.Find("Auto");

        if (player == null)
        {
            return;
        }

        Vector3 playerPosition = player.transform.position;
        

        if (Vector3.Distance(transform.position, playerPosition) < 30f) 
        {   
            rigidbody.AddForce(Vector3.up * hoverSpeed);
        }
    }
}
