using UnityEngine;
using UnityEngine.UI;
using CalveNor.TwoPlayers.Purchases;
using System.Timers;
using CalveNor.TwoPlayers.Levels;
using SKUnityToolkit.SerializableDictionary;

namespace CalveNor.TwoPlayers.Notifications
{
    /// <summary>
    /// Every member does nothing, and GetNotificationDescriptorOnEnterGame always returns null, so
    /// callers must handle a missing descriptor.
    /// </summary>
    public class AndroidLocalNotificationsService : ILocalNotificationsService
    {
        public void AskForPermission()
        {

        }

        public void CreateNotification(NotificationDescriptor notificationDescriptor, string title, string text, int delaySeconds)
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
