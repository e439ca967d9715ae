/*
 * Queues uplink command byte arrays in a shared list and sends them one at a time from a timer, at
 * least two seconds apart, through the uplink TNC client, logging each attempt. The UI handlers
 * build commands from several sources, and all of them feed the queue through sendCommand: hex
 * text, template lists, time and TLE menus, picture segment requests and program-update packets. A
 * priority path puts a command at the head of the queue. One lock guards the queue and is taken by
 * enqueue, clear and the timer, while background threads return to the UI thread through Invoke.
 * Template command lists are loaded from and saved to a text file of "description,hex" lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.Media;
using System.Reflection;

using Cute17_2_FM_Parser;
using DALDAREL.BrisaVia.GroundStation.Device.TNC;


namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    public partial class MainForm : Form
    {
        #region UplinkCommand

        /// <summary>
        /// Copies the requested slice into a new array, so the queued command no longer depends on
        /// the caller's buffer; for example, offset 2 and count 3 on a 10-byte array queues bytes 2
        /// to 4. Priority commands go to index 0, which the timer tick sends next, so two priority
        /// commands in a row go out newest first. The lock is the same one that
        /// timerSendCommand_Tick and deleteCommand take, so the list never changes while a send is
        /// in progress.
        /// </summary>
        private void sendCommand(Byte[] command, int offset, int count, bool isPriority)
        {
            Byte[] commandPart = new byte[count];
            Array.Copy(command, offset, commandPart, 0, count);
            lock (sendCommandOrderList)
            {
                if (isPriority)//One time
                {
                    this.sendCommandOrderList.Insert(0, commandPart);
                }
                else
                {
                    this.sendCommandOrderList.Add(commandPart);
                }
            }
            // Called after the lock is released, so the displayed count already includes the
            // change.
            displayPooledCommandCount();
        }

        private void sendCommand(Byte[] command, int offset, int count)
        {
            sendCommand(command, offset, count, false);
        }

        /// <summary>
        /// An empty array is ignored here, which is how an invalid hex entry (inputCommand returns
        /// an empty array) ends up queuing nothing.
        /// </summary>
        private void sendCommand(Byte[] command)
        {
            if (command.Length > 0)
                sendCommand(command, 0, command.Length, false);
        }

        private void sendCommand(Byte[] command, bool isPriority)
        {
            sendCommand(command, 0, command.Length, true);
        }

        /// <summary>
        /// Drops every queued command, including priority ones; a command the timer has already
        /// handed to the client is not affected.
        /// </summary>
        private void deleteCommand()
        {
            lock (sendCommandOrderList)
            {
                sendCommandOrderList.Clear();
            }
            displayPooledCommandCount();
        }

        private void changeTncMode()
        {
        }

        /// <summary>
        /// Picks a TNC only when three controls agree: the band radio, the matching rig radio and
        /// that rig's connect box, that is 145 MHz with FT736 or 1200 MHz with IC910. The
        /// modulation radio then selects AFSK or GMSK. If the chosen TNC is not connected, or
        /// neither modulation radio is checked, nothing changes.
        /// </summary>
        private void changeTnc555ModeProcedure()
        {
            if (radioButtonUplinkIn145MHz.Checked == true && radioButtonFt736Ax25.Checked == true && checkBoxConnectUplinkTncFt736.Checked == true)
            {
                if (tnc555ForFT736.Connected)
                {
                    if (radioButtonUplinkAfskAx25.Checked)
                    {
                        tnc555ForFT736.SetMode(EnumTncMode.AFSK_Ax25);
                    }
                    else if (radioButtonUplinkGmskAx25.Checked)
                    {
                        tnc555ForFT736.SetMode(EnumTncMode.GMSK_Ax25);
                    }
                }
            }
            else if (radioButtonUplinkIn1200MHz.Checked == true && radioButtonIc910Ax25.Checked == true && checkBoxConnectUplinkTncIc910.Checked == true)
            {
                if (tnc555ForIC910.Connected)
                {
                    if (radioButtonUplinkAfskAx25.Checked)
                    {
                        tnc555ForIC910.SetMode(EnumTncMode.AFSK_Ax25);
                    }
                    else if (radioButtonUplinkGmskAx25.Checked)
                    {
                        tnc555ForIC910.SetMode(EnumTncMode.GMSK_Ax25);
                    }
                }
            }
        }

        /// <summary>
        /// Sends at most one command per tick, and only when more than 2000 ms have passed since
        /// the last attempt; for example, a last attempt at tick 10000 and a current tick of 12001
        /// gives 2001, so the head is sent. The head is read first and is removed only after a send
        /// attempt.
        /// </summary>
        private void timerSendCommand_Tick(object sender, EventArgs e)
        {
            try
            {
                // The lock has no braces, so it covers the whole following if block, which keeps
                // enqueue and clear out while the head is being sent and removed.
                lock (sendCommandOrderList)
                if (sendCommandOrderList.Count != 0)
                {
                    if (Environment.TickCount - previousSendTime > 2000)    //2秒経過でも送信できていなかった場合はタイムアウトにしておく
                    {
                        Byte[] command = sendCommandOrderList[0];
                        if (uplinkTncClient.Connected)
                        {
                            try
                            {
                                // Each attempt appends one line to uplink.log in the working
                                // directory: a bracketed local timestamp followed by the command
                                // bytes in dash-separated hex, such as 0A-1B-2C.
                                FileStream fs = new FileStream("uplink.log", FileMode.Append);
                                StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding(932));
                                sw.WriteLine("[" + DateTime.Now + "]" + BitConverter.ToString(command));
                                sw.Close();
                                fs.Close();
                                uplinkTncClient.Send(command);
                            }
                            catch (System.Exception)
                            {
                            }
                            // The timestamp update and the removal run even when logging or Send
                            // threw, because the empty catch falls through; a command whose send
                            // failed is therefore dropped rather than retried.
                            previousSendTime = Environment.TickCount;
                            sendCommandOrderList.RemoveAt(0);
                            displayPooledCommandCount();
                        }
                        else
                        {
                            // With no connection the head stays queued, and resetting the time
                            // limits the warning to one every 2000 ms while the queue is not
                            // empty.
                            previousSendTime = Environment.TickCount;
                            // The message box runs on its own thread, so the tick returns at once
                            // instead of blocking the timer on a modal dialog.
                            Thread th = new Thread(
                                delegate()
                                {
                                    ////ダイアログを表示しないとヘルスチェックルーチンが機能して解決してくれる。
                                    MessageBox.Show("TNCが接続されていません");
                                });
                            th.Start();
                        }
                    }
                }
            }
            catch (System.NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Setting each connection box to unchecked raises CheckedChanged for any box that was
        /// checked. DoEvents and the 500 ms sleep then let queued window messages be processed
        /// before the form closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            checkBoxConnectDownlinkTnc.Checked = false;
            checkBoxConnectUplinkTncFt736.Checked = false;
            checkBoxConnectUplinkTncIc910.Checked = false;
            checkBoxConnectAshidaTnc.Checked = false;
            checkBoxConnectTncMultiplexer.Checked = false;

            Application.DoEvents();
            Thread.Sleep(500);
        }

        /// <summary>
        /// Checking the box starts the picture request loop on a background thread. If no image
        /// format or image ID is selected, it returns without starting a thread and leaves the box
        /// checked. Unchecking aborts the thread if one was ever started.
        /// </summary>
        private void checkBoxPictureUplink_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPictureUplink.Checked)
            {
                if (comboBoxDownloadImageFormat.SelectedIndex == -1)
                {
                    return;
                }

                if (comboBoxDownloadImageID.SelectedIndex == -1)
                {
                    return;
                }

                try
                {
                    // Any exception from reading the current packet status or from converting the
                    // selections lands in the catch, is shown in a message box, and no thread is
                    // started.
                    byte pdaNumber = (byte)CurrentPacketInfomation.PdaStatus.Value.PdaNumber;
                    byte imageId = Convert.ToByte(comboBoxDownloadImageID.SelectedItem);
                    EnumImageFormat format = (EnumImageFormat)comboBoxDownloadImageFormat.SelectedItem;
                    // A new ReceivedImage instance is created for each start, so the loop does not
                    // work against one left from an earlier download.
                    receivedImage = new ReceivedImage();

                    pictureAutoDownlinkThread = new Thread(() => pictureAutoDownlinkProcedure(imageId, format));
                    pictureAutoDownlinkThread.Start();
                }
                catch (System.Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
            else
            {
                if (pictureAutoDownlinkThread != null) pictureAutoDownlinkThread.Abort();
            }
        }

        /// <summary>
        /// Runs on a background thread: each pass builds one image request and asks the user before
        /// queuing it. The loop stops once the box is unchecked or the packet list is empty.
        /// </summary>
        private void pictureAutoDownlinkProcedure(byte imageId, EnumImageFormat format)
        {
            while (checkBoxPictureUplink.Checked && packets.Count != 0)
            {
                // Only the newest packet is examined. When its satellite status is available but
                // not in Picture mode, the pass skips straight to the next loop check without
                // building a request.
                Cute17Packet analyzedPacket = packets[packets.Count - 1];
                if (analyzedPacket.SatelliteStatus.Available)
                {
                    if (analyzedPacket.SatelliteStatus.Value.FmPacketMode != EnumFmPacketMode.Picture) continue;
                }

                // Request layout: the five-byte command prefix, the image ID, the format as one
                // byte, then each requested segment number as two bytes in BitConverter order. For
                // example, ID 3 with segments 5 and 6 on a little-endian machine appends 03, the
                // format byte, then 05-00-06-00.
                List<byte> commandList = new List<byte>();
                commandList.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0xa9});
                commandList.Add(imageId);
                commandList.Add((byte)format);

                // The value 10 is passed to SelectRequireSegmentNumber, and the array it returns
                // alone decides how many segment numbers follow.
                ushort[] segmentArray = receivedImage.SelectRequireSegmentNumber(10);
                for (int i = 0; i < segmentArray.Length; i++)
                {
                    commandList.AddRange(BitConverter.GetBytes(segmentArray[i]));
                }

                // The blocking message box shows the exact hex to be sent. OK marshals the enqueue
                // to the UI thread through Invoke. Cancel unchecks the box on the UI thread, which
                // ends the loop at its next condition check.
                switch (MessageBox.Show("Send :" + BitConverter.ToString(commandList.ToArray()) + "?",
                    "SendImageRequest",
                    MessageBoxButtons.OKCancel))
                {
                    case DialogResult.OK:
                        Invoke(new MethodInvoker(() => sendCommand(commandList.ToArray())));
                        break;
                    case DialogResult.Cancel:
                        Invoke(new MethodInvoker(() => checkBoxPictureUplink.Checked = false));
                        break;
                }
            }
        }

        /// <summary>
        /// Parses textBoxCommandHex as dash-separated two-digit hex bytes; for example, " 0A-ff-10-
        /// " gives {0x0A, 0xFF, 0x10}. Blank input, or any token that is not exactly two characters
        /// long such as "0A-F-10", gives an empty array, which sendCommand(byte[]) then ignores.
        /// Null is returned only if an exception occurs.
        /// </summary>
        private byte[] inputCommand
        {
            get
            {
                String commandText = textBoxCommandHex.Text;
                // Trimming the outer dashes first lets input with a trailing separator, such as
                // "0A-0B-", still parse.
                commandText = commandText.Trim().Trim('-');
                try
                {
                    String[] commandByte = commandText.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (commandByte.Length == 0) return new byte[] { };

                    foreach (String s in commandByte)
                    {
                        if (s.Length != 2) return new byte[] { };
                        if (!Regex.IsMatch(s, "[0-9a-fA-F][0-9a-fA-F]")) return new byte[] { };
                    }

                    byte[] sendCommand = new byte[commandByte.Length];
                    for (int i = 0; i < sendCommand.Length; i++)
                    {
                        sendCommand[i] = Convert.ToByte(commandByte[i], 16);
                    }
                    return sendCommand;
                }
                catch (System.Exception)
                {
                    return null;
                }
            }
        }

        #endregion //End of UplinkCommand

        #region uplinkCommandMenu
        /// <summary>
        /// Queues a time-set command: the header bytes, then 0x81 0x80, then the UTC time as 14
        /// ASCII digits in yyyyMMddHHmmss order, 19 bytes in all.
        /// </summary>
        private void sendSetTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<byte> commandList = new List<byte>();
            commandList.AddRange(Encoding.ASCII.GetBytes("SYS"));
            commandList.Add(0x81);
            commandList.Add(0x80);
            DateTime tgtTime = DateTime.UtcNow; //20ms over per 30 sec it takes to the uplink.
            // The time is moved 1.5 s back before formatting. For example, 12:00:01.2 becomes
            // 11:59:59.7 and is sent as 11, 59, 59, because formatting Second drops the fraction.
            tgtTime = tgtTime.AddSeconds(-1.5);
            commandList.AddRange(Encoding.ASCII.GetBytes(
                    tgtTime.Year.ToString("D4") +
                    tgtTime.Month.ToString("D2") +
                    tgtTime.Day.ToString("D2") +
                    tgtTime.Hour.ToString("D2") +
                    tgtTime.Minute.ToString("D2") +
                    tgtTime.Second.ToString("D2")));
            sendCommand(commandList.ToArray());
        }

        /// <summary>
        /// Builds the same time-set bytes as the send menu but only writes them into the hex and
        /// text boxes for editing; nothing is queued. The ASCII text view shows bytes above 0x7F,
        /// such as 0x81 and 0x80, as '?'.
        /// </summary>
        private void editSetTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<byte> commandList = new List<byte>();
            commandList.AddRange(Encoding.ASCII.GetBytes("SYS"));
            commandList.Add(0x81);
            commandList.Add(0x80);
            DateTime tgtTime = DateTime.UtcNow; //20ms over per 30 sec it takes to the uplink.
            tgtTime = tgtTime.AddSeconds(-1.5);
            commandList.AddRange(Encoding.ASCII.GetBytes(
                    tgtTime.Year.ToString("D4") +
                    tgtTime.Month.ToString("D2") +
                    tgtTime.Day.ToString("D2") +
                    tgtTime.Hour.ToString("D2") +
                    tgtTime.Minute.ToString("D2") +
                    tgtTime.Second.ToString("D2")));
            byte[] sendCommand = commandList.ToArray();

            textBoxCommandHex.Text = BitConverter.ToString(sendCommand);
            textBoxCommandText.Text = Encoding.ASCII.GetString(sendCommand);
        }

        #endregion //End of UplinkCommandMenu
        #region uplinkCommandbutton

        /// <summary>
        /// Invalid hex gives an empty array, which this overload skips.
        /// </summary>
        private void buttonSendCommandHex_Click(object sender, EventArgs e)
        {
            sendCommand(inputCommand);
        }

        /// <summary>
        /// Puts the command at the head of the queue through the isPriority overload.
        /// </summary>
        private void buttonInterruptCommandHex_Click(object sender, EventArgs e)
        {
            sendCommand(inputCommand, true);
        }

        /// <summary>
        /// Inserts the ASCII bytes of the text box into the hex command at the caret. Each byte
        /// takes three characters ("XX-"), so (SelectionStart + 1) / 3 maps the caret to a byte
        /// index. For example, caret 6, just after "0A-0B-", gives 7 / 3 = 2 and inserts before the
        /// third byte; caret 2, just after "0A", gives 1. Math.Min keeps the index inside the list
        /// when the caret is past the last byte.
        /// </summary>
        private void buttonInsertTextToCommand_Click(object sender, EventArgs e)
        {
            byte[] character = Encoding.ASCII.GetBytes(textBoxCommandText.Text);
            int forInsert = (textBoxCommandHex.SelectionStart + 1) / 3;
            List<byte> newCommand = new List<byte>(inputCommand);
            newCommand.InsertRange(Math.Min(forInsert, newCommand.Count), character);
            textBoxCommandHex.Text = BitConverter.ToString(newCommand.ToArray());
        }

        private void buttonCancelCommand_Click(object sender, EventArgs e)
        {
            deleteCommand();
        }
        #endregion //end of up
        ///付随したボタン(時間要素の付加)
        private void checkBoxSuspendSendCommand_CheckedChanged(object sender, EventArgs e)
        {
            // Stopping the timer only pauses sending; queued commands stay in the list and start
            // going out again once the box is cleared.
            if (checkBoxSuspendSendCommand.Checked)
            {
                timerSendCommand.Stop();
            }
            else
            {
                timerSendCommand.Start();
            }
        }

        /// <summary>
        /// Inserts a timed-issue field right after the first three header bytes: 0x81 0x84, then
        /// the day, hour, minute and second bytes from the dialog. This happens only when the hex
        /// text starts with "53-59-53-". Index 9 is the length of that prefix, so "53-59-53-81-80"
        /// becomes "53-59-53-81-84-dd-hh-mm-ss-81-80" with the dialog values filled in.
        /// </summary>
        private void 発行時間指定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CommandTimeSettingForm form = new CommandTimeSettingForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                byte[] timeStampHex = new byte[] { 0x81, 0x84, form.Day, form.Hour, form.Minute, form.Second };
                if (textBoxCommandHex.Text.Length != 0)
                {
                    int syscharacterIndex = textBoxCommandHex.Text.IndexOf("53-59-53-");
                    if (syscharacterIndex == 0)
                    {
                        textBoxCommandHex.Text = textBoxCommandHex.Text.Insert(9, BitConverter.ToString(timeStampHex) + "-");
                    }
                }
            }
        }

        private void setTle1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            StreamReader TleReader;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                TleSendForm form = new TleSendForm();

                TleReader = new StreamReader(openFileDialog.FileName, System.Text.Encoding.ASCII);
                TleReader.ReadLine();
                form.TextBoxTle1.Text = TleReader.ReadLine();
                form.TextBoxTle2.Text = TleReader.ReadLine();


                form.ButtonSendTle1.Click += new EventHandler(delegate(Object o, EventArgs e1)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            byte[] tleStrByte = Encoding.ASCII.GetBytes(form.TextBoxTle1.Text);
                            //                   header          Command
                            byte[] tleCommand = { 0x53, 0x59, 0x53, 0x81, 0x87 };
                            // The command is the five prefix bytes plus one byte per character;
                            // for example, a 69-character line gives a 74-byte command.
                            byte[] fullCommand = new byte[tleStrByte.Length + tleCommand.Length];
                            for (int i = 0; i < tleCommand.Length; i++)
                            {
                                fullCommand[i] = tleCommand[i];
                            }
                            for (int i = 0; i < tleStrByte.Length; i++)
                            {
                                fullCommand[tleCommand.Length + i] = tleStrByte[i];
                            }
                            sendCommand(fullCommand);
                        })
                        );
                    }
                );

                form.ButtonSendTle2.Click += new EventHandler(delegate(Object o, EventArgs e1)
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        byte[] tleStrByte = Encoding.ASCII.GetBytes(form.TextBoxTle2.Text);
                        //                      header          Command
                        byte[] tleCommand = { 0x53, 0x59, 0x53, 0x81, 0x88 };
                        byte[] fullCommand = new byte[tleStrByte.Length + tleCommand.Length];
                        for (int i = 0; i < tleCommand.Length; i++)
                        {
                            fullCommand[i] = tleCommand[i];
                        }
                        for (int i = 0; i < tleStrByte.Length; i++)
                        {
                            fullCommand[tleCommand.Length + i] = tleStrByte[i];
                        }
                        sendCommand(fullCommand);
                    }
                    )
                    );
                }
                );

                // The form is modeless, so several files can be opened and their send buttons used
                // while the main form stays usable.
                form.Show();
                form.BringToFront();
                form.ShowInTaskbar = false;

            }
        }

        #region Tnc
        /// <summary>
        /// Mode changes go to the downlink TNC only while it reports connected; otherwise the click
        /// does nothing.
        /// </summary>
        private void toolStripMenuItemModeAfsk_Click(object sender, EventArgs e)
        {
            if (tnc555ForDownlink.Connected)
            {
                tnc555ForDownlink.SetMode(EnumTncMode.AFSK_Ax25);
            }
        }

        private void toolStripMenuItemModeGmsk_Click(object sender, EventArgs e)
        {
            if (tnc555ForDownlink.Connected)
            {
                tnc555ForDownlink.SetMode(EnumTncMode.GMSK_Ax25);
            }
        }

        private void toolStripMenuItemClearTncTextBox_Click(object sender, EventArgs e)
        {
            textBoxASCII.Clear();
            textBoxHex.Clear();
        }

        /// <summary>
        /// After copying, the caret moves to the end with no selection, so the box does not stay
        /// fully highlighted.
        /// </summary>
        private void toolStripMenuItemCopyTncAscii_Click(object sender, EventArgs e)
        {
            textBoxASCII.SelectAll();
            textBoxASCII.Copy();
            textBoxASCII.SelectionStart = textBoxASCII.Text.Length;
            textBoxASCII.SelectionLength = 0;
        }

        /// <summary>
        /// Same as the ASCII copy, applied to the hex view.
        /// </summary>
        private void toolStripMenuItemCopyTncHex_Click(object sender, EventArgs e)
        {
            textBoxHex.SelectAll();
            textBoxHex.Copy();
            textBoxHex.SelectionStart = textBoxHex.Text.Length;
            textBoxHex.SelectionLength = 0;
        }
        #endregion

        #region uplinkContextMenu

        /// <summary>
        /// Pressing Enter in the description box saves the current hex command text, trimmed of
        /// spaces and outer dashes, as a new template row with that description. Other keys pass
        /// through unhandled.
        /// </summary>
        private void toolStripTextBoxCommandDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                String str_commandText = textBoxCommandHex.Text;
                str_commandText = str_commandText.Trim();
                str_commandText = str_commandText.Trim('-');
                try
                {
                    String[] commandByteText = str_commandText.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    // When the command is empty, the menu closes and the description is cleared
                    // without adding a row.
                    if (commandByteText.Length == 0)
                    {
                        e.Handled = false;
                        contextMenuStripTemplateCommand.Hide();
                        toolStripTextBoxCommandDescription.Clear();
                        return;
                    }

                    foreach (String s in commandByteText)
                    {
                        // A token with no pair of consecutive hex digits cancels the add. The
                        // warning runs on a separate thread so this key handler is not blocked by
                        // the dialog.
                        if (!Regex.IsMatch(s, "[0-9a-fA-F][0-9a-fA-F]"))
                        {
                            Thread th = new Thread(delegate()
                            {
                                 ////ダイアログを表示しないとヘルスチェックルーチンが機能して解決してくれる。
                                 MessageBox.Show("コマンドを確認してください");
                            });
                            contextMenuStripTemplateCommand.Hide();
                            toolStripTextBoxCommandDescription.Clear();
                            th.Start();
                            e.Handled = false;
                            return;
                        }
                    }

                    {
                        String newcommandDescription = toolStripTextBoxCommandDescription.Text;
                        // The row stores the description in column 0 and the cleaned hex text in
                        // column 1; the save, load and selection handlers all use this column
                        // order.
                        ListViewItem listViewItem = new ListViewItem(new string[] { newcommandDescription, str_commandText });
                        listViewTemplateCommandList.Items.Add(listViewItem);
                        contextMenuStripTemplateCommand.Hide();
                        toolStripTextBoxCommandDescription.Clear();
                        e.Handled = false;
                    }
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                e.Handled = false;
            }

        }

        /// <summary>
        /// Removes every selected template row; the changed list is written to the file when the
        /// list view loses focus.
        /// </summary>
        private void toolStripMenuItemDeleteTemplateCommand_Click(object sender, EventArgs e)
        {
            if (listViewTemplateCommandList.SelectedItems.Count != 0)
            {
                foreach (ListViewItem templateItem in listViewTemplateCommandList.SelectedItems)
                {
                    listViewTemplateCommandList.Items.Remove(templateItem);
                }
            }
        }

        /// <summary>
        /// Moves the first selected row up one place by removing it and reinserting it at index -
        /// 1, with the index read before the removal. The top row stays where it is.
        /// </summary>
        private void toolStripMenuItemTakeUpTemplateCommandItem_Click(object sender, EventArgs e)
        {
            if (listViewTemplateCommandList.SelectedIndices.Count == 0)
            {
                return;
            }

            int index = listViewTemplateCommandList.SelectedIndices[0];

            if (index != 0)
            {
                ListViewItem currentSelectItem = listViewTemplateCommandList.SelectedItems[0];
                currentSelectItem.Remove();
                listViewTemplateCommandList.Items.Insert(index - 1, currentSelectItem);
            }
        }

        /// <summary>
        /// Mirrors the move-up handler. Removing the row shifts later rows up, so reinserting at
        /// index + 1 places it just below its former next neighbour: for rows A, B, C, moving A
        /// gives B, A, C. The last row stays where it is.
        /// </summary>
        private void toolStripMenuItemTakeDownTemplateCommandItem_Click(object sender, EventArgs e)
        {
            if (listViewTemplateCommandList.SelectedIndices.Count == 0)
            {
                return;
            }

            int index = listViewTemplateCommandList.SelectedIndices[0];

            if (index != listViewTemplateCommandList.Items.Count - 1)
            {
                ListViewItem currentSelectItem = listViewTemplateCommandList.SelectedItems[0];
                currentSelectItem.Remove();
                listViewTemplateCommandList.Items.Insert(index + 1, currentSelectItem);
            }
        }

        /// <summary>
        /// Reloads the template list whenever the file name text changes. The greedy pattern splits
        /// each line at its last comma, so "Reset, safe,0A-0B" gives the description "Reset, safe"
        /// and the hex "0A-0B"; lines without a comma are skipped. The list view is replaced only
        /// after the whole file has been read, so a path that cannot be opened or a read error
        /// leaves the current list as it is.
        /// </summary>
        private void textBoxFilenameOfTemplateCommandList_TextChanged(object sender, EventArgs e)
        {
            StreamReader reader;
            try
            {
                reader = new StreamReader(textBoxFilenameOfTemplateCommandList.Text);
            }
            catch (System.Exception)
            {
                return;
            }

            List<ListViewItem> commandInfoList = new List<ListViewItem>();
            while (!reader.EndOfStream)
            {
                try
                {
                    String lineString = reader.ReadLine();
                    Regex lineReg = new Regex("(.*),(.*)");
                    Match lineRegResult = lineReg.Match(lineString);
                    if (lineRegResult.Success)
                    {
                        ListViewItem commandInfoItem = new ListViewItem(new String[] { lineRegResult.Groups[1].Value, lineRegResult.Groups[2].Value });
                        commandInfoList.Add(commandInfoItem);
                    }
                }
                catch (System.Exception)
                {
                    reader.Dispose();
                    return;
                }
            }
            reader.Dispose();

            listViewTemplateCommandList.Items.Clear();
            listViewTemplateCommandList.Items.AddRange(commandInfoList.ToArray());

        }

        /// <summary>
        /// Writes the list back when the list view loses focus. It overwrites the file with one
        /// "description,hex" line per row, which the loader's last-comma split reads back. An empty
        /// file name, or a file that cannot be opened, skips the save.
        /// </summary>
        private void listViewTemplateCommandList_Leave(object sender, EventArgs e)
        {
            String filename = textBoxFilenameOfTemplateCommandList.Text;
            if (filename == String.Empty)
            {
                return;
            }
            StreamWriter writer;
            try
            {
                writer = new StreamWriter(filename, false);
            }
            catch (System.Exception)
            {
                return;
            }

            foreach (ListViewItem commandItem in listViewTemplateCommandList.Items)
            {
                writer.WriteLine(commandItem.SubItems[0].Text + "," + commandItem.SubItems[1].Text);
            }

            writer.Dispose();
        }

        /// <summary>
        /// The file dialog runs on a new STA thread, since OpenFileDialog needs that apartment
        /// state. The chosen path is then set on the UI thread through Invoke, and that text change
        /// triggers the loader.
        /// </summary>
        private void buttonOpenTemplateCommandList_Click(object sender, EventArgs e)
        {
            Thread th = new Thread(delegate()
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.Invoke(new MethodInvoker(delegate()
                        {
                            textBoxFilenameOfTemplateCommandList.Text = openFileDialog.FileName;
                            this.toolTipMainForm.SetToolTip(this.textBoxFilenameOfTemplateCommandList, openFileDialog.FileName);
                        }
                    ));
                }
            });
            th.TrySetApartmentState(ApartmentState.STA);
            th.Start();
        }

        /// <summary>
        /// Selecting a template copies its hex text from column 1 into the command box, ready for
        /// the send buttons.
        /// </summary>
        private void listViewTemplateCommandList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listViewTemplateCommandList.SelectedItems.Count != 0)
            {
                textBoxCommandHex.Text = listViewTemplateCommandList.SelectedItems[0].SubItems[1].Text;
            }
        }
        #endregion

        #region updateProcedure

        /// <summary>
        /// The partition mode follows the radio buttons, with _16 as the fallback when neither 64
        /// nor 32 is checked.
        /// </summary>
        private EnumUpdateFilePartitionMode updateMode
        {
            get
            {
                if (radioButtonUpdateDivide_64.Checked)
                {
                    return EnumUpdateFilePartitionMode._64;
                }
                else if (radioButtonUpdateDivide_32.Checked)
                {
                    return EnumUpdateFilePartitionMode._32;
                }
                else
                {
                    return EnumUpdateFilePartitionMode._16;
                }
            }

        }
        /// <summary>
        /// Checks the radios in the order Main, ADS, ACS, TakePicture; when none of them is checked
        /// the kind is Other.
        /// </summary>
        private EnumUpdateProgramKind updateKind
        {
            get
            {
                if (radioButtonUpdateMain.Checked)
                {
                    return EnumUpdateProgramKind.Main;
                }
                if (radioButtonUpdateAds.Checked)
                {
                    return EnumUpdateProgramKind.ADS;
                }
                if (radioButtonUpdateAcs.Checked)
                {
                    return EnumUpdateProgramKind.ACS;
                }
                if (radioButtonUpdatePicture.Checked)
                {
                    return EnumUpdateProgramKind.TakePicture;
                }
                return EnumUpdateProgramKind.Other;
            }
        }

        /// <summary>
        /// The file filter follows the selected program kind. Choosing a file builds the
        /// UpdateFile, enables the send, refresh and mode buttons, and clears the request list. It
        /// also shows the local MD5 as hex without dashes.
        /// </summary>
        private void buttonUpdateFileSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (radioButtonUpdateMain.Checked)
            {
                openFileDialog.Filter = "Main files|Main.exe|All files(*.*)|*.*";
            }
            else if (radioButtonUpdateAds.Checked)
            {
                openFileDialog.Filter = "ADS files|ADS.exe|All files(*.*)|*.*";
            }
            else if (radioButtonUpdateAcs.Checked)
            {
                openFileDialog.Filter = "ACS files|ACS.exe|All files(*.*)|*.*";
            }
            else if (radioButtonUpdatePicture.Checked)
            {
                openFileDialog.Filter = "TakePicture files|TakePicture.exe|All files(*.*)|*.*";
            }
            else
            {
                openFileDialog.Filter = "All files(*.*)|*.*";
            }

            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                String fileName = openFileDialog.FileName;
                textBoxUpdateFilename.Text = fileName;
                updateFile = new UpdateFile(fileName);
                buttonSendUpdateData.Enabled = true;
                buttonRefreshUpdate.Enabled = true;
                buttonChangeUpdateMode.Enabled = true;

                listViewUpdateRequestNumber.Clear();

                byte[] md5sum = SimpleMD5.MD5File(fileName);
                textBoxMd5OnGround.Text = BitConverter.ToString(md5sum).Replace("-", String.Empty);
            }
        }

        /// <summary>
        /// Sends the single selected request row. The row text is the segment number, and columns 1
        /// and 2 hold the partition mode and program kind as numbers, so each row carries its own
        /// values rather than the current radio settings. The sent row moves to the sent group and
        /// the first remaining requested row is selected, so repeated clicks walk down the list.
        /// </summary>
        private void buttonSendUpdateData_Click(object sender, EventArgs e)
        {
            if (File.Exists(textBoxUpdateFilename.Text) & updateFile.Available)
            {
                if (listViewUpdateRequestNumber.SelectedItems.Count != 0)
                {
                    UInt16 segment = Convert.ToUInt16(listViewUpdateRequestNumber.SelectedItems[0].Text);
                    EnumUpdateFilePartitionMode updateMode = (EnumUpdateFilePartitionMode)Convert.ToUInt16(listViewUpdateRequestNumber.SelectedItems[0].SubItems[1].Text);
                    EnumUpdateProgramKind updateProgram = (EnumUpdateProgramKind)Convert.ToUInt16(listViewUpdateRequestNumber.SelectedItems[0].SubItems[2].Text);
                    int segmentLengthForDisplay;
                    byte[] updatePacket = updateFile.GetUpdatePacket(segment, updateMode, updateProgram, out segmentLengthForDisplay);

                    sendCommand(updatePacket);
                    listViewUpdateRequestNumber.SelectedItems[0].Group = listViewGroupUpdateSent;
                    listViewUpdateRequestNumber.SelectedItems[0].Selected = false;
                    if (listViewGroupUpdateRequested.Items.Count != 0)
                    {
                        listViewGroupUpdateRequested.Items[0].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Queues every row in the requested group, in order. Setting an item's Group moves it out
        /// of listViewGroupUpdateRequested.Items, which is what lets the while loop on Items[0]
        /// end.
        /// </summary>
        private void buttonSendUpdateDataAll_Click(object sender, EventArgs e)
        {
            if (File.Exists(textBoxUpdateFilename.Text) & updateFile.Available)
            {
                while (listViewGroupUpdateRequested.Items.Count != 0)
                {
                    ListViewItem item = listViewGroupUpdateRequested.Items[0];

                    UInt16 segment = Convert.ToUInt16(item.Text);
                    EnumUpdateFilePartitionMode updateMode = (EnumUpdateFilePartitionMode)Convert.ToUInt16(item.SubItems[1].Text);
                    EnumUpdateProgramKind updateProgram = (EnumUpdateProgramKind)Convert.ToUInt16(item.SubItems[2].Text);
                    int segmentLengthForDisplay;
                    byte[] updatePacket = updateFile.GetUpdatePacket(segment, updateMode, updateProgram, out segmentLengthForDisplay);

                    sendCommand(updatePacket);
                    item.Group = listViewGroupUpdateSent;
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Command layout: the header bytes, then four 0xFF bytes from UInt32.MaxValue (the same in
        /// either byte order), then the partition mode and program kind bytes from the radios, 11
        /// bytes in all. The request list is then cleared.
        /// </summary>
        private void buttonChangeUpdateMode_Click(object sender, EventArgs e)
        {

            if (!File.Exists(textBoxUpdateFilename.Text))
            {
                MessageBox.Show("ファイルが見つかりません\r\n");
                return;
            }

            List<byte> commandBytes = new List<byte>();
            commandBytes.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0x8b });//Command
            commandBytes.AddRange(BitConverter.GetBytes(UInt32.MaxValue));
            commandBytes.Add((Byte)updateMode);
            commandBytes.Add((Byte)updateKind);

            sendCommand(commandBytes.ToArray());
            listViewUpdateRequestNumber.Clear();
        }

        /// <summary>
        /// A six-byte request whose last byte is the selected program kind.
        /// </summary>
        private void buttonGetMd5_Click(object sender, EventArgs e)
        {
            byte[] command = new byte[] { 0x53, 0x59, 0x53, 0x81, 0x8d, 0x00 };
            command[5] = (byte)updateKind;
            sendCommand(command);
        }

        /// <summary>
        /// Command layout: the header bytes, the program kind, the file length as four bytes in
        /// BitConverter order, then the MD5 bytes of the local file. For Other, a one-byte length
        /// and the ASCII relative path follow; for example, "\a.bin" adds 06 and then its six
        /// bytes.
        /// </summary>
        private void buttonUpdateReplace_Click(object sender, EventArgs e)
        {
            FileInfo fileInfo = new FileInfo(textBoxUpdateFilename.Text);
            uint fileLength = (uint)fileInfo.Length;
            byte[] md5sum = SimpleMD5.MD5File(textBoxUpdateFilename.Text);

            List<byte> cmdByteList = new List<byte>();
            cmdByteList.AddRange(new byte[] { 0x53, 0x59, 0x53, 0x81, 0x8e, 0x00 });//SYS header Commant
            cmdByteList[5] = (byte)updateKind;
            cmdByteList.AddRange(BitConverter.GetBytes(fileLength));
            cmdByteList.AddRange(md5sum);

            if(updateKind == EnumUpdateProgramKind.Other)
            {
                string relativePath = this.textBoxUpdateOtherFilename.Text;
                byte[] relativePathBytes = Encoding.ASCII.GetBytes(relativePath);
                cmdByteList.Add((byte)relativePathBytes.Length);
                cmdByteList.AddRange(relativePathBytes);
            }

            sendCommand(cmdByteList.ToArray());
        }

        private void buttonClearUpdateRequestDisplay_Click(object sender, EventArgs e)
        {
            listViewUpdateRequestNumber.Clear();
        }

        /// <summary>
        /// Removes the selected request row without sending it, then selects the first remaining
        /// requested row.
        /// </summary>
        private void buttonDeleteUpdateSegment_Click(object sender, EventArgs e)
        {
            if (listViewUpdateRequestNumber.SelectedItems.Count != 0)
            {
                listViewUpdateRequestNumber.SelectedItems[0].Remove();
                if (listViewGroupUpdateRequested.Items.Count != 0)
                {
                    listViewGroupUpdateRequested.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Acts only when Other is selected. The replace button is enabled just for a non-empty
        /// path that starts with a backslash, so "\data\x.bin" enables it and "data\x.bin" disables
        /// it. With any other kind selected, the button state is left unchanged.
        /// </summary>
        private void textBoxUpdateOtherFilename_TextChanged(object sender, EventArgs e)
        {
            if(this.radioButtonUpdateOther.Checked == false){
              return;
            }
            if(this.textBoxUpdateOtherFilename.Text.Length == 0){
              this.buttonUpdateReplace.Enabled = false;
              return;
            }
            this.buttonUpdateReplace.Enabled = this.textBoxUpdateOtherFilename.Text[0] == '\\';
          }
        #endregion //updateProcedure
    }
}
