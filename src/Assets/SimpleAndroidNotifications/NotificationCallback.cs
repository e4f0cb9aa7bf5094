/*
 * Holds a notification's integer Id and string Data, with no behavior.
 */
namespace Assets.SimpleAndroidNotifications
{
    public class NotificationCallback
    {
        public int Id;
        public string Data;
    }
}
