/*
 * Example: puts every control of the BrisaVia library on one form. The hex box holds some bytes
 * and prints its selection start, the chart is fed by a timer, the map shows a few statuses, and
 * the property view and panel each show an object.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DALDAREL.BrisaVia;

namespace BrisaViaControls
{
    enum SegmentStatus { Received, Missing, Requested }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "BrisaVia controls", ClientSize = new Size(1020, 580) };

            BinaryEditBox hex = new BinaryEditBox { Location = new Point(10, 10), Size = new Size(600, 200) };
            hex.Data = Encoding.ASCII.GetBytes("BrisaVia BinaryEditBox: click a byte to move the cursor.\0\x01\x02\x7f");
            hex.SelectionStartChanged += (s, e) => Console.WriteLine("SelectionStart " + e.SelectionStartAddress);

            RealTimeChart chart = new RealTimeChart { Location = new Point(10, 220), Size = new Size(600, 180) };
            Timer feed = new Timer { Interval = 250 };
            feed.Tick += (s, e) => chart.AddSample(Math.Sin(Environment.TickCount / 1000.0));
            chart.Start();
            feed.Start();

            TaskCounter counter = new TaskCounter { Location = new Point(10, 410), Size = new Size(60, 60) };

            StatusMapping map = new StatusMapping { Location = new Point(80, 410), Size = new Size(530, 140) };
            map.MappingInfomation.SetStatusColor(SegmentStatus.Received, Color.SkyBlue);
            map.MappingInfomation.SetStatusColor(SegmentStatus.Missing, Color.White);
            map.MappingInfomation.SetStatusColor(SegmentStatus.Requested, Color.Red);
            for (int i = 0; i < 60; i++)
            {
                map.Add((SegmentStatus)(i % 7 == 3 ? 2 : i % 5 == 0 ? 1 : 0));
            }

            PropertyView view = new PropertyView { Location = new Point(620, 220), Size = new Size(190, 350) };
            form.Shown += (s, e) => view.SelectedObject = form.Font;
            PropertyPanel panel = new PropertyPanel { Location = new Point(820, 220), Size = new Size(190, 350) };
            panel.AddItem("chart", chart);
            panel.AddItem("map", map);

            form.Controls.AddRange(new Control[] { hex, chart, counter, map, view, panel });
            // TaskCounter's drawing thread ends only through IDisposable.Dispose.
            form.FormClosing += (s, e) => ((IDisposable)counter).Dispose();
            Application.Run(form);
        }
    }
}
