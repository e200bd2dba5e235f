/*
 * Carries the id and key of a scheduled notification and converts them to and from the JSON string
 * stored with it, so the app can tell which notification it was opened from. Both directions go
 * through a DataByString of string key-value pairs serialized with JsonUtility.
 */
using UnityEngine;
using SKUnityToolkit.SerializableDictionary;

namespace CalveNor.TwoPlayers.Notifications
{
    public class NotificationDescriptor
    {
        internal int id;
        internal string key = null;

        internal string ToJsonString(bool includeId)
        {
            DataByString notificationData;
            // With includeId false only the key pair is written, so reading that string back gives
            // id 0.
            if (includeId)
            {
                notificationData =
                    DataByString.Make(new DataByString.KeyValueByString[]
                        {
                            new DataByString.KeyValueByString("id", id.ToString()),
                            new DataByString.KeyValueByString("key", key)
                        });
            }
            else
            {
                notificationData =
                    DataByString.Make(new DataByString.KeyValueByString[]
                {
                    new DataByString.KeyValueByString("key", key)
                });
            }

            string notificationDataJson = JsonUtility.ToJson(notificationData);
            return notificationDataJson;
        }

        internal static NotificationDescriptor FromJsonString(string dataString)
        {
            var dataByString = JsonUtility.FromJson<DataByString>(dataString);

            NotificationDescriptor descriptor = new NotificationDescriptor();
            // Each pair is optional: a missing one leaves its field at the default, id 0 or key
            // null. For example, an id pair "3" with a key pair ending in "_1" yields id 3 and
            // that key.
            var id = dataByString.Find("id");
            if (id != null)
                descriptor.id = id.ValueAsInt();

            var key = dataByString.Find("key");
            if (key != null)
                descriptor.key = key.value;

            return descriptor;
        }

        public override string ToString()
        {
            return string.Format("{{ id = {0}, key = {1} }}", id, key);
        }
    }
}
