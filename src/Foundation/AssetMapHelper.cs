/*
 * Static helpers that build numbered frame-name arrays and add numbered JSON files, AE
 * compositions and particle systems to an AssetConfig for loading.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class AssetMapHelper
    {
        public AssetMapHelper() { }

        /// <summary>
        /// Appends the numbers 1 to iNumFiles without padding: pattern "atlas" with 3 adds atlas1,
        /// atlas2 and atlas3, and zero adds nothing.
        /// </summary>
        public static void AddJsonFilesToAssetConfig(AssetConfig config, string sFileNamePattern, int iNumFiles)
        {
            for (int i = 1; i <= iNumFiles; ++i)
                config.AddFileToLoad(new JsonAssetData(sFileNamePattern + i.ToString()));
        }

        /// <summary>
        /// Frame names start at 01 and are zero-padded below 10. For example, "spin" with 3 gives
        /// spin01, spin02 and spin03, and a tenth entry would be spin10.
        /// </summary>
        public static string[] CreateStringArrayForAsset(string sBaseAssetName, int iLastFrameNumber)
        {
            string[] arrString = new string[iLastFrameNumber];
            for (int i = 0; i < iLastFrameNumber; ++i)
            {
                arrString[i] = CreateAssetString(sBaseAssetName, i);
            }

            return arrString;
        }

        public static string CreateAssetString(string sBase, int iArrayIndex)
        {
            return sBase + GetStringForNumber(iArrayIndex + 1);
        }

        public static void AddAECompositionToAssetConfig(AssetConfig config, string[] animationFileNames, int width, int height)
        {
            foreach (var fileName in animationFileNames)
                config.AddFileToLoad(new WrappedAssetData(fileName, typeof(AnimatingAEComposition), width, height));
        }

        public static void AddParticlesToAssetConfig(AssetConfig config, string[] particleFileNames)
        {
            foreach (var fileName in particleFileNames)
                config.AddFileToLoad(new WrappedAssetData(fileName, typeof(NewPhantomParticleSystem)));

        }

        /// <summary>
        /// Pads only to two digits; 100 stays "100".
        /// </summary>
        private static string GetStringForNumber(int iNumber)
        {
            return (iNumber < 10) ? ("0" + iNumber.ToString()) : iNumber.ToString();
        }
    }
}
