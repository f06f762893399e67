/*
 * Converts between absolute paths and paths relative to the program's base directory or another
 * given base.
 */
using System;
using System.IO;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class FileSysHelper
    {
        public static string GetFullPath(string relationPath)
        {
            // A colon marks the path as already absolute, such as C:\x, and it is returned
            // unchanged.
            if (relationPath.Contains(":")) return relationPath;
            return new FileInfo($"{AppDomain.CurrentDomain.BaseDirectory}/{relationPath}").FullName;
        }
        public static string GetFullPath(string baseFullPath, string relationPath)
        {
            // A base that names an existing directory is used as is; otherwise its containing
            // directory is used.
            if(Directory.Exists(baseFullPath))
                return new FileInfo($"{baseFullPath}/{relationPath}").FullName;
            return new FileInfo($"{new FileInfo(baseFullPath).DirectoryName}/{relationPath}").FullName;
        }

        public static string GetRelativePath(string baseFullPath, string fullPath)
        {
            bool dir = false;
            baseFullPath = baseFullPath.TrimEnd('/', '\\');
            fullPath = fullPath.TrimEnd('/', '\\');
            // The placeholder segment makes Uri treat a directory as a folder rather than a file:
            // for base C:/a and directory C:/a/b, the URIs C:/a/DUMMY and C:/a/b/DUMMY give
            // b/DUMMY, which is trimmed to b below.
            if (Directory.Exists(baseFullPath))
                baseFullPath += "/DUMMY";
            if (Directory.Exists(fullPath))
            {
                dir = true;
                fullPath += "/DUMMY";
            }

            Uri baseUri = new Uri(baseFullPath);
            Uri fullUri = new Uri(fullPath);
            string relativePath = Uri.UnescapeDataString(baseUri.MakeRelativeUri(fullUri).ToString());
            if (dir && relativePath.EndsWith("/DUMMY"))
                return relativePath.Remove(relativePath.Length - 6, 6);
            return relativePath;
        }

        public static string GetRelativePath(string fullPath)
        {
            return GetRelativePath(AppDomain.CurrentDomain.BaseDirectory, fullPath);
        }
    }
}
