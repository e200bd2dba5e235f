/*
 * Names notification categories, of which Retention is the only one.
 */
using UnityEngine;

namespace CalveNor.TwoPlayers.Notifications
{
	internal enum NotificationsCategory
	{
		Retention
	}
}
