/*
 * Drives the BrisaVia WinForms controls in two ways: some tests put controls on a shown Form and
 * pump messages with Application.DoEvents, while others build a control on its own and check its
 * setters, clamping and events. State with no public getter, such as worker threads, highlight
 * flags and timers, is read by reflection through Private or GetField lookups. A renamed field
 * therefore breaks these tests when they run rather than when they compile. The screen-capture
 * test needs an interactive desktop where the form is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DALDAREL.BrisaVia;
using Xunit;

namespace GroundStation.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Local enum used only as status values; StatusMapping and MappingInfomation accept values
        /// typed as Enum, so values of other enum types can be passed too.
        /// </summary>
        enum Status { A, B, C }

        /// <summary>
        /// Reads a non-public instance field by name. GetField returns null for an unknown name, so
        /// a renamed field shows up as a NullReferenceException on GetValue.
        /// </summary>
        static object Private(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void ControlsWorkOnAHostFormAndTheTaskCounterStopsOnDispose()
        {
            // Created outside the using block and only added to the form, so it is disposed when
            // the form is, which the final Join checks.
            TaskCounter disposedWithTheForm = new TaskCounter();
            using (Form form = new Form())
            {
                BinaryEditBox hex = new BinaryEditBox { Data = new byte[] { 1, 2, 3 } };
                RealTimeChart chart = new RealTimeChart();
                TaskCounter counter = new TaskCounter();
                StatusMapping map = new StatusMapping();
                PropertyView view = new PropertyView();
                PropertyPanel panel = new PropertyPanel();
                form.Controls.AddRange(new Control[] { hex, chart, counter, map, view, panel, disposedWithTheForm });
                form.Show();
                map.Add(Status.B);
                chart.AddSample(1.0);
                chart.Start();
                view.SelectedObject = new Size(3, 4);
                panel.AddItem("hex", hex);
                // Lets the form handle its pending messages once before the checks run.
                Application.DoEvents();

                ((IDisposable)counter).Dispose();

                // Join returns false if the thread is still alive after two seconds, so disposing
                // the counter directly must end its worker thread.
                Assert.True(((Thread)Private(counter, "thread")).Join(2000));
                // AddItem is expected to make the added control the selected object of the panel's
                // PropertyGrid.
                Assert.Same(hex, panel.PropertyGrid.SelectedObject);
                // The view is checked through its private item panel: a Size value is expected to
                // produce exactly two child controls.
                Assert.Equal(2, ((Panel)Private(view, "panelViewItems")).Controls.Count);
            }
            // Form.Dispose also disposes the controls it holds, so this thread must end without
            // any explicit Dispose call on this counter.
            Assert.True(((Thread)Private(disposedWithTheForm, "thread")).Join(2000));
        }

        /// <summary>
        /// Copies a screen rectangle into a bitmap and returns it PNG-encoded, so that two captures
        /// can be compared as byte arrays.
        /// </summary>
        static byte[] Screen(Rectangle area)
        {
            using (Bitmap shot = new Bitmap(area.Width, area.Height))
            using (MemoryStream png = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                shot.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        [Fact]
        public void TaskCounterAnimates()
        {
            using (Form form = new Form())
            {
                TaskCounter counter = new TaskCounter { Size = new Size(80, 80) };
                form.Controls.Add(counter);
                form.Show();
                Application.DoEvents();
                // CopyFromScreen works in screen coordinates, so the client area is converted
                // first.
                Rectangle area = counter.RectangleToScreen(counter.ClientRectangle);

                // No messages are pumped during either sleep, so the test passes only if the
                // counter's picture on screen changes within the 200 ms between captures without
                // help from this thread's message loop.
                Thread.Sleep(300);
                byte[] first = Screen(area);
                Thread.Sleep(200);

                Assert.NotEqual(first, Screen(area));
            }
        }

        [Fact]
        public void BinaryEditBoxWheelScrollsOnFromWhereTheViewIs()
        {
            using (Form form = new Form { ClientSize = new Size(400, 200) })
            {
                BinaryEditBox box = new BinaryEditBox { Dock = DockStyle.Fill };
                form.Controls.Add(box);
                form.Show();
                // Enough bytes for the content to scroll inside a 200-pixel-high client area, as
                // the expected position below requires.
                box.Data = new byte[16 * 200];
                Application.DoEvents();
                // rowHeight is a private static field; reading it keeps the expected pixel
                // positions in step with the control.
                int rowHeight = (int)typeof(BinaryEditBox).GetField("rowHeight", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // Scrolls ten rows down first, so the wheel must continue from this offset and not
                // from the top. The setter takes positive values, but WinForms reports
                // AutoScrollPosition back as negative offsets.
                box.AutoScrollPosition = new Point(0, 10 * rowHeight);

                // One notch toward the user, as a 64-bit wParam carries it.
                Message wheel = Message.Create(box.Handle, 0x020A, new IntPtr(0xFF880000L), IntPtr.Zero);
                // WndProc is protected, so it is invoked through reflection; the message is
                // handled at once instead of being posted and pumped.
                typeof(BinaryEditBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { wheel });

                // Expected position is ten rows plus one wheel step of MouseWheelScrollLines rows,
                // negated; with a row height of 20 and a setting of 3 lines this is -(10 + 3) * 20
                // = -260.
                Assert.Equal(-(10 + SystemInformation.MouseWheelScrollLines) * rowHeight, box.AutoScrollPosition.Y);
            }
        }

        [Fact]
        public void BinaryEditBoxInsertsWithHighlightFlagsAndClampsPositions()
        {
            BinaryEditBox box = new BinaryEditBox { Data = new byte[] { 1, 2, 3 } };
            // The flag list is fetched once before editing, so the later check also requires the
            // box to update this same List instance in place.
            List<bool> flags = (List<bool>)Private(box, "highlightList");
            Assert.Equal(new[] { false, false, false }, flags);

            // Offset 1 skips the 7 and the count of 10 is cut down to the three bytes that remain,
            // so 8, 9 and 10 go in at index 1, giving 1, 8, 9, 10, 2, 3.
            box.InsertRange(1, new byte[] { 7, 8, 9, 10 }, 1, 10);
            // The negative index is clamped to 0, so the 0 goes in front; Add then appends 4 at
            // the end.
            box.Insert(-5, 0);
            box.Add(4);

            Assert.Equal(new byte[] { 0, 1, 8, 9, 10, 2, 3, 4 }, box.Data);
            // Every inserted or added byte is flagged true and the three original bytes stay
            // false, position for position with Data.
            Assert.Equal(new[] { true, false, true, true, true, false, false, true }, flags);
            // Writing into the array returned by Data must leave the box's own bytes unchanged.
            box.Data[0] = 99;
            Assert.Equal(0, box.Data[0]);

            // A negative MaxLength is expected to read back as int.MaxValue, while a positive
            // value is kept as given.
            box.MaxLength = -3;
            Assert.Equal(int.MaxValue, box.MaxLength);
            box.MaxLength = 5;
            Assert.Equal(5, box.MaxLength);
        }

        [Fact]
        public void BinaryEditBoxSelectionIsClampedAndRaisesEventsOnlyOnChange()
        {
            BinaryEditBox box = new BinaryEditBox { Data = new byte[20] };
            List<SelectionChangedEventArgs> starts = new List<SelectionChangedEventArgs>();
            List<SelectionChangedEventArgs> lengths = new List<SelectionChangedEventArgs>();
            box.SelectionStartChanged += (s, e) => starts.Add(e);
            box.SelectionLengthChanged += (s, e) => lengths.Add(e);

            // Setting the same start twice must raise SelectionStartChanged only once.
            box.SelectionStart = 10;
            box.SelectionStart = 10;
            // A negative length selects backwards: from start 10, length -4 becomes start 6 with
            // length 4. This move of the start is reported through SelectionLengthChanged only,
            // which is why starts still holds a single event.
            box.SelectionLength = -4;

            Assert.Equal(6, box.SelectionStart);
            Assert.Equal(4, box.SelectionLength);
            Assert.Single(starts);
            Assert.Equal(10, starts[0].SelectionStartAddress);
            Assert.Equal(6, lengths[0].SelectionStartAddress);
            Assert.Equal(4, lengths[0].SelectionLength);

            // Lengths past either end are cut back so the selection stays within the 20 bytes; the
            // large negative length ends up starting at 0.
            box.SelectionLength = 50;
            Assert.Equal(10, box.SelectionLength);
            box.SelectionLength = -50;
            Assert.Equal(0, box.SelectionStart);
            // A start past the end is clamped to 20, the position just after the last byte, and
            // the length drops to 0.
            box.SelectionStart = 99;
            Assert.Equal(20, box.SelectionStart);
            Assert.Equal(0, box.SelectionLength);

            // Changing InputtingHex is also reported through SelectionStartChanged, which carries
            // the new flag value.
            box.InputtingHex = false;
            Assert.False(starts.Last().InputtingHex);
        }

        [Fact]
        public void StatusMappingFindsStatusesAndRefusesIndexesOutsideTheList()
        {
            StatusMapping map = new StatusMapping();
            // A sits at 0, 2 and 4, which gives FindIndexAll repeated matches to count.
            map.AddRange(new Enum[] { Status.A, Status.B, Status.A, Status.C, Status.A });

            Assert.Equal(1, map.FindIndex(Status.B));
            // A value of a different enum type is reported as not found rather than rejected.
            Assert.Equal(-1, map.FindIndex(DayOfWeek.Monday));
            // The second argument caps how many matches come back, in list order; without it all
            // matches are returned, and a cap of 0 throws.
            Assert.Equal(new[] { 0, 2 }, map.FindIndexAll(Status.A, 2));
            Assert.Equal(new[] { 0, 2, 4 }, map.FindIndexAll(Status.A));
            Assert.Throws<ArgumentOutOfRangeException>(() => map.FindIndexAll(Status.A, 0));
            // With five items, the indexer setter rejects 5 and -1 and Insert rejects 6.
            Assert.Throws<ArgumentOutOfRangeException>(() => map[5] = Status.B);
            Assert.Throws<ArgumentOutOfRangeException>(() => map[-1] = Status.B);
            Assert.Throws<ArgumentOutOfRangeException>(() => map.Insert(6, Status.B));

            map[4] = Status.B;
            Assert.Equal(Status.B, map[4]);
        }

        [Fact]
        public void MappingInfomationGivesColoursAndReportsOnlyRealChanges()
        {
            MappingInfomation info = new MappingInfomation();
            int changes = 0;
            info.InfomationChanged += (s, e) => changes++;

            // Only three of these five calls count as changes: repeating Red raises nothing, and
            // only one of the two DefaultColor assignments raises the event.
            info.SetStatusColor(Status.A, Color.Red);
            info.SetStatusColor(Status.A, Color.Red);
            info.SetStatusColor(Status.A, Color.Blue);
            info.DefaultColor = Color.White;
            info.DefaultColor = Color.Gray;

            Assert.Equal(3, changes);
            Assert.Equal(Color.Blue, info.StatusColor(Status.A));
            // C has no colour of its own, so StatusColor falls back to DefaultColor.
            Assert.Equal(Color.Gray, info.StatusColor(Status.C));
        }

        [Fact]
        public void RealTimeChartScalesToTheSamplesAndCountsOnePixelASecond()
        {
            RealTimeChart chart = new RealTimeChart();
            Assert.Equal(0.0, chart.MinimumLimit);
            Assert.Equal(2.5, chart.MaximumLimit);
            chart.AddSample(3);
            chart.AddSample(7);
            // After 3, 7 and -12 the expected limits are -25 and 25, a range that encloses every
            // sample.
            chart.AddSample(-12);
            Assert.Equal(-25.0, chart.MinimumLimit);
            Assert.Equal(25.0, chart.MaximumLimit);

            chart.Start();

            // Start is expected to switch on the private refresh timer.
            Assert.True(((System.Windows.Forms.Timer)Private(chart, "timerForRefresh")).Enabled);
            FieldInfo startTime = typeof(RealTimeChart).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance);
            DateTime start = (DateTime)startTime.GetValue(chart);
            // toPointF is private, so it is looked up by its exact (DateTime, double) parameters.
            MethodInfo toPointF = typeof(RealTimeChart).GetMethod("toPointF", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DateTime), typeof(double) }, null);
            // A time 65.5 s after startTime maps to x = 65.5, one pixel per second.
            Assert.Equal(65.5f, ((PointF)toPointF.Invoke(chart, new object[] { start.AddSeconds(65.5), 0.0 })).X);
            // Moving startTime 1000 s back makes Range report the elapsed seconds; the 1-second
            // upper margin allows for time passing between these two lines.
            startTime.SetValue(chart, DateTime.Now.AddSeconds(-1000));
            Assert.InRange(chart.Range, 1000, 1001);
        }
    }
}
