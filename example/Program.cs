// The start: plays the Unity engine's part for the game's scripts. The optional argument is the saved level.
using System;
using System.Globalization;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

Host host = new Host(args.Length > 0 ? int.Parse(args[0]) : null);
string line;
// Reads one command per line until input ends, and prints what each command returns.
while ((line = Console.ReadLine()) != null)
    Console.WriteLine(host.Run(line));

// the scene: the wrench with its holder and the ball sensor, set as the inspector would, and the frames that play it
public class Host
{
    public readonly GameObject wrenchHolder = new(), wrenchObject = new(), sensorObject = new();
    public readonly wrenchControlRightLeft wrench;
    public readonly senseSpareBalls sensor;
    bool held;
    /// <summary>
    /// FB.loggedEvents is static and shared, so starting at its current count hides events logged
    /// before this Host existed.
    /// </summary>
    int eventsShown = FB.loggedEvents.Count;

    public Host(int? savedLevel)
    {
        Screen.width = 1080;
        Time.deltaTime = 1f / 60;
        // The saved level is stored under "level" before any component is added or sent Start.
        if (savedLevel != null)
            PlayerPrefs.SetInt("level", savedLevel.Value);
        wrench = wrenchObject.AddComponent<wrenchControlRightLeft>();
        wrench.wrenchHolder = wrenchHolder;
        wrench.rotSpeed = 3;
        sensor = sensorObject.AddComponent<senseSpareBalls>();
        // Host gets the saved level from the first argument, if there is one; int.Parse throws on
        // a word that is not an integer, and with no argument PlayerPrefs is left unset.
        sensor.level = 1;
        // Start is sent only after the inspector-style fields are assigned, so it sees their
        // values.
        Send("Start", null);
    }

    /// <summary>
    /// The wrench object gets each message before the sensor object; an object with no method of
    /// that name ignores it.
    /// </summary>
    void Send(string message, object value)
    {
        wrenchObject.SendMessage(message, value);
        sensorObject.SendMessage(message, value);
    }

    // runs one command; returns the Facebook events it logged, then the state
    public string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Number parses word i with the invariant culture, so "0.5" reads the same in every
        // locale; a missing word throws.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case "press":
                held = true;
                Input.mousePosition = new Vector3(Number(1), 0, 0);
                break;
            case "release":
                held = false;
                break;
            case "frames":
                // Number(1) is parsed again on each pass. After a release, the first frame reports
                // the button as up once, and later frames report neither held nor up.
                for (int i = 0; i < Number(1); i++)
                {
                    Input.SetMouseButton(held);
                    Send("Update", null);
                }
                break;
            case "enter":
            case "exit":
                // A new tagged object at (X, Y) is made for each command, and its Collider is
                // passed to the trigger method.
                GameObject other = new() { tag = words[1] };
                other.transform.position = new Vector3(Number(2), Number(3), 0);
                Send(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.AddComponent<Collider>());
                break;
            default:
                // An empty line also lands here, because FirstOrDefault gives null; nothing is
                // sent to the scripts.
                return "commands: press X, release, frames N, enter TAG X Y, exit TAG X Y";
        }
        // Prints only the events logged since the last command, one line each; a parameter pair
        // prints as "[level, 7]".
        string events = string.Concat(FB.loggedEvents.Skip(eventsShown).Select(e => $"facebook event {e.logEvent} {string.Join(" ", e.parameters)}\n"));
        eventsShown = FB.loggedEvents.Count;
        return events + $"wrench {wrench.targetRotation.z:0.##} snap {wrench.snapRot:0.##} screw {(wrench.jumpMode ? "yes" : "no")}"
            + $" pivot {(wrench.upPivotMode ? "up" : "down")} at {wrench.transform.position} holder {wrenchHolder.transform.localPosition}"
            + $" ball {(sensor.gotAball ? "caught" : "no")} scene {SceneManager.loadedScene?.ToString() ?? "none"}";
    }
}
