/*
 * Static helpers that compute SHA-1 over a string's UTF-16 bytes, returned either as hex text or
 * as raw bytes, and that build a random code from a fixed character set.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Melridex.Common.Helpers
{
    public static class Encryption
    {
        public static string GetSHA1FromString(string text)
        {
            SHA1 sha = new SHA1Managed();
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] array1 = ue.GetBytes(text);
            byte[] array2 = sha.ComputeHash(array1);
            // BitConverter gives uppercase pairs joined by dashes, such as "3F-A0-..."; removing
            // the dashes leaves 40 hex digits for the 20-byte hash.
            return BitConverter.ToString(array2).Replace("-", "");
        }

        public static byte[] GetSHA1ArrayFromString(string text)
        {
            SHA1 sha = new SHA1CryptoServiceProvider();
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] array1 = ue.GetBytes(text);
            // Uses the same UTF-16 input as GetSHA1FromString, so these 20 bytes are the ones that
            // method prints in hex.
            return sha.ComputeHash(array1);
        }

        /// <summary>
        /// Returns a random password
        /// </summary>
        /// <param name="length">Length of the password</param>
        /// <returns></returns>
        public static string GetRandomCode(int length)
        {
            // The set has 57 characters and leaves out i, l, I, O and 0.
            const String chars = "abcdefghjkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ123456789";
            char[] pass = new char[length];
            int chars_index = chars.Length;

            using (RandomNumberGenerator random = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];

                for (int i = 0; i < length; i++)
                {
                    random.GetBytes(buffer);
                    // Reads four random bytes as a uint and reduces it modulo 57; for example,
                    // 1000 gives index 31, which is 'H'.
                    pass[i] = chars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)chars_index)];
                }
            }

            return new string(pass);
        }

    }
}
