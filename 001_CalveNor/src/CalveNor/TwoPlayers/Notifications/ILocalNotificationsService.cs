/*
 * Declares local notifications: asking permission, creating one with a title, text and delay in
 * seconds, reading the descriptor on entering, clearing and cancelling all.
 */
using UnityEngine;

namespace CalveNor.TwoPlayers.Notifications
{
	public interface ILocalNotificationsService
	{
		void AskForPermission();

		void CreateNotification(NotificationDescriptor notificationDescriptor, string title, string text, int delaySeconds);

		NotificationDescriptor GetNotificationDescriptorOnEnterGame();

		void ClearAllNotifications();

		void CancelAllNotifications();
	}
}
