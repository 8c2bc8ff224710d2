// Stand-in for Unity's Canvas and CanvasGroup: they keep their settings; nothing is drawn.
namespace UnityEngine
{
	/// <summary>Root of a UI hierarchy; sortingOrder orders canvases that would overlap.</summary>
	public class Canvas : Behaviour
	{
		[SerializeField] private int m_SortingOrder;

		public Canvas() { }

		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
	}

	/// <summary>Fades and gates input for a UI subtree as a whole.</summary>
	public class CanvasGroup : Behaviour
	{
		[SerializeField] private float m_Alpha = 1f;

		public CanvasGroup() { }

		public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
	}
}
