/*
 * Covers the framework's extension methods: array index checks and slicing, a component lookup
 * that calls a handler only when the component is found, deep cloning of a serializable object,
 * and filling a texture with one colour.
 */
using System;
using System.Collections.Generic;
using LanleVan.Framework.Extensions;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    [Serializable]
    public class SaveGame
    {
        public string Player;
        public List<int> Scores;
    }

    public class ExtensionsTests : SceneTest
    {
        [Fact]
        public void IndexBoundsAndSlices()
        {
            int[] numbers = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            Assert.True(numbers.IsIndexInBounds(9));
            Assert.False(numbers.IsIndexInBounds(10));
            Assert.False(numbers.IsIndexInBounds(-1));
            // The end index is exclusive, so 2 to 5 gives indices 2, 3 and 4.
            Assert.Equal(new[] { 2, 3, 4 }, numbers.Slice(2, 5));
            // A negative end counts from the back: with ten items, -2 is index 8, so the slice
            // holds 3 to 7.
            Assert.Equal(new[] { 3, 4, 5, 6, 7 }, numbers.Slice(3, -2));
        }

        [Fact]
        public void HasComponentCallsTheHandlerOnlyWhenTheComponentExists()
        {
            GameObject go = new GameObject("speaker");
            AudioSource source = go.AddComponent<AudioSource>();
            List<Component> found = new List<Component>();

            // The lookup works from a Transform as well as a GameObject; the Camera lookup finds
            // nothing, so only the audio source is added.
            go.transform.HasComponent<AudioSource>(c => found.Add(c));
            go.HasComponent<Camera>(c => found.Add(c));

            Assert.Equal(new Component[] { source }, found);
        }

        [Fact]
        public void DeepCloneCopiesTheWholeGraph()
        {
            SaveGame save = new SaveGame { Player = "ann", Scores = new List<int> { 3, 5 } };
            SaveGame copy = save.DeepClone();
            // The copy's list must be a new object with the same contents, not a shared reference.
            Assert.NotSame(save.Scores, copy.Scores);
            Assert.Equal("ann", copy.Player);
            Assert.Equal(new[] { 3, 5 }, copy.Scores);
        }

        [Fact]
        public void FillSetsAndShowsEveryPixel()
        {
            Texture2D texture = new Texture2D(3, 2);
            // Arguments are red, green, blue and alpha, giving Color.red. ShownPixel reads the
            // displayed texture, so Fill must also apply the change.
            texture.Fill(1, 0, 0, 1);
            for (int x = 0; x < 3; x++)
                for (int y = 0; y < 2; y++)
                    Assert.Equal(Color.red, UnityHost.ShownPixel(texture, x, y));
        }
    }
}
