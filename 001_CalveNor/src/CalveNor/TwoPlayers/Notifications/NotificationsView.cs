using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CalveNor.TwoPlayers.Trackings;
using UnityEngine.UI;
using CalveNor.TwoPlayers.Levels;
using TMPro;

namespace CalveNor.TwoPlayers.Notifications
{
    class NotificationsView : MonoBehaviour
    {
        public StringaTradotta[] notifications;
        int incrementalId;
        HashSet<int> trackedIds;

        void OnApplicationPause(bool paused)
        {
            Messenger.Broadcast<bool>(MessengerEventTypes.INTERNAL_PAUSE, paused);
        }

        /// <summary>
        /// Waits 0.2 seconds before sending the click event to analytics. Coroutine callers must
        /// run it with StartCoroutine.
        /// </summary>
        IEnumerator TrackClickCo(String key)
        {
            yield return new WaitForSeconds(0.2f);
            var tracking = new NotificationClickTracking();
            tracking.eventKey = key;
            yield return TrackingManager.instance.TrackCo(tracking);
        }
    }
}
