/*
 * Computes the MD5 digest of a file by streaming it through a private context object. MD5File
 * creates the context, MD5Init seeds it, and MD5Update is fed 1024-byte chunks. MD5Update collects
 * bytes into a 64-byte block, runs Transform each time the block fills, and keeps a 64-bit bit
 * count. MD5Final then pads the pending bytes, appends that bit count, runs the last Transform and
 * writes the 16-byte digest. The calls must run in that order on one context, because all of them
 * share its count, chaining state and pending block.
 */
using System;
using System.IO;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    /// <summary>
    /// An implementation of the RSA Data Security, Inc. MD5 Message-Digest Algorithm for files.
    /// </summary>
    /// <remarks>
    /// <para>The MD5 class implements the RSA Data Security Inc. MD5 Message-Digest Algorithm.</para>
    /// <para>The MD5 Message-Diegest Algorith is a one way hash function. The 
    /// Algorith processes arbitrary length messages into a 128-bit 
    /// "fingerprint" or "message digest" of the input message.</para>
    /// </remarks>
    static class SimpleMD5
    {
        /// <summary>
        /// Padding source for MD5Final: a single 0x80 byte followed by 63 zero bytes. MD5Final
        /// takes between 1 and 64 of them, so the first padded byte is always 0x80.
        /// </summary>
        static byte[] padding;

        static SimpleMD5()
        {
            padding = new byte[64];

            padding[0] = 0x80;
        }

        /// <summary>
        /// State for one digest run. i holds the message length in bits as a 64-bit value, with the
        /// low word in i[0] and the high word in i[1]. buffer is the four-word chaining state.
        /// inputBuffer holds the block being filled; its fill level is not stored but recomputed
        /// from i[0]. digest receives the result in MD5Final.
        /// </summary>
        class MD5_Context
        {
            public UInt32[] i = new UInt32[2];
            public UInt32[] buffer = new UInt32[4];
            public byte[] inputBuffer = new byte[64];
            public byte[] digest = new byte[16];
        }

        /// <summary>
        /// Round helper: F takes each bit from y where the bit of x is 1, and from z where it is 0.
        /// </summary>
        private static UInt32 F(UInt32 x, UInt32 y, UInt32 z)
        {
            return x & y | ~x & z;
        }

        /// <summary>
        /// G takes each bit from x where the bit of z is 1, and from y where it is 0.
        /// </summary>
        private static UInt32 G(UInt32 x, UInt32 y, UInt32 z)
        {
            return x & z | y & ~z;
        }

        private static UInt32 H(UInt32 x, UInt32 y, UInt32 z)
        {
            return x ^ y ^ z;
        }

        private static UInt32 I(UInt32 x, UInt32 y, UInt32 z)
        {
            return y ^ (x | ~z);
        }

        /// <summary>
        /// Rotates left by n bits. Callers pass only 4 to 23, so neither shift reaches 32.
        /// </summary>
        private static UInt32 ROTATE_LEFT(UInt32 x, byte n)
        {
            return x << n | x >> (32 - n);
        }

        /// <summary>
        /// One step of round one: a becomes b + rotl(a + F(b,c,d) + x + ac, s). GG, HH and II
        /// differ only in the helper they call. All additions wrap modulo 2^32 in the default
        /// unchecked context.
        /// </summary>
        private static void FF(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
        {
            a = a + (F(b, c, d) + x + ac);
            a = ROTATE_LEFT(a, s);
            a = a + b;
        }

        private static void GG(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
        {
            a = a + (G(b, c, d) + x + ac);
            a = ROTATE_LEFT(a, s);
            a = a + b;
        }

        private static void HH(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
        {
            a = a + (H(b, c, d) + x + ac);
            a = ROTATE_LEFT(a, s);
            a = a + b;
        }

        private static void II(ref UInt32 a, UInt32 b, UInt32 c, UInt32 d, UInt32 x, byte s, UInt32 ac)
        {
            a = a + (I(b, c, d) + x + ac);
            a = ROTATE_LEFT(a, s);
            a = a + b;
        }

        /// <summary>
        /// Finishes the digest. It saves the bit count, pads the pending block until 56 bytes are
        /// left in it, puts the count into words 14 and 15, and runs the last Transform.
        /// </summary>
        private static void MD5Final(MD5_Context mdContext)
        {
            UInt32[] x = new UInt32[16];

            // The count is copied first because the MD5Update call below adds the padding to i,
            // and the appended length must cover the message alone.
            x[14] = mdContext.i[0];
            x[15] = mdContext.i[1];

            // Number of bytes already pending in inputBuffer: the bit count divided by 8, modulo
            // 64.
            int mdi = (int)((mdContext.i[0] >> 3) & 0x3F);

            UInt32 padLen;
            // Pads so that exactly 56 bytes remain pending. With 10 pending, 46 are added. With 60
            // pending, 60 are added: the first 4 complete the block and trigger a Transform inside
            // MD5Update, and the other 56 start a fresh block. Padding is never zero bytes long,
            // so the 0x80 marker is always written.
            if (mdi < 56)
                padLen = (UInt32)(56 - mdi);
            else
                padLen = (UInt32)(120 - mdi);

            MD5Update(mdContext, padding, padLen);

            UInt32 i = 0;
            UInt32 ii = 0;
            // Packs the 56 pending bytes into words 0 to 13, least significant byte first, as MD5
            // requires.
            while (i < 14)
            {
                x[i] = (UInt32)(((((UInt32)mdContext.inputBuffer[ii + 3] << 24 | (UInt32)mdContext.inputBuffer[ii + 2] << 16) | (UInt32)mdContext.inputBuffer[ii + 1] << 8) | mdContext.inputBuffer[ii]));

                i++;
                ii += 4;
            }

            Transform(mdContext.buffer, x);

            // Writes each state word out least significant byte first, so buffer[0] gives digest
            // bytes 0 to 3.
            i = 0;
            ii = 0;
            while (i < 4)
            {
                mdContext.digest[ii] = (byte)(mdContext.buffer[i] & 0xFF);
                mdContext.digest[ii + 1] = (byte)((mdContext.buffer[i] >> 8) & 0xFF);
                mdContext.digest[ii + 2] = (byte)((mdContext.buffer[i] >> 16) & 0xFF);
                mdContext.digest[ii + 3] = (byte)((mdContext.buffer[i] >> 24) & 0xFF);

                i++;
                ii += 4;
            }
        }

        /// <summary>
        /// Compresses one 16-word block into the chaining state using 64 steps in four rounds of
        /// 16. Each round has its own helper, its own order of input words and its own four shift
        /// amounts, and the roles of a, b, c and d rotate at every step. The constants are the
        /// fixed MD5 table, and their order matters.
        /// </summary>
        private static void Transform(UInt32[] buffer, UInt32[] inputBuffer)
        {
            UInt32 a = buffer[0];
            UInt32 b = buffer[1];
            UInt32 c = buffer[2];
            UInt32 d = buffer[3];

            FF(ref a, b, c, d, inputBuffer[0], 7, 0xD76AA478);
            FF(ref d, a, b, c, inputBuffer[1], 12, 0xE8C7B756);
            FF(ref c, d, a, b, inputBuffer[2], 17, 0x242070DB);
            FF(ref b, c, d, a, inputBuffer[3], 22, 0xC1BDCEEE);
            FF(ref a, b, c, d, inputBuffer[4], 7, 0xF57C0FAF);
            FF(ref d, a, b, c, inputBuffer[5], 12, 0x4787C62A);
            FF(ref c, d, a, b, inputBuffer[6], 17, 0xA8304613);
            FF(ref b, c, d, a, inputBuffer[7], 22, 0xFD469501);
            FF(ref a, b, c, d, inputBuffer[8], 7, 0x698098D8);
            FF(ref d, a, b, c, inputBuffer[9], 12, 0x8B44F7AF);
            FF(ref c, d, a, b, inputBuffer[10], 17, 0xFFFF5BB1);
            FF(ref b, c, d, a, inputBuffer[11], 22, 0x895CD7BE);
            FF(ref a, b, c, d, inputBuffer[12], 7, 0x6B901122);
            FF(ref d, a, b, c, inputBuffer[13], 12, 0xFD987193);
            FF(ref c, d, a, b, inputBuffer[14], 17, 0xA679438E);
            FF(ref b, c, d, a, inputBuffer[15], 22, 0x49B40821);

            GG(ref a, b, c, d, inputBuffer[1], 5, 0xF61E2562);
            GG(ref d, a, b, c, inputBuffer[6], 9, 0xC040B340);
            GG(ref c, d, a, b, inputBuffer[11], 14, 0x265E5A51);
            GG(ref b, c, d, a, inputBuffer[0], 20, 0xE9B6C7AA);
            GG(ref a, b, c, d, inputBuffer[5], 5, 0xD62F105D);
            GG(ref d, a, b, c, inputBuffer[10], 9, 0x2441453);
            GG(ref c, d, a, b, inputBuffer[15], 14, 0xD8A1E681);
            GG(ref b, c, d, a, inputBuffer[4], 20, 0xE7D3FBC8);
            GG(ref a, b, c, d, inputBuffer[9], 5, 0x21E1CDE6);
            GG(ref d, a, b, c, inputBuffer[14], 9, 0xC33707D6);
            GG(ref c, d, a, b, inputBuffer[3], 14, 0xF4D50D87);
            GG(ref b, c, d, a, inputBuffer[8], 20, 0x455A14ED);
            GG(ref a, b, c, d, inputBuffer[13], 5, 0xA9E3E905);
            GG(ref d, a, b, c, inputBuffer[2], 9, 0xFCEFA3F8);
            GG(ref c, d, a, b, inputBuffer[7], 14, 0x676F02D9);
            GG(ref b, c, d, a, inputBuffer[12], 20, 0x8D2A4C8A);

            HH(ref a, b, c, d, inputBuffer[5], 4, 0xFFFA3942);
            HH(ref d, a, b, c, inputBuffer[8], 11, 0x8771F681);
            HH(ref c, d, a, b, inputBuffer[11], 16, 0x6D9D6122);
            HH(ref b, c, d, a, inputBuffer[14], 23, 0xFDE5380C);
            HH(ref a, b, c, d, inputBuffer[1], 4, 0xA4BEEA44);
            HH(ref d, a, b, c, inputBuffer[4], 11, 0x4BDECFA9);
            HH(ref c, d, a, b, inputBuffer[7], 16, 0xF6BB4B60);
            HH(ref b, c, d, a, inputBuffer[10], 23, 0xBEBFBC70);
            HH(ref a, b, c, d, inputBuffer[13], 4, 0x289B7EC6);
            HH(ref d, a, b, c, inputBuffer[0], 11, 0xEAA127FA);
            HH(ref c, d, a, b, inputBuffer[3], 16, 0xD4EF3085);
            HH(ref b, c, d, a, inputBuffer[6], 23, 0x4881D05);
            HH(ref a, b, c, d, inputBuffer[9], 4, 0xD9D4D039);
            HH(ref d, a, b, c, inputBuffer[12], 11, 0xE6DB99E5);
            HH(ref c, d, a, b, inputBuffer[15], 16, 0x1FA27CF8);
            HH(ref b, c, d, a, inputBuffer[2], 23, 0xC4AC5665);

            II(ref a, b, c, d, inputBuffer[0], 6, 0xF4292244);
            II(ref d, a, b, c, inputBuffer[7], 10, 0x432AFF97);
            II(ref c, d, a, b, inputBuffer[14], 15, 0xAB9423A7);
            II(ref b, c, d, a, inputBuffer[5], 21, 0xFC93A039);
            II(ref a, b, c, d, inputBuffer[12], 6, 0x655B59C3);
            II(ref d, a, b, c, inputBuffer[3], 10, 0x8F0CCC92);
            II(ref c, d, a, b, inputBuffer[10], 15, 0xFFEFF47D);
            II(ref b, c, d, a, inputBuffer[1], 21, 0x85845DD1);
            II(ref a, b, c, d, inputBuffer[8], 6, 0x6FA87E4F);
            II(ref d, a, b, c, inputBuffer[15], 10, 0xFE2CE6E0);
            II(ref c, d, a, b, inputBuffer[6], 15, 0xA3014314);
            II(ref b, c, d, a, inputBuffer[13], 21, 0x4E0811A1);
            II(ref a, b, c, d, inputBuffer[4], 6, 0xF7537E82);
            II(ref d, a, b, c, inputBuffer[11], 10, 0xBD3AF235);
            II(ref c, d, a, b, inputBuffer[2], 15, 0x2AD7D2BB);
            II(ref b, c, d, a, inputBuffer[9], 21, 0xEB86D391);

            // Adds the block's result to the incoming state. Without this feed-forward, each block
            // would overwrite the state and the digest would be wrong.
            buffer[0] += a;
            buffer[1] += b;
            buffer[2] += c;
            buffer[3] += d;
        }

        /// <summary>
        /// Zeros the bit count and loads the four standard MD5 starting words. Only the fresh
        /// context from MD5File is passed here, so inputBuffer needs no clearing.
        /// </summary>
        private static void MD5Init(MD5_Context mdContext)
        {
            mdContext.i[0] = (mdContext.i[1] = 0);

            mdContext.buffer[0] = 0x67452301;
            mdContext.buffer[1] = 0xEFCDAB89;
            mdContext.buffer[2] = 0x98BADCFE;
            mdContext.buffer[3] = 0x10325476;
        }

        /// <summary>
        /// Appends inLen bytes of inBuf to the message. Bytes fill inputBuffer from the current
        /// pending position. Each time it reaches 64, the block is converted to words and
        /// compressed. Leftover bytes stay pending for the next call or for MD5Final. An inLen of 0
        /// changes nothing.
        /// </summary>
        private static void MD5Update(MD5_Context mdContext, byte[] inBuf, UInt32 inLen)
        {
            UInt32[] inBuffer = new UInt32[16];

            // The pending position must be read before the count is increased below.
            int mdi = (int)((mdContext.i[0] >> 3) & 0x3F);

            // Adds inLen*8 to the 64-bit bit count. If the low word wraps, the new sum is smaller
            // than the old value, so the high word takes a carry. inLen >> 29 then adds the bits
            // of inLen*8 that do not fit in 32 bits. For 1024 bytes, the low word grows by 8192
            // and the high word by 0.
            if ((mdContext.i[0] + ((UInt32)inLen << 3)) < mdContext.i[0])
                mdContext.i[1]++;
            mdContext.i[0] += ((UInt32)inLen << 3);
            mdContext.i[1] += ((UInt32)inLen >> 29);

            for (int i = 0; (UInt32)i < inLen; i++)
            {
                mdContext.inputBuffer[mdi++] = inBuf[i];

                if (mdi == 0x40)
                {
                    int j = 0;
                    int ii = 0;
                    while (j < 16)
                    {
                        // Little-endian word assembly: the bytes 0x01, 0x02, 0x03, 0x04 give
                        // 0x04030201.
                        inBuffer[j] = (UInt32)(((((UInt32)mdContext.inputBuffer[ii + 3] << 24 | (UInt32)mdContext.inputBuffer[ii + 2] << 16) | (UInt32)mdContext.inputBuffer[ii + 1] << 8) | mdContext.inputBuffer[ii]));

                        j++;
                        ii += 4;
                    }
                    Transform(mdContext.buffer, inBuffer);

                    mdi = 0;
                }
            }
        }

        /// <summary>
        /// ファイルのMD5を計算する。
        /// </summary>
        /// <param name="filename">
        /// 計算するファイル名
        /// </param>
        /// <returns>
        /// MD5値
        /// </returns>
        public static byte[] MD5File(string filename)
        {
            // Opens the file for reading while still allowing other readers. A missing path throws
            // from the FileStream constructor.
            FileStream fileObj = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            fileObj.Seek(0, SeekOrigin.Begin);

            MD5_Context mdContext = new MD5_Context();

            MD5Init(mdContext);
            int bytesRead;
            byte[] buffer = new byte[1024];

            // Reads 1024-byte chunks until Read returns 0. The final, empty call to MD5Update
            // changes no state.
            do
            {
                bytesRead = fileObj.Read(buffer, 0, buffer.Length);
                
                MD5Update(mdContext, buffer, (UInt32)bytesRead);
            } while (bytesRead != 0);

            MD5Final(mdContext);

            // Copies the digest into a new array, so the caller does not hold the context's own
            // buffer.
            byte[] md5Digest = new byte[16];
            for (int i = 0; i < md5Digest.Length; i++)
            {
                md5Digest[i] = mdContext.digest[i];
            }

            fileObj.Dispose();

            return md5Digest;
        }


        /// <summary>
        /// byte配列を比較する。
        /// </summary>
        /// <param name="md5a">
        /// A MD5.
        /// </param>
        /// <param name="md5b">
        /// A MD5.
        /// </param>
        /// <returns>
        /// true  : 比較して同じ
        /// false : 比較して違う
        /// </returns>
        private static bool compareMD5(byte[] md5a, byte[] md5b)
        {
            // Compares the first 16 bytes and returns false at the first difference. Both arrays
            // must hold at least 16 bytes, or indexing throws.
            for (int i = 0; i < 16; i++)
            {
                if (md5a[i] != md5b[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
