/*
 * Mixes a byte array in place with a keystream from a linear congruential generator seeded by
 * three seed bytes, chaining each byte to the preceding input byte, and returns the same array.
 */
using System.Security.Cryptography;


internal static class XorStreamCipher
{
    public static byte[] Transform(byte[] seed, byte[] data)
    {
        unchecked
        {
            byte num = seed[1];
            int num2 = data.Length;
            // For example, length 5 with seed[1] = 0 gives 16 ^ 7 = 23.
            byte num3 = (byte)((num2 + 11) ^ (num + 7));
            uint num4 = (seed[0] | ((uint)seed[2] << 8)) + ((uint)num3 << 3);
            ushort b = 0;
            int num5 = 0;
            while (num5 < num2)
            {
                // Each step yields 16 bits: even indexes use the low byte, odd indexes the high
                // byte.
                if ((num5 & 1) == 0)
                {
                    num4 = num4 * 214013u + 2531011u;
                    b = (ushort)(num4 >> 16);
                }
                byte b2 = (byte)b;
                b = (ushort)(b >> 8);
                byte b3 = data[num5];
                data[num5] = (byte)(b3 ^ num ^ (num3 + 3) ^ b2);
                num3 = b3;
                num5++;
            }
            return data;
        }
    }
}
