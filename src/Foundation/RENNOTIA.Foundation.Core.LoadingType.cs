using System.Linq;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// LoadingType communicates a specifc job to load for the Asset loader.
    /// </summary>
    public enum LoadingType
    {
        /// <summary>
        /// No type set on asset.
        /// </summary>
        None,
        /// <summary>
        /// Communicates a job to load a file from disk.
        /// </summary>
        LoadFromFile,

        /// <summary>
        /// Communicates a job to load a unity asset bundle.
        /// </summary>
        LoadFromBundle
    }
}
