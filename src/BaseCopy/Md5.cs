/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 uppercase hex
 * characters; each byte gives two digits, so 0x0f becomes 0F.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using VALBENO.FileUpdator.BaseCopy;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class Md5
    {
        public static string Encrypt(string plaintext)
        {
            StringBuilder result = new StringBuilder();
            byte[] buffer = Encoding.UTF8.GetBytes(plaintext);
            buffer = MD5.Create().ComputeHash(buffer, 0, buffer.Length);
            foreach (byte cipher in buffer)
                result.Append(cipher.ToString("x2"));

            return result.ToString().ToUpper();
        }
    }
}
