namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Enums for the various graphics modes available in Hydra games
    /// We have differing sets of art for standard definition displays and high defiiton displays
    /// as well as for display's used in Instaspin mode
    /// </summary>
    public static class HydraMediaControllerEnums
    {
        /// <summary>
        /// Modes are plain int constants, so any int can be passed where one is expected. Only 0 to
        /// 2 are defined.
        /// </summary>
        public const int GRAPHICS_MODE_INSTASPINS = 0;
        public const int GRAPHICS_MODE_STANDARD_DEFINITION = 1;
        public const int GRAPHICS_MODE_HIGH_DEFINITION = 2;
    }
}
