/*
 * Checks the utility helpers. The two camera-facing behaviours run for simulated frames against a
 * freshly placed main camera. The byte formatter is checked at its unit boundaries, and a debug
 * info group is checked for the text it builds.
 */
using System.Collections.Specialized;
using LanleVan.Framework.Utility;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class UtilityTests : SceneTest
    {
        /// <summary>
        /// Compares each component to three decimal places, which absorbs float rounding in the
        /// rotations.
        /// </summary>
        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            Assert.Equal(expected.x, actual.x, 3);
            Assert.Equal(expected.y, actual.y, 3);
            Assert.Equal(expected.z, actual.z, 3);
        }

        private static void PlaceCamera(Vector3 forward)
        {
            Camera.main = new GameObject("camera").AddComponent<Camera>();
            Camera.main.transform.rotation = Quaternion.LookRotation(forward, Vector3.up);
        }

        [Fact]
        public void AlignWithCameraFacesTheCameraViewDirection()
        {
            PlaceCamera(new Vector3(1, -1, 0));
            GameObject sign = new GameObject("sign");
            sign.transform.position = new Vector3(5, 2, 3);
            sign.AddComponent<AlignWithCamera>();
            UnityHost.Frame(0.1f);
            // Normalizing (1, -1, 0) gives about (0.7071, -0.7071, 0); the sign copies the
            // camera's view direction whatever its own position.
            AssertNear(new Vector3(0.7071f, -0.7071f, 0), sign.transform.forward);
        }

        [Fact]
        public void AxialBillboardTurnsAboutTheVerticalAxisKeepingItsTilt()
        {
            PlaceCamera(new Vector3(1, -0.2f, 0));
            GameObject tree = new GameObject("tree");
            tree.transform.localRotation = Quaternion.LookRotation(new Vector3(0, -1, 1), Vector3.up);
            tree.AddComponent<AxialBillboard>();
            UnityHost.Frame(0.1f);
            UnityHost.Frame(0.1f);
            // The tree starts pitched 45 degrees down. Turning it only about the vertical toward
            // the camera's +x heading keeps that pitch, so the camera's shallower -0.2 slope is
            // not copied.
            AssertNear(new Vector3(0.7071f, -0.7071f, 0), tree.transform.forward);
        }

        [Fact]
        public void SizesTakeTheLargestUnitTheyReach()
        {
            Assert.Equal("1023 bytes", DataSizeFormatter.FormatBytes(1023));
            Assert.Equal("1.5 KB", DataSizeFormatter.FormatBytes(1536));
            Assert.Equal("1.0 MB", DataSizeFormatter.FormatBytes(DataSizeFormatter.Megabyte));
            // One byte under a gigabyte stays in megabytes, and one decimal place rounds 1023.999…
            // up to 1024.0.
            Assert.Equal("1024.0 MB", DataSizeFormatter.FormatBytes(DataSizeFormatter.Gigabyte - 1));
            Assert.Equal("2.0 GB", DataSizeFormatter.FormatBytes(2L * DataSizeFormatter.Gigabyte));
        }

        [Fact]
        public void InfoGroupListsItsValuesUnderItsName()
        {
            DebugInfoGroup group = new DebugInfoGroup("Stats", true);
            group.NamesToValues.Add("fps", 60);
            group.NamesToValues.Add("ping", "20 ms");
            group.Refresh();
            group.ToggleEnabled();
            // The name sits in angle brackets, then each entry follows as name: value on its own
            // line, in insertion order.
            Assert.Equal("<Stats>\nfps: 60\nping: 20 ms", group.GUIContent.text);
            Assert.False(group.enabled);
        }
    }
}
