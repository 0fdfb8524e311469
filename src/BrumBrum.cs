/*
 * Once startCarMovement is set, moves its object in a straight line from its start position to
 * "EndPoint" over 7 seconds.
 */
using UnityEngine;

public class BrumBrum : MonoBehaviour {

    private Vector3 startPoint;
    private Vector3 endPoint;
    private float startTime;
    private float duration = 7.0F;
    public bool startCarMovement;

	// Use this for initialization
	void Start () {
        startPoint = transform.position;
        endPoint = GameObject.Find("EndPoint").transform.position;
        startTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
	    
        // A startTime of zero means "not started", so the first frame with the flag set fixes the
        // start time.
        if (startCarMovement && startTime == 0)
        {
            startTime = Time.time;
        }

        if (startTime != 0)
        {
            // Lerp clamps t to 1, so after 7 s the object stays at the end point. For example, at
            // 3.5 s it is halfway.
            transform.position = Vector3.Lerp(startPoint, endPoint, (Time.time - startTime) / duration);
        }
	}
}
