/*
 * Answers enabled queries keyed by unsigned ids for reels, symbols and stops, or by a whole symbol
 * info.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ICollectablesFilterTableChecker
    {
        bool ReelEnabled(uint RSUID);
        bool SymbolEnabled(uint SSUID);
        bool StopEnabled(uint SUID);
        bool SymbolInfoEnabled(SymbolInfo symbolInfo);
    }
}
