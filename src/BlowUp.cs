/*
 * Moves every mesh vertex up one unit per second each frame, so the mesh rises.
 */
using UnityEngine;

public class BlowUp : MonoBehaviour {
		
	// Update is called once per frame
	void Update () {
			Mesh mesh = GetComponent<MeshFilter>().mesh;
			Vector3[] vertices = mesh.vertices;
			for (int i = 0;i<vertices.Length;i++){
				vertices[i]+=Vector3.up*Time.deltaTime;
			}
			mesh.vertices = vertices;
			mesh.RecalculateBounds();		
	}
}
