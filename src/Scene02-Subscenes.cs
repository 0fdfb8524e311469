/*
 * These are the Scene02 sub-scenes. First starts the focus bubble moving, and Second turns every
 * orbiting bubble's pull into a push.
 */
using UnityEngine;

public class First : SubScene
{

    public First(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }
	

	public override void startSubScene(){
        DebugLog();
        GameObject.Find("BubbleFocus").GetComponent<BubbleFocusMovement>().movementStarted = true;
    }
}

public class Second : SubScene
{
    public Second(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }
	

	public override void startSubScene(){
        DebugLog();
        // Every child of "BubbleSpawner" must carry BubbleCirculation, or GetComponent returns
        // null here.
        foreach (Transform child in GameObject.Find("BubbleSpawner").transform)
        {
            child.GetComponent<BubbleCirculation>().gravitationalForce = -1;
        }
    }
}
