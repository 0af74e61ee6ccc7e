/*
 * Draws a selected child's box in its parent BatchingBounds color, then has the parent draw itself
 * and sibling boxes faded; without such a parent, an error icon is drawn.
 */
using UnityEngine;

namespace LanleVan.Framework.Batching
{
	public class ChildBatchingBounds : MonoBehaviour
	{

		public void DrawGizmoError()
		{
			Gizmos.DrawIcon (transform.position, "Unhooked.png");
		}

		public void OnDrawGizmosSelected()
		{
			Transform parent = transform.parent;

			if (parent == null) 
			{
				DrawGizmoError ();
				return;
			}

			GameObject parentObj = parent.gameObject;

			BatchingBounds parentBounds = (BatchingBounds)(parentObj.GetComponent(typeof(BatchingBounds)));

			if(parentBounds != null)
			{
				Gizmos.color = parentBounds.gizmoColor;
				Gizmos.DrawCube( transform.position, transform.localScale);
				// Passing this lets the parent skip redrawing this child's box at faded alpha.
				parentBounds.OnDrawGizmosFromChild (this);
			}
			else
			{
				DrawGizmoError ();
				return;
			}

		}
	}
}
