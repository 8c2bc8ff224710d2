/*
 * One selectable friend row in the invite list, with a name, a raw-image picture filled from
 * PictureURL, and a friend ID. ToggleSelect flips the selection and shows both marks while
 * selected. Instead of raising an event, it calls FriendToggled on the InviteController assigned
 * from outside, so the invite panel can keep its own count.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
    public class HSInviteFriendController : HSMonoBehaviour
    {
        [SerializeField] private Text m_name;

        [SerializeField] private RawImage m_profilePicture;

        [HideInInspector] private string m_friendID;

        [SerializeField] private Image m_outline;

        [SerializeField] private Image m_checkMark;
        
        [HideInInspector] private bool m_isSelected;
        
        [HideInInspector] private string m_pictureURl;

        [HideInInspector] private HSFacebookInviteController m_inviteController;
        
        #region Public Variables
        
        public Text Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        
        public RawImage ProfilePicture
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
        
        public string PictureURL
        {
            get
            {
                return m_pictureURl;
            }
            
            set
            {
                m_pictureURl = value;
            }
        }

        public HSFacebookInviteController InviteController
        {
            get { return m_inviteController; }
            set { m_inviteController = value; }
        }
        #endregion
        
        #region Unity Events
		
		protected void Start()
		{
			// Rows start with both marks hidden; this happens in Start rather than Awake.
			m_outline.enabled = false;
			m_checkMark.enabled = false;
		}

        #endregion
        
        #region Public Methods

        public void ToggleSelect()
        {
            m_isSelected = !m_isSelected;
            
            if (m_isSelected)
            {
                m_outline.enabled = true;
                m_checkMark.enabled = true;
            }
            else
            {
                m_outline.enabled = false;
                m_checkMark.enabled = false;
            }

            // Without an assigned InviteController the toggle changes only the row's look.
            if(InviteController != null)
            {
                InviteController.FriendToggled(m_isSelected);
            }
        }
        #endregion
    }
}
