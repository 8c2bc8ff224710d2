/*
 * Holds shared constants: an invalid symbol marker of -1 and four consecutive debug window ids, 42
 * through 45.
 */
namespace RENNOTIA.Foundation
{
    public static class DebugConfig
    {
        public const int INVALID_SYMBOL = -1;
        public const int WIN_ID_DEBUG_MAIN = 42;
        public const int WIN_ID_DEBUG_PAY_TESTS = 43;
        public const int WIN_ID_DEBUG_OUTPUT = 44;
        public const int WIN_ID_DEBUG_PAYLINE_TESTS = 45;
    }
}
