using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does: the first scene's managers, then a match, with a
/// fresh save file and a fixed random sequence. No script may have thrown by the end.
/// </summary>
public abstract class MatchTest : IDisposable
{
    readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected MatchTest()
    {
        Engine.prefsPath = prefsPath;
        Scenes.isTrainingMode = false;
        Scenes.isTeamBattle = false;
        Scenes.isTestSkillMode = false;
        Restart();
    }

    // A new run of the program: the same save file, everything else anew.
    protected static void Restart()
    {
        Engine.Reset();
        AdService.Reset();
        UnityEngine.Random.InitState(1);
    }

    protected void StartMatch()
    {
        Scenes.StartMatch();
    }

    protected static PlayerController[] Fighters { get { return PlayerSpawner.instance.characterHolder.players; } }
    protected static PlayerController Player { get { return Fighters[0]; } }
    protected static PlayerController Enemy { get { return Fighters[Fighters.Length / 2]; } }

    // Stops the computer opponent, for tests of the rules it would otherwise disturb.
    protected static void StopAi()
    {
        foreach (PlayerController p in Fighters)
        {
            if (p.aiController != null)
            {
                p.aiController.enabled = false;
                p.aiController.StopAllCoroutines();
            }
        }
    }

    protected static void Place(PlayerController fighter, float x, string direction)
    {
        fighter.transform.position = new Vector3(x, 1, 0);
        fighter.ForceChangeDirection(direction);
    }

    // An object with a sprite and a box at (x, y), in the scene or as a prefab.
    protected static GameObject Thing(string name, float x, float y, bool isTrigger = true, bool isPrefab = false)
    {
        GameObject go = isPrefab ? Engine.Prefab(name) : new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        go.AddComponent<BoxCollider2D>().isTrigger = isTrigger;
        return go;
    }

    protected static void Wait(float seconds)
    {
        Engine.RunFrames((int)Math.Ceiling(seconds / Engine.frameLength));
    }

    protected static void Tap(KeyCode key)
    {
        Engine.Press(key);
        Engine.RunFrames(1);
        Engine.Release(key);
        Engine.RunFrames(1);
    }

    public virtual void Dispose()
    {
        Assert.Empty(Engine.exceptions);
        Engine.Reset();
        File.Delete(prefsPath);
    }
}
