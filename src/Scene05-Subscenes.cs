/*
 * These are the Scene05 sub-scenes. Cafe only logs. Car starts the car's drive and lets the bubble
 * begin sinking toward it.
 */
using UnityEngine;

public class Cafe : SubScene
{

    public Cafe(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }
	

	public override void startSubScene(){
        DebugLog();
    }
}

public class Car : SubScene
{
    public Car(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }


    public override void startSubScene()
    {
        DebugLog();
        GameObject.Find("Auto").GetComponent<BrumBrum>().startCarMovement = true;
        // startMovement makes AutoForceOnBubble push down until the car comes near enough to
        // trigger its swirl.
        GameObject.Find("Bubble").GetComponent<AutoForceOnBubble>().startMovement = true;
    }
}
