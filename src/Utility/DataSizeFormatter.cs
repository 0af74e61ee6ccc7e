/*
 * Turns a byte count into a readable string, choosing bytes, KB, MB or GB by comparing it with
 * 1024-based thresholds.
 */
using System;

namespace LanleVan.Framework.Utility
{
    public static class DataSizeFormatter
    {
        public const Int32 Gigabyte = 1024 * 1024 * 1024;
        public const Int32 Megabyte = 1024 * 1024;
        public const short Kilobyte = 1024;

        /// <summary>
        /// Format a size in bytes to the most suitable unit
        /// </summary>
        /// <param name="bytes">Bytesize to format</param>
        /// <returns>B,KB,MB,GB formatted size</returns>
        public static string FormatBytes(Int64 bytes)
        {
            // Negative counts also land in this branch and print as plain bytes.
            if (bytes < Kilobyte)
            {
                return String.Format("{0} bytes", bytes);
            }
            if (bytes >= Kilobyte && bytes < Megabyte)
            {
                double convert = bytes / 1024D;
                // The 0.0# pattern shows one or two decimals, so 1536 bytes gives 1.5 KB and 1100
                // bytes gives 1.07 KB.
                return String.Format("{0:0.0#} KB", convert);
            }
            if (bytes >= Megabyte && bytes < Gigabyte)
            {
                double convert = (bytes / 1024D) / 1024D;
                return String.Format("{0:0.0#} MB", convert);
            }
            else
            {
                // Every count of a gigabyte or more lands here, since there is no larger unit;
                // 3221225472 bytes gives 3.0 GB.
                double convert = ((bytes / 1024D) / 1024D) / 1024D;
                return String.Format("{0:0.0#} GB", convert);
            }

        }
    }
}
