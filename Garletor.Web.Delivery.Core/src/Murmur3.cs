using System;
using System.Text;

namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Code to implement the Murmur3 hash used for consistent hashing.
    /// </summary>
    public class Murmur3
    {
        /// <summary>
        /// Changing the seed changes every hash and therefore every consistent-hash assignment.
        /// </summary>
        private const uint DefaultSeed = 144;
        private const uint C1 = 0xcc9e2d51;
        private const uint C2 = 0x1b873593;

        /// <summary>
        /// Helper method for hashing a string
        /// </summary>
        /// <param name="data"> data to be hashed</param>
        /// <returns> hash of string</returns>
        public static uint Hash(string data)
        {
            var dataBytes = Encoding.UTF8.GetBytes(data);
            // The hash is taken over UTF-8 bytes, so it depends on the encoding as well as the
            // text.
            return Hash(dataBytes, (uint)dataBytes.Length, DefaultSeed);
        }

        /// <summary>
        /// Hash implementation for data of type uint
        /// </summary>
        /// <param name="data"> data as a byte array</param>
        /// <param name="length"> length of the given data</param>
        /// <param name="seed"> the seed for the hashing algorithm</param>
        /// <returns> Hash</returns>
        public static uint Hash(byte[] data, uint length, uint seed)
        {
            // Number of complete 4-byte blocks; for example a length of 11 gives 2 blocks and 3
            // tail bytes.
            var nblocks = length >> 2;
            var h1 = seed;

            int i = 0;
            for (uint j = nblocks; j > 0; j--)
            {
                // BitConverter uses machine byte order, so results match little-endian Murmur3
                // only on little-endian hosts.
                var k1 = BitConverter.ToUInt32(data, i);

                k1 *= C1;
                k1 = rotl32(k1, 15);
                k1 *= C2;

                h1 ^= k1;
                h1 = rotl32(h1, 13);
                h1 = h1 * 5 + 0xe6546b64;
                i += 4;
            }

            // Converts the block count into the byte offset where the tail starts, for example 2
            // becomes 8.
            nblocks <<= 2;

            uint k1a = 0;
            // Tail bytes are combined from the highest down, matching the reference switch
            // fall-through.
            var tail = length & 3;
            if (tail == 3)
            {
                k1a ^= (uint)data[2 + (int)nblocks] << 16;
            }

            if (tail >= 2)
            {
                k1a ^= (uint)data[1 + (int)nblocks] << 8;
            }

            if (tail >= 1)
            {
                k1a ^= data[(int)nblocks];
                k1a *= C1;
                k1a = rotl32(k1a, 15);
                k1a *= C2;
                h1 ^= k1a;
            }

            //----------
            // finalization

            h1 ^= length;
            // Final avalanche so that a change in one input bit affects all output bits.
            h1 = fmix32(h1);

            return h1;
        }

        /// <summary>
        /// Helper method for hashing a 32 bit value.
        /// </summary>
        /// <param name="h"> hashed value</param>
        /// <returns> hash of the 32 bit value</returns>
        private static uint fmix32(uint h)
        {
            h ^= h >> 16;
            h *= 0x85ebca6b;
            h ^= h >> 13;
            h *= 0xc2b2ae35;
            h ^= h >> 16;

            return h;
        }

        /// <summary>
        /// Helper method for bit rotation
        /// </summary>
        /// <param name="x"> value to rotate</param>
        /// <param name="r"> number of bits to rotate</param>
        /// <returns> hash of bit rotated value</returns>
        private static uint rotl32(uint x, byte r)
        {
            // Only called with r of 13 or 15; r of 0 would shift by 32, which C# masks to 0.
            return (x << r) | (x >> (32 - r));
        }
    }
}
