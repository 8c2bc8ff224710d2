/*
 * One selectable friend row in the send-gift list, holding the friend's name text, picture image
 * and ID. ToggleSelect flips the selection, shows or hides the outline and check mark together,
 * and reports the new state through FriendSelectedEvent, which the send panel uses to count
 * selected rows.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
    public class HSGiftFriendController : HSMonoBehaviour
    {
        [SerializeField] private Text m_name;

        [SerializeField] private Image m_profilePicture;

        [HideInInspector] private string m_friendID;

        [SerializeField] private Image m_outline;

        [SerializeField] private Image m_checkMark;
        
        [HideInInspector] private bool m_isSelected;
        
        #region Public Variables
        
        public Text Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        
        public Image ProfilePicture
        {
            get { return m_profilePicture; }
            set { m_profilePicture = value; }
        }

        public string FriendID
        {
            get { return m_friendID; }
            set { m_friendID = value; }
        }
        
        public Image Outline
        {
            get { return m_outline; }
        }

        public Image CheckMark
        {
            get { return m_checkMark; }
        }
        
        public bool IsSelected
        {
            get { return m_isSelected;}
        }
        #endregion
        
        #region Unity Events
        
        public FriendSelected FriendSelectedEvent;

		protected override void Awake() {
			base.Awake();
			
            // Rows start unselected, so both marks are hidden, and the event is created before any
            // listener can be added.
            Outline.enabled = false;
            CheckMark.enabled = false;
            FriendSelectedEvent = new FriendSelected();
        }
		
		#endregion
        
        #region Public Methods

        public void ToggleSelect()
        {
            m_isSelected = !m_isSelected;
            
            if (m_isSelected)
            {
                Outline.enabled = true;
                CheckMark.enabled = true;
            }
            else
            {
                Outline.enabled = false;
                CheckMark.enabled = false;
            }

            if (FriendSelectedEvent != null)
            {
                // Listeners receive the new state: true after selecting, false after clearing.
                FriendSelectedEvent.Invoke(m_isSelected);
            }
        }
        #endregion
        
        #region Nested Classes
        
        public class FriendSelected : UnityEvent<bool>
        {
            
        }
        #endregion
    }
}
