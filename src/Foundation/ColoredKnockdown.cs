/*
 * Loads one texture from an asset bundle, wraps it in a sprite centred on its midpoint and tinted
 * with the given color, and forwards fade, update and draw calls to that sprite.
 */
namespace RENNOTIA.Foundation
{
    public class ColoredKnockdown
    {

        //
        // OPERATIONS
        public void QueueFadeOut(float duration)
        {
            // The fade starts at the current time and moves the sprite to level 0 over the given
            // duration.
            pSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, duration);
        }
        public void Draw()
        {
            pSprite.Draw();
        }
        public void SetFadeLevel(float fadeLevel)
        {
            pSprite.SetFadeLevel(fadeLevel);
        }
        public void Update()
        {
            pSprite.Update();
        }
        public void FlushAllTextures(float fTime)
        {
            bundle.Flush();
        }

		public ColoredKnockdown(PhantomColor colorIn)
        {
            bundle = new PhantomAssetBundle();
            // The version and path come from the static fields, so set them before any instance is
            // constructed.
            bundle.Init("ColoredKnockdown.unity3d", ColoredKnockdownBundleVersion, ResourcePath);
            t2D_Knockdown = (UnityEngine.Texture2D)bundle.Load("WhiteKnockdown", typeof(UnityEngine.Texture2D), "BundleAssets/");
            // The texture is loaded before the bundle is unloaded.
            bundle.Unload();

            PhantomTexture phantomTexture = new PhantomTexture(t2D_Knockdown, 1f, 1f); 

            pSprite = new PhantomSprite(phantomTexture);
            pSprite.SetMidPosition(0.5f, 0.5f);
            pSprite.SetColor(colorIn);
        }

        /// <summary>
        /// Read only in the constructor, so a change affects only instances created afterwards.
        /// </summary>
        public static int ColoredKnockdownBundleVersion = 1;
        public static string ResourcePath = string.Empty;

        private UnityEngine.Texture2D t2D_Knockdown = null;
        private PhantomSprite pSprite = null;
        private PhantomAssetBundle bundle = null;
    }
}
