using System;
using System.Text;

namespace Assets.Scripts.Common
{
    /// <summary>
    /// Encodes data as string with the help of base64 and string XOR.
    /// </summary>
    public class B64X
    {
        /// <summary>
        /// Encryption key.
        /// </summary>
        public static byte[] Key = Guid.NewGuid().ToByteArray();

        /// <summary>
        /// Encodes string.
        /// </summary>
        public static string Encode(string value)
        {
            // Key is a new random GUID for each process, so this output can only be decoded within
            // the same run.
            return Convert.ToBase64String(Encode(Encoding.UTF8.GetBytes(value), Key));
        }

        /// <summary>
        /// Decodes string.
        /// </summary>
        public static string Decode(string value)
        {
            return Encoding.UTF8.GetString(Encode(Convert.FromBase64String(value), Key));
        }

        /// <summary>
        /// Encodes string with key.
        /// </summary>
        public static string Encrypt(string value, string key)
        {
            return Convert.ToBase64String(Encode(Encoding.UTF8.GetBytes(value), Encoding.UTF8.GetBytes(key)));
        }

        /// <summary>
        /// Decodes string with key.
        /// </summary>
        public static string Decrypt(string value, string key)
        {
            return Encoding.UTF8.GetString(Encode(Convert.FromBase64String(value), Encoding.UTF8.GetBytes(key)));
        }

        /// <summary>
        /// XOR with a repeating key is its own inverse, so one routine both encodes and decodes. It
        /// changes the passed array in place, and the key must hold at least one byte.
        /// </summary>
        private static byte[] Encode(byte[] bytes, byte[] key)
        {
            var k = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= key[k];
                if (++k == key.Length)
                {
                    k = 0;
                }
            }
            return bytes;
        }
    }
}
