/*
 * Every frame, places the camera at renderFromPosition with identity rotation and renders the view
 * into the cubemap.
 */
using UnityEngine;

public class CubemapRenderer : MonoBehaviour {
	public Cubemap cubemap;		
	public Transform renderFromPosition;	
	public GameObject cam;

	void Update () {
		cam.transform.position = renderFromPosition.position;
		cam.transform.rotation = Quaternion.identity;
		cam.camera.RenderToCubemap (cubemap);
	}
}
