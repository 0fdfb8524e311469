/*
 * Switches the BlubbelBlase Wobbel to wave-only deformation and sends that object along the
 * BubbleInDaHouse iTween path.
 */
using UnityEngine;
using System.Collections;

public class Inside: SubScene {

    public Inside(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }

    public override void startSubScene()
    {
        DebugLog();

        GameObject.Find("BlubbelBlase").GetComponent<Wobbel>().EnableWaves(true);
        GameObject.Find("BlubbelBlase").GetComponent<Wobbel>().EnableRandom(false);

        // The move takes 43 seconds at constant speed, because the easing is linear.
        Hashtable bubbleMove = new Hashtable();
		bubbleMove.Add("path", iTweenPath.GetPath("BubbleInDaHouse"));
		bubbleMove.Add("time", 43);
		bubbleMove.Add("easetype", iTween.EaseType.linear);
		
        iTween.MoveTo(GameObject.Find("BlubbelBlase"), bubbleMove);
    }
}
