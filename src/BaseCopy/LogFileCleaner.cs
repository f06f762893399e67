/*
 * Keeps only the 30 newest daily log files in a folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class LogFileCleaner
    {
        const int STORAGE_LOG_COUNT = 30;

        public static void Clean(string path)
        {
            var logFiles = new List<FileInfo>(new DirectoryInfo(path).GetFiles("*-*-*.log"));

            if (logFiles.Count > STORAGE_LOG_COUNT)
            {
                // Files are ordered oldest first by the date parsed from the name, so with 35
                // files the first 5 are deleted. A matching name that is not a date makes
                // Convert.ToDateTime throw before anything is deleted.
                logFiles.Sort((file1, file2) =>
                {
                    DateTime day1 = Convert.ToDateTime(file1.Name.Replace(".log", string.Empty));
                    DateTime day2 = Convert.ToDateTime(file2.Name.Replace(".log", string.Empty));
                    return DateTime.Compare(day1, day2);
                });

                for (int i = 0; i < logFiles.Count - STORAGE_LOG_COUNT; ++i)
                    logFiles[i].Delete();
            }
        }
    }
}
