/*
 * Property attribute with four display flags, each true unless set where applied.
 */
using UnityEngine;

namespace LanleVan.Framework.EditorHelpers {
	public class ListAttribute : PropertyAttribute {
		public bool showButtons = true;
		public bool showSize = true;
		public bool showListLabel = true;
		public bool showElementLabels = true;
	}
}
