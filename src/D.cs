/*
 * Static logging and assertion helpers that pass messages to Unity's Debug console. Each method
 * carries Conditional attributes, so a call to it is compiled away unless one of the listed
 * symbols is defined where the call is written.
 */
using System.Diagnostics;
using UnityEngine;

public class D
{
    #region debug, quit
    [Conditional("DEBUG_LEVEL_LOG")]
    [Conditional("DEBUG_LEVEL_WARN")]
    [Conditional("DEBUG_LEVEL_ERROR")]
    public static void log(object format, params object[] paramList)
    {
    }

    [Conditional("DEBUG_LEVEL_WARN")]
    [Conditional("DEBUG_LEVEL_ERROR")]
    public static void warn(object format, params object[] paramList)
    {
        // A string format is expanded with paramList through string.Format, so its braces must
        // match the arguments or a FormatException is thrown; any other object is logged as it is.
        if (format is string)
        {
            UnityEngine.Debug.LogWarning(string.Format(format as string, paramList));
        }
        else
        {
            UnityEngine.Debug.LogWarning(format);
        }
    }

    [Conditional("DEBUG_LEVEL_ERROR")]
    public static void error(object format, params object[] paramList)
    {
        if (format is string)
        {
            UnityEngine.Debug.LogError(string.Format(format as string, paramList));
        }
        else
        {
            UnityEngine.Debug.LogError(format);
        }
    }

    [Conditional("DEBUG_LEVEL_LOG")]
    [Conditional("UNITY_EDITOR")]
    public static void assert(bool condition)
    {
        // The one-argument form pauses the editor when the assertion fails, while the two-argument
        // form below only logs.
        assert(condition, string.Empty, true);
    }

    [Conditional("DEBUG_LEVEL_LOG")]
    [Conditional("UNITY_EDITOR")]
    public static void assert(bool condition, string assertString)
    {
        assert(condition, assertString, false);
    }

    [Conditional("UNITY_EDITOR")]
    [Conditional("DEBUG_LEVEL_LOG")]
    public static void assert(bool condition, string assertString, bool pauseOnFail)
    {
        if (!condition)
        {
            UnityEngine.Debug.LogError("assert failed! " + assertString);
            if (pauseOnFail)
            {
                // Debug.Break pauses play mode in the editor after the current frame ends.
                UnityEngine.Debug.Break();
            }
        }
    }
    #endregion
}
