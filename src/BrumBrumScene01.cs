/*
 * Moves the car from its start position to "EndPoint" over 15 seconds once StartCar sets
 * startCarMovement. It dims the two car light shafts as the car nears the end and destroys the car
 * on arrival.
 */
using UnityEngine;

public class BrumBrumScene01 : MonoBehaviour {

    private Vector3 startPoint;
    private Vector3 endPoint;
    private float startTime;
    private float duration = 15.0F;
    public bool startCarMovement;

	// Use this for initialization
	void Start () {
        startPoint = transform.position;
        endPoint = GameObject.Find("EndPoint").transform.position;
        startTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
	    
        if (startCarMovement && startTime == 0)
        {
            startTime = Time.time;
        }

        if (startTime != 0)
        {
            transform.position = Vector3.Lerp(startPoint, endPoint, (Time.time - startTime) / duration);
        }

        // Destroy takes effect after this frame, so the dimming below still runs once more.
        if (Vector3.Distance(transform.position, endPoint) < 1)
        {
            Destroy(gameObject);
        }

        if (Vector3.Distance(transform.position, endPoint) < 50)
        {
            // This subtracts 0.02 per frame, so the dimming rate depends on frame rate: at 60 fps
            // it is 1.2 brightness per second.
            GameObject.Find("CarLight1").GetComponent<LightShafts>().m_Brightness -= 0.02f;
            GameObject.Find("CarLight2").GetComponent<LightShafts>().m_Brightness -= 0.02f;
        }
	}
}
