namespace RENNOTIA.Foundation
{
    // Constants used to initialize the state variables.
    public enum MD5InitializerConstant : uint
    {
        /// <summary>
        /// These are the standard MD5 initial state words A to D, and they must not be changed.
        /// </summary>
        A = 0x67452301,
        B = 0xefcdab89,
        C = 0x98badcfe,
        D = 0x10325476
    }
}
