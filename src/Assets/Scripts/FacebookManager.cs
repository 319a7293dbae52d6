/*
 * Reports a failed level as a level_failed app event carrying the level number.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
    public static void LogLevelFailed(int level)
    {
        FB.LogAppEvent("level_failed", null, new Dictionary<string, object> { { "level", level } });
    }
}
