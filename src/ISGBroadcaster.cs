/*
 * Contract for a typed broadcaster: receivers register per argument type with a priority
 * defaulting to uint.MaxValue, Broadcast sends an object and returns a bool, and receivers can be
 * removed singly, per type or all at once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA
{
    public interface ISGBroadcaster
    {
        void Add<T>(UnityAction<T> receiver, uint priority = uint.MaxValue);
        bool Broadcast(object args);
        void Cancel(object args);
        void Remove<T>(UnityAction<T> receiver);
        void RemoveAll<T>();
        void RemoveAll();
    }
}
