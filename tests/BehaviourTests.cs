/*
 * Drives each demo behaviour through the frame loop that World supplies. Every test builds its
 * objects with Make, attaches components directly, and advances Player by a frame count or up to a
 * time before checking positions, flags or material values. Objects that behaviours look up by
 * name, such as "Auto", "EndPoint" or "Music", are created under those names so the lookups find
 * them. Frame counts are chosen against the 0.02 s step that the fast-forward test asserts, so 50
 * frames are one second of engine time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Levels;

// Each behaviour on an object, as the engine runs it frame after frame.
public class BehaviourTests : World
{
    [Fact]
    public void AutoForceOnBubbleSinksThenSwirlsAndRisesNearTheCar()
    {
        // The car starts 20 units away. At 120 it is moved to 3 units right of the bubble, after
        // which the bubble should drift to negative x and, given six more seconds, rise above its
        // lowest point.
        GameObject car = Make("Auto", 20, 0, 0);
        GameObject bubble = Make("Bubble", 0, 0, 0);
        bubble.AddComponent<Rigidbody>();
        AutoForceOnBubble force = bubble.AddComponent<AutoForceOnBubble>();
        // Ten frames before startMovement is set show that the force does nothing until it is
        // started.
        Frames(10);
        Near(Vector3.zero, bubble.transform.position, 0.001f);
        force.startMovement = true;
        Frames(50);
        float low = bubble.transform.position.y;
        Assert.True(low < -0.1f);
        car.transform.position = bubble.transform.position + Vector3.right * 3;
        Frames(10);
        Assert.True(bubble.transform.position.x < 0);
        Frames(300);
        Assert.True(bubble.transform.position.y > low);
    }

    [Fact]
    public void BlowUpRaisesTheVerticesWithTime()
    {
        GameObject balloon = Make("Balloon", 0, 0, 0);
        balloon.AddComponent<MeshFilter>().mesh = Placeholder();
        balloon.AddComponent<BlowUp>();
        // Fifty frames are one second, after which the first vertex is expected at height 1.5.
        Frames(50);
        Assert.Equal(1.5f, balloon.GetComponent<MeshFilter>().mesh.vertices[0].y, 3);
    }

    [Fact]
    public void BrumBrumDrivesToTheEndPointInSevenSeconds()
    {
        Make("EndPoint", 7, 0, 0);
        BrumBrum car = Make("Auto", 0, 0, 0).AddComponent<BrumBrum>();
        Frames(1);
        car.startCarMovement = true;
        // 175 frames are 3.5 s, half of the seven-second drive, so a constant pace puts the car
        // halfway to the end point at x = 7.
        Frames(175);
        Near(new Vector3(3.5f, 0, 0), car.transform.position, 0.1f);
        Frames(175);
        Near(new Vector3(7, 0, 0), car.transform.position);
    }

    [Fact]
    public void BrumBrumScene01DrivesFifteenSecondsDimsTheLightsAndIsDestroyed()
    {
        Make("EndPoint", 150, 0, 0);
        LightShafts light1 = Make("CarLight1", 0, 0, 0).AddComponent<LightShafts>();
        LightShafts light2 = Make("CarLight2", 0, 0, 0).AddComponent<LightShafts>();
        BrumBrumScene01 car = Make("Auto", 0, 0, 0).AddComponent<BrumBrumScene01>();
        Frames(1);
        car.startCarMovement = true;
        // 250 frames are 5 s. With the end point at x = 150 and a fifteen-second drive, the car
        // covers 10 units a second, so it is at x = 50 while light1 is still at 1.
        Frames(250);
        Near(new Vector3(50, 0, 0), car.transform.position, 0.5f);
        Assert.Equal(1, light1.m_Brightness);
        // At 550 frames (11 s) both lights have dimmed below 1 and the car still exists. By 750
        // frames (15 s) it has been destroyed.
        Frames(300);
        Assert.True(light1.m_Brightness < 1 && light2.m_Brightness < 1);
        Assert.NotNull(Find("Auto"));
        Frames(200);
        Assert.Null(Find("Auto"));
    }

    [Fact]
    public void BubbleCirculationPushesAcrossThenPullsOrPushesAway()
    {
        GameObject focus = Make("BubbleFocus", 0, 0, 10);
        // Builds a bubble circling the focus at z = 10 with the given gravitational force: 1 is
        // expected to pull and −1 to push.
        Func<float, GameObject> circulating = gravity =>
        {
            GameObject bubble = Make("Bubble", 0, 0, 0);
            bubble.AddComponent<Rigidbody>();
            BubbleCirculation circulation = bubble.AddComponent<BubbleCirculation>();
            circulation.focusBubble = focus;
            circulation.gravitationalForce = gravity;
            return bubble;
        };
        GameObject pulled = circulating(1), pushed = circulating(-1);
        // One frame is enough: the pulled bubble moves toward positive x and y and toward the
        // focus in z, while the pushed one moves away in z.
        Frames(1);
        Assert.True(pulled.transform.position.x > 0 && pulled.transform.position.y > 0);
        Assert.True(pulled.transform.position.z > 0);
        Assert.True(pushed.transform.position.z < 0);
    }

    [Fact]
    public void BubbleFocusMovementPushesForwardOnceStarted()
    {
        GameObject focus = Make("BubbleFocus", 0, 0, 0);
        focus.AddComponent<Rigidbody>();
        BubbleFocusMovement movement = focus.AddComponent<BubbleFocusMovement>();
        // Without movementStarted the focus stays at z = 0. One second after it is set, the focus
        // has passed z = 0.4.
        Frames(10);
        Assert.Equal(0, focus.transform.position.z);
        movement.movementStarted = true;
        Frames(50);
        Assert.True(focus.transform.position.z > 0.4f);
    }

    [Theory]
    [InlineData("BubbleFollowPath05", "DurschsKaffee", 11, true)]
    [InlineData("BubbleMoveScene06", "BubblePath06", 48, false)]
    [InlineData("CameraFollowPath", "CameraPath", 40, true)]
    public void PathFollowersTravelTheirPathInTheirTime(string follower, string pathName, int seconds, bool eased)
    {
        // Every row uses the same three nodes, with two segments of 10 and a path length of 20.
        iTweenPath path = Make(pathName, 0, 0, 0).AddComponent<iTweenPath>();
        path.pathName = pathName;
        path.nodes = new Vector3[] { Vector3.zero, new Vector3(10, 0, 0), new Vector3(10, 10, 0) };
        GameObject traveller = Make("Traveller", 0, 0, 0);
        traveller.AddComponent(follower);
        // The first frame lets the follower start its move, so the quarter-time wait is measured
        // from there.
        Frames(1);
        Until(Time.time + seconds / 4f);
        // Linear: a quarter of the time covers 20 × 0.25 = 5. Eased: t = (1 − cos(π/4)) / 2 ≈
        // 0.146, so 20 × 0.146 ≈ 2.93. Both points lie on the first segment, along x.
        float covered = eased ? 20 * (1 - Mathf.Cos(System.MathF.PI / 4)) / 2 : 5;
        Near(new Vector3(covered, 0, 0), traveller.transform.position);
        // Once the full time has passed, iTween.Update leaves the position on the last node and
        // disables itself, so the traveller rests at (10, 10, 0).
        Until(seconds + 1);
        Near(new Vector3(10, 10, 0), traveller.transform.position, 0.001f);
    }

    [Fact]
    public void BubbleSpawnerFillsAGridWithRandomWobblingCopies()
    {
        GameObject bubble = Make("Bubble", 0, 0, 50);
        bubble.AddComponent<MeshFilter>().mesh = Placeholder();
        // The prototype's renderer is off, yet every copy must be visible, so the spawner has to
        // turn rendering on for its copies.
        bubble.AddComponent<Renderer>().enabled = false;
        bubble.AddComponent<Wobbel>();
        BubbleSpawner spawner = Make("BubbleSpawner", 0, 0, 0).AddComponent<BubbleSpawner>();
        spawner.bubblePrototyp = bubble;
        Frames(1);
        // Copies are found as the spawner's children. There must be eight, inside a 2-unit square
        // around the origin, with scales from 0.05 to 1.05, and all heights and all scales
        // different.
        List<Transform> copies = spawner.transform.Cast<Transform>().ToList();
        Assert.Equal(8, copies.Count);
        Assert.All(copies, copy =>
        {
            Assert.True(copy.renderer.enabled);
            Assert.True(copy.GetComponent<Wobbel>().randomDeformation);
            Assert.False(copy.GetComponent<Wobbel>().waveDeformation);
            Assert.InRange(copy.position.x, -1.5f, 0.5f);
            Assert.InRange(copy.position.z, -1.5f, 0.5f);
            Assert.InRange(copy.localScale.x, 0.05f, 1.05f);
        });
        Assert.Equal(8, copies.Select(c => c.position.y).Distinct().Count());
        Assert.Equal(8, copies.Select(c => c.localScale.x).Distinct().Count());
    }

    [Fact]
    public void CameraOrbitTurnsAroundThePivot()
    {
        CameraOrbit orbit = Make("Main Camera", 10, 0, 0).AddComponent<CameraOrbit>();
        orbit.pivotObject = Make("BubbleFocus", 0, 0, 0);
        Frames(50);
        // Over one second the camera keeps distance 10 from the pivot and turns 2°, which at
        // radius 10 gives z = −10 sin 2° ≈ −0.349.
        Assert.Equal(10, orbit.transform.position.magnitude, 3);
        Assert.Equal(-10 * Mathf.Sin(2 * System.MathF.PI / 180), orbit.transform.position.z, 3);
    }

    [Fact]
    public void CameraSmoothFollowClosesOnItsTargetOnlyWhenItHasOne()
    {
        CameraSmoothFollow follow = Make("Main Camera", -30, 20, 0).AddComponent<CameraSmoothFollow>();
        // With no target, twenty frames leave the camera where it is. Once a target at the origin
        // is set, the camera settles at (−10, 5, 0) and looks along (10, −5, 0) normalised, toward
        // the target.
        Frames(20);
        Near(new Vector3(-30, 20, 0), follow.transform.position, 0.001f);
        follow.target = Make("Auto", 0, 0, 0).transform;
        Frames(500);
        Near(new Vector3(-10, 5, 0), follow.transform.position);
        Near(Vector3.Normalize(new Vector3(10, -5, 0)), follow.transform.rotation * Vector3.forward);
    }

    [Fact]
    public void CubemapRendererPutsTheCameraOnThePositionUnrotated()
    {
        GameObject cam = Make("CubemapCamera", 5, 5, 5);
        cam.AddComponent<Camera>();
        // The camera starts turned 40° about y, so the test shows that the renderer clears the
        // rotation and does not only move the camera.
        cam.transform.rotation = Quaternion.AngleAxis(40, Vector3.up);
        CubemapRenderer cubemap = Make("BubbleFocus", 1, 2, 3).AddComponent<CubemapRenderer>();
        cubemap.cam = cam;
        cubemap.renderFromPosition = cubemap.transform;
        cubemap.cubemap = new Cubemap();
        Frames(1);
        Near(new Vector3(1, 2, 3), cam.transform.position);
        Near(Vector3.zero, cam.transform.eulerAngles);
    }

    [Fact]
    public void FastForwardRunsTenTimesAsFastWhileTheRightArrowIsHeld()
    {
        GameObject music = Make("Music", 0, 0, 0);
        AudioSource source = music.AddComponent<AudioSource>();
        music.AddComponent<FastForward>();
        // Holding the right arrow must raise both the music pitch and the frame's deltaTime
        // tenfold, from 0.02 s to 0.2 s. Releasing it restores both.
        Player.keys.Add(KeyCode.RightArrow);
        Frames(2);
        Assert.Equal(10, source.pitch);
        Assert.Equal(0.2f, Time.deltaTime, 4);
        Player.keys.Clear();
        Frames(2);
        Assert.Equal(1, source.pitch);
        Assert.Equal(0.02f, Time.deltaTime, 4);
    }

    [Fact]
    public void IntroTextMoveMovesTheGroupLeftAndTheTitleRight()
    {
        GameObject group = Make("Groupname", 0, 0, 0);
        group.AddComponent<IntroTextMove>();
        // The title gets no component of its own: IntroTextMove on the group must move the object
        // named Nightscape as well, to −20 and +10 after one second.
        GameObject title = Make("Nightscape", 0, 0, 0);
        Frames(50);
        Assert.Equal(-20, group.transform.position.x, 2);
        Assert.Equal(10, title.transform.position.x, 2);
    }

    /// <summary>
    /// Each screen test needs a Music object with an AudioSource. The renderer's material is
    /// returned so that _Glow can be read.
    /// </summary>
    static Material Screen<T>(string name) where T : Component, new()
    {
        Make("Music", 0, 0, 0).AddComponent<AudioSource>();
        GameObject screen = Make(name, 0, 0, 0);
        screen.AddComponent<T>();
        return screen.AddComponent<Renderer>().material;
    }

    [Fact]
    public void MusicFFTGlowsWithTheMelodyBandAndFallsBack()
    {
        Material glow = Screen<MusicFFT>("CompoScreen");
        // Band 5 alone leaves _Glow at 0, and band 60 at 0.5 drives it to 0.5. Once that band
        // drops to 0, the glow falls off gradually, below half its first falling value after 40
        // frames but not yet to 0.01.
        Player.spectrum[5] = 1;
        Frames(10);
        Assert.Equal(0, glow.GetFloat("_Glow"));
        Player.spectrum[60] = 0.5f;
        Frames(10);
        Assert.Equal(0.5f, glow.GetFloat("_Glow"), 3);
        Player.spectrum[60] = 0;
        Frames(1);
        float falling = glow.GetFloat("_Glow");
        Assert.InRange(falling, 0.01f, 0.499f);
        Frames(40);
        Assert.InRange(glow.GetFloat("_Glow"), 0.01f, falling / 2);
    }

    [Fact]
    public void MusicFFTTestGlowsInRandomStepsAndGoesDarkWhenQuiet()
    {
        Material glow = Screen<MusicFFT_test>("screen");
        Player.spectrum[60] = 0.5f;
        Frames(100);
        // Multiplying by 10 and checking for a whole number shows the glow moves in steps of 0.1,
        // here between 0.3 and 6.
        float steps = glow.GetFloat("_Glow") * 10;
        Assert.InRange(steps, 3, 60);
        Assert.Equal(Math.Round(steps), steps, 3);
        Player.spectrum[60] = 0;
        Frames(1);
        Assert.Equal(0, glow.GetFloat("_Glow"));
    }

    [Fact]
    public void MusicFollowsTheMainCamera()
    {
        Make("Main Camera", 1, 2, 3).AddComponent<Camera>();
        GameObject music = Make("Music", 0, 0, 0);
        music.AddComponent<MusicFollowsCamera>();
        Frames(1);
        Near(new Vector3(1, 2, 3), music.transform.position);
    }

    [Fact]
    public void MusicTimeStartsTheMusicAt142Seconds()
    {
        GameObject music = Make("Music", 0, 0, 0);
        AudioSource source = music.AddComponent<AudioSource>();
        music.AddComponent<MusicTime>();
        Frames(1);
        // One frame after start, the music's playback position must be 142 seconds.
        Assert.Equal(142, source.time);
    }

    [Fact]
    public void PaulasArmsStartTurnedBackAndSwingUpWhileStarted()
    {
        // Makes the named pivot at the origin and the arm one unit above it, turned 270° about y.
        Func<string, string, GameObject> arm = (name, pivot) =>
        {
            Make(pivot, 0, 0, 0);
            GameObject o = Make(name, 0, 1, 0);
            o.transform.rotation = Quaternion.AngleAxis(270, Vector3.up);
            return o;
        };
        GameObject upper = arm("oberarm", "OArmRotateAroundME"), lower = arm("unterarm", "UArmRotateAroundME");
        PaulasOberarm oberarm = upper.AddComponent<PaulasOberarm>();
        PaulasUnterarm unterarm = lower.AddComponent<PaulasUnterarm>();
        Frames(10);
        // Before they are started, the arms settle at z angles 345 and 330. Ten seconds after
        // starting, both are within half a degree of 360.
        Assert.Equal(345, upper.transform.eulerAngles.z, 2);
        Assert.Equal(330, lower.transform.eulerAngles.z, 2);
        oberarm.StartOberarmMovement = unterarm.StartUnterarmMovement = true;
        Frames(500);
        Assert.InRange(upper.transform.eulerAngles.z, 359.5f, 360);
        Assert.InRange(lower.transform.eulerAngles.z, 359.5f, 360);
    }

    [Fact]
    public void RotateAttentionWhoreTurnsTwentyDegreesASecond()
    {
        GameObject o = Make("Attention", 0, 0, 0);
        o.AddComponent<RotateAttentionWhore>();
        Frames(50);
        // Fifty frames turn the object 20° about z, a rate of 20° per second.
        Assert.Equal(20, o.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void SmoothRandomVariesSmoothlyWithTime()
    {
        // Samples one frame apart must differ, but by less than 0.01, and x and y must differ from
        // each other. Over 500 frames (10 s) the single value moves by less than 0.05.
        Frames(100);
        Vector3 before = SmoothRandom.GetVector3(1);
        float slow = SmoothRandom.Get(1);
        Frames(1);
        Vector3 after = SmoothRandom.GetVector3(1);
        Assert.NotEqual(before, after);
        Assert.True(Vector3.Distance(before, after) < 0.01f);
        Assert.NotEqual(before.x, before.y);
        Frames(500);
        Assert.NotEqual(slow, SmoothRandom.Get(1));
        Assert.InRange(SmoothRandom.Get(1) - slow, -0.05f, 0.05f);
    }

    [Fact]
    public void SternschnuppeFliesToItsEndAfterTheDelayAndIsDestroyed()
    {
        Make("End", 10, 0, 0);
        Sternschnuppe_move star = Make("Star", 0, 0, 0).AddComponent<Sternschnuppe_move>();
        star.endpoint = "End";
        star.duration = 2;
        star.startTime = 1;
        // Nothing moves before startTime = 1. At 2.02 s, about halfway through the 2 s flight to x
        // = 10, the star is near x = 5. Once start plus duration (3 s) has passed, it has been
        // destroyed.
        Until(1);
        Near(Vector3.zero, star.transform.position);
        Until(2.02f);
        Near(new Vector3(5, 0, 0), star.transform.position, 0.15f);
        Until(3.1f);
        Assert.Null(Find("Star"));
    }

    [Fact]
    public void TextHoverRisesOnlyWhileTheCarIsNear()
    {
        GameObject text = Make("Text", 0, 0, 0);
        text.AddComponent<Rigidbody>();
        text.AddComponent<TextHover>();
        Frames(10);
        // The text stays at y = 0 with no car and with the car 40 units away, but begins to rise
        // once the car is 20 units away.
        Assert.Equal(0, text.transform.position.y);
        GameObject car = Make("Auto", 40, 0, 0);
        Frames(10);
        Assert.Equal(0, text.transform.position.y);
        car.transform.position = new Vector3(20, 0, 0);
        Frames(10);
        Assert.True(text.transform.position.y > 0);
    }

    [Fact]
    public void WobbelRebuildsTheMeshWithNoiseOrWavesAsEnabled()
    {
        GameObject bubble = Make("Bubble", 0, 0, 0);
        MeshFilter filter = bubble.AddComponent<MeshFilter>();
        filter.mesh = Placeholder();
        Wobbel wobbel = bubble.AddComponent<Wobbel>();
        // With noise on at scale 0.2, the vertices change every frame. With noise off they return
        // to the placeholder's, waves make them change again, and a wave scale of 0 brings them
        // back within 0.001.
        wobbel.SetRandScale(0.2f);
        Vector3[] first = Placeholder().vertices;
        Frames(1);
        Vector3[] noisy = filter.mesh.vertices;
        Assert.NotEqual(first, noisy);
        Frames(1);
        Assert.NotEqual(noisy, filter.mesh.vertices);
        wobbel.EnableRandom(false);
        Frames(1);
        Assert.Equal(first, filter.mesh.vertices);
        wobbel.EnableWaves(true);
        Frames(1);
        Vector3[] waves = filter.mesh.vertices;
        Frames(1);
        Assert.NotEqual(waves, filter.mesh.vertices);
        wobbel.SetWaveScale(0);
        Frames(1);
        for (int i = 0; i < first.Length; i++)
        {
            Near(first[i], filter.mesh.vertices[i], 0.001f);
        }
    }
}
