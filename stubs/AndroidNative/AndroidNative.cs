// Stand-in for the Android native plugin (package check, app start, local notifications, sharing): an offline device that keeps what it was asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AN_PackageCheckResult : SA.Common.Models.Result
{
    public AN_PackageCheckResult(string packageName, bool installed) : base(installed) { this.packageName = packageName; }

    public string packageName { get; private set; }
}

public class AndroidNativeUtility : SA.Common.Pattern.Singleton<AndroidNativeUtility>
{
    static AndroidNativeUtility()
    {
        Host.Resetting += () => { OnPackageCheckResult = null; InstalledPackages.Clear(); LastStartedPackage = null; answers.Clear(); answering = false; };
    }

    public static event Action<AN_PackageCheckResult> OnPackageCheckResult;

    static readonly Queue<AN_PackageCheckResult> answers = new Queue<AN_PackageCheckResult>();
    static bool answering;

    /// <summary>Answers at once from the installed-package list; the device replies one at a time, so a check
    /// asked while a reply is being handled is answered after that reply, not inside it.</summary>
    public void CheckIsPackageInstalled(string packageName)
    {
        answers.Enqueue(new AN_PackageCheckResult(packageName, InstalledPackages.Contains(packageName)));
        if (answering)
            return;
        answering = true;
        try
        {
            while (answers.Count > 0)
            {
                AN_PackageCheckResult result = answers.Dequeue();
                if (OnPackageCheckResult != null)
                    OnPackageCheckResult(result);
            }
        }
        finally { answering = false; }
    }

    public void StartApplication(string packageName) { LastStartedPackage = packageName; }

    // Host side (stand-in only): the device's installed packages (empty unless a test fills it) and the last started one.
    public static readonly List<string> InstalledPackages = new List<string>();
    public static string LastStartedPackage { get; private set; }
}

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
{
    public void CancelAllLocalNotifications() { Scheduled.Clear(); }

    public void ScheduleLocalNotification(string title, string message, int seconds)
    {
        Scheduled.Add(new ScheduledNotification { title = title, message = message, seconds = seconds });
    }

    // Host side (stand-in only): the notifications now scheduled.
    public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

    public struct ScheduledNotification { public string title; public string message; public int seconds; }
}

public static class UM_ShareUtility
{
    static UM_ShareUtility()
    {
        Host.Resetting += () => { LastShareMessage = null; LastShareTexture = null; };
    }

    public static void ShareMedia(string caption, string message) { ShareMedia(caption, message, null); }

    public static void ShareMedia(string caption, string message, Texture2D texture)
    {
        LastShareMessage = message;
        LastShareTexture = texture;
    }

    // Host side (stand-in only): the last share asked for (null if none).
    public static string LastShareMessage { get; private set; }
    public static Texture2D LastShareTexture { get; private set; }
}
