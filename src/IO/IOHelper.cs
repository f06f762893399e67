/*
 * Writes or deletes one updated file, given its path relative to the program directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VALBENO.FileUpdator.BaseCopy;

namespace VALBENO.FileUpdator.IO
{
    internal static class IOHelper
    {
        private static readonly string CurrentFilePath = new FileInfo(Application.ExecutablePath).FullName.ToLower();

        public static void UpdateFile(string filePath, byte[] data)
        {
            string fullPath = FileSysHelper.GetFullPath(filePath);
            var fileInfo = new FileInfo(fullPath);

            // Rejects any target that resolves outside the base directory, such as ../x.dll or an
            // absolute path elsewhere.
            if (!IsInsideBaseDirectory(fileInfo.FullName))
                throw new IOException(string.Format("文件路径超出程序目录: {0}", filePath));

            // When the target is the running updater itself, the file is written beside it with a
            // .NEW suffix instead; the comparison ignores case.
            if (CurrentFilePath == fileInfo.FullName.ToLower())
            {
                fullPath = string.Format("{0}.NEW", fullPath);
                fileInfo = new FileInfo(fullPath);
            }

            // Null data means the file is removed; a missing file is not an error.
            if (data == null)
            {
                if (fileInfo.Exists)
                    fileInfo.Delete();
                return;
            }

            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            File.WriteAllBytes(fullPath, data);
        }

        private static bool IsInsideBaseDirectory(string fullPath)
        {
            string basePath = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // The trailing separator stops C:\App from matching C:\AppOther\x.dll.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
