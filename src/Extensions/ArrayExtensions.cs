using System;

using UnityEngine;

namespace LanleVan.Framework.Extensions
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// Determines whether an 'index' is within the bounds of 'array'.
        /// </summary>
        /// <param name='array'>
        /// An array.
        /// </param>
        /// <param name='index'>
        /// Index.
        /// </param>
		public static bool IsIndexInBounds (this Array array, int index) {
            return (index >= 0 && index < array.Length);
        }
        
        /// <summary>
        /// Returns a copy of the elements of 'source' from 'start' up to, but not including, 'end'.
        /// A negative 'end' counts back from the end of 'source'.
        /// </summary>
        /// <param name='source'>
        /// An array.
        /// </param>
        /// <param name='start'>
        /// First index to copy.
        /// </param>
        /// <param name='end'>
        /// Index after the last one to copy.
        /// </param>
        public static T[] Slice<T>(this T[] source, int start, int end) {
            // A negative end counts back from the end: length 10 and end -2 gives end 8.
            if (end < 0) {
                end = source.Length + end;                
            }
            // With start 3 and end 8, len is 5 and copies source[3] through source[7]; end before
            // start gives a negative len and the allocation throws.
            var len = end - start;               

            T[] res = new T[len];
            for (var i = 0; i < len; i++) {
                res[i] = source[i + start];
            }
            return res;
        }
    }
}
