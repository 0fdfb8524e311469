/*
 * Shows the screen object, hides CompoScreen, stops the BlubbelBlase wave deformation and moves
 * that object along the TheEnd iTween path over 18 seconds.
 */
using UnityEngine;
using System.Collections;

public class InsideScreen : SubScene {
    public InsideScreen(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }

    public override void startSubScene()
    {
        GameObject.Find("screen").renderer.enabled = true;
        GameObject.Find("CompoScreen").renderer.enabled = false;
        Debug.Log(GameObject.Find("CompoScreen").renderer.enabled);
        // Only waves are turned off here; random deformation keeps whatever state it already had.
        GameObject.Find("BlubbelBlase").GetComponent<Wobbel>().EnableWaves(false);



        Hashtable bubbleMove2 = new Hashtable();
        bubbleMove2.Add("path", iTweenPath.GetPath("TheEnd"));
        bubbleMove2.Add("time", 18);
        bubbleMove2.Add("easetype", iTween.EaseType.linear);

        iTween.MoveTo(GameObject.Find("BlubbelBlase"), bubbleMove2);
        DebugLog();
    }
}
