using UnityEngine;

/// <summary>
/// Spins its object about its local z axis at 20° per second.
/// </summary>
public class RotateAttentionWhore : MonoBehaviour {
	void Update () {
		transform.Rotate (Vector3.forward * Time.deltaTime * 20);
	}
}
