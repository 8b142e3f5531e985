using System.IO;
using UnityEngine;

/// <summary>
/// Where ScreenShotControl saves its pictures.
/// </summary>
public static class ScreenShotPath
{
    /// <summary>
    /// The Screenshots folder under Application.persistentDataPath, ending in a separator.
    /// </summary>
    public static string persistentDataPath
    {
        get { return Path.Combine(Application.persistentDataPath, "Screenshots") + Path.DirectorySeparatorChar; }
    }
}
