using UnityEngine;
using SKUnityToolkit.SerializableDictionary;
#if UNITY_IOS
using Unity.Notifications.iOS;
#endif

namespace CalveNor.TwoPlayers.Notifications
{
    public class DummyLocalNotificationsService : ILocalNotificationsService
    {
        public void AskForPermission()
        {

        }

        public void CreateNotification(NotificationDescriptor notificationDescriptor, string title, string text, int delaySeconds)
        {

        }

        public void CancelNotification(int id)
        {
        }

        public void ClearAllNotifications()
        {

        }

        public void CancelAllNotifications()
        {

        }

        public NotificationDescriptor GetNotificationDescriptorOnEnterGame()
        {
            return null;
        }
    }
}
