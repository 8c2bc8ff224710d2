/*
 * Drives pick'em bonus visuals through update, draw and reset hooks and Play steps that each take
 * a time and return a float; ShouldPickAgain checks a winning id.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface IPickemBonusMediaController
    {
        void Update();
        void Draw();
        void ResetGFX();
        float PlayIntro(float fTime);
        float PlayActivateButtons(float fTime);
        float PlayShowPicked(float fTime, int iWinningID);
        float PlayShowUnpicked(float fTime);
        float PlayOutro(float fTime);
        float PlayPayAndLeave(float fTime);
        void DeInit();
        bool ShouldPickAgain(int iWinningID);
    }
}
