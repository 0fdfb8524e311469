using UnityEngine;

/// <summary>
/// Same scheme as the upper arm, around "UArmRotateAroundME": the start tilt is -30°, the speed 30,
/// and the turning stops when the z angle leaves the 300–360 range.
/// </summary>
public class PaulasUnterarm : MonoBehaviour {
    public bool StartUnterarmMovement;
    public float SpeedMovement = 30;
    public float eps;

	// Use this for initialization
	void Start () {
        eps = 0.18f;
        transform.RotateAround(GameObject.Find("UArmRotateAroundME").transform.position, Vector3.left, -30);
        Debug.Log("bin da");
	}
	
	// Update is called once per frame
	void Update () {
        if (StartUnterarmMovement)
        {
            Vector3 worldAngle = transform.rotation.eulerAngles;
            if (Mathf.Abs(worldAngle.z) > eps && (worldAngle.z - 300) > 0)
            {
                // Example: z = 330 gives a factor of 30/36 ≈ 0.83, about 25°/s.
                float factor = (Mathf.Min(Mathf.Abs(worldAngle.z - 360), Mathf.Abs(worldAngle.z))/36);
                transform.RotateAround(GameObject.Find("UArmRotateAroundME").transform.position, Vector3.left, SpeedMovement*factor*Time.deltaTime);
            }
        }
	}
}
