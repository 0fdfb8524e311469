using UnityEngine;
using Xunit;

// The engine's world is one for the whole program, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty world with the player's levels registered.
public abstract class World
{
    protected World()
    {
        Levels.Register();
        Player.Reset();
    }

    protected static void Load(string level)
    {
        Application.LoadLevelAsync(level);
        Player.Step();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Player.Step();
        }
    }

    protected static void Until(float time)
    {
        while (Time.time < time)
        {
            Player.Step();
        }
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.05f)
    {
        Assert.True(Vector3.Distance(expected, actual) < tolerance,
            string.Format("expected ({0}, {1}, {2}), got ({3}, {4}, {5})", expected.x, expected.y, expected.z, actual.x, actual.y, actual.z));
    }
}
