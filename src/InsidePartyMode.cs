/*
 * Switches the BlubbelBlase Wobbel to wave-only deformation and raises its wave amplitude to 0.15,
 * three times the Wobbel default of 0.05.
 */
using UnityEngine;

public class InsidePartyMode : SubScene {

    public InsidePartyMode(int sceneID, float startTime, float endTime) : base(sceneID, startTime, endTime) { }

    public override void startSubScene()
    {
        DebugLog();

        Wobbel wobbel = GameObject.Find("BlubbelBlase").GetComponent<Wobbel>();
        wobbel.EnableWaves(true);
        wobbel.EnableRandom(false);
        wobbel.SetWaveScale(0.15f);
    }
}
