/*
 * Tracks one picture download from the satellite. Packets go through SetImage, which uses Validate
 * to check them against the current PDA number, image ID, format and size. When they differ, it
 * switches to the new image and restores that image's saved state before writing the segment into
 * a per-image binary file. The file and the in-memory StatusMapping advance together, with one
 * status per 64-byte segment. SelectRequireSegmentNumber reads that map to pick segments to ask
 * for again, and SaveToPictureFile copies the stored picture bytes out to a separate file.
 * FileSize must be known before segments are stored, because the segment count, the map and the
 * file header all derive from it.
 */
using System;
using System.Collections.Generic;
using Cute17_2_FM_Parser;
using System.Drawing;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    /// <summary>
    /// 画像データ受信状況監視クラス
    /// </summary>
    public class ReceivedImage
    {
        private byte pdaNumber;
        private byte imageID;
        /// <summary>
        /// JPEG is the format assumed until SetImage adopts a packet's format.
        /// </summary>
        private EnumImageFormat imageFormat = EnumImageFormat.Jpeg;
        private uint fileSize;

        /// <summary>
        /// One entry per segment, indexed by segment number. It is rebuilt when FileSize is set for
        /// an image and updated by setProgress and loadFromFile.
        /// </summary>
        public StatusMapping StatusMapping = new StatusMapping();

        /// <summary>
        /// ReceivedImageクラスの初期化
        /// </summary>
        public ReceivedImage()
        {
            // Gives each segment status its own display colour in the map's mapping information.
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.Ack, Color.Blue);
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.Received, Color.SkyBlue);
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.Required, Color.Red);
            StatusMapping.MappingInfomation.SetStatusColor(EnumSegmentStatus.None, Color.White);
        }


        /// <summary>
        /// PDA番号取得・設定。
        /// </summary>
        public byte PdaNumber
        {
            get { return pdaNumber; }
            set { pdaNumber = value; }
        }

        /// <summary>
        /// 画像ID取得・設定。
        /// </summary>
        public byte ImageID
        {
            get { return imageID; }
            set { imageID = value; }
        }

        /// <summary>
        /// 画像フォーマット取得・設定。
        /// </summary>
        public EnumImageFormat ImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }

        /// <summary>
        /// ファイルサイズ取得・設定。0にセット時データが初期化される。
        /// </summary>
        public uint FileSize
        {
            get { return fileSize; }
            set
            {
                // The size is accepted only while the stored size is still 0; SetImage clears it
                // for a packet of another image, so the map is rebuilt for that image's size.
                if (this.fileSize == 0)
                {
                    this.fileSize = value;

                    // Rebuilds the map with every segment None, e.g. a 1000-byte file gives 16
                    // entries.
                    StatusMapping.Clear();
                    int size = TotalSegmentSize;
                    for (int i = 0; i < size; i++)
                    {
                        StatusMapping.Add(EnumSegmentStatus.None);
                    }
                }
            }
        }


        private Enum segmentStatusConverter(EnumSegmentStatus value)
        {
            return value;
        }


        /// <summary>
        /// 画像の総セグメント数を取得
        /// </summary>
        public ushort TotalSegmentSize
        {
            get
            {
                // Rounds up: 1000 bytes gives 16 segments and 128 bytes gives 2. The cast keeps
                // only the low 16 bits.
                return (ushort)((this.FileSize + 63) / 64);
            }
        }

        private void setProgress(ushort segmentNumber)
        {
            // Updates the map only; addPictureDataToFile writes the matching flag byte on disk
            // before calling this.
            this.StatusMapping[segmentNumber] = EnumSegmentStatus.Received;

        }

        private string pictureSaveFilename
        {
            get
            {
                // The path is rooted at the current drive, and the folder is checked and created
                // on every use of this property.
                if (!System.IO.Directory.Exists("\\Picture"))
                {
                    System.IO.Directory.CreateDirectory("\\Picture");
                }

                // E.g. PDA 2, image 5 in JPEG gives \Picture\2_5.JPEG.bin, so each PDA, image and
                // format combination keeps its own file across runs.
                return "\\Picture\\" + PdaNumber + "_" + ImageID + "." + ImageFormat.ToString() + ".bin";
            }
        }

        /// <summary>
        /// ファイルから画像データをロード
        /// </summary>
        private void loadFromFile()
        {
            // With nothing saved for this image, the map stays as the FileSize setter built it.
            if (!System.IO.File.Exists(pictureSaveFilename)) return;

            System.IO.FileStream fs = new System.IO.FileStream(pictureSaveFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
            long fileLength = fs.Length;

            // Fewer than 8 bytes cannot hold the header up to the stored size field, so the file
            // is deleted.
            if (fileLength < 8)
            {
                // 有効なデータなしならファイル削除
                fs.Dispose();
                System.IO.File.Delete(pictureSaveFilename);
                return;
            }

            // ファイルサイズ確認
            fs.Seek(4, System.IO.SeekOrigin.Begin);
            // Bytes 4 to 7 hold the size written by addPictureDataToFile.
            uint preFileSize = reader.ReadUInt32();
            // A saved file with a different size is renamed to the first free .0 to .99 suffix
            // instead of being restored. The next segment then starts a new file with a fresh
            // header.
            if (preFileSize != this.FileSize)
            {
                // 最大１００個までのバックアップを作成
                for (int n = 0; n < 100; n++)
                {
                    if (!System.IO.File.Exists(pictureSaveFilename + "." + n))
                    {
                        // The stream is released before the move because the open handle would
                        // block renaming the file.
                        fs.Dispose();
                        System.IO.File.Move(pictureSaveFilename, pictureSaveFilename + "." + n);
                        return;
                    }
                }
            }

            // 現在の状況を復元する。
            fs.Seek(0, System.IO.SeekOrigin.Begin);
            // The first header byte is the position of the data-offset field (8 in files written
            // here); the flag bytes start two bytes after it.
            int segmentStatusOffset = reader.ReadSByte();

            fs.Seek(segmentStatusOffset + 2, System.IO.SeekOrigin.Begin);
            // Reads one flag byte per segment, nonzero meaning received; with 16 segments the
            // flags are bytes 10 to 25.
            Boolean[] receivedSegment = Array.ConvertAll(reader.ReadBytes(this.TotalSegmentSize), Convert.ToBoolean);

            for (int n = 0; n < receivedSegment.Length; n++)
            {
                // Within this class, this is the only place segments become Required. After a
                // restore, every segment whose flag is zero is listed for re-request.
                this.StatusMapping[n] = receivedSegment[n] ? EnumSegmentStatus.Received : EnumSegmentStatus.Required;
            }

            reader.Close();
            fs.Close();
        }

        /// <summary>
        /// すでに取得している画像データとのパケットの照合
        /// </summary>
        /// <param name="packet"></param>
        /// <returns></returns>
        public bool Validate(Cute17Packet packet)
        {
            // 衛星ステータスがなければFALSE
            if (!packet.SatelliteStatus.Available) return false;

            // PDA写真伝送中でなければFALSE
            if (packet.SatelliteStatus.Value.FmPacketMode != EnumFmPacketMode.Picture) return false;

            // 画像データがなければFALSE
            if (!packet.PictureSegmentDataset.Available) return false;

            // PDA番号が異なればFALSE
            if (packet.PictureSegmentDataset.Value.PdaNumber != this.PdaNumber) return false;

            // 画像IDが異なればFALSE
            if (packet.PictureSegmentDataset.Value.ImageID != this.ImageID) return false;

            // 画像フォーマットが異なれば
            if (packet.PictureSegmentDataset.Value.ImageFormat != this.ImageFormat) return false;

            // 画像サイズが異なれば
            if (packet.PictureSegmentDataset.Value.PictureSize != this.FileSize && this.FileSize != 0) return false;

            // 誤変換防止のため最後に行う。
            if (this.FileSize == 0)
            {
                // The size is adopted only after every other check passes, so a packet for another
                // image cannot fix it. It then holds until a packet for another image arrives.
                this.FileSize = packet.PictureSegmentDataset.Value.PictureSize;
            }

            // 有効な画像データとみなす
            return true;
        }

        /// <summary>
        /// 受信画像データのセット
        /// </summary>
        /// <param name="packet"></param>
        public void SetImage(Cute17Packet packet)
        {
            // 違うイメージIDならファイルからローディング(内部でValidateを呼ぶので再度呼ぶ必要なし)
            if (!Validate(packet) && packet.PictureSegmentDataset.Available)
            {
                // A failed Validate while picture data is present means the packet belongs to
                // another image. Its identity is adopted and any saved state for it is loaded
                // before the segment is stored.
                PdaNumber = (byte)packet.PictureSegmentDataset.Value.PdaNumber;
                ImageFormat = packet.PictureSegmentDataset.Value.ImageFormat;
                ImageID = packet.PictureSegmentDataset.Value.ImageID;
                fileSize = 0;
                FileSize = packet.PictureSegmentDataset.Value.PictureSize;
                // loadFromFile compares the saved size with FileSize, so the identity and size are
                // assigned first.
                loadFromFile();
            }

            // データをセットして表示更新
            addPictureDataToFile(packet.PictureSegmentDataset.Value.SegmentNumber, packet.PictureSegmentDataset.Value.PictureData);
        }

        /// <summary>
        /// 受信した画像データをファイルに追加
        /// </summary>
        /// <param name="segmentNumber"></param>
        /// <param name="segmentData"></param>
        private void addPictureDataToFile(ushort segmentNumber, byte[] segmentData)
        {
            // 総セグメント数の範囲外であれば破棄
            if (segmentNumber >= this.TotalSegmentSize) return;
            // OpenOrCreate keeps earlier segments; the header is written only when the file is too
            // short to contain one.
            System.IO.FileStream fs = new System.IO.FileStream(pictureSaveFilename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);

            if (fs.Length < 8)
            {
                //  ヘッダ出力
                fs.Seek(0, System.IO.SeekOrigin.Begin);
                // Layout: byte 0 is 8, the position of the data-offset field, followed by PDA
                // number, image ID and format. Bytes 4 to 7 hold the size and bytes 8 to 9 the
                // data offset 2 + N counted from byte 8. N flag bytes start at byte 10, and the
                // image data follows them.
                writer.Write((byte)8);   // SegmentStatus Offset
                writer.Write(this.PdaNumber);
                writer.Write(this.ImageID);
                writer.Write((byte)this.ImageFormat);
                writer.Write(this.FileSize);
                writer.Write((UInt16)(2 + this.TotalSegmentSize));  // Image Data Ofset

                // セグメント受信状況
                byte[] receivedSegment = new byte[this.TotalSegmentSize];
                // All flags start at zero, meaning not received.
                writer.Write(receivedSegment);

                writer.Flush();
            }


            // フラグ出力
            fs.Seek(0, System.IO.SeekOrigin.Begin);
            int offset = 0;
            offset += reader.ReadByte();
            // The flag for segment n sits at the byte-0 value + 2 + n, e.g. segment 3 at byte 13.
            fs.Seek(offset + 2 + segmentNumber, System.IO.SeekOrigin.Begin);

            writer.Write(System.Convert.ToByte(true));
            writer.Flush();

            // データ出力
            fs.Seek(0, System.IO.SeekOrigin.Begin);
            offset = 0;
            offset += reader.ReadByte();

            fs.Seek(offset, System.IO.SeekOrigin.Begin);
            // Adds the stored 2 + N to 8, giving the first image byte, e.g. 26 when N is 16.
            offset += reader.ReadUInt16();

            // 画像データ出力部までスキップ
            fs.Seek(offset, System.IO.SeekOrigin.Begin);
            // Each segment has a fixed 64-byte slot, e.g. segment 3 of 16 starts at 26 + 192 =
            // 218. Writing a slot past the current end extends the file.
            fs.Seek(segmentNumber * 64, System.IO.SeekOrigin.Current);

            writer.Write(segmentData);
            writer.Flush();

            writer.Close();
            reader.Close();
            fs.Close();

            // The map changes only after the file write has been flushed and closed.
            setProgress(segmentNumber);
        }

        /// <summary>
        /// 未受信画像セグメントの要求
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public ushort[] SelectRequireSegmentNumber(int size)
        {
            System.Collections.Generic.List<ushort> requireArray = new System.Collections.Generic.List<ushort>();
            // Scans upward from segment 0, so the lowest-numbered missing segments come first.
            for (ushort progressPosition = 0; progressPosition < this.TotalSegmentSize; progressPosition++)
            {
                if (this.StatusMapping[progressPosition].Equals(EnumSegmentStatus.Required))
                {
                    requireArray.Add(progressPosition);
                }
                // size caps how many numbers are returned. The check runs after each position, so
                // the scan stops as soon as that many have been collected.
                if (requireArray.Count == size) break;
            }

            return requireArray.ToArray();
        }

        /// <summary>
        /// 未受信データが含まれた状態の画像ファイル出力
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string SaveToPictureFile(string filename)
        {
            // Returned instead of the target name when the current image has no saved data.
            string filenameIfFileNotExists = "NoImage.png";
            if (!System.IO.File.Exists(pictureSaveFilename))
            {
                return filenameIfFileNotExists;     // データが存在しない場合そのまま返す
            }
            System.IO.FileStream fs = new System.IO.FileStream(pictureSaveFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

            long fileLength = fs.Length;
            // ファイルデータなし
            if (fileLength < 8)
            {
                fs.Dispose();
                return filenameIfFileNotExists;
            }

            fs.Seek(0, System.IO.SeekOrigin.Begin);
            // Uses the same header walk as addPictureDataToFile: the first byte gives 8, and the
            // two bytes there add 2 + N, so offset ends at the first image byte.
            int offset = reader.ReadSByte();
            fs.Seek(offset, System.IO.SeekOrigin.Begin);
            offset += reader.ReadUInt16();
            fs.Seek(offset, System.IO.SeekOrigin.Begin);

            // Copies every byte after the header unchanged. Segments not yet received appear as
            // whatever their slots hold, and the output ends at the highest-numbered segment
            // stored.
            if (fs.Length > offset)     // ヘッダーのみで画像なしでは正しくセーブされない
            {
                // FileMode.Create overwrites any existing file of that name.
                System.IO.FileStream pictureFs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);

                long remainLen = fs.Length - offset;
                byte[] data = new byte[remainLen];
                fs.Read(data, 0, (int)remainLen);
                pictureFs.Write(data, 0, (int)remainLen);

                pictureFs.Close();
                pictureFs.Dispose();
            }

            reader.Close();
            fs.Close();

            // The name is returned even when the file held only a header and nothing was written.
            return filename;
        }

        /// <summary>
        /// 未受信データの存在する受信画像をファイルに出力
        /// </summary>
        /// <returns></returns>
        public string SaveToPictureFile()
        {
            // A relative name, so the picture is written to the current working directory.
            string filename = "DownloadPicture.";

            switch (this.ImageFormat)
            {
                case EnumImageFormat.Binary:
                    filename += "bin";
                    break;
                case EnumImageFormat.Yuv:
                    filename += "yuv";
                    break;
                case EnumImageFormat.Jpeg:
                    filename += "jpg";
                    break;
                case EnumImageFormat.Thumbnail:
                    filename += "jpeg";
                    break;
                // An unlisted format leaves the name ending in a bare dot.
                default:
                    break;
            }

            return SaveToPictureFile(filename);
        }
    }
}
