/*
 * Gzip-compresses a string with Ionic.Zlib and returns the compressed bytes as Base64.
 */
using System;
using Ionic.Zlib;

namespace Assets.Scripts.Common
{
    public static class StringExtensions
    {
        public static string SaveToCompressedBase64(this string value)
        {
            return Convert.ToBase64String(GZipStream.CompressString(value));
        }
    }
}
