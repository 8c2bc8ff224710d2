/*
 * Stores one rectangle per supported aspect ratio, each serialized and defaulting to (0, 0, 1, 1),
 * and returns the one matching the aspect ratio SGSingleton<SGUtils> reports at read time as a
 * PhantomRect. Lerp resolves both this and the target instance against that same ratio before
 * blending.
 */
using UnityEngine;



namespace RENNOTIA.Foundation.Slot
{
  [System.Serializable]
  public class SGSlotGameSubregionRect
  {
    [SerializeField] private Rect m_aspect16by9 = new Rect(0, 0, 1, 1);
    [SerializeField] private Rect m_aspect16by10 = new Rect(0, 0, 1, 1);
    [SerializeField] private Rect m_aspect3by2 = new Rect(0, 0, 1, 1);
    [SerializeField] private Rect m_aspect4by3 = new Rect(0, 0, 1, 1);
    [SerializeField] private Rect m_aspect5by4 = new Rect(0, 0, 1, 1);

    protected Rect Aspect16by9 { get { return m_aspect16by9; } }
    protected Rect Aspect16by10 { get { return m_aspect16by10; } }
    protected Rect Aspect3by2 { get { return m_aspect3by2; } }
    protected Rect Aspect4by3 { get { return m_aspect4by3; } }
    protected Rect Aspect5by4 { get { return m_aspect5by4; } }
    public PhantomRect Current { get {
        // An aspect ratio not covered by any case falls through and yields this unit rect instead
        // of a serialized value.
        Rect current_aspect = new Rect(0, 0, 1, 1);
        switch (SGSingleton<SGUtils>.Instance.CurrentAspectRatio) {
          case SGAspectRatio.Aspect16by9: current_aspect = Aspect16by9; break;
          case SGAspectRatio.Aspect16by10: current_aspect = Aspect16by10; break;
          case SGAspectRatio.Aspect3by2: current_aspect = Aspect3by2; break;
          case SGAspectRatio.Aspect4by3: current_aspect = Aspect4by3; break;
          case SGAspectRatio.Aspect5by4: current_aspect = Aspect5by4; break;
        }
        return new PhantomRect(current_aspect.x, current_aspect.y, current_aspect.width, current_aspect.height);
      } }

    /// <summary>
    /// Blends each component linearly without clamping lerp: source x 0.2 and target x 0.6 with
    /// lerp 0.5 give 0.2 + 0.4 * 0.5 = 0.4, while lerp 1.5 extrapolates to 0.8.
    /// </summary>
    public PhantomRect Lerp(SGSlotGameSubregionRect target, float lerp) {
      PhantomRect source = Current;
      PhantomRect target_rect = target.Current;

      return new PhantomRect(
        source.x + (target_rect.x - source.x) * lerp,
        source.y + (target_rect.y - source.y) * lerp,
        source.w + (target_rect.w - source.w) * lerp,
        source.h + (target_rect.h - source.h) * lerp
      );
    }
  }
}
