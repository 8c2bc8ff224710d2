/*
 * Keeps a gem colour and copies it to the renderer's material when it is set and again on enable.
 * This way a colour set while the object is inactive still appears once the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyGemModel : HSMonoBehaviour
    {
        private Color m_color;
        public Color Color 
        {
            get { return m_color; }
            set 
            {
                m_color = value;
                SetMaterial();
            }
        }

        protected void OnEnable()
        {
            SetMaterial();
        }

        protected void SetMaterial()
        {
            if(this.isActiveAndEnabled)
            {
                this.renderer.material.color = Color;
            }
        }
    }
}
