using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each posted value to every listener registered for its EventID.
/// </summary>
public static class EventDispatcher
{
    private static readonly Dictionary<EventID, Action<int>> listeners = new Dictionary<EventID, Action<int>>();

    public static void RegisterListener(EventID eventID, Action<int> callback)
    {
        listeners.TryGetValue(eventID, out Action<int> registered);
        listeners[eventID] = registered + callback;
    }

    public static void PostEvent(this MonoBehaviour sender, EventID eventID, int value)
    {
        if (listeners.TryGetValue(eventID, out Action<int> callback))
        {
            callback(value);
        }
    }
}
