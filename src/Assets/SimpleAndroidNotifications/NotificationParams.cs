/*
 * Plain settings object for one Android notification: id, delay, texts, sound, vibration, light
 * timing and color, icons, execute mode and callback data. Sound, vibration and light default to
 * on, with a 1000, 1000 vibration pattern, 3000 ms light phases and green.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;

        public bool Sound = true;
        public bool Vibrate = true;
        public int[] Vibration = {1000, 1000}; // off, on, off, on ...
        public bool Light = true;
        public int LightOnMs = 3000;
        public int LightOffMs = 3000;
        public Color LightColor = Color.green;

        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;

        public NotificationExecuteMode ExecuteMode;
        public string CallbackData;
    }
}
