/*
 * Shifts each character of the text by a character of the seed's 32-character uppercase hex MD5,
 * cycling through it (index 33 uses digest[1]), then Base64-encodes the UTF-8 result; the
 * one-argument form seeds with the machine name.
 */
using System;
using System.Text;
using VALBENO.FileUpdator.BaseCopy;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class BRCrypter
    {
        public static string Encrypt(string seed, string plaintext)
        {
            StringBuilder result = new StringBuilder();
            string hexmd5 = Md5.Encrypt(seed);

            for (int i = 0; i < plaintext.Length; ++i)
                result.Append((char)(plaintext[i] + hexmd5[i % hexmd5.Length]));

            return Base64.ToBase64String(result.ToString());
        }

        public static string Encrypt(string plaintext)
        {
            return Encrypt(Environment.MachineName, plaintext);
        }
    }
}
