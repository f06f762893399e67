/*
 * Expands a zip archive held in memory into a map from entry name to entry bytes.
 */
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class ZipHelper
    {
        public static Dictionary<string, byte[]> UnZip(byte[] zipped)
        {
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
            MemoryStream zipStream = null;
            ZipInputStream zipInputStream = null;
            try
            {
                zipStream = new MemoryStream(zipped);
                zipInputStream = new ZipInputStream(zipStream);
                ZipEntry entry;
                while ((entry = zipInputStream.GetNextEntry()) != null)
                {
                    // Each entry's buffer is sized from its recorded Size, and an entry whose name
                    // repeats replaces the earlier one in the map.
                    byte[] file = new byte[entry.Size];
                    zipInputStream.Read(file, 0, file.Length);
                    files[entry.Name] = file;
                }
                zipInputStream.Close();
                return files;
            }
            finally
            {
                // The finally block disposes both streams even when reading throws.
                zipInputStream?.Dispose();
                zipStream?.Dispose();
            }
        }
    }
}
