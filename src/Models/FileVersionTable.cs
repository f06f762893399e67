/*
 * Maps file paths to version strings and compares two such tables to find the paths that need
 * updating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using VALBENO.FileUpdator.BaseCopy;
using VALBENO.FileUpdator.FileManagementServiceRef;

namespace VALBENO.FileUpdator.Models
{
    internal class FileVersionTable : Dictionary<string, string>
    {

        /// <summary>
        /// The server sends parallel lists, so each path is paired with the time at the same index.
        /// That time is formatted to milliseconds and encrypted with the machine name as seed, so
        /// stored versions depend on that name.
        /// </summary>
        public static FileVersionTable ToLocal(FileManagementServiceRef.FileVersionTable remote)
        {
            if (remote == null) throw new Exception("服务器文件版本信息错误");

            var filePathList = remote.FilePathList.ToList();
            FileVersionTable local = new FileVersionTable();
            foreach (var filePath in filePathList)
                local[filePath] = BRCrypter.Encrypt(remote.TimeVersionList[filePathList.IndexOf(filePath)].ToString("yyyy-MM-dd HH:mm:ss.fff"));
            return local;
        }

        /// <summary>
        /// Reading a missing path gives null instead of throwing; writing adds or replaces.
        /// </summary>
        public new string this[string filePath]
        {
            get
            {
                if (!ContainsKey(filePath)) return null;
                return base[filePath];
            }
            set
            {
                if (this[filePath] == null)
                    Add(filePath, value);
                else base[filePath] = value;
            }
        }

        public List<string> Diff(FileVersionTable other)
        {
            // Example: this {a:1, b:2} against other {b:3, c:4} gives a, b and c, with b listed
            // once.
            var differs = Keys.Where(filePath => !other.ContainsKey(filePath) || this[filePath] != other[filePath]).ToList();
            differs.AddRange(other.Keys.Where(filePath => !ContainsKey(filePath)));
            return differs;
        }
    }
}
