// Stand-in for UnityEngine.Component: a part attached to a GameObject; the GetComponent* family
// forwards to the GameObject.

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		/// <summary>Lifecycle state: Awake sent, OnEnable sent (and no OnDisable since), Start sent.</summary>
		internal bool m_LcAwoken, m_LcOn, m_LcStarted;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject is not null ? m_GameObject.m_Transform : null; } }

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
	}
}
