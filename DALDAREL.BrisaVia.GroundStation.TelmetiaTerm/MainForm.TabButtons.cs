/*
 * Event handlers for the main form's tabs. Most of them build a command as a byte list that starts
 * with a fixed header, append parameters taken from controls, and pass the array to sendCommand.
 * Other handlers show or save the memory held in CommMemory as a hex/ASCII dump, keep
 * segment-request lists for the image in receivedImage and the file in downloadFile, and replay
 * hex packet text through Cute17Packet into refreshTelemetry. The two dialog handlers open their
 * dialogs on a separate STA thread and use Invoke to come back to the UI thread before they touch
 * any control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;



using Cute17_2_FM_Parser;




namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    public partial class MainForm :Form
    {
        /// <summary>
        /// Starts an upload session. The file must exist before FileInfo.Length is read. The user
        /// must confirm, because the message says the remote upload buffer will be erased. Cancel
        /// leaves everything as it was and sends nothing.
        /// </summary>
        private void buttonRefreshUpdate_Click(object sender, EventArgs e)
        {

            if (!File.Exists(textBoxUpdateFilename.Text))
            {
                MessageBox.Show("ファイルが見つかりません\r\n");
                return;
            }

            DialogResult result = MessageBox.Show("PDA上のUploadバッファが消去されます。続行しますか？", "Upload Initialize Confirmation", MessageBoxButtons.OKCancel);

            if (result == DialogResult.Cancel)
                return;


            {

                // The frame is the 5-byte header, then the file size as 4 bytes from BitConverter
                // in machine byte order, then one byte for updateMode and one for updateKind, 11
                // bytes in all.
                List<byte> sendData = new List<byte>();
                sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0x8B });

                uint fileSize = (uint)(new FileInfo(textBoxUpdateFilename.Text)).Length;

                sendData.AddRange(BitConverter.GetBytes(fileSize));

                sendData.Add((byte)updateMode);

                sendData.Add((byte)updateKind);

                sendCommand(sendData.ToArray());

                // The request-number list is emptied only after the initialise command has been
                // passed to sendCommand.
                listViewUpdateRequestNumber.Clear();
            }
        }

        /// <summary>
        /// The chosen path goes both to the text box and to downloadFile.SaveFilePath, so the
        /// download object and the display stay in step. Cancelling changes neither.
        /// </summary>
        private void buttonDownloadSaveFileOpen_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxDownloadSaveFilePath.Text = dialog.FileName;
                downloadFile.SaveFilePath = dialog.FileName;
            }
        }

        /// <summary>
        /// Requests an image downlink. Parsing happens inside the try, so a bad ID (not a number,
        /// or above 255 for Convert.ToByte) shows a message and sends nothing. An empty format box
        /// returns without any message.
        /// </summary>
        private void buttonImageDownlink_Click(object sender, EventArgs e)
        {



            List<byte> sendData = new List<byte>();
            byte imageID = 0;
            byte imageFormat = 0;
            try
            {
                if (comboBoxDownloadImageFormat.Text == string.Empty)
                    return;
                imageID = Convert.ToByte(comboBoxDownloadImageID.Text);
                imageFormat = (byte)(EnumImageFormat)comboBoxDownloadImageFormat.SelectedItem;
            }
            catch (Exception  ex)
            {

                MessageBox.Show(ex.Message);
                return;
            }

            // The 13-byte template has placeholder bytes at index 5 and 6, which are overwritten
            // next with the ID and the format. The bytes after them stay as they are written here.
            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0xA9, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x00, 0xFF, 0xFF });

            sendData[5] = imageID;
            sendData[6] = imageFormat;


            sendCommand(sendData.ToArray());
        }

        /// <summary>
        /// The downlink button stays disabled until an image ID has been picked at least once.
        /// </summary>
        private void comboBoxDownloadImageID_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonImageDownlink.Enabled = true;
        }

        /// <summary>
        /// The frame is the 6-byte header followed by the path as ASCII bytes, with no length field
        /// and no terminator. An empty text box sends the header alone.
        /// </summary>
        private void buttonDownloadSet_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0x8C, 0x00 });
            sendData.AddRange(Encoding.ASCII.GetBytes(textBoxDownloadFilePath.Text));
            sendCommand(sendData.ToArray());
        }

        /// <summary>
        /// Saves receivedImage to a picture file through SaveToPictureFile and loads that file into
        /// a PictureBox on a new 640x512 window that is not modal. Any failure, in saving or in
        /// loading, is shown as a message box instead of being thrown.
        /// </summary>
        private void buttonPicturePreview_Click(object sender, EventArgs e)
        {

            try
            {


                Form pictureForm = new Form();
                // Layout is suspended while the PictureBox is added and docked, and resumed before
                // Show, so the window is laid out once with its final size.
                pictureForm.SuspendLayout();
                PictureBox pic = new PictureBox();
                pictureForm.Controls.Add(pic);

                pictureForm.ClientSize = new Size(640, 512);
                pic.Dock = DockStyle.Fill;
                pic.Margin = new Padding(0);
                string saveFileName = receivedImage.SaveToPictureFile();

                pic.Load(saveFileName);
                pictureForm.ResumeLayout();
                pictureForm.PerformLayout();
                pictureForm.Show();

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Renders size bytes of CommMemory from address in three boxes: row addresses, hex with 16
        /// bytes per row and an extra gap after the eighth byte, and ASCII. Bytes whose
        /// CommMemory.GetEnable flag is set are coloured blue.
        /// </summary>
        private void buttonCommMemoryShow_Click(object sender, EventArgs e)
        {
            int address = (int)numericUpDownCommMemoryDownDisplayAddress.Value;
            int size = (int)numericUpDownCommMemoryDisplaySize.Value;

            string addressList = string.Empty;

            bool[] enable = CommMemory.GetEnable(address, size);
            byte[] data = CommMemory.GetData(address, size);


            richTextBoxCommMemoryHex.Clear();
            richTextBoxCommMemoryASCII.Clear();


            // Pads the first row so that byte address lands in its real column. For example,
            // address 0x13 gives 3 blank cells. The extra space at i == 7 matches the gap written
            // after column 8.
            for (int i = 0; i < address % 16; i++)
            {
                richTextBoxCommMemoryHex.AppendText("   ");
                richTextBoxCommMemoryASCII.AppendText(" ");
                if (i == 7)
                {
                    richTextBoxCommMemoryHex.AppendText(" ");
                }
            }

            // columnOffset counts the column of the next byte within its 16-byte row, starting
            // from the padded position.
            int columnOffset = address % 16;


            // One line in the address box for each row the dump covers. For address 19 and size
            // 20, i takes the values 0 and 16 (the bound is 23), which gives rows "0010" and
            // "0020".
            for (int i = 0; i < address % 16 + size; i += 16)
            {
                addressList += ((ushort)((address + i) / 16) * 16).ToString("X4") + "\r\n";
            }



            for (int i = 0; i < size; i++)
            {
                // Putting the caret at the end and setting SelectionColor there colours the text
                // appended right after it. Enabled bytes turn blue, and the others go back to the
                // box's ForeColor.
                richTextBoxCommMemoryHex.SelectionStart = richTextBoxCommMemoryHex.Text.Length;
                richTextBoxCommMemoryASCII.SelectionStart = richTextBoxCommMemoryASCII.Text.Length;
                if (enable[i])
                {
                    richTextBoxCommMemoryHex.SelectionLength = 2;
                    richTextBoxCommMemoryHex.SelectionColor = Color.Blue;

                    richTextBoxCommMemoryASCII.SelectionLength = 1;
                    richTextBoxCommMemoryASCII.SelectionColor = Color.Blue;
                }
                else
                {
                    richTextBoxCommMemoryHex.SelectionColor = richTextBoxCommMemoryHex.ForeColor;
                    richTextBoxCommMemoryASCII.SelectionColor = richTextBoxCommMemoryASCII.ForeColor;
                }

                richTextBoxCommMemoryHex.AppendText(data[i].ToString("X2") + " ");
                // Only codes 32 to 127 are shown as characters. Every other byte shows as '.', so
                // control bytes cannot break the layout of the ASCII column.
                if (data[i] >= 32 && data[i] <= 127)
                {
                    richTextBoxCommMemoryASCII.AppendText(Encoding.ASCII.GetString(data, i, 1));
                }
                else
                {
                    richTextBoxCommMemoryASCII.AppendText(".");
                }
                columnOffset++;




                if (columnOffset == 8)
                {
                    richTextBoxCommMemoryHex.AppendText(" ");
                }
                // At the end of a row, both the hex box and the ASCII box start a new line, so the
                // two columns stay aligned row by row.
                if (columnOffset == 16)
                {
                    richTextBoxCommMemoryHex.AppendText("\r\n");
                    richTextBoxCommMemoryASCII.AppendText("\r\n");
                    columnOffset = 0;
                }





            }


            // All three boxes get the same height, 16 units for each full row plus 3 more. For
            // size 20 that is 16 * (1 + 3) = 64.
            int ptHeight = 16 * (size / 16 + 3);
            richTextBoxCommMemoryAddress.Height = ptHeight;
            richTextBoxCommMemoryHex.Height = ptHeight;
            richTextBoxCommMemoryASCII.Height = ptHeight;


            richTextBoxCommMemoryAddress.Text = addressList;

        }

        /// <summary>
        /// Saves the current dump in a format chosen by the file extension. The dialog runs on its
        /// own STA thread, which common file dialogs require. The writing is marshalled back with
        /// Invoke because it reads controls owned by the UI thread.
        /// </summary>
        private void buttonCommMemorySave_Click(object sender, EventArgs e)
        {

            System.Threading.Thread thread = new System.Threading.Thread(delegate()
            {
                SaveFileDialog fd = new SaveFileDialog();

                fd.Filter = "リッチテキスト(*.rtf) |*.rtf|バイナリ(*.bin)|*.bin|テキスト(*.txt)|*.txt|all(*.*)|*.*";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    {
                        MethodInvoker method = delegate()
                        {
                            string fileName = fd.FileName;
                            // The extension is the text after the last '.'. A name with no dot
                            // gives index 0, so the whole name is compared. Comparisons are
                            // case-sensitive, and anything other than "bin", "rtf" or "txt" falls
                            // through to the raw binary write at the end.
                            int index = fileName.LastIndexOf('.') + 1;
                            string extension = fileName.Substring(index, fileName.Length - index);
                            if (extension == "bin")
                            {
                                // The binary form reads CommMemory again with the current address
                                // and size controls, so it writes the raw bytes and not the text
                                // that is on screen.
                                byte[] data = CommMemory.GetData((int)numericUpDownCommMemoryDownDisplayAddress.Value, (int)numericUpDownCommMemoryDisplaySize.Value);
                                FileStream binLog = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                                binLog.Write(data, 0, data.Length);
                                binLog.Flush();
                                binLog.Dispose();
                                return;
                            }

                            if (extension == "rtf")
                            {
                                // The RTF form keeps the blue colouring of the hex box. The txt
                                // form below writes only the plain hex text. The address and ASCII
                                // columns are not saved in either form.
                                richTextBoxCommMemoryHex.SaveFile(fd.FileName);
                                return;
                            }
                            if (extension == "txt")
                            {
                                StreamWriter binLog = new StreamWriter(fileName, false, Encoding.ASCII);

                                binLog.Write(richTextBoxCommMemoryHex.Text);
                                binLog.Flush();
                                binLog.Dispose();
                                return;
                            }


                            byte[] data2 = CommMemory.GetData((int)numericUpDownCommMemoryDownDisplayAddress.Value, (int)numericUpDownCommMemoryDisplaySize.Value);
                            FileStream binLog2 = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                            binLog2.Write(data2, 0, data2.Length);
                            binLog2.Flush();
                            binLog2.Dispose();
                            return;


                        };
                        Invoke(method);
                    }

                }

            });


            thread.TrySetApartmentState(ApartmentState.STA);
            thread.Start();


        }

        /// <summary>
        /// Empties CommMemory itself as well as the three views, so showing the dump afterwards
        /// starts from cleared data.
        /// </summary>
        private void buttonCommMemoryClear_Click(object sender, EventArgs e)
        {
            CommMemory.Clear();
            richTextBoxCommMemoryAddress.Clear();
            richTextBoxCommMemoryASCII.Clear();
            richTextBoxCommMemoryHex.Clear();
        }

        /// <summary>
        /// Replaces receivedImage with a new instance and swaps its StatusMapping control into the
        /// progress panel in place of the old one, which loses its progress display.
        /// </summary>
        private void buttonPictureRefresh_Click(object sender, EventArgs e)
        {
            receivedImage = new ReceivedImage();
            this.panelPictureProgress.Controls.Clear();
            this.panelPictureProgress.Controls.Add(this.receivedImage.StatusMapping);
            this.receivedImage.StatusMapping.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Sends a delete order for picture segments. The image ID and format come from
        /// CurrentPacketInfomation.PictureSegmentDataset, and the comma-separated segment numbers
        /// come from the text box. The list is copied into the resend box, so the resend button
        /// repeats exactly the same order.
        /// </summary>
        private void buttonSendPictureDeleteOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0xAA, 0x00, 0x00 });
            sendData[5] = CurrentPacketInfomation.PictureSegmentDataset.Value.ImageID;
            sendData[6] = (byte)CurrentPacketInfomation.PictureSegmentDataset.Value.ImageFormat;
            textBoxResendPictureDeleteOrder.Text = textBoxPictureDeleteOrder.Text;
            // RemoveEmptyEntries drops empty items, so "3,,10," gives two numbers. An empty box
            // gives none, and only the 7-byte header is sent.
            string[] resendOrderList = textBoxPictureDeleteOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                // Every number is parsed before anything is sent. One bad or out-of-range entry
                // (above 65535) throws, goes to the catch, and sends nothing.
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    // Each segment adds 2 bytes from BitConverter in machine byte order. On a
                    // little-endian host, "3,10" appends 03 00 0A 00.
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }
                this.sendCommand(sendData.ToArray());

                // Segments are marked Ack on the progress map only after sendCommand has returned
                // without throwing.
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    receivedImage.StatusMapping[resendSegNum[i]] = EnumSegmentStatus.Ack;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n削除するセグメント番号を確認してください");
            }

        }

        /// <summary>
        /// Repeats a picture delete order from the resend box. The frame layout and the Ack marking
        /// are the same as in buttonSendPictureDeleteOrder_Click.
        /// </summary>
        private void buttonResendPictureDeleteOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0xAA, 0x00, 0x00 });
            sendData[5] = CurrentPacketInfomation.PictureSegmentDataset.Value.ImageID;
            sendData[6] = (byte)CurrentPacketInfomation.PictureSegmentDataset.Value.ImageFormat;

            string[] resendOrderList = textBoxResendPictureDeleteOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }
                this.sendCommand(sendData.ToArray());

                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    receivedImage.StatusMapping[resendSegNum[i]] = EnumSegmentStatus.Ack;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n削除するセグメント番号を確認してください");
            }
        }

        /// <summary>
        /// Requests picture segments with the 0xA9 frame used by buttonImageDownlink_Click. The
        /// 2-byte segment numbers follow the ID and format bytes in place of the fixed tail. No
        /// status is changed here, and this list is not copied to the resend box.
        /// </summary>
        private void buttonSendPictureOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0xA9, 0x00, 0x00 });
            sendData[5] = CurrentPacketInfomation.PictureSegmentDataset.Value.ImageID;
            sendData[6] = (byte)CurrentPacketInfomation.PictureSegmentDataset.Value.ImageFormat;

            string[] resendOrderList = textBoxPictureSendOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }

                this.sendCommand(sendData.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n要求するセグメント番号を確認してください");
            }
        }

        /// <summary>
        /// Sends the same kind of segment request as buttonSendPictureOrder_Click, with the list
        /// taken from the resend box.
        /// </summary>
        private void buttonResendPictureOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0xA9, 0x00, 0x00 });
            sendData[5] = CurrentPacketInfomation.PictureSegmentDataset.Value.ImageID;
            sendData[6] = (byte)CurrentPacketInfomation.PictureSegmentDataset.Value.ImageFormat;

            string[] resendOrderList = textBoxResendPictureOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }

                this.sendCommand(sendData.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n要求するセグメント番号を確認してください");
            }
        }

        /// <summary>
        /// File-download counterpart of the picture delete order. Its 5-byte header carries no
        /// image ID or format. Segment numbers follow as 2-byte values and are marked Ack on
        /// downloadFile.StatusMapping after sending.
        /// </summary>
        private void buttonSendFileDownloadDeleteOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x8C, 0x02 });

            textBoxFileDownloadResendDeleteOrder.Text = textBoxFileDownloadSendDeleteOrder.Text;
            string[] resendOrderList = textBoxFileDownloadSendDeleteOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }
                this.sendCommand(sendData.ToArray());

                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    downloadFile.StatusMapping[resendSegNum[i]] = EnumSegmentStatus.Ack;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n削除するセグメント番号を確認してください");
            }

        }

        /// <summary>
        /// Repeats the file-download delete order from the resend box, which the send handler
        /// fills.
        /// </summary>
        private void buttonResendFileDownloadDeleteOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x8C, 0x02 });


            string[] resendOrderList = textBoxFileDownloadResendDeleteOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }
                this.sendCommand(sendData.ToArray());

                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    downloadFile.StatusMapping[resendSegNum[i]] = EnumSegmentStatus.Ack;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n削除するセグメント番号を確認してください");
            }
        }

        /// <summary>
        /// Requests file-download segments with header sub-byte 0x01, where delete orders use 0x02.
        /// No status is changed.
        /// </summary>
        private void buttonSendFileDownloadOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x8C, 0x01 });

            string[] resendOrderList = textBoxFileDownloadSendOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }

                this.sendCommand(sendData.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n要求するセグメント番号を確認してください");
            }
        }

        /// <summary>
        /// Sends the same file-download segment request from the resend box.
        /// </summary>
        private void buttonResendFileDownloadOrder_Click(object sender, EventArgs e)
        {
            List<byte> sendData = new List<byte>();

            sendData.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x8C, 0x01 });

            string[] resendOrderList = textBoxFileDownloadResendOrder.Text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                UInt16[] resendSegNum = Array.ConvertAll<string, UInt16>(resendOrderList, Convert.ToUInt16);
                for (int i = 0; i < resendSegNum.Length; i++)
                {
                    sendData.AddRange(BitConverter.GetBytes(resendSegNum[i]));
                }

                this.sendCommand(sendData.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n要求するセグメント番号を確認してください");
            }
        }

        private void propertyViewCommHouseKeeping_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Shows an open dialog on an STA thread. The chosen name is written into
        /// TextBoxCodeFileName on the UI thread, and that raises TextChanged, which then parses the
        /// file.
        /// </summary>
        private void ButtonReadCodeFile_Click(object sender, EventArgs e)
        {
            System.Threading.Thread thread = new System.Threading.Thread(delegate()
                {
                    OpenFileDialog fd = new OpenFileDialog();
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        {
                            MethodInvoker method = delegate()
                            {
                                TextBoxCodeFileName.Text = fd.FileName;
                                toolTipMainForm.SetToolTip(TextBoxCodeFileName, fd.FileName);
                            };
                            Invoke(method);
                        }

                    }

                });


            thread.TrySetApartmentState(ApartmentState.STA);
            thread.Start();

        }

        /// <summary>
        /// Replays a text file of hex packets, one packet per line. Each line has a fixed leading
        /// prefix removed, in either its dash-separated or its space-separated form. The rest is
        /// parsed as hex bytes into a Cute17Packet, logged, echoed, and passed to refreshTelemetry.
        /// </summary>
        private void TextBoxCodeFileName_TextChanged(object sender, EventArgs e)
        {
            StreamReader sr;
            List<ListViewItem> items = new List<ListViewItem>();

            try
            {
                  sr = new StreamReader(TextBoxCodeFileName.Text);
            }
            catch (Exception)
            {
                // An unopenable path returns quietly. This handler runs on every text change,
                // including partial paths typed by hand.
                return;
            }
            while (!sr.EndOfStream)
            {
                try{
                   string code = sr.ReadLine();

                     // The ^ anchor removes the prefix only at the start of the line. A line
                     // without the prefix is parsed as it is.
                     code = Regex.Replace(code, "^4A-51-31-59-54-43-3E-4A-51-31-59-43-5A-3A-", "");
                     code = Regex.Replace(code, "^4A 51 31 59 54 43 3E 4A 51 31 59 43 5A 3A ", "");
                     debugbox.Text = debugbox.Text + code + "\r\n\r\n" ;


                   string[] array = code.Split(new char[] { '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                   byte[] b = new byte[array.Length];
                   for (int i = 0; i < array.Length; i++)
                   {
                       // Each token is parsed as base-16 and the result truncated to a byte. For
                       // example, "1A" gives 26.
                       b[i] = (byte)Convert.ToInt16(array[i], 16);

                   }

                   Cute17Packet packet = new Cute17Packet(b);


                   // Invoke runs the logging and display on the UI thread. From this handler it
                   // runs at once, so the lines stay in file order.
                   this.Invoke(new MethodInvoker(delegate()
                   {

                          // Each packet is appended to downlinkHex.log, relative to the working
                          // directory, with a timestamp and the bytes joined by '-', using code
                          // page 932.
                          FileStream hexLogStream = new FileStream("downlinkHex.log", FileMode.Append);
                          StreamWriter hexLogWriter = new StreamWriter(hexLogStream, System.Text.Encoding.GetEncoding(932));

                          hexLogWriter.WriteLine("[" + DateTime.Now + "]" + BitConverter.ToString(b));
                          hexLogWriter.Close();
                          hexLogStream.Close();

                          textBoxASCII.AppendText(code + "\r\n");
                          textBoxHex.AppendText(BitConverter.ToString(b) + "\r\n");

                       refreshTelemetry(packet);
                   }));

                }
                catch (Exception)
                {
                }

            }
            sr.Close();
          
        }

        /// <summary>
        /// Runs the same parsing, logging and telemetry path as TextBoxCodeFileName_TextChanged for
        /// the single packet typed into textBoxCodeAnalyze. Here any error is shown to the user
        /// instead of being skipped.
        /// </summary>
        private void Btn_code_analyze_Click(object sender, EventArgs e)
        {
            try
            {
                string code = textBoxCodeAnalyze.Text;
                code = Regex.Replace(code, "^4A-51-31-59-54-43-3E-4A-51-31-59-43-5A-3A-", "");
                code = Regex.Replace(code, "^4A 51 31 59 54 43 3E 4A 51 31 59 43 5A 3A ", "");
                debugbox.Text = debugbox.Text + code + "\r\n\r\n";


                string[] array = code.Split(new char[] { '-', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                byte[] b = new byte[array.Length];
                for (int i = 0; i < array.Length; i++)
                {
                    b[i] = (byte)Convert.ToInt16(array[i], 16);

                }

                Cute17Packet packet = new Cute17Packet(b);

                this.Invoke(new MethodInvoker(delegate()
                {

                    FileStream hexLogStream = new FileStream("downlinkHex.log", FileMode.Append);
                    StreamWriter hexLogWriter = new StreamWriter(hexLogStream, System.Text.Encoding.GetEncoding(932));

                    hexLogWriter.WriteLine("[" + DateTime.Now + "]" + BitConverter.ToString(b));
                    hexLogWriter.Close();
                    hexLogStream.Close();

                    textBoxASCII.AppendText(code + "\r\n");
                    textBoxHex.AppendText(BitConverter.ToString(b) + "\r\n");

                    refreshTelemetry(packet);
                }));

            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container when disposing is true. base.Dispose is
        /// always called last, so the form's own resources are released in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }



}
