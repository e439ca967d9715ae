/*
 * Mirrors a 32 KiB FRAM in one local file, framData.bin in the working directory. The first 32768
 * bytes are a written-map holding 1 for each address that has been set; the next 32768 bytes hold
 * the data, so one address indexes both halves. SetData writes both halves, GetEnable reads the
 * map, GetData reads the data, and Clear deletes the file so every address reads back as
 * unwritten.
 */
using System;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    class CommMemory
    {
        private const string framDataFilename = "framData.bin";
        /// <summary>
        /// Size of each half of the file; the data for address a sits at framSize + a.
        /// </summary>
        private const int framSize = 32768;
        private const int limitAddress = 32767;

        /// <summary>
        /// FRAM内容をクリア
        /// </summary>
        public static void Clear()
        {
            if (System.IO.File.Exists(framDataFilename))
            {
                System.IO.File.Delete(framDataFilename);
            }
        }

        /// <summary>
        /// FRAM内容を書き込み
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        public static void SetData(int address, byte[] data, int offset, int count)
        {
            // An out-of-range address or a negative offset or count writes nothing.
            if (address < 0 || address > limitAddress || offset < 0 || count < 0)
            {
                return;
            }

            if (address + count > framSize)     // 境界チェック
            {
                // Clips the write to the 32 KiB range, e.g. address 32760 with 20 bytes keeps only
                // 8.
                count = framSize - address;
            }

            // OpenOrCreate keeps earlier writes; seeking past the current end and writing extends
            // the file.
            System.IO.FileStream fs = new System.IO.FileStream(framDataFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.Read);

            // 書き込みマップ出力
            fs.Seek(address, System.IO.SeekOrigin.Begin);
            for (int n = 0; n < count; n++)
            {
                // Marks each covered address as written.
                fs.WriteByte(1);
            }

            // データ書き込み
            fs.Seek(framSize + address, System.IO.SeekOrigin.Begin);
            fs.Write(data, offset, count);

            fs.Dispose();
        }

        /// <summary>
        /// FRAM内容を書き込み
        /// </summary>
        /// <param name="address"></param>
        /// <param name="data"></param>
        public static void SetData(int address, byte[] data)
        {
            SetData(address, data, 0, data.Length);
        }

        /// <summary>
        /// FRAMの書き込み状態を読み出し
        /// </summary>
        /// <param name="address"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static bool[] GetEnable(int address, int size)
        {
            if (size < 0 || address < 0 || address > limitAddress)
            {
                // Invalid arguments give an empty array rather than an exception.
                address = 0;
                size = 0;
            }
            if (size + address > framSize)     // 境界チェック
            {
                size = framSize - address;
            }

            byte[] data = new byte[size];

            // OpenOrCreate creates an empty file if none exists, so reads still work after Clear.
            System.IO.FileStream fs = new System.IO.FileStream(framDataFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
            fs.Seek(address, System.IO.SeekOrigin.Begin);

            // Bytes beyond the current end of the file stay zero, which reads as not written.
            fs.Read(data, 0, data.Length);

            fs.Dispose();

            // Any nonzero map byte counts as written.
            return Array.ConvertAll(data, Convert.ToBoolean);
        }

        /// <summary>
        /// FRAM内容を取得
        /// </summary>
        /// <param name="address"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static byte[] GetData(int address, int size)
        {
            if (size < 0 || address < 0 || address > limitAddress)
            {
                address = 0; size = 0;
            }
            if (size + address > framSize)     // 境界チェック
            {
                size = framSize - address;
            }

            byte[] data = new byte[size];

            System.IO.FileStream fs = new System.IO.FileStream(framDataFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
            // Same bounds handling as GetEnable, but reads the data half.
            fs.Seek(framSize + address, System.IO.SeekOrigin.Begin);

            fs.Read(data, 0, data.Length);

            fs.Dispose();

            return data;
        }
    }
}
