/*
 * Stores a downloaded file's segments in a local file with its own header and mirrors reception in
 * a StatusMapping for progress display. SaveFilePath is set first; if that file exists, its header
 * and flags are read back and the download counts as already started. Otherwise the first
 * AddSegment call fixes the PDA number and size, creates the file and writes the header. Later
 * calls are accepted only for that same PDA number and size.
 */
using System;
using System.Drawing;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    /// <summary>
    /// プログレスバー表示用ファイル
    /// </summary>
    class DownloadFile
    {
        /// <summary>
        /// 画像データ受信状況
        /// </summary>
        public StatusMapping StatusMapping
        {
            get
            {
                return statusMapping;
            }
            set
            {
                statusMapping = value;
            }
        }

        /// <summary>
        /// Bytes per segment; it sets both the segment count and the cap on each write.
        /// </summary>
        const int SegmentSize = 64;

        string filename;
        uint fileSize;

        bool[] receivedSegmentList;
        uint headerSize;
        byte pdaNumber;

        /// <summary>
        /// Segment count N; the header occupies N + 9 bytes.
        /// </summary>
        uint totalSegmentNumber;        // 総セグメント数

        /// <summary>
        /// Stays true until a header has been read from or written to the file, and decides whether
        /// AddSegment creates the file.
        /// </summary>
        bool isFirst = true;
        StatusMapping statusMapping = new StatusMapping();

        /// <summary>
        /// DownloadFileクラスの初期化
        /// </summary>
        public DownloadFile()
        {
            // Gives each segment status its own display colour.
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.Ack, Color.Blue);
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.Received, Color.SkyBlue);
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.Required, Color.Red);
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.None, Color.White);
        }

        /// <summary>
        /// ファイルパスを取得・設定
        /// </summary>
        public string SaveFilePath
        {
            get
            {
                return this.filename;
            }
            set
            {
                this.filename = value;
                if (System.IO.File.Exists(filename))
                {
                    System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

                    fs.Seek(0, System.IO.SeekOrigin.Begin);

                    // Header: 4-byte header size N + 9, 1-byte PDA number, 4-byte file size, then
                    // N flag bytes, matching what AddSegment writes.
                    this.headerSize = reader.ReadUInt32();
                    // Subtracting the 9 fixed bytes recovers N, e.g. a header size of 25 means 16
                    // segments.
                    totalSegmentNumber = this.headerSize - 9;
                    this.PdaNumber = reader.ReadByte();
                    // Assigned to the field directly; the status map is built once the flags are
                    // read.
                    this.fileSize = reader.ReadUInt32();

                    this.receivedSegmentList = new bool[totalSegmentNumber];
                    for (int n = 0; n < totalSegmentNumber; n++)
                    {
                        this.receivedSegmentList[n] = Convert.ToBoolean(reader.ReadByte());
                    }

                    reader.Close();
                    fs.Dispose();

                    // The property builds the status map for the stored size, and the segments
                    // already received are marked in it.
                    this.FileSize = this.fileSize;
                    for (int n = 0; n < this.receivedSegmentList.Length; n++)
                    {
                        if (this.receivedSegmentList[n]) setProgress((ushort)n);
                    }

                    // Marks the download as started, so AddSegment only checks the PDA number and
                    // size instead of recreating the file.
                    this.isFirst = false;
                }
            }
        }

        /// <summary>
        /// 対象ファイルサイズを取得・設定
        /// </summary>
        public uint FileSize
        {
            get
            {
                return this.fileSize;
            }
            set
            {
                // Every assignment rebuilds the map with all segments set to None.
                StatusMapping.Clear();
                this.fileSize = value;
                // Rounds up: 1000 bytes is 15 full segments plus 40 bytes, giving 16; 128 bytes
                // gives exactly 2.
                this.totalSegmentNumber = (uint)(this.fileSize / DownloadFile.SegmentSize);
                if (this.fileSize % DownloadFile.SegmentSize != 0)
                {
                    this.totalSegmentNumber++;
                }
                for (int n = 0; n < totalSegmentNumber; n++)
                {
                    statusMapping.Add(EnumSegmentStatus.None);
                }
            }
        }

        /// <summary>
        /// データダウンロードを行うPDA番号を取得・設定
        /// </summary>
        byte PdaNumber
        {
            get
            {
                return this.pdaNumber;
            }
            set
            {
                this.pdaNumber = value;
            }
        }

        /// <summary>
        /// ダウンロードファイルにセグメントデータを追加
        /// </summary>
        /// <param name="pdaNumber"></param>
        /// <param name="segmentNumber"></param>
        /// <param name="segmentData"></param>
        /// <returns></returns>
        public bool AddSegment(byte pdaNumber, UInt32 fileSize, ushort segmentNumber, byte[] segmentData, int offset, int count)
        {
            if (isFirst)
            {
                // ファイルが存在しない場合新規作成
                isFirst = false;

                this.pdaNumber = pdaNumber;
                // Assigning the property rather than the field builds the segment count and the
                // status map.
                this.FileSize = fileSize;
                this.receivedSegmentList = new bool[totalSegmentNumber];

                // FileMode.Create truncates any existing file at SaveFilePath, so the path must be
                // set before the first segment arrives.
                System.IO.FileStream fs = new System.IO.FileStream(this.SaveFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);

                fs.Seek(0, System.IO.SeekOrigin.Begin);

                // 4 + 1 + 4 fixed bytes plus one flag byte per segment, e.g. 16 segments give 25.
                this.headerSize = totalSegmentNumber + 9;

                writer.Write(this.headerSize);
                writer.Write(this.PdaNumber);
                writer.Write(this.FileSize);
                // Every flag is still false here, so N zero bytes are written.
                writer.Write(Array.ConvertAll(this.receivedSegmentList, Convert.ToByte), 0, (int)totalSegmentNumber);

                writer.Close();
                fs.Dispose();
            }
            else
            {
                // 途中送信時送信対象でなければ破棄
                if (this.PdaNumber != pdaNumber || this.FileSize != fileSize) return false;
            }

            // 総セグメント数の範囲外であれば破棄
            if (segmentNumber >= receivedSegmentList.Length) return false;

            receivedSegmentList[segmentNumber] = true;

            using (System.IO.FileStream fs1 = new System.IO.FileStream(this.SaveFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Write, System.IO.FileShare.Read))
            {
                // The segment's flag byte follows the 9 fixed header bytes.
                fs1.Seek(9 + segmentNumber, System.IO.SeekOrigin.Begin);
                fs1.WriteByte(1);
                // Each segment has its own SegmentSize slot after the header.
                fs1.Seek(this.headerSize + (long)segmentNumber * DownloadFile.SegmentSize, System.IO.SeekOrigin.Begin);

                // One call writes at most SegmentSize bytes, even if the caller passes more.
                if (count > DownloadFile.SegmentSize) count = DownloadFile.SegmentSize;
                fs1.Write(segmentData, offset, count);
            }

            // Marks the segment Received in the status map once the write is done.
            setProgress(segmentNumber);

            return true;
        }

        public void setProgress(ushort segmentNumber)
        {
            // The index is the segment number, which AddSegment has already checked against the
            // segment count.
            this.StatusMapping[segmentNumber] = EnumSegmentStatus.Received;
        }

    }
}
