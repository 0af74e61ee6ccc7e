/*
 * Exercises TrackedCoroutine, which starts coroutines on a MonoBehaviour and keeps a static list
 * of the running ones. It also keeps a per-caller table of the ones started by name. Spawner
 * supplies a one-yield routine and a routine that yields a given number of times. Each test
 * advances frames with UnityHost.Frame and reads the list filtered to its own caller.
 */
using System.Collections;
using System.Collections.Generic;
using LanleVan.Framework.Concurrency;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class Spawner : MonoBehaviour
    {
        /// <summary>
        /// Yields once; the test expects routines running this to be gone from the list after two
        /// frames.
        /// </summary>
        public IEnumerator Wave()
        {
            yield return null;
        }

        public IEnumerator Spawn(int count)
        {
            for (int i = 0; i < count; i++)
                yield return null;
        }
    }

    public class ConcurrencyTests : SceneTest
    {
        private readonly Spawner _spawner;

        public ConcurrencyTests()
        {
            _spawner = new GameObject("spawner").AddComponent<Spawner>();
        }

        private List<string> Listed()
        {
            // A routine started from an IEnumerator is expected to have no functionName, so it is
            // listed by its caller's name, which is why the first entry reads "spawner".
            return TrackedCoroutine.routines.FindAll(r => r.caller == _spawner).ConvertAll(r => r.functionName ?? r.callerName);
        }

        [Fact]
        public void CoroutinesAreListedWhileTheyRun()
        {
            TrackedCoroutine.StartTrackedCoroutine(_spawner, _spawner.Wave());
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Wave");
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Spawn", 3);
            // The list keeps start order: the enumerator start, then "Wave", then "Spawn".
            Assert.Equal(new[] { "spawner", "Wave", "Spawn" }, Listed());

            UnityHost.Frame(0.1f);
            UnityHost.Frame(0.1f);
            // Spawn with a count of 3 yields three times, so it outlives both Wave runs and needs
            // two more frames to finish.
            Assert.Equal(new[] { "Spawn" }, Listed());
            UnityHost.Frame(0.1f);
            UnityHost.Frame(0.1f);
            Assert.Empty(Listed());
        }

        [Fact]
        public void StopAllDropsEveryCoroutineOfTheCaller()
        {
            TrackedCoroutine.StartTrackedCoroutine(_spawner, _spawner.Spawn(5));
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Spawn", 5);
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Spawn", 5);
            TrackedCoroutine.StopAllTrackedCoroutines(_spawner);
            UnityHost.Frame(0.1f);
            Assert.Empty(Listed());
            // Stopping all also removes the caller's entry from stringCalls, not just its named
            // starts.
            Assert.False(TrackedCoroutine.stringCalls.ContainsKey(_spawner));
        }

        [Fact]
        public void StopByNameDropsEveryStartOfThatName()
        {
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Spawn", 5);
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Spawn", 5);
            TrackedCoroutine.StartTrackedCoroutine(_spawner, "Wave");
            TrackedCoroutine.StopTrackedCoroutine(_spawner, "Spawn");
            Assert.Equal(new[] { "Wave" }, Listed());
            // Stopping by name removes only that name's key; the caller's table stays because
            // "Wave" is still in it.
            Assert.False(TrackedCoroutine.stringCalls[_spawner].ContainsKey("Spawn"));
        }
    }
}
