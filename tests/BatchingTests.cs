/*
 * Checks the editor gizmos of batching bounds, as read back from UnityHost.DrawGizmos. A selected
 * BatchingBounds object draws one cube in its gizmo colour. A selected child draws itself in that
 * colour and the rest of its family faded. A child with no BatchingBounds parent draws an icon
 * instead of a cube.
 */
using LanleVan.Framework.Batching;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class BatchingTests : SceneTest
    {
        private static GameObject Child(string name, GameObject parent, float x)
        {
            GameObject child = new GameObject(name);
            // Passing null leaves the child at the scene root, which is the orphan case tested
            // below.
            child.transform.parent = parent == null ? null : parent.transform;
            child.transform.position = new Vector3(x, 0, 0);
            child.AddComponent<ChildBatchingBounds>();
            return child;
        }

        [Fact]
        public void SelectedBoundsDrawInTheirColourAndAChildFadesItsFamily()
        {
            GameObject parent = new GameObject("bounds");
            BatchingBounds bounds = parent.AddComponent<BatchingBounds>();
            GameObject first = Child("first", parent, 1);
            Child("second", parent, 2);
            Color faded = bounds.gizmoColor;
            // Family members other than the selected child are expected to differ from the gizmo
            // colour only in alpha, which becomes 0.25.
            faded.a = 0.25f;

            Assert.Equal(new[] { new Drawn("cube", new Vector3(), bounds.gizmoColor) }, UnityHost.DrawGizmos(parent));
            // Assert.Equal compares in order, so the selected child must come first, then the
            // parent, then the sibling.
            Assert.Equal(new[]
            {
                new Drawn("cube", new Vector3(1, 0, 0), bounds.gizmoColor),
                new Drawn("cube", new Vector3(), faded),
                new Drawn("cube", new Vector3(2, 0, 0), faded)
            }, UnityHost.DrawGizmos(first));
        }

        [Fact]
        public void ChildWithoutABatchingBoundsParentDrawsTheUnhookedIcon()
        {
            GameObject orphan = Child("orphan", null, 1);
            GameObject unhooked = Child("unhooked", new GameObject("plain"), 2);

            Assert.Equal(new[] { new Drawn("Unhooked.png", new Vector3(1, 0, 0), Color.white) }, UnityHost.DrawGizmos(orphan));
            Assert.Equal(new[] { new Drawn("Unhooked.png", new Vector3(2, 0, 0), Color.white) }, UnityHost.DrawGizmos(unhooked));
        }
    }
}
