// Stand-in for the Facebook SDK for Unity, an analytics service that can't be had here: nothing is sent.
// Each logged app event is kept in loggedEvents, for the engine's part to read back.
using System.Collections.Generic;

namespace Facebook.Unity;

public static class FB
{
    public static readonly List<(string logEvent, Dictionary<string, object> parameters)> loggedEvents = new();

    /// <summary>
    /// valueToSum is dropped here; the SDK sends it.
    /// </summary>
    public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
    {
        loggedEvents.Add((logEvent, parameters));
    }
}
