/*
 * Builds upload packets for one file split into fixed-size segments. Callers queue requested
 * segments with AddRequest, then call GetUpdatePacket(out dataSize) repeatedly. That overload
 * walks the queue in a cycle and passes each entry to the overload that seeks to the segment, sums
 * its bytes and frames the packet. The file is opened once in the constructor, and the same stream
 * serves every call until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Cute17_2_FM_Parser;
using Cute17_2_FM_Parser.TelemetryDefinitions;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    class UpdateFile : IDisposable
    {
        /// <summary>
        /// Becomes true at the first AddRequest.
        /// </summary>
        bool available = false;
        
        string filename;
        /// <summary>
        /// Index of the next queue entry to send; it starts at 0.
        /// </summary>
        int listPosition;

        FileStream fileStream;

        EnumUpdateFilePartitionMode partitionMode;

        public bool Available
        {
            get { return available; }
        }

        List<RequestSegmentData> RequestSegmentList = new List<RequestSegmentData>();

        /// <summary>
        /// If the file does not exist, filename and fileStream stay null.
        /// </summary>
        public UpdateFile(string filename)
        {
            if (File.Exists(filename))
            {
                this.filename = filename;

                fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
        }

        public void ClearRequest()
        {
            RequestSegmentList.Clear();
        }

        public void AddRequest(EnumUpdateFilePartitionMode mode, EnumUpdateProgramKind kind, UInt16 segmentNumber)
        {
            RequestSegmentList.Add(new RequestSegmentData(mode, kind, segmentNumber));
            available = true;
        }

        struct RequestSegmentData
        {
            public readonly EnumUpdateFilePartitionMode Mode;
            public readonly EnumUpdateProgramKind Kind;
            public readonly UInt16 SegmentNumber;
            public RequestSegmentData(EnumUpdateFilePartitionMode mode, EnumUpdateProgramKind kind, UInt16 segmentNumber)
	        {
                this.Mode = mode;
                this.Kind = kind;
                this.SegmentNumber = segmentNumber;
	        }
        }


        /// <summary>
        /// Frames one segment. The mode sets the segment size: 64, 32 or 16 bytes, with 64 for any
        /// other value. The packet is 'S','Y','S', the command code, the communication type, the
        /// file size (4 bytes), the segment number (2), the checksum (2), the mode, the kind, then
        /// the data. Numbers use the machine's byte order from BitConverter.
        /// </summary>
        public byte[] GetUpdatePacket(UInt16 segmentNumber, EnumUpdateFilePartitionMode mode, EnumUpdateProgramKind kind, out int dataSize)
        {
            partitionMode = mode;

            BinaryReader reader = new BinaryReader(fileStream);

            int segmentSize, totalSegmentNumber;

            switch (partitionMode)
            {
                case EnumUpdateFilePartitionMode._64:   dataSize = segmentSize = 64; break;
                case EnumUpdateFilePartitionMode._32:  dataSize = segmentSize = 32; break;
                case EnumUpdateFilePartitionMode._16:  dataSize = segmentSize = 16; break;
                default: dataSize = segmentSize = 64; break;
            }

            // The segment count is the file size divided by segmentSize, rounded up: 100 bytes at 64
            // give 2, and 128 bytes also give 2.
            totalSegmentNumber = (int)(fileStream.Length / segmentSize + 1);
            if ((fileStream.Length % segmentSize) == 0) totalSegmentNumber--;

            // Segments are numbered from 0, so a number from the count up throws. The last
            // segment takes the remainder of the file size as its data length, if there is one.
            if (segmentNumber >= totalSegmentNumber)
            {
                throw new Exception("要求したセグメントはファイルの範囲外です\r\n");
            }
            else if (segmentNumber == totalSegmentNumber - 1 && (fileStream.Length % segmentSize) != 0)
            {
                dataSize = (int)(fileStream.Length % segmentSize);
            }

            fileStream.Seek(segmentSize * segmentNumber, SeekOrigin.Begin);
            byte[] segmentData = reader.ReadBytes(dataSize);

            // The checksum is the sum of the data bytes kept in 16 bits, wrapping past 65535.
            UInt16 checkSum = 0;
            for (int i = 0; i < dataSize; i++)
            {
                checkSum += segmentData[i];
            }

            List<byte> sendPacket = new List<byte>();
            sendPacket.AddRange(new byte[] { (byte)'S', (byte)'Y', (byte)'S', (byte)EnumCommandCode.UpdateProgramSegments, (byte)EnumCommunicationType.Send });

            // FileSize is 0 when no requests are queued, so a direct call with an empty queue
            // sends a size of 0.
            sendPacket.AddRange(BitConverter.GetBytes(FileSize));
            sendPacket.AddRange(BitConverter.GetBytes(segmentNumber));
            sendPacket.AddRange(BitConverter.GetBytes(checkSum));
            
            sendPacket.Add((byte)mode);
            sendPacket.Add((byte)kind);
            sendPacket.AddRange(segmentData);

            return sendPacket.ToArray();
        }

        /// <summary>
        /// Round-robin over the queued requests: with three entries, it sends 0, 1, 2, 0, 1 and so
        /// on. An empty queue throws.
        /// </summary>
        public byte[] GetUpdatePacket(out int dataSize)
        {
            if (RequestSegmentList.Count == 0)
            {
                throw new Exception("There is not request data\r\n");
            }
            else
            {
                // This wrap also covers a queue that was cleared and refilled with fewer entries.
                if (listPosition >= RequestSegmentList.Count) listPosition = 0;

                UInt16 segmentNumber = RequestSegmentList[listPosition].SegmentNumber;
                EnumUpdateFilePartitionMode requestMode = RequestSegmentList[listPosition].Mode;
                EnumUpdateProgramKind requestKind = RequestSegmentList[listPosition].Kind;
                listPosition++;
                
                return GetUpdatePacket(segmentNumber, requestMode, requestKind, out dataSize);
            }
        }

        public UInt32 FileSize
        {
            get
            {
                if (IsAvailable)
                    return (UInt32)fileStream.Length;
                else
                    return 0;
            }
        }

        public bool IsAvailable
        {
            get
            {
                if (RequestSegmentList.Count == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// Explicit implementation, so callers dispose through IDisposable, for example in a using
        /// block. With a missing file there is no stream to close.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (fileStream != null) fileStream.Dispose();
        }
    }
}
