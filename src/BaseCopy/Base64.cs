/*
 * Base64-encodes a string's UTF-8 bytes, so each character beyond ASCII contributes several bytes.
 */
using System;
using System.Text;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class Base64
    {
        public static string ToBase64String(string plaintext)
        {
            byte[] buffer = Encoding.UTF8.GetBytes(plaintext);
            return Convert.ToBase64String(buffer);
        }
    }
}
