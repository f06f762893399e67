using System;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class StringHelper
    {
        #region Public Extension Methods
        /// <summary>
        /// With no separators, the whole string is returned as the single element. Otherwise empty
        /// pieces are removed, so consecutive separators yield no blank entries.
        /// </summary>
        public static string[] SplitEx(this string @string, params string[] separator)
        {
            if (separator == null || separator.Length == 0)
                return new[] { @string };
            return @string.Split(separator, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion
    }
}
