using UnityEngine;

/// <summary>
/// Rotates the upper arm about the "OArmRotateAroundME" pivot. Start tilts it by -15°. Once the
/// flag is set, it turns back while the z Euler angle is above 300, slowing as the angle nears 360.
/// </summary>
public class PaulasOberarm : MonoBehaviour {
    public bool StartOberarmMovement;
    public float SpeedMovement = 20;
    public float eps;

	// Use this for initialization
	void Start () {
        eps = 1;
        transform.RotateAround(GameObject.Find("OArmRotateAroundME").transform.position, Vector3.left, -15);
	}
	
	// Update is called once per frame
	void Update () {
        if (StartOberarmMovement)
        {
            Vector3 worldAngle = transform.rotation.eulerAngles;
            if (Mathf.Abs(worldAngle.z) > eps && (worldAngle.z - 300) > 0)
            {
                // Example: z = 342 gives a factor of 18/36 = 0.5, so the arm turns at 10°/s. Once
                // z wraps below 300 the turning stops.
                float factor = (Mathf.Min(Mathf.Abs(worldAngle.z - 360), Mathf.Abs(worldAngle.z))/ 36);
                transform.RotateAround(GameObject.Find("OArmRotateAroundME").transform.position, Vector3.left, Time.deltaTime * SpeedMovement * factor);
            }
        }
	}
}
