/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns 32 lowercase hex digits, two per byte.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Assets.Scripts.Common
{
    public static class Md5
    {
        public static string Encode(string value)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(value)).Select(b => b.ToString("x2")));
            }
        }
    }
}
