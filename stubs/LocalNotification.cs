// Stand-in for the local notification plug-in: keeps each scheduled reminder by id and prints it;
// there is no device here to show it.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification {
    public enum NotificationExecuteMode { Inexact }

    // Delay in seconds of each scheduled reminder, by id.
    public static readonly Dictionary<int, long> scheduled = new Dictionary<int, long>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode) {
        scheduled[id] = delay;
        Debug.Log("Notification " + id + " in " + delay + " s: " + title + " " + message);
    }

    public static void CancelNotification(int id) => scheduled.Remove(id);
}
