/*
 * Holds fields for bundle sizes, lobby and game texture lists and a total texture memory figure,
 * and turns byte counts into megabyte text.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
    public class Metrics
    {
        private Dictionary<string, int> BundleSizes;

        private List<Texture> PreSlotTextures;
        private List<Texture> PostSlotTextures;

        private Dictionary<string, int> TextureSizes;
        private int totalTextureMemory;

        public Metrics()
        {
        }


        public void Reset()
        {
        }

        public void AddBundleSize(string name, int size)
        {
        }

        public void RecordLobbyTextures()
        {
        }

        public void RecordGameTextures()
        {
        }

        private int GetTotalSlotTextureMemory()
        {
            return totalTextureMemory;
        }

        public List<string> GetDataStringList()
        {
            return null;
        }

        /// <summary>
        /// Divides by 1024 squared and formats with "F". For example, 3145728 bytes gives "3.00MB"
        /// under a culture that uses a period as the decimal separator.
        /// </summary>
        private string GetMegabyteString(int bytes)
        {
            return (((double)bytes) / (1024 * 1024)).ToString("F") + "MB";
        }
    }
}
