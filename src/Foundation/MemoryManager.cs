/*
 * Counts references per Unity object and reports when the last one is released, so the caller can
 * destroy the object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
    public class MemoryManager
    {
        Dictionary<Object, int> referenceCounter = new Dictionary<Object, int>();

        public MemoryManager() { }

        public void IncrementReferenceCount(Object unityObj)
        {
            if (referenceCounter.ContainsKey(unityObj))
            {
                referenceCounter[unityObj]++;
            }
            else
            {
                referenceCounter.Add(unityObj, 1);
            }
        }

        /// <summary>
        /// Returns true when the count was 1 or less, and removes the entry in that case. The
        /// object must have been incremented first, because the dictionary indexer throws
        /// KeyNotFoundException for an unknown key.
        /// </summary>
        public bool DecrementReferenceCount(Object unityObj)
        {
            bool destroy = false;

            if (referenceCounter[unityObj] > 1)
            {
                referenceCounter[unityObj]--;
            }
            else
            {
                referenceCounter.Remove(unityObj);
                destroy = true;
            }

            return destroy;
        }
    }
}
