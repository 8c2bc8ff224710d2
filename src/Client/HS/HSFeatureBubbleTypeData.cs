/*
 * This inspector-editable asset lists feature bubble prefabs. Challenge requests use each entry's
 * load, instantiateCount and unload values, and track and challenge requests fill a placeholder in
 * the prefab names.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    [System.Serializable]
    public class HSFeatureBubbleTypeData : ScriptableObject
    {
        public HSFeatureBubbleTypeInfo[] FeatureBubbleTypeInfos;
    }

    [System.Serializable]
    public class HSFeatureBubbleTypeInfo
    {
        public string PrefabName;
        public bool load = true;
        public int instantiateCount = 1;
        public bool unload = true;        
    }
}
