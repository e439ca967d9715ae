/*
 * Drives the ground-station window through App, which opens it in a fresh working folder holding
 * its config file and reads or sets its private fields by name. Most tests build packets with the
 * Packets helpers, type them as hex lines with Analyse, and then check three things: the property
 * views and text boxes, the files the form writes into the working folder, and the byte arrays
 * queued in sendCommandOrderList. Picture and file-download tests send 64-byte segments and read
 * their state back from StatusMapping. A few tests need no window and only change into a
 * WorkingFolder, because the code under test reads and writes relative paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Cute17_2_FM_Parser;
using DALDAREL.BrisaVia;
using DALDAREL.BrisaVia.GroundStation.TelmetiaTerm;
using Xunit;

namespace GroundStation.Tests
{
    public class AnalyserTests
    {
        /// <summary>
        /// Call-sign header in the dash-separated hex form that Analyse produces. It is prepended
        /// to some lines, and the second test also sends it with spaces in place of dashes.
        /// </summary>
        const string HeaderDashes = "4A-51-31-59-54-43-3E-4A-51-31-59-43-5A-3A-";

        /// <summary>
        /// Builds a 64-byte Normal3Frames packet for frame 0. The 14-digit ASCII string at offset
        /// 16 is a timestamp in year, month, day, hour, minute, second order, and the second test
        /// expects it in textBoxSatelliteTime.
        /// </summary>
        static byte[] Fram0()
        {
            byte[] p = Packets.Make(EnumFmPacketMode.Normal3Frames, 0, 64).Put(0, 0x01).Put(4, 0x41).Put(16, Encoding.ASCII.GetBytes("20261218094530"));
            // Byte 30 is set outside the Put chain, and the second test reads this 200 back as
            // EpsDataset.Voltage70BusQuarterAD.
            p[30] = 200;
            return p;
        }

        static byte[] Fram1()
        {
            // Frame 1 carries 4242 as a little-endian uint at offset 16, which the second test
            // expects in textBoxOsTime. It also carries a short of 400 at offset 20, which that
            // test expects to come out as CommRx 25.0.
            return Packets.Make(EnumFmPacketMode.Normal3Frames, 1, 64).Put(4, 0x41).Put(16, BitConverter.GetBytes(4242u)).Put(20, BitConverter.GetBytes((short)400));
        }

        [Fact]
        public void WindowStartsWithFourTabsAndTheConfiguredTncsAndCommands()
        {
            using (App app = new App())
            {
                Assert.Equal("FM_analyzer", app.Form.Text);
                Assert.Equal(new[] { "code input", "解析(HK)", "解析2", "画像転送" },
                    app.Get<TabControl>("tabControlTerminal").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
                // These port numbers come from Cute17ControllerConfig.xml, which App copies into
                // the working folder before the form is created.
                Assert.Equal(10001, app.Get<DALDAREL.BrisaVia.GroundStation.Device.TNC.TNC555Client>("tnc555ForDownlink").ConnectionSettings.PortNumber);
                Assert.Equal(10005, app.Get<DALDAREL.BrisaVia.GroundStation.Device.TNC.TNCMultiplexer>("tncMultiplexer").ConnectionSettings.PortNumber);
                // Single fails unless the menu strip holds exactly one Cute17CommandMenu.
                Cute17CommandMenu sys = app.Get<MenuStrip>("menuStripCommand").Items.OfType<Cute17CommandMenu>().Single();
                Assert.Equal("53-59-53-81-8D-00", BitConverter.ToString(((Cute17CommandMenu)sys.DropDownItems[0]).Command));
            }
        }

        [Fact]
        public void TypedLinesFillTheHousekeepingViews()
        {
            using (App app = new App())
            {
                // Offset 1 is 0x60 here but 0x20 in the next line. After this line the image-ID
                // list holds 1, 2 and 3; after the next it holds only 1.
                app.Analyse(HeaderDashes + BitConverter.ToString(Fram0().Put(1, 0x60)));
                Assert.Equal(new[] { "1", "2", "3" }, app.Get<ComboBox>("comboBoxDownloadImageID").Items.Cast<string>());
                // The same header and packet hex with spaces instead of dashes, so both separators
                // must be accepted.
                app.Analyse("4A 51 31 59 54 43 3E 4A 51 31 59 43 5A 3A " + BitConverter.ToString(Fram1().Put(1, 0x20)).Replace("-", " "));

                Assert.Equal(1, ((SatelliteStatus)app.Get<PropertyView>("propertyViewSatelliteStatus").SelectedObject).FramNum);
                Assert.Equal(1, ((PdaStatus)app.Get<PropertyView>("propertyViewPdaStatus").SelectedObject).PdaNumber);
                Assert.Equal(200, ((EpsDataset)app.Get<PropertyView>("propertyViewEpsDataset").SelectedObject).Voltage70BusQuarterAD);
                Assert.Equal(25.0, ((TemperatureDataset)app.Get<PropertyView>("propertyViewTemperature").SelectedObject).CommRx);
                DateTime t = new DateTime(2026, 12, 18, 9, 45, 30);
                Assert.Equal(t.ToShortDateString() + " " + t.ToShortTimeString(), app.Get<TextBox>("textBoxSatelliteTime").Text);
                Assert.Equal("4242", app.Get<TextBox>("textBoxOsTime").Text);
                // downlinkHex.log gains one line per analysed packet, so two lines are expected.
                string[] log = File.ReadAllLines("downlinkHex.log");
                Assert.Equal(2, log.Length);
                // The logged hex after the closing bracket is the packet alone, without the
                // call-sign header it was typed with.
                Assert.EndsWith("]" + BitConverter.ToString(Fram1().Put(1, 0x20)), log[1]);
                Assert.Equal(new[] { "1" }, app.Get<ComboBox>("comboBoxDownloadImageID").Items.Cast<string>());
            }
        }

        [Fact]
        public void EveryLineOfANamedFileIsAnalysed()
        {
            using (App app = new App())
            {
                File.WriteAllLines("lines.txt", new[] { HeaderDashes + BitConverter.ToString(Fram0()), BitConverter.ToString(Fram1()) });

                // No button is clicked: assigning the file name is enough for both lines to be
                // analysed. That includes the second line, which has no header.
                app.Get<TextBox>("TextBoxCodeFileName").Text = "lines.txt";

                Assert.NotEqual(string.Empty, app.Get<TextBox>("textBoxSatelliteTime").Text);
                Assert.Equal(25.0, ((TemperatureDataset)app.Get<PropertyView>("propertyViewTemperature").SelectedObject).CommRx);
                Assert.Equal(2, File.ReadAllLines("downlinkHex.log").Length);
            }
        }

        [Fact]
        public void PacketKindsGoToTheirFilesAndViews()
        {
            using (App app = new App())
            {
                // PastData and PerfectSensorData packets carry a segment number at offset 12, a
                // Julian day as a double at offset 14, and the packed gyro bytes at offset 22.
                byte[] past = Packets.Make(EnumFmPacketMode.PastData, 0, 103).Put(12, 17).Put(14, BitConverter.GetBytes(2451545.0)).Put(22, Packets.PackedGyro);
                byte[] perfect = Packets.Make(EnumFmPacketMode.PerfectSensorData, 0, 104).Put(12, 9).Put(14, BitConverter.GetBytes(2451545.5)).Put(22, Packets.PackedGyro);
                // Housekeeping packet of 23 bytes. The bytes 0x12, 0x34 at offset 21 come back as
                // 0x1234, so they are read high byte first.
                byte[] hk = new byte[23].Put(0, 0xB0).Put(21, 0x12, 0x34);

                app.Analyse(past);
                app.Analyse(past);
                app.Analyse(perfect);
                app.Analyse(hk);
                // Memory packet. The next-to-last assertion reads 0xFF to 0x102 and gets 0, AA,
                // BB, 0. So 01 00 is the address 0x0100, 2 is the byte count, and AA BB land at
                // 0x100 and 0x101.
                app.Analyse(new byte[] { 0xC0, 0x01, 0x00, 2, 0xAA, 0xBB });

                string[] pastCsv = File.ReadAllLines("pastData.csv");
                // One header line plus one row for each of the two identical past packets: each
                // packet appends a row and the header is written once.
                Assert.Equal(3, pastCsv.Length);
                Assert.StartsWith("segmentNum,time,Gyro[0_0],", pastCsv[0]);
                Assert.StartsWith("17,", pastCsv[2]);
                Assert.Contains(",500,", pastCsv[2]);
                string[] perfectCsv = File.ReadAllLines("perfectSensorLogData.csv");
                Assert.StartsWith("segmentNum,JulianDay,", perfectCsv[0]);
                // The segment number 9 and the Julian day are followed by the gyro values 500,
                // 1023, 0 and 501 unpacked from PackedGyro.
                Assert.StartsWith("9,2451545.5,500,1023,0,501,", perfectCsv[1]);
                Assert.Contains("," + 0x1234 + ",", File.ReadAllText("HK.csv"));
                Assert.Equal(0x1234, ((CommHouseKeepingDataset)app.Get<PropertyView>("propertyViewCommHouseKeeping").SelectedObject).MemoryWriteAddress);
                Assert.Equal(new byte[] { 0, 0xAA, 0xBB, 0 }, CommMemory.GetData(0xFF, 4));
            }
        }

        static byte[] TinyPng()
        {
            // A 3×2 bitmap with one red pixel, PNG-encoded by the framework. Its byte length, and
            // so its segment count, is whatever the encoder produces.
            using (Bitmap bitmap = new Bitmap(3, 2))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Sends the picture's segments for image 3, leaving out those listed.
        /// </summary>
        static void SendPicture(App app, byte[] picture, params int[] leftOut)
        {
            // Cuts the picture into 64-byte segments, the last one shorter. For 200 bytes, s takes
            // the values 0 to 3, and segment 3 holds 8 bytes.
            for (int s = 0; s * 64 < picture.Length; s++)
            {
                if (leftOut.Contains(s)) continue;
                byte[] data = picture.Skip(s * 64).Take(64).ToArray();
                app.Analyse(Packets.Picture(3, (ushort)s, (uint)picture.Length, data, true));
            }
        }

        static StatusMapping Map(App app)
        {
            // Reads the field afresh on every call, because buttonPictureRefresh replaces the map
            // object.
            return app.Get<ReceivedImage>("receivedImage").StatusMapping;
        }

        [Fact]
        public void PictureSegmentsAreTrackedAndTheMissingOnesListed()
        {
            using (App app = new App())
            {
                byte[] picture = new byte[200];
                SendPicture(app, picture, 1);
                // Segment 1 is sent only with the last argument false. It stays None, so it counts
                // as neither received nor for deletion.
                app.Analyse(Packets.Picture(3, 1, 200, new byte[64], false));

                // Received segments go to the delete order and the missing one to the send order,
                // both as comma-separated numbers.
                Assert.Equal("0,2,3", app.Get<TextBox>("textBoxPictureDeleteOrder").Text);
                Assert.Equal("1", app.Get<TextBox>("textBoxPictureSendOrder").Text);
                Assert.Equal(EnumSegmentStatus.None, Map(app)[1]);
                Assert.Same(Map(app), app.Get<Panel>("panelPictureProgress").Controls[0]);

                // A different image of 400 bytes: 400 / 64 = 6.25, rounded up to 7 segments, the
                // count asserted. Segment 6 is the last.
                app.Analyse(Packets.Picture(4, 6, 400, new byte[64], true));

                Assert.Equal(7, Map(app).Count);
                Assert.Equal(EnumSegmentStatus.Received, Map(app)[6]);
            }
        }

        [Fact]
        public void PreviewShowsTheAssembledPicture()
        {
            using (App app = new App())
            {
                byte[] picture = TinyPng();
                SendPicture(app, picture);

                app.Click("buttonPicturePreview");

                byte[] saved = File.ReadAllBytes("DownloadPicture.jpg");
                // The saved file may run past the picture's length, so only its first
                // picture.Length bytes are compared.
                Assert.Equal(picture, saved.Take(picture.Length).ToArray());
                // The preview is found as the only open form besides the main one. It is disposed
                // here because App.Dispose disposes only the main form.
                Form preview = Application.OpenForms.Cast<Form>().Single(f => f != app.Form);
                Assert.Equal(new Size(3, 2), ((PictureBox)preview.Controls[0]).Image.Size);
                preview.Dispose();
            }
        }

        [Fact]
        public void OrderAndDeleteOrderQueueCommandsAndDeleteOrderMarksSegmentsAck()
        {
            using (App app = new App())
            {
                SendPicture(app, new byte[200], 1);

                app.Click("buttonSendPictureOrder");
                app.Click("buttonSendPictureDeleteOrder");

                List<byte[]> queued = app.Get<List<byte[]>>("sendCommandOrderList");
                // Segment numbers appear as two-byte little-endian values: 01-00 is the missing
                // segment 1.
                Assert.Equal("53-59-53-81-A9-03-02-01-00", BitConverter.ToString(queued[0]));
                // The delete order lists 0, 2 and 3 as 00-00, 02-00 and 03-00.
                Assert.Equal("53-59-53-81-AA-03-02-00-00-02-00-03-00", BitConverter.ToString(queued[1]));
                // Sending the delete order turns the received segments to Ack, while the missing
                // segment 1 stays None.
                Assert.Equal(new Enum[] { EnumSegmentStatus.Ack, EnumSegmentStatus.None, EnumSegmentStatus.Ack, EnumSegmentStatus.Ack },
                    Enumerable.Range(0, 4).Select(i => Map(app)[i]).ToArray());
                Assert.Equal("PooledCommand:2", app.Get<Label>("labelPooledCommandCount").Text);
            }
        }

        [Fact]
        public void RefreshStartsANewMapThatTheNextSegmentsMove()
        {
            using (App app = new App())
            {
                StatusMapping before = Map(app);
                // Before the refresh only segment 0 is sent; after it, only segment 1.
                SendPicture(app, new byte[200], 1, 2, 3);

                app.Click("buttonPictureRefresh");
                SendPicture(app, new byte[200], 0, 2, 3);

                Control.ControlCollection shown = app.Get<Panel>("panelPictureProgress").Controls;
                Assert.Single(shown);
                Assert.Same(Map(app), shown[0]);
                Assert.NotSame(before, Map(app));
                // The new map still shows segment 0 received, although it was sent only before the
                // refresh. The segments never sent show Required rather than None.
                Assert.Equal(new Enum[] { EnumSegmentStatus.Received, EnumSegmentStatus.Received, EnumSegmentStatus.Required, EnumSegmentStatus.Required },
                    Enumerable.Range(0, 4).Select(i => Map(app)[i]).ToArray());
            }
        }

        [Fact]
        public void DownloadQueuesTheImageRequestAndRefusesAnUnreadableImageId()
        {
            using (App app = new App())
            {
                List<byte[]> queued = app.Get<List<byte[]>>("sendCommandOrderList");
                app.Get<ComboBox>("comboBoxDownloadImageFormat").SelectedItem = EnumImageFormat.Jpeg;
                app.Get<ComboBox>("comboBoxDownloadImageID").Text = "x";

                // The unreadable ID "x" raises exactly one message box, which Dismissing closes,
                // and nothing is queued.
                Assert.Equal(1, app.Dismissing(() => app.Click("buttonImageDownlink")));
                Assert.Empty(queued);

                app.Get<ComboBox>("comboBoxDownloadImageID").Text = "5";
                app.Click("buttonImageDownlink");
                Assert.Equal("53-59-53-81-A9-05-02-FF-FF-00-00-FF-FF", BitConverter.ToString(queued.Single()));
            }
        }

        static byte[] FileSegment(ushort segment, byte value)
        {
            // An 84-byte FileDownload packet: segment number at offset 12, total size 200 at 14, a
            // ushort of 64 × value at 18, and 64 copies of value from offset 20 to the end.
            byte[] p = Packets.Make(EnumFmPacketMode.FileDownload, 0, 84).Put(12, BitConverter.GetBytes(segment))
                .Put(14, BitConverter.GetBytes(200u)).Put(18, BitConverter.GetBytes((ushort)(64 * value)));
            for (int i = 0; i < 64; i++) p[20 + i] = value;
            return p;
        }

        [Fact]
        public void DownloadedFileSegmentsGoToTheirSlotsAndADownloadResumesFromItsFile()
        {
            using (App app = new App())
            {
                app.Get<DownloadFile>("downloadFile").SaveFilePath = "download.bin";

                app.Analyse(FileSegment(2, 3));
                app.Analyse(FileSegment(0, 1));

                byte[] file = File.ReadAllBytes("download.bin");
                // With 200 bytes there are 4 segments and one byte per segment at offsets 9 to 12.
                // After segments 2 and 0 arrive these read 1, 0, 1, 0.
                Assert.Equal(new byte[] { 1, 0, 1, 0 }, file.Skip(9).Take(4));
                Assert.Equal(Enumerable.Repeat((byte)1, 64), file.Skip(13).Take(64));
                // Segment k starts at 13 + 64k, so segment 2 starts at 141. No Take is used: the
                // file ends right after this segment's 64 bytes.
                Assert.Equal(Enumerable.Repeat((byte)3, 64), file.Skip(13 + 128));
                Assert.Equal("0,2", app.Get<TextBox>("textBoxFileDownloadSendDeleteOrder").Text);

                // A new DownloadFile over the same path rebuilds its map from the file, so segment
                // 2 shows as received without any packet.
                DownloadFile resumed = new DownloadFile { SaveFilePath = "download.bin" };
                Assert.Equal(EnumSegmentStatus.Received, resumed.StatusMapping[2]);
                // The slot for segment 1 is filled at 13 + 64 = 77.
                Assert.True(resumed.AddSegment(0, 200, 1, Enumerable.Repeat((byte)2, 64).ToArray(), 0, 64));
                Assert.Equal(Enumerable.Repeat((byte)2, 64), File.ReadAllBytes("download.bin").Skip(13 + 64).Take(64));
            }
        }

        [Fact]
        public void RequestedUpdateSegmentsAreSentOrDeletedFromTheList()
        {
            using (App app = new App())
            {
                // A 100-byte program whose byte i holds i, so any segment's bytes show its offset.
                File.WriteAllBytes("program.bin", Enumerable.Range(0, 100).Select(i => (byte)i).ToArray());
                app.Get<TextBox>("textBoxUpdateFilename").Text = "program.bin";
                // Puts an UpdateFile over program.bin straight into the form's field.
                app.Set("updateFile", new UpdateFile("program.bin"));
                app.Analyse(Packets.Make(EnumFmPacketMode.MainUpdate, 0, 23).Put(16, 0, 0, 2).Put(19, 1, 0, 0, 0));
                ListView requests = app.Get<ListView>("listViewUpdateRequestNumber");
                // The upload tab is removed in this build, so the list gets its window here: without
                // one it reports no selection.
                Assert.NotEqual(IntPtr.Zero, requests.Handle);
                List<byte[]> queued = app.Get<List<byte[]>>("sendCommandOrderList");

                requests.Items[0].Selected = true;
                app.Click("buttonSendUpdateData");
                requests.Items[1].Selected = true;
                app.Click("buttonDeleteUpdateSegment");

                byte[] sent = queued.Single();
                // The bytes from offset 5 hold the file length 100 as a little-endian uint and
                // then segment 1 as a ushort.
                Assert.Equal(new byte[] { 100, 0, 0, 0, 1, 0 }, sent.Skip(5).Take(6));
                // Segment 1 of a 100-byte file is its last 36 bytes, values 64 to 99.
                Assert.Equal(Enumerable.Range(64, 36).Select(i => (byte)i), sent.Skip(15));
                // The entry left is 1, the segment whose data went out: sending keeps an entry
                // listed, while deleting removes one.
                Assert.Equal("1", requests.Items.Cast<ListViewItem>().Single().Text);
            }
        }

        [Fact]
        public void CommandParamsTakeEveryDigitAndTheFullRangeOfTheirSize()
        {
            using (new WorkingFolder())
            {
                File.WriteAllText("commands.xml", "<Cute17ControllerConfig><Cute17Command><Command name=\"A\" value=\"0x01\">"
                    + "<Param name=\"Big\" size=\"4\" default=\"70000\" />"
                    + "<Command name=\"B\" value=\"0x02\"><Param name=\"Word\" size=\"2\" default=\"1000\" /></Command>"
                    + "</Command></Cute17Command></Cute17ControllerConfig>");

                Cute17CommandMenu a = Cute17CommandMenu.LoadMenuItems("commands.xml").Single();

                // 70000 is 0x00011170, written in 4 little-endian bytes as 70-11-01-00 after the
                // command value 01.
                Assert.Equal("01-70-11-01-00", BitConverter.ToString(a.Command));
                // A nested command appends its value 02 and its own parameter to its parent's
                // bytes: 1000 is 0x03E8, written as E8-03.
                Assert.Equal("01-70-11-01-00-02-E8-03", BitConverter.ToString(((Cute17CommandMenu)a.DropDownItems[0]).Command));
            }
        }

        [Fact]
        public void TextIsInsertedIntoAnUnreadableCommandAtItsStart()
        {
            using (App app = new App())
            {
                TextBox hex = app.Get<TextBox>("textBoxCommandHex");
                hex.Text = "zz-zz";
                hex.SelectionStart = 5;
                app.Get<TextBox>("textBoxCommandText").Text = "A";

                app.Click("buttonInsertTextToCommand");

                // The unreadable hex is dropped and replaced by the ASCII hex of "A", whatever the
                // caret position.
                Assert.Equal("41", hex.Text);
            }
        }

        [Fact]
        public void SimpleMd5MatchesTheFrameworkAcrossBlockBoundaries()
        {
            using (new WorkingFolder())
            {
                // With MD5 padding, 55 bytes is the most that fits with the 8-byte length in one
                // 64-byte block. So 56 forces a second block, 64 fills a block exactly, and 1500
                // spans many blocks.
                foreach (int size in new[] { 0, 55, 56, 64, 1500 })
                {
                    byte[] data = Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray();
                    string file = size + ".bin";
                    File.WriteAllBytes(file, data);

                    Assert.Equal(MD5.Create().ComputeHash(data), SimpleMD5.MD5File(file));
                }
            }
        }

        [Fact]
        public void CommMemoryWritesReadsClipsAndClears()
        {
            using (new WorkingFolder())
            {
                CommMemory.SetData(10, new byte[] { 1, 2, 3 });
                // Four bytes at 32766, but the reads show only 8 and 9 kept, so the memory ends at
                // address 32767.
                CommMemory.SetData(32766, new byte[] { 8, 9, 10, 11 });

                // Unwritten addresses read as 0, and GetEnable marks them false.
                Assert.Equal(new byte[] { 0, 1, 2, 3, 0 }, CommMemory.GetData(9, 5));
                Assert.Equal(new[] { false, true, true, true, false }, CommMemory.GetEnable(9, 5));
                // A read past the end is cut short rather than padded.
                Assert.Equal(new byte[] { 8, 9 }, CommMemory.GetData(32766, 10));
                Assert.Empty(CommMemory.GetData(-1, 4));

                CommMemory.Clear();

                // Clear resets the enable flags of addresses that were written earlier.
                Assert.Equal(new[] { false, false, false }, CommMemory.GetEnable(10, 3));
            }
        }
    }
}
