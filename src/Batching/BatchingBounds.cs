using System.Collections.Generic;
using UnityEngine;

namespace LanleVan.Framework.Batching
{
	/// <summary>
	/// This class handles the drawing of batching bounds
	/// </summary>
	public class BatchingBounds : MonoBehaviour
	{

		public int priority = 0;

		public List<GameObject> additionalGameObjects = new List<GameObject> ();

		public Color gizmoColor = new Color(0.8f, 0.2f, 0.2f, 0.5f);

		public void OnDrawGizmosSelected()
		{
			Gizmos.color = gizmoColor;
			Gizmos.DrawCube( transform.position, transform.localScale);
		}

		/// <summary>
		/// This function is called by child bounds objects from within the hierarchy 
		/// so that we can draw all children boudns 
		/// </summary>
		/// <param name="callingChild">The child object calling this function on its parent</param>
		public void OnDrawGizmosFromChild(ChildBatchingBounds callingChild)
		{
			ChildBatchingBounds[] allChildBoundsObjs = GetComponentsInChildren<ChildBatchingBounds> ();

			Color fadedColor = gizmoColor;
			// Halving alpha makes the parent and siblings fainter than the selected child; the
			// default alpha of 0.5 becomes 0.25.
			fadedColor.a = fadedColor.a * 0.5f;
			Gizmos.color = fadedColor;
			Gizmos.DrawCube( transform.position, transform.localScale);

			// Every sibling cube uses the faded colour set above, since Gizmos.color stays in
			// effect until changed.
			foreach(ChildBatchingBounds child in allChildBoundsObjs)
			{
				// The caller has already drawn itself at full colour, so drawing it again would
				// cover it with the faded cube.
				if( child == callingChild)
					continue;

				Gizmos.DrawCube( child.transform.position, child.transform.localScale);
			}
		}
	}
}
