/*
 * Part of the main form that turns each parsed downlink packet into screen updates and log files,
 * and manages the TNC links used to receive telemetry and send uplink commands. refreshTelemetry
 * checks each dataset in the packet and handles only those marked Available. Each such dataset is
 * stored in CurrentPacketInfomation, bound to a property view or text box, fed to an accumulator
 * (updateFile, downloadFile, receivedImage, CommMemory) or appended to a CSV file in the working
 * directory. The connect check boxes open and close the TNC clients, and setTncMultiplexerStatus
 * copies the multiplexer's routing bits into the radio buttons. The uplinkTncClient property reads
 * those radio buttons and connection states to pick the client commands go out on.
 */
namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;
    using System.IO.Ports;
    using System.Xml.Serialization;
    using System.IO;
    using Cute17_2_FM_Parser;
    using DALDAREL.BrisaVia.GroundStation.Device;
    using DALDAREL.BrisaVia.GroundStation.Device.TNC;
    using DALDAREL.BrisaVia.GroundStation.Device.TNC.MultiplexerInteropLayer;
    
    public partial class MainForm : Form
    {
        /// <summary>
        /// Applies one packet to the form. Each section is independent, so a packet carrying only
        /// some datasets updates only those parts of the screen and logs and leaves the rest
        /// showing earlier values.
        /// </summary>
        private void refreshTelemetry(Cute17_2_FM_Parser.Cute17Packet packet)
        {
            #region Telemetry取得
            // 定時テレメトリ-----------------------------------------
            #region 衛星ステータス
            if (packet.SatelliteStatus.Available)
            {
                // 画像DLタブの画像リスト制御
                if (CurrentPacketInfomation.SatelliteStatus.Value.NumOfPictures
                    < packet.SatelliteStatus.Value.NumOfPictures)
                {
                    // Adds only the new IDs: with an old count of 3 and a new count of 5, "4" and
                    // "5" are appended, so existing entries and their order stay as they were.
                    for (int i = CurrentPacketInfomation.SatelliteStatus.Value.NumOfPictures + 1;
                            i <= packet.SatelliteStatus.Value.NumOfPictures; i++)
                    {
                        this.comboBoxDownloadImageID.Items.Add(i.ToString());
                    }
                }
                else if (CurrentPacketInfomation.SatelliteStatus.Value.NumOfPictures
                    > packet.SatelliteStatus.Value.NumOfPictures)
                {
                    // Removes from the top down: with an old count of 5 and a new count of 3, "5"
                    // then "4" are removed by their text. IDs 1 to 3 stay.
                    for (int i = CurrentPacketInfomation.SatelliteStatus.Value.NumOfPictures;
                            i >= packet.SatelliteStatus.Value.NumOfPictures + 1; i--)
                    {
                        this.comboBoxDownloadImageID.Items.Remove(i.ToString());
                    }
                }

                // Stored only after the combo box has been adjusted, so the next packet is
                // compared against this one.
                CurrentPacketInfomation.SatelliteStatus = packet.SatelliteStatus;
                this.propertyViewSatelliteStatus.SelectedObject = CurrentPacketInfomation.SatelliteStatus.Value;

                // Update requests are read only while the satellite reports MainUpdate mode; in
                // any other mode a present UpdateRequestDataset is ignored.
                if (packet.SatelliteStatus.Value.FmPacketMode == Cute17_2_FM_Parser.EnumFmPacketMode.MainUpdate && packet.UpdateRequestDataset.Available)
                {
                    CurrentPacketInfomation.UpdateRequestDataset = packet.UpdateRequestDataset;
                    
                    #region FileUploadのデータを更新する

                    Cute17_2_FM_Parser.UpdateRequestDataset updateRequestDataset = packet.UpdateRequestDataset.Value;

                    // 上記の取得情報がUpdateのもので、なおかつFileUpdaetがOKなら
                    if (updateFile != null)
                    {

                        // データの格納処理
                        updateFile.ClearRequest();
                        foreach (ushort updateRequestSegment in updateRequestDataset.RequestSegments)
                        {
                            // Tracks whether the segment already has a row. The inner loop does
                            // not stop at the first match, so duplicate rows with the same number
                            // are all regrouped.
                            bool isAdded = false;
                            this.updateFile.AddRequest(updateRequestDataset.FilePartitionMode, updateRequestDataset.ProgramKind, updateRequestSegment);
                            foreach (ListViewItem item in this.listViewUpdateRequestNumber.Items)
                            {
                                // The first column of each row holds the segment number as decimal
                                // text, which is why it is parsed back to ushort for the
                                // comparison.
                                if (updateRequestSegment == Convert.ToUInt16(item.Text))
                                {
                                    isAdded = true;
                                    // A segment that was marked sent but is requested again moves
                                    // back to the requested group; rows already in that group stay
                                    // put.
                                    if (item.Group == this.listViewGroupUpdateSent)
                                    {
                                        item.Group = this.listViewGroupUpdateRequested;
                                    }
                                }
                            }

                            if (!isAdded)
                            {
                                // New rows carry segment number, partition mode and program kind
                                // as integers, in that column order.
                                this.listViewUpdateRequestNumber.Items.Add(new ListViewItem(new string[]{
                                    updateRequestSegment.ToString(),
                                    ((int)updateRequestDataset.FilePartitionMode).ToString(),
                                    ((int)updateRequestDataset.ProgramKind).ToString()
                                }, this.listViewGroupUpdateRequested));
                            }
                        }

                        // MD5が現時点で登録済みならば、実データテキストボックスとの比較挙動を呼ぶ
                        if (updateRequestDataset.MD5Exist)
                        {
                            // BitConverter gives uppercase hex pairs joined by dashes, so bytes
                            // 0xAB,0x01 become "AB-01" and then "AB01".
                            this.textBoxMd5OnSatellite.Text = BitConverter.ToString(updateRequestDataset.MD5).Replace("-", string.Empty);
                            // An exact, case-sensitive string match against the ground-side MD5
                            // text decides whether replacement is allowed.
                            if (this.textBoxMd5OnSatellite.Text.Equals(this.textBoxMd5OnGround.Text))
                            {
                                this.textBoxMd5OnSatellite.BackColor = System.Drawing.Color.SkyBlue;
                                // The replace button is enabled only while the satellite's MD5
                                // matches the ground text.
                                this.buttonUpdateReplace.Enabled = true;
                            }
                            else
                            {
                                this.textBoxMd5OnSatellite.BackColor = System.Drawing.Color.Red;
                                this.buttonUpdateReplace.Enabled = false;

                            }
                        }
                    }
                    #endregion
                }
                #region ファイルダウンロード
                // Download segments are taken only while the satellite reports FileDownload mode.
                if (packet.SatelliteStatus.Value.FmPacketMode == Cute17_2_FM_Parser.EnumFmPacketMode.FileDownload && packet.FileDownloadSegmentDataset.Available)
                {
                    Cute17_2_FM_Parser.FileDownloadSegmentDataset f = packet.FileDownloadSegmentDataset.Value;
                    // Only the Value of the stored wrapper is replaced here, unlike the other
                    // sections, which replace the whole wrapper.
                    CurrentPacketInfomation.FileDownloadSegmentDataset.Value = f;
                    // The PDA number from the same packet's PdaStatus is passed with the segment,
                    // so this step reads that dataset as well.
                    this.downloadFile.AddSegment((byte)packet.PdaStatus.Value.PdaNumber, f.FileSize, f.SegmentNumber, f.SegmentData, 0, 64);

                    // Both index lists come from downloadFile's status map after this segment has
                    // been added, so they already count it.
                    ushort[] receivedIndexes = Array.ConvertAll<int, ushort>(this.downloadFile.StatusMapping.FindIndexAll(EnumSegmentStatus.Received, 20).ToArray(), new Converter<int, ushort>(Convert.ToUInt16));
                    ushort[] notReceivedIndexes = Array.ConvertAll<int, ushort>(this.downloadFile.StatusMapping.FindIndexAll(EnumSegmentStatus.None, 20).ToArray(), new Converter<int, ushort>(Convert.ToUInt16));

                    string receivedText = string.Empty;
                    string notReceivedText = string.Empty;
                    // Joins at most 19 leading indexes with commas, then always appends the last
                    // one. For [3,7,9] this gives "3,7,9"; for a single index the loop is skipped
                    // and only it is written; if more than 20 came back, items 19 up to the
                    // next-to-last are dropped.
                    for (int i = 0; i < receivedIndexes.Length - 1 && i < 19; i++)
                    {
                        receivedText += receivedIndexes[i].ToString() + ",";
                    }
                    // Guards the last-element access; an empty list leaves the text box empty.
                    if (receivedIndexes.Length != 0)
                    {
                        receivedText += receivedIndexes[receivedIndexes.Length - 1].ToString();
                    }
                    // Received segments go to the delete-order box, while missing ones below go to
                    // the send-order box.
                    this.textBoxFileDownloadSendDeleteOrder.Text = receivedText;


                    // Same joining rule as for the received list.
                    for (int i = 0; i < notReceivedIndexes.Length - 1 && i < 19; i++)
                    {
                        notReceivedText += notReceivedIndexes[i].ToString() + ",";
                    }
                    if (notReceivedIndexes.Length != 0)
                    {
                        notReceivedText += notReceivedIndexes[notReceivedIndexes.Length - 1].ToString();
                    }
                    this.textBoxFileDownloadSendOrder.Text = notReceivedText;

                }
                #endregion
            }
            #endregion

            #region PDAステータス
            if (packet.PdaStatus.Available)
            {
                CurrentPacketInfomation.PdaStatus = packet.PdaStatus;
                // Unlike the other views, this one is bound to the packet's value directly rather
                // than through CurrentPacketInfomation.
                this.propertyViewPdaStatus.SelectedObject = packet.PdaStatus.Value;
            }
            #endregion

            #region 衛星時刻
            if (packet.satTime.Available)
            {
                CurrentPacketInfomation.satTime = packet.satTime;
                // Short date and short time follow the current culture, so the text differs
                // between machines with different regional settings.
                this.textBoxSatelliteTime.Text = packet.satTime.Value.ToShortDateString() + " " + packet.satTime.Value.ToShortTimeString();
            }
            #endregion

            #region PCの時刻
            if (packet.osTime.Available)
            {
                CurrentPacketInfomation.osTime = packet.osTime;
                // The full DateTime string, also culture dependent.
                this.textBoxOsTime.Text = packet.osTime.Value.ToString();
            }
            #endregion

            #region 2次EPS
            if (packet.EpsDataset.Available)
            {
                CurrentPacketInfomation.EpsDataset = packet.EpsDataset;
                this.propertyViewEpsDataset.SelectedObject = CurrentPacketInfomation.EpsDataset.Value;

            }
            #endregion

            #region 機器温度
            if (packet.TemperatureDataset.Available)
            {
                CurrentPacketInfomation.TemperatureDataset = packet.TemperatureDataset;
                this.propertyViewTemperature.SelectedObject = CurrentPacketInfomation.TemperatureDataset.Value;

            }
            #endregion

            #region 画像ペイロード
            if (packet.PictureSegmentDataset.Available)
            {
                CurrentPacketInfomation.PictureSegmentDataset = packet.PictureSegmentDataset;
                // receivedImage is given the whole packet, not just the picture dataset; the index
                // lists below are read from its status map afterwards.
                this.receivedImage.SetImage(packet);
                // Builds the received and missing lists the same way as for file download, but for
                // the picture segments.
                ushort[] receivedIndexes = Array.ConvertAll<int, ushort>(this.receivedImage.StatusMapping.FindIndexAll(EnumSegmentStatus.Received, 20).ToArray(), new Converter<int, ushort>(Convert.ToUInt16));
                ushort[] notReceivedIndexes = Array.ConvertAll<int, ushort>(this.receivedImage.StatusMapping.FindIndexAll(EnumSegmentStatus.None, 20).ToArray(), new Converter<int, ushort>(Convert.ToUInt16));

                string receivedText = string.Empty;
                string notReceivedText = string.Empty;
                for (int i = 0; i < receivedIndexes.Length - 1 && i < 19; i++)
                {
                    receivedText += receivedIndexes[i].ToString() + ",";
                }
                if (receivedIndexes.Length != 0)
                {
                    receivedText += receivedIndexes[receivedIndexes.Length - 1].ToString();
                }
                // Received picture segments go to the delete-order box and missing ones to the
                // send-order box.
                this.textBoxPictureDeleteOrder.Text = receivedText;


                for (int i = 0; i < notReceivedIndexes.Length - 1 && i < 19; i++)
                {
                    notReceivedText += notReceivedIndexes[i].ToString() + ",";
                }
                if (notReceivedIndexes.Length != 0)
                {
                    notReceivedText += notReceivedIndexes[notReceivedIndexes.Length - 1].ToString();
                }
                this.textBoxPictureSendOrder.Text = notReceivedText;

            }
            #endregion

            #region 過去のデータ
            if (packet.PastData.Available)
            {

                // Stored before the CSV is written, so a failure while writing the file does not
                // undo it.
                CurrentPacketInfomation.PastData = packet.PastData;
                // pastData.csvに保存する
                string savePath = "pastData.csv";
                // The header is written only when the file does not exist yet. If the column
                // layout changes, an existing pastData.csv keeps its old header above rows in the
                // new layout.
                if (!File.Exists(savePath))
                {
                    // This constructor creates or overwrites the file; it runs only when the file
                    // is absent, so no data is lost.
                    StreamWriter swCaption = new StreamWriter(savePath);
                    // カレントディレクトリのpastData.csvに見出しを書き込む
                    swCaption.Write("segmentNum,");
                    swCaption.Write("time,");

                    // The header loops must mirror the data loops below: 10x3 gyro, 3 gyro
                    // temperatures, 5x4 sun sensor, 3 magnetometer, 4 quaternion, 3 torquer,
                    // RadFet, 3 drift estimates and 3 algorithm and flag columns. With segmentNum
                    // and time that gives 72 columns.
                    for (int i = 0; i < 10; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            // This overload formats the string, so i=2, j=1 writes "Gyro[2_1],".
                            swCaption.Write("Gyro[{0}_{1}],", i, j);

                        }
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        swCaption.Write("GyroThermo[{0}],", i);
                    }


                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            swCaption.Write("Sun[{0}_{1}],", i, j);

                        }
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        swCaption.Write("Mag[{0}],", i);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        swCaption.Write("Quaternion[{0}],", i);
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        swCaption.Write("Torquer[{0}],", i);
                    }
                    swCaption.Write("RadFet,");
                    for (int i = 0; i < 3; i++)
                    {
                        swCaption.Write("GyroDriftEstimation[{0}],", i);
                    }
                    swCaption.Write("AdsAlgorithm,");
                    swCaption.Write("AcsAlgorithm,");
                    swCaption.Write("AdsFlags,");
                    // Like every data row, the header line ends with a trailing comma before the
                    // line break.
                    swCaption.WriteLine();
                    swCaption.Dispose();

                }
                Cute17_2_FM_Parser.PastDataset d = packet.PastData.Value;
                // The true argument opens in append mode, so each packet adds exactly one row at
                // the end.
                StreamWriter sw = new StreamWriter(savePath, true);

                // Values are turned into text by string concatenation, which uses the current
                // culture's number format.
                sw.Write(d.SegmentNumber + ",");
                sw.Write(d.Time + ",");
                // The nesting order, i outer and j inner, must match the header so that each value
                // lands under its label.
                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        sw.Write(d.Gyro[i, j] + ",");

                    }
                }

                for (int i = 0; i < 3; i++)
                {
                    sw.Write(d.GyroThermo[i] + ",");
                }

                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        sw.Write(d.SunSensor[i, j] + ",");

                    }
                }

                for (int i = 0; i < 3; i++)
                {
                    // The explicit cast converts the magnetometer value to short before
                    // formatting, so it is printed as a signed 16-bit integer.
                    sw.Write((short)d.MagneticSensor[i] + ",");
                }
                for (int i = 0; i < 4; i++)
                {
                    sw.Write(d.Quaternion[i] + ",");
                }

                for (int i = 0; i < 3; i++)
                {
                    sw.Write(d.TorquerCurrent[i] + ",");
                }
                sw.Write(d.RadFet + ",");
                for (int i = 0; i < 3; i++)
                {
                    sw.Write(d.GyroDriftEstimation[i] + ",");
                }
                sw.Write(d.AdsAlgorithm + ",");
                sw.Write(d.AcsAlgorithm + ",");
                sw.Write(d.AdsFlags + ",");
                sw.WriteLine();
                // Disposing flushes and closes the file, so the next packet can open it again.
                sw.Dispose();
            }
            #endregion

            #region 姿勢制御系ベストセンサデータ情報
            if (packet.PerfectSensorLogDataset.Available)
            {
                CurrentPacketInfomation.PerfectSensorLogDataset = packet.PerfectSensorLogDataset;
                // perfectSensorLogData.csvに保存する
                string savePath = "perfectSensorLogData.csv";
                // Same header-once rule as pastData.csv, with a smaller layout: segmentNum,
                // JulianDay, 10x3 gyro, 5x4 sun sensor, 3 magnetometer, 4 quaternion and 3
                // algorithm and flag columns, 62 in all.
                if (!File.Exists(savePath))
                {
                    StreamWriter swCaption = new StreamWriter(savePath);
                    // カレントディレクトリのperfectSensorLogData.csvに見出しを書き込む
                    swCaption.Write("segmentNum,");
                    swCaption.Write("JulianDay,");


                    // Gyro temperature, torquer, RadFet and drift columns are absent here, so this
                    // layout is not interchangeable with pastData.csv.
                    for (int i = 0; i < 10; i++)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            swCaption.Write("Gyro[{0}_{1}],", i, j);

                        }
                    }


                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            swCaption.Write("Sun[{0}_{1}],", i, j);

                        }
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        swCaption.Write("Mag[{0}],", i);
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        swCaption.Write("Quaternion[{0}],", i);
                    }
                    swCaption.Write("AdsAlgorithm,");
                    swCaption.Write("AcsAlgorithm,");
                    swCaption.Write("AdsFlags,");
                    swCaption.WriteLine();
                    swCaption.Dispose();

                }
                Cute17_2_FM_Parser.PerfectSensorLogDataset d = packet.PerfectSensorLogDataset.Value;
                // Appends one row per packet in the same column order as the header above.
                StreamWriter sw = new StreamWriter(savePath, true);

                sw.Write(d.SegmentNumber + ",");
                sw.Write(d.JulianDay + ",");
                for (int i = 0; i < 10; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        sw.Write(d.Gyro[i, j] + ",");

                    }
                }



                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        sw.Write(d.SunSensor[i, j] + ",");

                    }
                }

                for (int i = 0; i < 3; i++)
                {
                    // The same conversion to short as in the past-data log.
                    sw.Write((short)d.MagneticSensor[i] + ",");
                }
                for (int i = 0; i < 4; i++)
                {
                    sw.Write(d.Quaternion[i] + ",");
                }

                sw.Write(d.AdsAlgorithm + ",");
                sw.Write(d.AcsAlgorithm + ",");
                sw.Write(d.AdsFlags + ",");
                sw.WriteLine();
                // Disposing flushes this packet's row to disk.
                sw.Dispose();
            }
            #endregion

            #region 通信系CPUのFRAM情報
            // 設定画面にデータを逐次渡す
            if (packet.CommFramDataset.Available)
            {
                // The FRAM block is written into CommMemory at the address it came from; nothing
                // is stored in CurrentPacketInfomation for it.
                CommMemory.SetData(packet.CommFramDataset.Value.Address, packet.CommFramDataset.Value.data);
            }
            #endregion

            #region 通信系ハウスキーピング情報
            // Viewにプロパティを割り当てる
            if (packet.CommHouseKeepingDataset.Available)
            {
                CurrentPacketInfomation.CommHouseKeepingDataset = packet.CommHouseKeepingDataset;
                this.propertyViewCommHouseKeeping.SelectedObject = packet.CommHouseKeepingDataset.Value;
                // FileMode.Append creates HK.csv if it is missing and otherwise writes at its end;
                // no header row is ever written for this file.
                FileStream fs = new FileStream("HK.csv", FileMode.Append);
                // Code page 932 is Shift_JIS, so this file uses a different encoding from the
                // other CSV logs.
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding(932));
                // Each row is the local receive time followed by 16 housekeeping fields in this
                // fixed order, 17 columns with no trailing comma.
                sw.WriteLine(DateTime.Now + "," +
                    packet.CommHouseKeepingDataset.Value.CommStatus + "," +
                    packet.CommHouseKeepingDataset.Value.Current_Battery + "," +
                    packet.CommHouseKeepingDataset.Value.FETStatus + "," +
                    packet.CommHouseKeepingDataset.Value.MemoryWriteAddress + "," +
                    packet.CommHouseKeepingDataset.Value.RxResetCount + "," +
                    packet.CommHouseKeepingDataset.Value.SMeter_1200 + "," +
                    packet.CommHouseKeepingDataset.Value.SMeter_144 + "," +
                    packet.CommHouseKeepingDataset.Value.Temperature_Battery + "," +
                    packet.CommHouseKeepingDataset.Value.Temperature_Board + "," +
                    packet.CommHouseKeepingDataset.Value.Time + "," +
                    packet.CommHouseKeepingDataset.Value.TxResetCount + "," +
                    packet.CommHouseKeepingDataset.Value.Voltage_33 + "," +
                    packet.CommHouseKeepingDataset.Value.Voltage_5 + "," +
                    packet.CommHouseKeepingDataset.Value.Voltage_Battery + "," +
                    packet.CommHouseKeepingDataset.Value.Voltage_BatteryAverage + "," +
                    packet.CommHouseKeepingDataset.Value.Voltage_MainBus);
                // Closing the writer flushes its buffer; the stream is closed after it.
                sw.Close();
                fs.Close();
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Toggling the box opens or closes the downlink TNC; the box text always names the action
        /// the next click will take.
        /// </summary>
        private void checkBoxConnectDownlinkTnc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxConnectDownlinkTnc.Checked)
            {
                try
                {
                    this.tnc555ForDownlink.Connect();
                    this.checkBoxConnectDownlinkTnc.Text = "Disconnect";
                }
                catch (Exception ex)
                {
                    // Shows the message (which reads "could not establish the connection")
                    // together with the exception text.
                    MessageBox.Show("接続が確立できませんでした\r\n" + ex.Message);
                    // Unchecking raises CheckedChanged again, which takes the else branch, so
                    // Disconnect is also called after a failed Connect and the text goes back to
                    // "Connect".
                    this.checkBoxConnectDownlinkTnc.Checked = false;
                }
            }
            else
            {
                this.checkBoxConnectDownlinkTnc.Text = "Connect";
                this.tnc555ForDownlink.Disconnect();
            }
        }

        /// <summary>
        /// Connects the FT736 uplink TNC and, on success, switches it to AFSK AX.25 after a delay.
        /// </summary>
        private void checkBoxConnectUplinkTncFt736_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConnectUplinkTncFt736.Checked)
            {
                try
                {
                    tnc555ForFT736.Connect();
                    checkBoxConnectUplinkTncFt736.Text = "Disconnect";
                    // The mode change runs on its own thread, so the 2-second wait does not block
                    // the UI thread; the handler returns before the mode is set.
                    Thread t = new Thread(() =>
                    {
                        Thread.Sleep(2000);
                        this.tnc555ForFT736.SetMode(EnumTncMode.AFSK_Ax25);
                    });
                    t.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // As with the downlink box, unchecking re-enters this handler and calls
                    // Disconnect.
                    checkBoxConnectUplinkTncFt736.Checked = false;
                }
            }
            else
            {
                tnc555ForFT736.Disconnect();
                checkBoxConnectUplinkTncFt736.Text = "Connect";
            }
        }

        /// <summary>
        /// Same pattern as the FT736 handler, but the mode set after 2 seconds is GMSK AX.25.
        /// </summary>
        private void checkBoxConnectUplinkTncIc910_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConnectUplinkTncIc910.Checked)
            {
                try
                {
                    tnc555ForIC910.Connect();
                    checkBoxConnectUplinkTncIc910.Text = "Disconnect";
                    Thread t = new Thread(() =>
                    {
                        Thread.Sleep(2000);
                        // This runs off the UI thread about 2 seconds after Connect, whatever the
                        // box shows by then.
                        this.tnc555ForIC910.SetMode(EnumTncMode.GMSK_Ax25);
                    });
                    t.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    checkBoxConnectUplinkTncIc910.Checked = false;
                }
            }
            else
            {
                tnc555ForIC910.Disconnect();
                checkBoxConnectUplinkTncIc910.Text = "Connect";
            }
        }

        /// <summary>
        /// Connects the SRLL-capable TNC without setting a mode; uplinkTncClient sets the mode each
        /// time it selects this TNC.
        /// </summary>
        private void checkBoxConnectAshidaTnc_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxConnectAshidaTnc.Checked)
            {
                try
                {
                    ashidaTnc.Connect();
                    checkBoxConnectAshidaTnc.Text = "Disconnect";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    checkBoxConnectAshidaTnc.Checked = false;
                }
            }
            else
            {
                ashidaTnc.Disconnect();
                checkBoxConnectAshidaTnc.Text = "Connect";
            }
        }

        /// <summary>
        /// Connects the multiplexer. Its checked state is also read by uplinkTncClient to decide
        /// whether SRLL routing can be used.
        /// </summary>
        private void checkBoxConnectTncMultiplexer_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxConnectTncMultiplexer.Checked)
            {
                try
                {
                    this.tncMultiplexer.Connect();
                    this.checkBoxConnectTncMultiplexer.Text = "Disconnect";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    this.checkBoxConnectTncMultiplexer.Checked = false;
                }
            }
            else
            {
                this.tncMultiplexer.Disconnect();
                this.checkBoxConnectTncMultiplexer.Text = "Connect";
            }
        }

        /// <summary>
        /// Reads the lowest three bits as one flag per rig: a set bit checks the SRLL radio button
        /// and a clear bit checks the AX.25 one. For example, status 0x05 gives {true, false,
        /// true}, and bits above 0x04 are ignored.
        /// </summary>
        private void setTncMultiplexerStatus(byte status)
        {
            bool[] selected = { (status & 0x01) == 0x01, (status & 0x02) == 0x02, (status & 0x04) == 0x04 };//どっち使ってるか

            // Which bit belongs to which rig depends on the MultiplexerInterop index constants,
            // not on the order of these lines.
            this.radioButtonFt736Ax25.Checked = !selected[MultiplexerInterop.FT736_INDEX];
            this.radioButtonFt736Srll.Checked = selected[MultiplexerInterop.FT736_INDEX];

            this.radioButtonFt847Ax25.Checked = !selected[MultiplexerInterop.FT847_INDEX];
            this.radioButtonFt847Srll.Checked = selected[MultiplexerInterop.FT847_INDEX];


            this.radioButtonIc910Ax25.Checked = !selected[MultiplexerInterop.IC910_INDEX];
            this.radioButtonIc910Srll.Checked = selected[MultiplexerInterop.IC910_INDEX];
        }

        /// <summary>
        /// The routing handlers react to Click rather than CheckedChanged, so setting Checked in
        /// setTncMultiplexerStatus does not send a command back to the multiplexer.
        /// </summary>
        private void radioButtonFt736Ax25_Click(object sender, EventArgs e)//TNCMultiplexerシリアル切替
        {
            tncMultiplexer.SelectedTNCForFT736 = EnumSelectedTNC.TNC555;
        }

        private void radioButtonFt736Srll_Click(object sender, EventArgs e)
        {
            tncMultiplexer.SelectedTNCForFT736 = EnumSelectedTNC.SRLL_TNC;
        }

        /// <summary>
        /// The FT847 radio buttons set the downlink route on the multiplexer.
        /// </summary>
        private void radioButtonFt847Ax25_Click(object sender, EventArgs e)
        {
            tncMultiplexer.SelectedTNCForDownlink = EnumSelectedTNC.TNC555;
        }

        private void radioButtonFt847Srll_Click(object sender, EventArgs e)
        {
            tncMultiplexer.SelectedTNCForDownlink = EnumSelectedTNC.SRLL_TNC;
        }

        private void radioButtonIc910Ax25_Click(object sender, EventArgs e)
        {
            tncMultiplexer.SelectedTNCForIC910 = EnumSelectedTNC.TNC555;
        }

        private void radioButtonIc910Srll_Click(object sender, EventArgs e)
        {
            tncMultiplexer.SelectedTNCForIC910 = EnumSelectedTNC.SRLL_TNC;
        }

        /// <summary>
        /// Asks the multiplexer to route every rig to AX.25; the radio buttons change only when
        /// setTncMultiplexerStatus runs later.
        /// </summary>
        private void buttonTncMultiplexerAllAx25_Click(object sender, EventArgs e)
        {
            tncMultiplexer.SetAllAx25();
        }

        /// <summary>
        /// Keeps the uplink mode radio buttons consistent with the chosen band and the multiplexer
        /// routing. Any state other than 145 MHz checked is handled as the 1200 MHz case.
        /// </summary>
        private void radioOrTncRadioButton_Changed(object sender, EventArgs e)//アップロードTNC切替
        {
            if (radioButtonUplinkIn145MHz.Checked)//145MHz選んでる
            {
                radioButtonUplinkAfskAx25.Enabled = true;
                // The SRLL choice is offered only while the FT736 is routed to the SRLL TNC.
                radioButtonUplinkAfskSrll.Enabled = radioButtonFt736Srll.Checked;
                radioButtonUplinkGmskAx25.Enabled = false;
                radioButtonUplinkGmskSrll.Enabled = false;

                // When the FT736 is on AX.25, AFSK AX.25 is forced and changeTncMode is called.
                if (radioButtonFt736Ax25.Checked)
                {
                    radioButtonUplinkAfskAx25.Checked = true;
                    changeTncMode();
                }
                else
                {
                    // Otherwise AFSK AX.25 is checked unless AFSK SRLL already was, so exactly one
                    // of the two stays selected.
                    radioButtonUplinkAfskAx25.Checked = !radioButtonUplinkAfskSrll.Checked;
                }
            }
            else//1200MHz選んでる
            {
                radioButtonUplinkAfskAx25.Enabled = false;
                radioButtonUplinkAfskSrll.Enabled = false;
                radioButtonUplinkGmskAx25.Enabled = true;
                // The GMSK SRLL choice depends on the IC910 routing in the same way.
                radioButtonUplinkGmskSrll.Enabled = radioButtonIc910Srll.Checked;

                if (radioButtonIc910Ax25.Checked)
                {
                    radioButtonUplinkGmskAx25.Checked = true;
                }
                else
                {
                    // In this branch changeTncMode is called only when the IC910 is routed to
                    // SRLL; on AX.25 only the radio button is set.
                    radioButtonUplinkGmskAx25.Checked = !radioButtonUplinkGmskSrll.Checked;
                changeTncMode();
                }
            }
        }

        /// <summary>
        /// Picks the TNC that uplink commands go out on, or returns null when none can be used.
        /// Every exception thrown inside, including the "not connected" ones, ends in the catch
        /// blocks below, so callers must check for null and cannot see which case failed.
        /// </summary>
        private TncClientBase uplinkTncClient
        {
            get//アップリンクの切り替え
            {

                try
                {
                    if (this.radioButtonUplinkIn145MHz.Checked)
                    {
                        // The SRLL TNC is used only when the multiplexer box is checked and the
                        // FT736 is routed to SRLL; otherwise the 145 MHz path falls back to the
                        // TNC555 for the FT736.
                        if (this.checkBoxConnectTncMultiplexer.Checked && this.radioButtonFt736Srll.Checked)
                        {
                            if (this.ashidaTnc.Connected)
                            {
                                // Reading this property has a side effect: each read while on this
                                // path sends SetMode to the SRLL TNC.
                                this.ashidaTnc.SetMode(EnumTncMode.AFSK_SRLL);
                                return this.ashidaTnc;
                            }
                            else
                            {
                                throw new Exception("AshidaTNC is not connected.");
                            }
                        }
                        else
                        {
                            if (this.tnc555ForFT736.Connected)
                            {
                                return this.tnc555ForFT736;
                            }
                            else
                            {
                                throw new Exception("TNC555ForFT736 is not connected.");
                            }
                        }
                    }
                    else if (this.radioButtonUplinkIn1200MHz.Checked)
                    {
                        // The same choice for 1200 MHz: the SRLL TNC in GMSK mode when the IC910
                        // is routed through the multiplexer, otherwise the TNC555 for the IC910.
                        if (this.checkBoxConnectTncMultiplexer.Checked && this.radioButtonIc910Srll.Checked)
                        {
                            if (this.ashidaTnc.Connected)
                            {
                                this.ashidaTnc.SetMode(EnumTncMode.GMSK_SRLL);
                                return this.ashidaTnc;
                            }
                            else
                            {
                                throw new Exception("AshidaTNC is not connected.");
                            }
                        }
                        else
                        {
                            if (tnc555ForIC910.Connected)
                            {
                                return this.tnc555ForIC910;
                            }
                            else
                            {
                                throw new Exception("TNC555ForIC910 is not connected.");
                            }
                        }
                    }
                    else
                    {
                        // Reached only when neither band radio button is checked; the message asks
                        // the user to contact the program's maintainer, and like the other
                        // exceptions it turns into a null result.
                        throw new Exception("予想していないTNCの選択パターンです．プログラム管理者まで問い合わせてください");
                    }
                }
                catch (StackOverflowException)//バグならTNCに送信しない
                {
                    return null;
                }
                catch (Exception)//その他はコマンドの保留,送信抑制
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The label shows how many commands are waiting in sendCommandOrderList and changes only
        /// when this method is called.
        /// </summary>
        private void displayPooledCommandCount()
        {
            this.labelPooledCommandCount.Text = "PooledCommand:" + sendCommandOrderList.Count;
        }
    }
}
