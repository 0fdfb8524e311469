/*
 * Loads the player's levels by name and steps the frame loop to just before and just after the
 * times at which a level's controller should act. Around each switch it checks flags, objects and
 * the next level's controller. Times come in pairs a fraction of a second apart, such as 31.9 and
 * 32.1, which places each event inside that window. The last tests cover the fading load, which
 * keeps the same music object, and a level that plays Scene01 into a render texture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The player's levels, their sub-scenes at their times, and the loads between them.
public class LevelTests : World
{
    [Fact]
    public void Scene01PlaysItsSubScenesThenFadesToScene02()
    {
        // The cursor is shown first so that the later assert proves Scene01 hides it.
        UnityEngine.Screen.showCursor = true;
        Load("Scene01");
        // The intro text lasts until 32 s and the car starts by 37.1 s. The arms move from before
        // 53.6 s to before 57.4 s, when bubble emission is on, and Scene02 replaces Scene01
        // between 59.3 and 60 s.
        Until(31.9f);
        Assert.False(UnityEngine.Screen.showCursor);
        Assert.NotNull(Find("Groupname"));
        Until(32.1f);
        Assert.Null(Find("Groupname"));
        Assert.Null(Find("Nightscape"));
        Until(37.1f);
        Assert.True(Find("Auto").GetComponent<BrumBrumScene01>().startCarMovement);
        Until(53.6f);
        Assert.True(Find("oberarm").GetComponent<PaulasOberarm>().StartOberarmMovement);
        Assert.True(Find("unterarm").GetComponent<PaulasUnterarm>().StartUnterarmMovement);
        Until(57.4f);
        Assert.False(Find("oberarm").GetComponent<PaulasOberarm>().StartOberarmMovement);
        Assert.False(Find("unterarm").GetComponent<PaulasUnterarm>().StartUnterarmMovement);
        Assert.True(Find("BubbleSpawner").GetComponent<ParticleSystem>().enableEmission);
        Until(59.3f);
        Assert.Null(Find("Scene02Controller"));
        Until(60);
        Assert.NotNull(Find("Scene02Controller"));
        Assert.Null(Find("Scene01Controller"));
    }

    [Fact]
    public void Scene02StartsTheFocusThenTurnsTheBubblesAway()
    {
        Load("Scene02");
        Frames(1);
        Assert.True(Find("BubbleFocus").GetComponent<BubbleFocusMovement>().movementStarted);
        Until(9.9f);
        // All eight spawned bubbles pull with force 1 until 10 s and push with −1 afterwards.
        // Scene05's controller appears by 16 s.
        Assert.Equal(Enumerable.Repeat(1f, 8), Forces());
        Until(10.1f);
        Assert.Equal(Enumerable.Repeat(-1f, 8), Forces());
        Until(16);
        Assert.NotNull(Find("Scene05Controler"));
    }

    /// <summary>
    /// Reads the gravitational force of each child bubble of the spawner, in child order.
    /// </summary>
    static float[] Forces()
    {
        return Find("BubbleSpawner").transform.Cast<Transform>().Select(b => b.GetComponent<BubbleCirculation>().gravitationalForce).ToArray();
    }

    [Fact]
    public void Scene05StartsTheCarAndTheBubbleAtNineSeconds()
    {
        Load("Scene05");
        // The car and the bubble both start between 8.9 and 9.1 s.
        Until(8.9f);
        Assert.False(Find("Auto").GetComponent<BrumBrum>().startCarMovement);
        Until(9.1f);
        Assert.True(Find("Auto").GetComponent<BrumBrum>().startCarMovement);
        Assert.True(Find("Bubble").GetComponent<AutoForceOnBubble>().startMovement);
        Until(16.2f);
        Assert.NotNull(Find("Scene06Controller"));
    }

    [Fact]
    public void Scene06LastsFortySevenAndAHalfSeconds()
    {
        Load("Scene06");
        Until(47.5f);
        Assert.Null(Find("Scene07Controller"));
        Until(48.2f);
        Assert.NotNull(Find("Scene07Controller"));
    }

    [Fact]
    public void Scene07MovesTheBubbleOutsideInsideAndToTheScreen()
    {
        Load("Scene07");
        Frames(1);
        Wobbel bubble = Find("BlubbelBlase").GetComponent<Wobbel>();
        Renderer screen = Find("screen").renderer;
        Assert.False(screen.enabled);
        Assert.False(bubble.waveDeformation);
        Until(15.1f);
        // By 15.1 s the bubble is at (0, 0, 10) with noise off and waves on, and wave scale
        // reaches 0.15 by 17.1 s. Near 59 s the screen turns on while CompoScreen and the waves
        // turn off. The player quits between 77.9 and 79.5 s.
        Near(new Vector3(0, 0, 10), bubble.transform.position, 0.1f);
        Assert.True(bubble.waveDeformation);
        Assert.False(bubble.randomDeformation);
        Until(17.1f);
        Assert.Equal(0.15f, bubble.waveScale);
        Until(58.9f);
        Near(new Vector3(0, 2, 20), bubble.transform.position);
        Assert.False(screen.enabled);
        Until(59.1f);
        Assert.True(screen.enabled);
        Assert.False(Find("CompoScreen").renderer.enabled);
        Assert.False(bubble.waveDeformation);
        Until(77.9f);
        Near(new Vector3(0, 5, 20), bubble.transform.position);
        Assert.False(Player.quit);
        Until(79.5f);
        Assert.True(Player.quit);
    }

    [Fact]
    public void TheWholeDemoRunsFromScene01ToScene08sQuit()
    {
        Load("Scene01");
        // The 300 s cap ends the loop if the demo never quits, and the assert then fails. A full
        // run ends between 215 and 222 s.
        while (!Player.quit && Time.time < 300)
        {
            Player.Step();
        }
        Assert.True(Player.quit);
        Assert.InRange(Time.time, 215, 222);
    }

    [Fact]
    public void LevelLoadFadeFadesInLoadsFadesOutAndKeepsTheMusic()
    {
        Load("Scene06");
        GameObject music = Find("Music");
        music.GetComponent<LevelLoadFade>().FadeAndLoadLevel("Scene05", 0.5f);
        GUITexture fade = Find("Fade").guiTexture;
        Texture black = fade.texture;
        // Twelve frames are 0.24 s into the 0.5 s fade, so alpha is midway and the old level
        // remains. By 28 frames the new level has loaded, and by 58 the fade object is gone and
        // its black texture is destroyed, so it tests false.
        Frames(12);
        Assert.InRange(fade.color.a, 0.3f, 0.7f);
        Assert.NotNull(Find("Scene06Controller"));
        Frames(16);
        Assert.Null(Find("Scene06Controller"));
        Assert.NotNull(Find("Scene05Controler"));
        Assert.InRange(fade.color.a, 0.5f, 1);
        Frames(30);
        Assert.Null(Find("Fade"));
        Assert.False(black);
        // The same Music object must survive the load, and a second fade from a freshly added
        // component must also complete.
        Assert.Same(music, Find("Music"));
        Find("Scene05Controler").AddComponent<LevelLoadFade>().FadeAndLoadLevel("Scene06", 0.5f);
        Frames(60);
        Assert.NotNull(Find("Scene06Controller"));
        Assert.Null(Find("Fade"));
    }

    [Fact]
    public void SceneLoadScriptPlaysScene01IntoItsTexture()
    {
        Load("Screen");
        Renderer screen = Find("Screen").renderer;
        Frames(1);
        // The screen is black on the first frame, then white once Scene01's main camera renders
        // into the script's texture with its listener and music disabled.
        Assert.Equal(Color.black, screen.material.color);
        Assert.NotNull(Find("Scene01Controller"));
        Frames(2);
        Assert.Same(Find("Screen").GetComponent<SceneLoadScript>().targetTexture, Camera.main.targetTexture);
        Assert.False(Find("Main Camera").GetComponent<AudioListener>().enabled);
        Assert.False(Find("Music").audio.enabled);
        Assert.Equal(Color.white, screen.material.color);
    }
}
