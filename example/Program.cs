/*
 * Drives one match from console lines. It sets where saved data goes and how engine and ad
 * messages print, reads the mode flags and has Scenes.StartMatch build and start the match. It
 * then turns each input line into a key, button-call or wait command until the input ends. Frames
 * advance only inside StartMatch and on tap and wait, and each wait ends with one status line read
 * from the live scene objects.
 */
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one match from the terminal. Commands, one a line, until the input ends:
///   press KEY | release KEY | tap KEY   a key by its KeyCode name (LeftArrow, Space, A, ...)
///   call OBJECT METHOD [NUMBER]         a button's method on the named object; prints what it returns
///   wait N                              N frames of 1/60 s, then one status line
/// Flags: --training, --team, --test-skill.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Create makes the local data folder if it is missing, so saved coins carry over from one
        // run to the next.
        Engine.prefsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "fighting-game", "PlayerPrefs.txt");
        Engine.Reported += message => Console.WriteLine("[" + message + "]");
        AdService.Reported += message => Console.WriteLine("[ad: " + message + "]");
        // A flag counts wherever it appears among the arguments, and an unknown argument is
        // ignored.
        Scenes.isTrainingMode = Array.IndexOf(args, "--training") >= 0;
        Scenes.isTeamBattle = Array.IndexOf(args, "--team") >= 0;
        Scenes.isTestSkillMode = Array.IndexOf(args, "--test-skill") >= 0;
        // The flags must be set before this call, because building the match copies them into the
        // spawner.
        Scenes.StartMatch();
        Status();
        string line;
        // ReadLine returns null only at the end of input, which ends the program.
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets words be split by any number of spaces, and a blank line
            // gives an empty array, which Run skips.
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // A method called through reflection throws a TargetInvocationException that wraps
                // the real error, so the inner message is printed when there is one; a bad command
                // only prints and the loop goes on.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "press":
                Engine.Press(Key(words[1]));
                break;
            case "release":
                Engine.Release(Key(words[1]));
                break;
            // The key is held for exactly one frame, then released, and one more frame runs so the
            // release is seen before the next command.
            case "tap":
                Engine.Press(Key(words[1]));
                Engine.RunFrames(1);
                Engine.Release(Key(words[1]));
                Engine.RunFrames(1);
                break;
            case "call":
                // The number is optional; a missing object or method name throws
                // IndexOutOfRangeException, and a non-numeric number throws FormatException, both
                // printed by Main.
                Call(words[1], words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
                break;
            case "wait":
                Engine.RunFrames(int.Parse(words[1]));
                Status();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static KeyCode Key(string name)
    {
        // Matching ignores case, so "space" and "Space" give the same key.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    // Calls the method on the first script of the named object that has it, as a UI button does.
    static void Call(string objectName, string methodName, object argument)
    {
        GameObject go = GameObject.Find(objectName);
        if (go == null)
        {
            throw new ArgumentException("no object named " + objectName);
        }
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
            if (method != null)
            {
                // With no number the method is invoked with no parameters; with one, it must take
                // exactly one int.
                object result = method.Invoke(b, argument == null ? null : new[] { argument });
                if (method.ReturnType != typeof(void))
                {
                    Console.WriteLine(result);
                }
                // Only the first script with a matching method runs, even if later scripts on the
                // same object have one too.
                return;
            }
        }
        throw new ArgumentException(objectName + " has no method " + methodName);
    }

    static void Status()
    {
        // A dash stands in for the state while no GameController exists.
        string status = "state " + (GameController.Instance != null ? GameController.Instance.GSM.gameState.ToString() : "-");
        if (PlayerSpawner.instance != null)
        {
            // Each fighter shows name, position to two decimals, controller state, animation state
            // and raw health.
            foreach (PlayerController p in PlayerSpawner.instance.characterHolder.players)
            {
                if (p != null)
                {
                    status += " | " + p.name + " x " + p.transform.position.x.ToString("0.00") + " y " + p.transform.position.y.ToString("0.00")
                        + " " + p.currentState + " " + p.GetComponent<Animator>().currentState + " health " + p.health;
                }
            }
            GameController game = GameController.Instance;
            status += " | bars " + PlayerHealthBar.instance.slider.value.ToString("0.00") + " " + EnemyHealthBar.instance.slider.value.ToString("0.00") + " | overlays";
            foreach (Image overlay in SkillControlGroup.instance.overlayBtn)
            {
                status += " " + overlay.fillAmount.ToString("0.00");
            }
            status += " | panels";
            // Only the panels that are active are listed, by object name.
            foreach (GameObject panel in new[] { game.infoGroup, game.gameoverPanel, game.pausePanel, game.helpPanel, game.rewardVideoBtn, game.doubleCoinPanel })
            {
                if (panel.activeSelf)
                {
                    status += " " + panel.name;
                }
            }
            // The camera is looked up by the name Scenes gives it.
            status += " | zoom " + GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize.ToString("0.00");
            status += " | result \"" + game.resultText.text + "\" coins \"" + game.coinTxt.text + "\"";
        }
        Console.WriteLine(status + " | saved coins " + DataScript.Instance.GetCoin());
    }
}
