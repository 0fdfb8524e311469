/*
 * Moves this object in a straight line from its position to the object named endpoint over
 * duration seconds, starting startTime seconds after Start, and then destroys it.
 */
using UnityEngine;

public class Sternschnuppe_move : MonoBehaviour {


    public string endpoint;
    public float duration;

    Vector3 endPoint;
    Vector3 startPoint;
    public float startTime = 0;

    float gameStartTime;
	// Use this for initialization
	void Start () {
        gameStartTime = Time.time;
        startPoint = transform.position;

        endPoint = GameObject.Find(endpoint).transform.position;
        startTime = startTime + gameStartTime;
	}
	
	// Update is called once per frame
	void Update () {
	    if (startTime < Time.time) {
            // With startTime 12 and duration 4, the object is halfway at time 14; Lerp clamps
            // fractions above 1.
            transform.position = Vector3.Lerp(startPoint, endPoint,(Time.time - startTime)/ duration);

            if (Time.time - startTime > duration)
            {
                Destroy(gameObject);
                Debug.Log("Destroyed");
            }
        }
	}
}
