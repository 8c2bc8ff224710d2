/*
 * Applies the configured sorting layer name and order to the particle system's renderer once, at
 * Start.
 */
namespace RENNOTIA.Client.HS
{
	public class HSParticleSortingLayer : UnityEngine.MonoBehaviour
	{
		public int SortingOrder;
		public string LayerName = "Default";

		// Use this for initialization
		public void Start ()
		{
			particleSystem.renderer.sortingLayerName = this.LayerName;
			particleSystem.renderer.sortingOrder = this.SortingOrder;
		}
	}
}
