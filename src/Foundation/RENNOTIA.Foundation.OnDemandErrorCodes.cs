/*
 * Names on-demand failure kinds: local file read or write, web, and texture load.
 */
namespace RENNOTIA.Foundation
{
    public enum OnDemandErrorCodes
    {
        LocalFileReadError,
        LocalFileWriteError,
        WebError,
        LoadIntoTextureError
    }
}
