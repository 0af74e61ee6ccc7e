/*
 * Extension helpers for Unity objects: one moves a GameObject under another's transform, the other
 * deep-copies any value by a binary serialize and deserialize round trip in memory.
 */
using UnityEngine;

namespace LanleVan.Framework.Extensions
{
    public static class ExtensionMethods
    {
        public static void ReparentTo(this GameObject gameObject, GameObject parent)
        {
            gameObject.transform.parent = parent.transform;
        }

        /// <summary>
        /// The copy is rebuilt from the serialized bytes, so T and everything it references must be
        /// serializable for BinaryFormatter, or Serialize throws.
        /// </summary>
        public static T DeepClone<T>(this T a)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, a);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
