/*
 * Schedules Android local notifications when the app goes to the background and cancels them all
 * when it returns, so reminders only fire while the game is not in use. The free-gift reminder
 * relies on TimeServor.timeStampActual, where 0 means the server time has not arrived yet, and on
 * the PlayerPrefs keys "lastFreeGift" and "delayBeforeNextFreeGift". Re-engagement reminders are
 * scheduled on every pause, whether or not the gift reminder was.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Assets.SimpleAndroidNotifications
{
    public class NotifPushGestion : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            // Clears reminders left pending from an earlier session so none fire during play.
            NotificationManager.CancelAll();
            // The object must outlive scene loads, otherwise the pause callback would stop
            // arriving after the first scene change.
            DontDestroyOnLoad(gameObject);
        }

        void OnApplicationPause(bool pause)
        {
            if (pause == true)
            {
                // Without a server timestamp the remaining time cannot be computed, so only the
                // re-engagement reminders are scheduled.
                if (TimeServor.timeStampActual != 0)
                {
                    int LastFreeGift = PlayerPrefs.GetInt("lastFreeGift", 0);
                    int DelayBeforenextGift = PlayerPrefs.GetInt("delayBeforeNextFreeGift", 0);
                    int nextGiftTime = LastFreeGift + DelayBeforenextGift;
                    // Example: lastFreeGift 1000 and delay 3600 give 4600; with a current time of
                    // 2000 the reminder fires in 2600 seconds.
                    int giftFreeRemainingTime = (int)(nextGiftTime - TimeServor.timeStampActual);
                    // The gift is already available, so instead of an immediate reminder one is
                    // sent after 30 minutes.
                    if (giftFreeRemainingTime <= 0)
                    {
                        if (Application.systemLanguage == SystemLanguage.French)
                            NotificationManager.SendWithAppIcon(TimeSpan.FromMinutes(30), "Climber Square", "Ton cadeau est prêt ! Viens le prendre ! ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                        else
                            NotificationManager.SendWithAppIcon(TimeSpan.FromMinutes(30), "Climber Square", "Your gift is ready! Come get it! ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                    }
                    else
                    {
                        if (Application.systemLanguage == SystemLanguage.French)
                            NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(giftFreeRemainingTime), "Climber Square", "Ton cadeau est prêt ! Viens le prendre ! ;)",
                               new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                        else
                            NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(giftFreeRemainingTime), "Climber Square", "Your gift is ready! Come get it! ;)",
                               new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                    }
                }

                // Reminders at 5, 10 and 15 days are scheduled each time; resuming cancels them,
                // so they are scheduled again from the next pause.
                if (Application.systemLanguage == SystemLanguage.French)
                {
                    NotificationManager.SendWithAppIcon(TimeSpan.FromDays(5), "Climber Square", "Ça fait longtemps, pourquoi pas tenter de battre ton record ? ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                    NotificationManager.SendWithAppIcon(TimeSpan.FromDays(10), "Climber Square", "Ça fait longtemps, pourquoi pas tenter de battre ton record ? ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                    NotificationManager.SendWithAppIcon(TimeSpan.FromDays(15), "Climber Square", "Ça fait longtemps, pourquoi pas tenter de battre ton record ? ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                }
                else
                {
                    NotificationManager.SendWithAppIcon(TimeSpan.FromDays(5), "Climber Square", "It's been a while, what about beating your best score? ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                    NotificationManager.SendWithAppIcon(TimeSpan.FromDays(10), "Climber Square", "It's been a while, what about beating your best score? ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                    NotificationManager.SendWithAppIcon(TimeSpan.FromDays(15), "Climber Square", "It's been a while, what about beating your best score? ;)",
                                new Color(0, 0.6f, 1), NotificationIcon.Pushcustomsexe);
                }

            }
            else
            {
                // Resuming cancels every pending notification, including the gift reminder, even
                // if it has not fired yet.
                NotificationManager.CancelAll();
            }
        }


    }
}
