/*
 * This first Scene07 sub-scene stops the waves of "BlubbelBlase". It then moves that object along
 * the iTween path "BubblePath" at linear speed over 15 s, matching its 0–15 s slot.
 */
using UnityEngine;

public class Outside : SubScene
{
  
    public Outside(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }

	public override void startSubScene(){
        DebugLog();
		GameObject.Find("BlubbelBlase").GetComponent<Wobbel>().EnableWaves(false);
		iTween.MoveTo(GameObject.Find("BlubbelBlase"), iTween.Hash("path", iTweenPath.GetPath("BubblePath"), "time", 15, "easetype", iTween.EaseType.linear)); 
	}
}
