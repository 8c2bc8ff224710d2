/*
 * Implements a clickable screen button that polls the mouse and an optional key binding each frame
 * and then draws itself according to the resulting state. Update must run before Draw in a frame:
 * it sets the moused-over, being-clicked and was-clicked flags, plays the attached samples and
 * invokes the two handler delegates, and Draw or DrawFaded read those flags to choose what to
 * paint. The button either paints one of up to four separate textures centred on its draw rect, or
 * paints sub-areas of one shared texture chosen by UV rects. Which constructor is used fixes the
 * mode. Hit testing uses a rectangle or, when enabled, a triangle, kept apart from the draw rect.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Payload passed to both handler delegates. In the shown code eventID is always 0, p is the
    /// mouse coordinate read at the start of that Update, and controlName is the button's
    /// strControlName at that moment.
    /// </summary>
    public class ButtonEvent
    {
        public int eventID;
        public PhantomPoint p;
        public string controlName;
    }

    /// <summary>
    /// Holds all per-button state as protected fields so subclasses can override Update and the
    /// draw methods. Every constructor sets fade to 1, flips off, scale to 1 and the colour
    /// override to opaque white.
    /// </summary>
    public class PhantomButton
    {
        public enum State
        {
            NORMAL = 0,
            MOUSE_OVER,
            PRESSED,
            DISABLED,
            LAST,
        }
        /// <summary>
        /// Counts every State entry including LAST, so it is 5.
        /// </summary>
        public const int STATE_ENUM_LENGTH = (int)State.LAST + 1;

        /// <summary>
        /// Invoked on a click: the left mouse button released inside the hit region, or the key
        /// binding released.
        /// </summary>
        public delegate void HandleButtonEvent(ButtonEvent e);
        /// <summary>
        /// Invoked on the frame the left mouse button goes down inside the hit region, before any
        /// release.
        /// </summary>
        public delegate void HandleOnClickEvent(ButtonEvent e);

        /// <summary>
        /// When false, Update clears the hover and press flags and skips input, and the draw
        /// methods switch to the disabled texture or UV rect if one is set.
        /// </summary>
        protected bool bEnabled = true;
        protected bool bVisible = true;
        /// <summary>
        /// Gates only the mouse-over sample; the pressed and released samples ignore it.
        /// </summary>
        protected bool bAllowMOSounds = true;
        protected string strControlName = string.Empty;

        protected PhantomTexture        m_Drawable;
        /// <summary>
        /// Hit region tested by Update, kept separate from m_buttonDrawRect so the clickable area
        /// can differ from the painted one.
        /// </summary>
        protected PhantomRect           m_moRect;
        protected PhantomRect           m_buttonDrawRect;
        /// <summary>
        /// These UV rects select the normal, mouse-over, pressed and disabled images inside
        /// m_Drawable; they are read only when m_bUseSeparateTextures is false.
        /// </summary>
        protected PhantomRect           m_baseUVRect;
        protected PhantomRect           m_MOUVRect;
        protected PhantomRect           m_OCUVRect;
        protected PhantomRect           m_disabledUVRect;
        /// <summary>
        /// Used instead of m_moRect when bDoesUseTriangleMORegion is true.
        /// </summary>
        protected PhantomTriangle       m_moTriangle;
        protected bool                  m_bIsBeingMousedOver;
        protected bool                  m_bIsBeingClicked;
        /// <summary>
        /// True only for the single Update in which a click was registered, because every Update
        /// clears it first.
        /// </summary>
        protected bool                  m_bWasClicked;
        /// <summary>
        /// Set by AddDisabledUVRect. Without it, a disabled drawable-mode button falls through to
        /// the normal, pressed and hover branches.
        /// </summary>
        protected bool                  bUseDisabledUVRect;
        /// <summary>
        /// When false, drawable mode paints nothing in the normal state. Only the constructor
        /// taking a base UV rect sets it to true.
        /// </summary>
        protected bool                  bUseBaseUVRect;
        /// <summary>
        /// Releasing this key counts as a click regardless of where the mouse is.
        /// </summary>
        protected KeyCode               keyBind;

        protected PhantomSample         m_pSampleMouseOver;
        protected PhantomSample         m_pSamplePressed;
        protected PhantomSample         m_pSampleReleased;

        public HandleButtonEvent buttonEventHandler;
        public HandleOnClickEvent onClickEventHandler;

        /// <summary>
        /// Flashing overlays the mouse-over image with an alpha that ramps from 0 to 1 and back
        /// over 2 * m_fButtonFlashFadeInOutTime ms, counted from m_fBaseFadeTime.
        /// </summary>
        protected bool  m_bIsFlashing;
        /// <summary>
        /// Additive flags make the base texture draw underneath the mouse-over, pressed or disabled
        /// texture instead of that texture alone; they apply in separate-texture mode only.
        /// </summary>
        protected bool  m_bMOAdditive;
        protected bool  m_bOCAdditive;
        protected bool  m_bDisabledAdditive;
        protected float m_fButtonFlashFadeInOutTime;
        protected float m_fBaseFadeTime;
        /// <summary>
        /// Alpha used by the parameterless Draw; DrawFaded takes its own level instead.
        /// </summary>
        protected float m_fFadeLevel;
        protected bool  m_bHorizFlip;
        protected bool  m_bVertFlip;
        protected float m_fXScale;
        protected float m_fYScale;

        /// <summary>
        /// Chooses the drawing mode; only the separate-texture constructor sets it to true.
        /// </summary>
        protected bool          m_bUseSeparateTextures;
        protected bool          bDoesUseTriangleMORegion;
        /// <summary>
        /// The draw methods put this tint in the render transform and then set that colour's alpha
        /// to the fade level, so this colour's own alpha is not what ends up drawn.
        /// </summary>
        protected PhantomColor  pColorOverride;

        /// <summary>
        /// Per-state textures for separate-texture mode, each drawn centred on the draw rect. Any
        /// may be null; a null texture is then skipped or replaced by a fallback.
        /// </summary>
        protected PhantomTexture        m_BaseTexture;
        protected PhantomTexture        m_MOTexture;
        protected PhantomTexture        m_OCTexture;
        protected PhantomTexture        m_DisabledTexture;

        // Constructor for buttons that use separate textures
        public PhantomButton( PhantomRect moRect,
                              PhantomRect drawRect,
                              PhantomTexture base_Texture,
                              PhantomTexture mo_Texture,
                              PhantomTexture oc_Texture,
                              PhantomTexture disabled_Texture)
        {
            m_bUseSeparateTextures = true;

            m_BaseTexture = base_Texture;
            m_MOTexture = mo_Texture;
            m_OCTexture = oc_Texture;
            m_DisabledTexture = disabled_Texture;

            m_Drawable = null;

            m_moRect = moRect;
            m_buttonDrawRect = drawRect;

            //One UV map - just flat 0-1
            m_baseUVRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
            m_MOUVRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
            m_OCUVRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);

            // bUseBaseUVRect stays false here; it matters only in drawable mode, which this
            // constructor never selects, and the full 0-1 UV rects above are likewise not read by
            // separate-texture drawing.
            bUseBaseUVRect = false;
            bUseDisabledUVRect = false;
            SetFadeLevel(1.0f);

            m_bIsFlashing = false;
            m_fButtonFlashFadeInOutTime = 0.0f;
            m_fFadeLevel = 1.0f;

            m_bHorizFlip = false;
            m_bVertFlip = false;
            m_fXScale = 1.0f;
            m_fYScale = 1.0f;

            pColorOverride = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
        }

        public void SetKeybind(KeyCode newKeyBind)
        {
            keyBind = newKeyBind;
        }

        public void SetControlName(string name)
        {
            strControlName = name;
        }

        public string GetControlName()
        {
            return strControlName;
        }

        // Constructor for buttons that don't use separate textures
        public PhantomButton( PhantomRect moRect,
                              PhantomRect drawRect,
                              PhantomTexture drawable,
                              PhantomRect baseDrawableUVRect,
                              PhantomRect moUVRect,
                              PhantomRect ocUVRect)
        {
            // The idle state draws the baseDrawableUVRect area of the drawable, while hover and
            // press draw the moUVRect and ocUVRect areas of the same texture.
            m_moRect = moRect;
            m_buttonDrawRect = drawRect;
            m_baseUVRect = baseDrawableUVRect;

            m_Drawable = drawable;

            m_MOUVRect = moUVRect;
            m_OCUVRect = ocUVRect;

            m_bUseSeparateTextures = false;

            m_bIsBeingMousedOver = false;
            m_bIsBeingClicked = false;
            m_bWasClicked = false;

            // Enables drawing in the normal state. The five-argument constructor leaves this
            // false, so its buttons paint nothing while idle.
            bUseBaseUVRect = true;

            m_bIsFlashing = false;
            m_fButtonFlashFadeInOutTime = 0.0f;
            m_fFadeLevel = 1.0f;

            m_bHorizFlip = false;
            m_bVertFlip = false;
            m_fXScale = 1.0f;
            m_fYScale = 1.0f;

            pColorOverride = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
        }

        // Constructor for buttons that don't use separate textures
        public PhantomButton( PhantomRect moRect,
                              PhantomRect drawRect,
                              PhantomTexture drawable,
                              PhantomRect moUVRect,
                              PhantomRect ocUVRect)
        {
            // Same as the previous constructor but without a base UV rect, so bUseBaseUVRect stays
            // false and only the hover and press states are painted.
            m_moRect = moRect;
            m_buttonDrawRect = drawRect;

            m_Drawable = drawable;

            m_MOUVRect = moUVRect;
            m_OCUVRect = ocUVRect;

            m_bUseSeparateTextures = false;

            m_bIsBeingMousedOver = false;
            m_bIsBeingClicked = false;
            m_bWasClicked = false;

            m_fFadeLevel = 1.0f;

            m_bHorizFlip = false;
            m_bVertFlip = false;
            m_fXScale = 1.0f;
            m_fYScale = 1.0f;

            pColorOverride = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
        }

        // Constructor for buttons with no textures for user to draw
        public PhantomButton(PhantomRect moRect,
                              PhantomRect drawRect)
        {
            // With no drawable and bUseBaseUVRect false, Draw paints nothing in the idle, hover or
            // pressed states. Drawing is left to the caller, which can read IsBeingMousedOver,
            // IsBeingClicked and WasClicked.
            m_moRect = moRect;
            m_buttonDrawRect = drawRect;

            m_Drawable = null;

            m_bUseSeparateTextures = false;

            m_bIsBeingMousedOver = false;
            m_bIsBeingClicked = false;
            m_bWasClicked = false;

            m_fFadeLevel = 1.0f;

            m_bHorizFlip = false;
            m_bVertFlip = false;
            m_fXScale = 1.0f;
            m_fYScale = 1.0f;

            pColorOverride = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
        }

        /// <summary>
        /// Affects only drawable mode; in separate-texture mode the disabled look comes from
        /// m_DisabledTexture.
        /// </summary>
        public void AddDisabledUVRect(PhantomRect disabledUVRect)
        {
            bUseDisabledUVRect = true;
            m_disabledUVRect = disabledUVRect;
        }

        /// <summary>
        /// Order matters here. m_bWasClicked is cleared first, so it is true only in the frame of a
        /// release. The key binding is checked before the hit test, so a key release fires
        /// buttonEventHandler and plays the release sample even when the pointer is outside the
        /// region.
        /// </summary>
        public virtual void Update()
        {
            bool bIsInMORect = false;

            m_bWasClicked = false;

            // A disabled button registers nothing and drops any hover or press state, so the draw
            // methods fall back to the disabled or normal look.
            if (!bEnabled)
            {
                m_bIsBeingClicked = false;
                m_bIsBeingMousedOver = false;
                return;
            }

            PhantomPoint currentCoord = PhantomUtil.GetCurrentMouseCoord();
            if (Input.GetKeyUp(keyBind))
            {
                if (m_pSampleReleased != null)
                {
                    m_pSampleReleased.Play();
                }

                m_bWasClicked = true;
                if (buttonEventHandler != null)
                {
                    ButtonEvent newEvent = new ButtonEvent();
                    newEvent.eventID = 0;
                    newEvent.p = currentCoord;
                    newEvent.controlName = strControlName;
                    buttonEventHandler(newEvent);
                }
            }

            // The triangle test replaces the rectangle test entirely; m_moRect is ignored while it
            // is active.
            if (bDoesUseTriangleMORegion)
            {
                bIsInMORect = PhantomUtil.IsPointInTriangle(currentCoord, m_moTriangle);
            }
            else
            {
                bIsInMORect = PhantomUtil.IsPointInRect(currentCoord, m_moRect);
            }

            // Inside the region the three mouse cases are exclusive per frame: released, held, or
            // hovering with the button up. A press-down frame also takes the held branch, since
            // GetMouseButton is true then, so onClickEventHandler and the pressed sample fire in
            // the same frame.
            if (bIsInMORect)
            {
                //Has on click triggering area
                if (Input.GetMouseButtonDown(0) && onClickEventHandler != null)
                {
                    ButtonEvent newEvent = new ButtonEvent();
                    newEvent.eventID = 0;
                    newEvent.p = currentCoord;
                    newEvent.controlName = strControlName;
                    onClickEventHandler(newEvent);
                }

                // A release inside the region is a click whether or not the press started here.
                // m_bIsBeingClicked is not consulted and stays unchanged until the next frame.
                if (Input.GetMouseButtonUp(0))
                {
                    if (m_pSampleReleased != null)
                    {
                        m_pSampleReleased.Play();
                    }
                    if (bIsInMORect)
                    {
                        m_bWasClicked = true;
                        if (buttonEventHandler != null)
                        {
                            ButtonEvent newEvent = new ButtonEvent();
                            newEvent.eventID = 0;
                            newEvent.p = currentCoord;
                            newEvent.controlName = strControlName;
                            buttonEventHandler(newEvent);
                        }
                    }
                }
                else if (Input.GetMouseButton(0))
                {
                    // The pressed sample plays only on the first held frame, because
                    // m_bIsBeingClicked is still false then.
                    if (m_pSamplePressed != null && !m_bIsBeingClicked)
                    {
                        m_pSamplePressed.Play();
                    }
                    // Press replaces hover, so the draw methods pick the pressed image.
                    m_bIsBeingClicked = true;
                    m_bIsBeingMousedOver = false;
                }
                else
                {
                    // The hover sample plays once on entering, guarded by the previous frame's
                    // hover flag. Leaving the region resets that flag, so re-entering plays it
                    // again.
                    if (m_pSampleMouseOver != null && !m_bIsBeingMousedOver && bAllowMOSounds)
                    {
                        m_pSampleMouseOver.Play();
                    }
                    m_bIsBeingClicked = false;
                    m_bIsBeingMousedOver = true;
                }
            }
            else
            {
                // Moving off the region cancels a press, so releasing outside is not a click.
                m_bIsBeingClicked = false;
                m_bIsBeingMousedOver = false;
            }
        }

        public virtual void SetAllowMOSounds(bool bAllow)
        {
            bAllowMOSounds = bAllow;
        }

        public virtual void SetEnabled(bool bEnable)
        {
            bEnabled = bEnable;
        }

        public bool GetEnabled()
        {
            return bEnabled;
        }

        public virtual void SetVisible(bool bVisible)
        {
            this.bVisible = bVisible;
        }

        public bool GetVisible()
        {
            return bVisible;
        }

        /// <summary>
        /// The next Update may overwrite this value from the actual mouse position.
        /// </summary>
        public virtual void SetMousedOver(bool bIsMousedOver)
        {
            m_bIsBeingMousedOver = bIsMousedOver;
        }

        /// <summary>
        /// Clears only hover and press; m_bWasClicked is kept until the next Update.
        /// </summary>
        public virtual void ResetButton()
        {
            m_bIsBeingMousedOver = false;
            m_bIsBeingClicked = false;
        }

        /// <summary>
        /// Uses the same state selection as the Draw overload, but takes alpha from the argument
        /// instead of m_fFadeLevel, applies no flip or scale from the button, and draws no flashing
        /// overlay. It returns before drawing when the button is hidden or the level is exactly 0.
        /// </summary>
        public virtual void DrawFaded(float fFadeLevel)
        {
            RenderTransform renderTransform = new RenderTransform();
            renderTransform.color = pColorOverride;
            renderTransform.color.a = fFadeLevel;

            if (!bVisible || fFadeLevel == 0)
            {
                return;
            }

            if (m_bUseSeparateTextures)
            {
                // Branch order sets precedence: disabled, then idle, then pressed, then hover, so
                // pressed wins when both flags are set.
                if (!bEnabled && m_DisabledTexture != null)	//Disabled
                {
                    if (m_BaseTexture != null && m_bDisabledAdditive)
                    {
                        m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);//Active Additive
                    }
                    if (m_DisabledTexture != null)
                    {
                        m_DisabledTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                }
                else if (!m_bIsBeingClicked && !m_bIsBeingMousedOver)	//Normal - general case
                {
                    if (m_BaseTexture != null)
                    {
                        m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                }
                else if (m_bIsBeingClicked)	//MO Pressed
                {
                    // When no pressed texture is set, the pressed state falls back to the
                    // mouse-over texture, then to the base texture.
                    if (m_OCTexture != null)
                    {
                        if (m_BaseTexture != null && m_bOCAdditive)
                        {
                            m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);//Active Additive
                        }
                        m_OCTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                    else if (m_MOTexture != null)
                    {
                        m_MOTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                    else if (m_BaseTexture != null)	//Base Case
                    {
                        m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                }
                else if (m_bIsBeingMousedOver)	//MO Not pressed
                {
                    if (m_MOTexture != null)
                    {
                        if (m_BaseTexture != null && m_bMOAdditive)
                        {
                            m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);//Active Additive
                        }
                        m_MOTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                    else if (m_BaseTexture != null)	//Base Case
                    {
                        m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), renderTransform);
                    }
                }
            }
            //Else - Uses Drawable
            else
            {
                // In drawable mode each state paints m_buttonDrawRect with a different UV area of
                // the one texture.
                if (!bEnabled && bUseDisabledUVRect)	//Disabled
                {
                    m_Drawable.Draw(m_buttonDrawRect, m_disabledUVRect, renderTransform);
                }
                else if (!m_bIsBeingClicked && !m_bIsBeingMousedOver)	//Normal, but doesn't have special UV rect
                {
                    if (bUseBaseUVRect)
                    {
                        m_Drawable.Draw(m_buttonDrawRect, m_baseUVRect, renderTransform);
                    }
                }
                else if (m_bIsBeingClicked)	//MO Pressed, but doesn't have special UV rect
                {
                    if (m_Drawable != null)
                    {
                        m_Drawable.Draw(m_buttonDrawRect, m_OCUVRect, renderTransform);
                    }
                }
                else if (m_bIsBeingMousedOver)	//MO Not pressed, but doesn't have special UV rect. Use general MO rect
                {
                    if (m_Drawable != null)
                    {
                        m_Drawable.Draw(m_buttonDrawRect, m_MOUVRect, renderTransform);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the transform from the button's own fade, flip, scale and tint and hands it to
        /// the overload, so a subclass overriding the overload receives that transform.
        /// </summary>
        public virtual void Draw()
        {
            RenderTransform renderTransform = new RenderTransform();
            renderTransform.color = pColorOverride;
            renderTransform.color.a = m_fFadeLevel;
            renderTransform.horizFlip = m_bHorizFlip;
            renderTransform.vertFlip = m_bVertFlip;
            renderTransform.xScale = m_fXScale;
            renderTransform.yScale = m_fYScale;
            Draw(renderTransform);
        }
        /// <summary>
        /// Unlike DrawFaded, this draws even at zero alpha and adds the flashing overlay.
        /// </summary>
        public virtual void Draw(RenderTransform rTrans)
        {
            if (!bVisible)
            {
                return;
            }

            if (m_bUseSeparateTextures)
            {
                // The disabled branch is taken only when a disabled texture exists. Without one, a
                // disabled button is drawn by its hover and press flags; Update has cleared those,
                // so the base texture shows.
                if (!bEnabled && m_DisabledTexture != null)	//Disabled
                {
                    if (m_BaseTexture != null && m_bDisabledAdditive)
                    {
                        m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);//Active Additive
                    }
                    if (m_DisabledTexture != null)
                    {
                        m_DisabledTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                    }
                }
                else
                {
                    if (!m_bIsBeingClicked && !m_bIsBeingMousedOver)	//Normal - general case
                    {
                        if (m_BaseTexture != null)
                        {
                            m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                    }
                    else if (m_bIsBeingClicked)	//MO Pressed
                    {
                        if (m_OCTexture != null)
                        {
                            if (m_BaseTexture != null && m_bOCAdditive)
                            {
                                m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);//Active Additive
                            }
                            m_OCTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                        else if (m_MOTexture != null)
                        {
                            m_MOTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                        else if (m_BaseTexture != null)	//Base Case
                        {
                            m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                    }
                    else if (m_bIsBeingMousedOver)	//MO Not pressed
                    {
                        if (m_MOTexture != null)
                        {
                            if (m_BaseTexture != null && m_bMOAdditive)
                            {
                                m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);//Active Additive
                            }
                            m_MOTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                        else if (m_BaseTexture != null)	//Base Case
                        {
                            m_BaseTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                    }

                    // The flash overlay is drawn on top of whatever state image was just painted,
                    // and only outside the disabled branch.
                    if (m_bIsFlashing)
                    {
                        // Worked example with m_fButtonFlashFadeInOutTime of 500: 1300 ms after
                        // SetButtonFlashing gives 1300 % 1000 = 300 and 300 / 500 = 0.6; 1800 ms
                        // gives 800 / 500 = 1.6.
                        float time = (((PhantomUtil.PhantomGetTimeMS() - m_fBaseFadeTime) % (2.0f * m_fButtonFlashFadeInOutTime)) / m_fButtonFlashFadeInOutTime);
                        // Folds the 0-2 phase into a triangle wave: 1.6 becomes alpha 0.4, while
                        // 0.6 is used as it is.
                        if (time >= 1.0)
                        {
                            rTrans.color.a = 2.0f - time;
                        }
                        else
                        {
                            rTrans.color.a = time;
                        }
                        // The overlay always uses the mouse-over texture and is skipped when none
                        // is set.
                        if (m_MOTexture != null)
                        {
                            m_MOTexture.DrawMid(m_buttonDrawRect.Center(), rTrans);
                        }
                    }
                }
            }
            //Else - Uses Drawable
            else
            {
                if (!bEnabled && bUseDisabledUVRect)	//Disabled
                {
                    m_Drawable.Draw(m_buttonDrawRect, m_disabledUVRect);
                }
                else if (!m_bIsBeingClicked && !m_bIsBeingMousedOver)	//Normal, but doesn't have special UV rect
                {
                    if (bUseBaseUVRect)
                    {
                        m_Drawable.Draw(m_buttonDrawRect, m_baseUVRect, rTrans);
                    }
                }
                else if (m_bIsBeingClicked)	//MO Pressed, but doesn't have special UV rect
                {
                    if (m_Drawable != null)
                    {
                        m_Drawable.Draw(m_buttonDrawRect, m_OCUVRect, rTrans);
                    }
                }
                else if (m_bIsBeingMousedOver)	//MO Not pressed, but doesn't have special UV rect. Use general MO rect
                {
                    if (m_Drawable != null)
                    {
                        m_Drawable.Draw(m_buttonDrawRect, m_MOUVRect, rTrans);
                    }
                }

                // In drawable mode the overlay follows the whole state chain, so it runs even when
                // the button is disabled, and it always uses m_MOUVRect.
                if (m_bIsFlashing)
                {
                    float time = (((PhantomUtil.PhantomGetTimeMS() - m_fBaseFadeTime) % (2.0f * m_fButtonFlashFadeInOutTime)) / m_fButtonFlashFadeInOutTime);
                    if (time >= 1.0)
                    {
                        rTrans.color.a = 2.0f - time;
                    }
                    else
                    {
                        rTrans.color.a = time;
                    }
                    m_Drawable.Draw(m_buttonDrawRect, m_MOUVRect, rTrans);
                }
            }
        }

        public bool IsBeingMousedOver()
        {
            return m_bIsBeingMousedOver;
        }

        public bool IsBeingClicked()
        {
            return m_bIsBeingClicked;
        }

        /// <summary>
        /// True only between the Update that registered a click and the next Update, so poll it
        /// after Update.
        /// </summary>
        public bool WasClicked()
        {
            return m_bWasClicked;
        }

        /// <summary>
        /// Any sample may be null; Update checks each one before playing.
        /// </summary>
        public void SetEventSounds(PhantomSample pressed, PhantomSample released, PhantomSample mouseOver)
        {
            m_pSamplePressed = pressed;
            m_pSampleReleased = released;
            m_pSampleMouseOver = mouseOver;
        }

        /// <summary>
        /// Uses one rect for both the hit region and the draw rect.
        /// </summary>
        public void SetLocation(PhantomRect drawRect)
        {
            SetLocation(drawRect, drawRect);
        }

        public void SetMOAdditive(bool isAdditive)
        {
            m_bMOAdditive = isAdditive;
        }

        public void SetOCAdditive(bool isAdditive)
        {
            m_bOCAdditive = isAdditive;
        }

        public void SetDisabledAdditive(bool isAdditive)
        {
            m_bDisabledAdditive = isAdditive;
        }

        public void SetAllAdditive(bool isAdditive)
        {
            m_bMOAdditive = isAdditive;
            m_bOCAdditive = isAdditive;
            m_bDisabledAdditive = isAdditive;
        }

        public void SetLocation(PhantomRect moRect, PhantomRect drawRect)
        {
            m_moRect = moRect;
            m_buttonDrawRect = drawRect;
        }

        public void SetRotation(float fDraw, float fMO, float fOC)
        {
            return;
        }

        public void SetColor(PhantomColor newColor)
        {
            pColorOverride = newColor;
        }

        /// <summary>
        /// Restarts the flash phase from now, so the overlay starts at alpha 0 and peaks after
        /// fadeInOutTime ms.
        /// </summary>
        public void SetButtonFlashing(bool bFlash, float fadeInOutTime)
        {
            m_bIsFlashing = bFlash;
            m_fButtonFlashFadeInOutTime = fadeInOutTime;
            m_fBaseFadeTime = PhantomUtil.PhantomGetTimeMS();
        }

        public bool GetButtonFlashing()
        {
            return m_bIsFlashing;
        }

        /// <summary>
        /// Only the parameterless Draw reads this level.
        /// </summary>
        public void SetFadeLevel(float fVal)
        {
            m_fFadeLevel = fVal;
        }

        public void SetHorizontalFlip(bool bFlip)
        {
            m_bHorizFlip = bFlip;
        }

        public void SetVerticalFlip(bool bFlip)
        {
            m_bVertFlip = bFlip;
        }

        public void SetScale(float fScale)
        {
            SetXScale(fScale);
            SetYScale(fScale);
        }

        public void SetXScale(float fScale)
        {
            m_fXScale = fScale;
        }

        public void SetYScale(float fScale)
        {
            m_fYScale = fScale;
        }

        /// <summary>
        /// Returns a new rect built from the draw rect's fields, so changing it does not move the
        /// button.
        /// </summary>
        public PhantomRect GetDrawRect()
        {
            return new PhantomRect(m_buttonDrawRect.x, m_buttonDrawRect.y, m_buttonDrawRect.w, m_buttonDrawRect.h);
        }

        /// <summary>
        /// Centres the draw rect on p and keeps the hit region's centre offset from the draw
        /// centre, with both sizes unchanged. For example, draw rect (0,0,100,50) has centre
        /// (50,25) and MO rect (20,0,100,50) has centre (70,25), an offset of (20,0); with p
        /// (200,100) the draw centre moves to (200,100) and the MO centre to (220,100). The
        /// triangle region is not moved.
        /// </summary>
        public void SetMidPosition(PhantomPoint p)
        {
            PhantomPoint oldDrawCenter = new PhantomPoint(m_buttonDrawRect.x + (m_buttonDrawRect.w / 2.0f),
                                                          m_buttonDrawRect.y + (m_buttonDrawRect.h / 2.0f));
            PhantomPoint oldMOCenter = new PhantomPoint(m_moRect.x + (m_moRect.w / 2.0f),
                                                          m_moRect.y + (m_moRect.h / 2.0f));

            float xMORectDrawOffset = oldMOCenter.x - oldDrawCenter.x;
            float yMORectDrawOffset = oldMOCenter.y - oldDrawCenter.y;

            //Assuming width and height stay the same
            m_buttonDrawRect = new PhantomRect().CreateRectFromCenterCoord(p.x, p.y, m_buttonDrawRect.w, m_buttonDrawRect.h);
            m_moRect = new PhantomRect().CreateRectFromCenterCoord(p.x + xMORectDrawOffset,
                                                                   p.y + yMORectDrawOffset,
                                                                   m_moRect.w,
                                                                   m_moRect.h);
        }

        /// <summary>
        /// While bValue is true, Update tests this triangle instead of m_moRect. SetLocation and
        /// SetMidPosition change only the rects.
        /// </summary>
        public void SetUseTriangleMO(bool bValue, PhantomTriangle moTriangle)
        {
            bDoesUseTriangleMORegion = bValue;
            m_moTriangle = moTriangle;
        }

        /// <summary>
        /// Swaps textures only and does not set m_bUseSeparateTextures, so a button built with a
        /// drawable constructor keeps drawing from m_Drawable.
        /// </summary>
        public void SetButtonTextures(PhantomTexture pBaseTexture, PhantomTexture pMOTexture, PhantomTexture pOCTexture, PhantomTexture pDisabledTexture)
        {
            m_BaseTexture = pBaseTexture;
            m_MOTexture = pMOTexture;
            m_OCTexture = pOCTexture;
            m_DisabledTexture = pDisabledTexture;
        }
    }
}
