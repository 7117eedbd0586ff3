// Stands in for Facebook's SDK: app events are not sent anywhere; they are kept and printed.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
    public static class FB
    {
        public static readonly List<KeyValuePair<string, float>> loggedEvents = new List<KeyValuePair<string, float>>();

        public static void LogAppEvent(string logEvent, float valueToSum)
        {
            loggedEvents.Add(new KeyValuePair<string, float>(logEvent, valueToSum));
            Device.Say("facebook event " + logEvent + " " + valueToSum);
        }
    }
}
