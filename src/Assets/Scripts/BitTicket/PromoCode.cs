/*
 * Turns a numeric town index into a six-letter code and back. Generation packs the low 20 bits of
 * the index with a 10-bit check value taken from an Md5.Encode digest of the index text, giving 30
 * bits. It reorders those bits with a fixed position table and writes each 5-bit group as one
 * letter. Decoding runs the same steps in reverse and accepts the code only if the recomputed
 * check bits match the stored ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using Assets.Scripts.Common;
using Assets.Scripts.Data;
using Assets.Scripts.PlayerProfile;

namespace Assets.Scripts.BitTicket
{
    public static class PromoCode
    {
        /// <summary>
        /// Alphabet of 32 symbols, so each 5-bit group (0 to 31) selects exactly one letter.
        /// </summary>
        private const string Letters = "TH34QZ789ANCDEFG2JKMBP5RS6UVW1YX";
        private const int TotalSize = 30;

        /// <summary>
        /// Entry i names the source bit for output bit i; ShuffleBits with reverse writes bit i
        /// back to that position, undoing the forward order.
        /// </summary>
        private static readonly int[] ShuffleSequence6 = {
            16, 21, 18, 17, 24, 27, 28, 25,
            19, 26, 29, 23, 15, 13, 5, 2,
            3, 1, 0, 7, 12, 11, 4, 10,
            6, 20, 9, 8, 22, 14
        };

        public static string GeneratePromoCode()
        {
            return GeneratePromoCode(Profile.Instance.TownIndex.String);
        }

        public static string GeneratePromoCode(string index)
        {
            // IntToBits is least-significant-bit first: index "5" starts true, false, true, then
            // zeros; values of 2^20 or more lose their high bits.
            var bits = new BitArray(IntToBits(int.Parse(index), 20).Concat(GetBitHash(index, 10).Cast<bool>()).ToArray());
            var promoCode = ToString(ShuffleBits(bits));
            return promoCode;
        }

        public static string DecodePromoCode(string code)
        {
            var bits = ShuffleBits(PromoCodeToBits(code), true);
            var index = BitsToInt(new BitArray(bits.Cast<bool>().ToList().GetRange(0, 20).ToArray()));
            var hash = BitsToInt(new BitArray(bits.Cast<bool>().ToList().GetRange(20, 10).ToArray()));

            // The hash is recomputed from the decoded int, so a code made from "007" decodes to 7,
            // hashes "7" instead, and is rejected.
            if (hash == BitsToInt(GetBitHash(index, 10)))
            {
                return index.ToString();
            }

            throw new SecurityException();
        }

        private static IEnumerable<bool> IntToBits(int value, int lenght)
        {
            return new BitArray(new[] { value }).Cast<bool>().Take(lenght);
        }

        private static int BitsToInt(ICollection bits)
        {
            var array = new int[1];
            bits.CopyTo(array, 0);
            return array[0];
        }

        private static string ToString(IEnumerable bits)
        {
            var list = bits.Cast<bool>().ToList();
            var builder = new StringBuilder();
            for (int i = 0; i < TotalSize; i += 5)
            {
                builder.Append(Letters[BitsToInt(new BitArray(list.GetRange(i, 5).ToArray()))]);
            }
            return builder.ToString();
        }

        private static BitArray GetBitHash(object value, int length)
        {
            if (length >= 42)
            {
                throw new ArgumentException();
            }
            var bytes = new BitArray(Encoding.UTF8.GetBytes(Md5.Encode(Convert.ToString(value))));
            BitArray result = new BitArray(length);
            for (var i = 0; i < length; i++)
            {
                // Samples every third bit of the digest's UTF-8 bytes, bits 0 to 27 when length is
                // 10.
                result[i] = bytes[3 * i];
            }
            return result;
        }

        private static BitArray PromoCodeToBits(string ticket)
        {
            if (ticket.Length != 6)
            {
                throw new ArgumentException();
            }
            var list = new List<bool>();
            foreach (var symbol in ticket)
            {
                // A symbol missing from Letters gives IndexOf -1, whose low five bits all read as
                // set, the same as index 31.
                list.AddRange(new BitArray(new[] { Letters.IndexOf(symbol) }).Cast<bool>().Take(5));
            }
            return new BitArray(list.ToArray());
        }

        private static BitArray ShuffleBits(BitArray bits, bool reverse = false)
        {
            BitArray result = new BitArray(bits.Length);
            for (var i = 0; i < bits.Length; i++)
            {
                if (reverse)
                {
                    // Inverse placement; input longer than 30 bits would index past the table and
                    // throw.
                    result[ShuffleSequence6[i]] = bits[i];
                }
                else
                {
                    result[i] = bits[ShuffleSequence6[i]];
                }
            }
            return result;
        }
    }
}
