/*
 * On start, clears pending local notifications through the Android notification manager, then
 * queues three reminders due one, three and five days later.
 */
using UnityEngine;
using SA.Common.Pattern;
using UnityEngine.SceneManagement;
public class NativeNotification : MonoBehaviour {

	void Start () {
        // Cancelling first stops each new start from stacking duplicate reminders.
        AndroidNotificationManager.Instance.CancelAllLocalNotifications();

        // Delays are day counts multiplied out to seconds, e.g. 1 * 24 * 60 * 60 = 86400.
        AndroidNotificationManager.Instance.ScheduleLocalNotification("Puppy is missing you", "Today you still not play with the cute puppy!", 1 * 24 * 60 * 60);
        AndroidNotificationManager.Instance.ScheduleLocalNotification("Puppy is missing you", "Puppy is hungry!", 3 * 24 * 60 * 60);
        AndroidNotificationManager.Instance.ScheduleLocalNotification("Puppy is missing you", "Puppy is boring", 5 * 24 * 60 * 60);
    }
}
