/*
 * On start, moves this object along BubblePath06 linearly over 48 seconds.
 */
using UnityEngine;

public class BubbleMoveScene06 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	iTween.MoveTo(gameObject, iTween.Hash("path",iTweenPath.GetPath("BubblePath06"),"time",48, "easetype", iTween.EaseType.linear));
	}
}
