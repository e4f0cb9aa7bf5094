// Stand-in for the Simple Android Notifications plug-in's enums; no notification is posted here.
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
    }

    public enum NotificationExecuteMode
    {
    }
}
