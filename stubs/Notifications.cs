// Stand-in for the Simple Android Notifications plug-in (Assets.SimpleAndroidNotifications.NotificationManager): schedules are printed.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            Console.WriteLine("[notification] in " + delay + ": " + title + ": " + message);
        }

        public static void CancelAll()
        {
            Console.WriteLine("[notification] all cancelled");
        }
    }
}
