// Stand-in for Unity's mobile notifications on Android (Unity.Notifications.Android): the device's notification
// centre, which keeps what is scheduled. TapNotification, a test's own call, opens the app from a notification.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Unity.Notifications.Android
{
    /// <summary>
    /// Only the title, text, fire time and intent data are kept here; Unity's AndroidNotification
    /// also has a constructor taking title, text and fire time, and further settings such as icons.
    /// </summary>
    public struct AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
        public string IntentData { get; set; }
    }

    public struct AndroidNotificationChannel
    {
        public AndroidNotificationChannel(string id, string name, string description, Importance importance)
        {
            Id = id; Name = name; Description = description; Importance = importance;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Importance Importance { get; set; }
    }

    public enum Importance { None, Low, Default, High }

    public class AndroidNotificationIntentData
    {
        public int Id { get; internal set; }
        public string Channel { get; internal set; }
        public AndroidNotification Notification { get; internal set; }
    }

    public static class AndroidNotificationCenter
    {
        static int nextId;
        static readonly Dictionary<string, AndroidNotificationChannel> channels = new Dictionary<string, AndroidNotificationChannel>();
        static AndroidNotificationIntentData lastIntent;

        /// <summary>The notifications scheduled and not cancelled, by id.</summary>
        public static readonly Dictionary<int, AndroidNotificationIntentData> Scheduled = new Dictionary<int, AndroidNotificationIntentData>();

        static AndroidNotificationCenter() => Engine.Resetting += () => { Scheduled.Clear(); channels.Clear(); lastIntent = null; };

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel) => channels[channel.Id] = channel;

        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            if (!channels.ContainsKey(channelId)) throw new InvalidOperationException("No notification channel " + channelId);
            int id = ++nextId;
            Scheduled[id] = new AndroidNotificationIntentData { Id = id, Channel = channelId, Notification = notification };
            return id;
        }

        public static void CancelAllScheduledNotifications() => Scheduled.Clear();

        /// <summary>
        /// A notification counts as displayed here once its fire time is not after DateTime.Now.
        /// Until then it stays in Scheduled, because nothing here fires it; it leaves only when it
        /// is cancelled or tapped.
        /// </summary>
        public static void CancelAllDisplayedNotifications() => Scheduled.Keys.Where(id => Scheduled[id].Notification.FireTime <= DateTime.Now).ToList().ForEach(id => Scheduled.Remove(id));

        public static AndroidNotificationIntentData GetLastNotificationIntent() => lastIntent;

        /// <summary>The user taps a scheduled notification: it goes, and the app is opened by it.</summary>
        public static void TapNotification(int id)
        {
            lastIntent = Scheduled[id];
            Scheduled.Remove(id);
        }
    }
}
