/*
 * Plots time-stamped numeric samples as a polyline or dots over a background grid image. Start
 * records the time origin and starts a timer whose ticks invalidate panelGrid; each Paint then
 * draws the samples in a time window through RefreshRange and drawPoints, converting each sample
 * with toPointF. The x position is seconds since Start, one pixel per second, and y scales the
 * value between MinimumLimit and MaximumLimit, which in auto-scale mode are rounded outward from
 * the smallest and largest stored sample. AddSample only appends a sample with the current time;
 * it shows up on the next timer-driven repaint. Samples are never removed, so each limit lookup
 * scans the full list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DALDAREL.BrisaVia
{
    public class RealTimeChart : UserControl
    {
        //-------------------------------------------------------------------
        #region コンポーネント
        //-------------------------------------------------------------------

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelLeftLabel = new System.Windows.Forms.Panel();
            this.panelChartView = new System.Windows.Forms.Panel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.hScrollBarChartView = new System.Windows.Forms.HScrollBar();
            this.timerForRefresh = new System.Windows.Forms.Timer(this.components);
            this.panelChartView.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeftLabel
            // 
            this.panelLeftLabel.BackColor = System.Drawing.Color.Black;
            this.panelLeftLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftLabel.Location = new System.Drawing.Point(0, 0);
            this.panelLeftLabel.Name = "panelLeftLabel";
            this.panelLeftLabel.Size = new System.Drawing.Size(50, 163);
            this.panelLeftLabel.TabIndex = 1;
            // 
            // panelChartView
            // 
            this.panelChartView.BackColor = System.Drawing.Color.Black;
            this.panelChartView.Controls.Add(this.panelGrid);
            this.panelChartView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChartView.Location = new System.Drawing.Point(50, 0);
            this.panelChartView.Name = "panelChartView";
            this.panelChartView.Size = new System.Drawing.Size(385, 163);
            this.panelChartView.TabIndex = 2;
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.Color.Black;
            this.panelGrid.BackgroundImage = global::DALDAREL.BrisaVia.Properties.Resources.ChartBackGround;
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(385, 163);
            this.panelGrid.TabIndex = 5;
            this.panelGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGrid_Paint);
            // 
            // hScrollBarChartView
            // 
            this.hScrollBarChartView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBarChartView.Location = new System.Drawing.Point(0, 163);
            this.hScrollBarChartView.Name = "hScrollBarChartView";
            this.hScrollBarChartView.Size = new System.Drawing.Size(435, 17);
            this.hScrollBarChartView.TabIndex = 4;
            this.hScrollBarChartView.Visible = false;
            // 
            // timerForRefresh
            // 
            this.timerForRefresh.Tick += new System.EventHandler(this.timerForRefresh_Tick);
            // 
            // RealTimeChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelChartView);
            this.Controls.Add(this.panelLeftLabel);
            this.Controls.Add(this.hScrollBarChartView);
            this.Name = "RealTimeChart";
            this.Size = new System.Drawing.Size(435, 180);
            this.panelChartView.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        private System.Windows.Forms.Panel panelLeftLabel;

        /// <summary>
        /// Sample points
        /// </summary>
        private List<SamplePoint> items = new List<SamplePoint>();

        private Panel panelChartView;
        private HScrollBar hScrollBarChartView;



        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        private System.Windows.Forms.Panel panelGrid;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Timer timerForRefresh;

        private Rectangle previousDrawArea = new Rectangle(0, 0, 0, 0);

        #endregion
        //-------------------------------------------------------------------


        /// <summary>
        /// 表示している図の種類
        /// </summary>
        private EnumChartType chartType;

        /// <summary>
        /// 見出しとグリッドの色
        /// </summary>
        private Color gridColor = Color.FromArgb(0x00, 0x82, 0x42);

        /// <summary>
        /// ラベルの色
        /// </summary>
        private Color labelColor = Color.FromArgb(0x00, 0xFF, 0x00);

        /// <summary>
        /// 図の色
        /// </summary>
        private Color chartColor = Color.FromArgb(0x00, 0xFF, 0x00);

        /// <summary>
        /// スケールを自動で調整するかどうか
        /// </summary>
        private bool isAutoScale = true;

        /// <summary>
        /// These fixed limits are returned only when isAutoScale is false; isAutoScale starts as
        /// true.
        /// </summary>
        private double minimumLimit;
        private double maximumLimit = 10.0;
        /// <summary>
        /// Set by Start. Until then it holds DateTime's default value, so x positions and Range are
        /// measured from that date.
        /// </summary>
        private DateTime startTime;

        /// <summary>
        /// 表示サイズ
        /// 単位は秒
        /// </summary>
        private int VerticalGridInterval
        {
            get
            {
                return 12;
            }
        }

        /// <summary>
        /// 迂回格子の単位時間
        /// </summary>
        private int HorizontalGridInterval
        {
            get
            {
                return 30;
            }
        }

        /// <summary>
        /// 見えている中での最小値
        /// </summary>
        public double Minimum
        {
            // Scans every stored sample, not only those inside the drawn window; with no samples
            // it returns 0.
            get
            {
                if (this.items.Count != 0)
                {
                    double value = this.items[0].Value;
                    foreach (SamplePoint item in this.items)
                    {
                        if (item.Value < value)
                        {
                            value = item.Value;
                        }
                    }

                    return value;
                }
                return 0;
            }
        }

        /// <summary>
        /// 見えている中での最大値
        /// </summary>
        public double Maximum
        {
            // Same full scan as Minimum but keeps the largest value; with no samples it returns 0.
            get
            {
                if (this.items.Count != 0)
                {
                    double value = this.items[0].Value;
                    foreach (SamplePoint item in this.items)
                    {
                        if (item.Value > value)
                        {
                            value = item.Value;
                        }
                    }

                    return value;
                }
                return 0;
            }
        }

        /// <summary>
        /// UI上で一番下の線に対応する値
        /// </summary>
        public double MinimumLimit
        {
            get
            {
                // The step is a quarter of the next power of ten above the value range. For
                // samples from 3.2 to 47: range 43.8, floor(log10) is 1, plus 1 gives 2, so the
                // step is 100 * 0.25 = 25 and the limit is 25 * floor(3.2 / 25) = 0. A zero range
                // (one sample, all equal, or none) uses the step 2.5. A negative minimum rounds
                // down, for example -3 gives -25.
                if (this.isAutoScale)
                {
                    double range = this.Maximum - this.Minimum;
                    double rangeCategoryCenter;
                    if (range <= 0)
                    {
                        rangeCategoryCenter = 1;
                    }
                    else
                    {
                        rangeCategoryCenter = Math.Floor(Math.Log10(range)) + 1.0;

                    }

                    double intervalAtLeast = Math.Abs(Math.Pow(10.0, rangeCategoryCenter) * 0.25);

                    double limit = intervalAtLeast * (Math.Floor(this.Minimum / intervalAtLeast));

                    return limit;
                }
                else
                {
                    return this.minimumLimit;
                }
            }
        }

        /// <summary>
        /// UI上で一番上の線に対応する値
        /// </summary>
        public double MaximumLimit
        {
            get
            {
                // This uses the same step as MinimumLimit, but floor + 1 always puts the limit
                // strictly above Maximum. With 3.2 to 47 this gives 25 * (1 + 1) = 50, and with
                // all samples equal to 7 it gives 7.5 against a lower limit of 5.
                if (this.isAutoScale)
                {
                    double range = this.Maximum - this.Minimum;
                    double rangeCategoryCenter;
                    if (range <= 0)
                    {
                        rangeCategoryCenter = 1;
                    }
                    else
                    {
                        rangeCategoryCenter = Math.Floor(Math.Log10(range)) + 1.0;

                    }

                    double intervalAtLeast = Math.Abs(Math.Pow(10.0, rangeCategoryCenter) * 0.25);

                    double limit = intervalAtLeast * (Math.Floor(this.Maximum / intervalAtLeast) + 1.0);

                    return limit;
                }
                else
                {
                    return this.maximumLimit;
                }
            }
        }

        /// <summary>
        /// Returns the grid width in pixels until more seconds than that have passed, and the
        /// elapsed whole seconds after that. With a width of 385, at 100 s it returns 385 and at
        /// 500 s it returns 500; both count as pixels because x is one pixel per second.
        /// </summary>
        public int Range
        {
            get
            {
                TimeSpan span = DateTime.Now - this.startTime;
                if (span.TotalSeconds < this.panelGrid.Width)
                {
                    return this.panelGrid.Width;
                }

                return (int)(DateTime.Now - this.startTime).TotalSeconds;
            }
        }


        #region サンプル点

        /// <summary>
        /// サンプル
        /// </summary>
        private struct SamplePoint
        {
            private DateTime time;

            private double value;


            public DateTime Time
            {
                get
                {
                    return this.time;
                }
                set
                {
                    this.time = value;
                }
            }

            public double Value
            {
                get
                {
                    return this.value;
                }

                set
                {
                    this.value = value;
                }
            }

            public SamplePoint(DateTime time, double value)
            {
                this.time = time;
                this.value = value;
            }

            /// <summary>
            /// The sample is stamped with the time of the call, which is what AddSample relies on.
            /// </summary>
            public SamplePoint(double value) : this(DateTime.Now, value) { }
        }

        #endregion

        /// <summary>
        /// 種類を表す列挙体
        /// </summary>
        public enum EnumChartType
        {
            PolygonalLine,
            Dot
        }

        public RealTimeChart()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// 計測開始
        /// </summary>
        public void Start()
        {
            // Calling Start again moves the origin, so older samples and any added before the
            // first Start map to negative x.
            this.startTime = DateTime.Now;
            this.timerForRefresh.Start();
        }

        /// <summary>
        /// サンプルを追加
        /// </summary>
        public void AddSample(double value)
        {
            // Appending does not trigger drawing; the sample appears when the timer next
            // invalidates panelGrid.
            SamplePoint toAdd = new SamplePoint(value);

            this.items.Add(toAdd);
        }

        /// <summary>
        /// データーをサンプル点[Pointer]に変換します。
        /// </summary>
        /// <param name="time">時間</param>
        /// <param name="value">縦方向の位置</param>
        /// <returns></returns>
        private PointF toPointF(DateTime time, double value)
        {
            // For a sample 12.5 s after Start with value 30, limits 0 to 50 and a grid height of
            // 163: position is 0.6, so the point is (12.5, 163 * 0.4 = 65.2). The y value is
            // flipped because screen y grows downward. Both limits are recomputed here, so each
            // converted point scans the whole sample list.
            TimeSpan ts = time - this.startTime;

            PointF returnValue = new PointF();

            double max = this.MaximumLimit;
            double min = this.MinimumLimit;
            double range = max - min;

            double position = 0.0;

            // When both limits are equal, position stays 0 and the point is drawn on the bottom
            // edge instead of dividing by zero.
            if (range != 0)
            {
                position = (value - min) / range;
            }

            returnValue = new PointF(
                (float)ts.TotalSeconds,
                (float)(this.panelGrid.Height * (1.0 - position))
                );

            return returnValue;
        }

        /// <summary>
        /// サンプル点[SamplePoint]を座標に変換します。
        /// </summary>
        /// <param name="samplePoint">変換するサンプル点</param>
        /// <returns>座標</returns>
        private PointF toPointF(SamplePoint samplePoint)
        {
            return this.toPointF(samplePoint.Time, samplePoint.Value);
        }

        /// <summary>
        /// スクロールバーの属性を決めます。
        /// </summary>
        private void setScrollBar()
        {
            // Only the x value of the current time matters here, so 0.0 is passed as the value.
            // The bar appears once elapsed seconds exceed the grid width in pixels, and its
            // Maximum is set only at the moment it becomes visible.
            PointF now = this.toPointF(DateTime.Now, 0.0);

            if (now.X > this.panelGrid.Width)
            {
                if (this.hScrollBarChartView.Visible == false)
                {
                    this.hScrollBarChartView.Visible = true;
                    this.hScrollBarChartView.Maximum = (int)now.X;
                }
            }
            else
            {
                this.hScrollBarChartView.Visible = false;
            }
        }

        private void drawPoints(int startIndex, int endIndex)
        {
            // Drawing goes to a Graphics created from panelGrid rather than the one in the Paint
            // event arguments; it is disposed on every exit path below.
            Graphics graphics = this.panelGrid.CreateGraphics();
            Pen pen = new Pen(this.chartColor);

            double max = this.MaximumLimit;
            double min = this.MinimumLimit;

            switch (this.chartType)
            {
                case EnumChartType.PolygonalLine:
                    // Each segment joins item i-1 to item i, so the start index is raised to 1.
                    // With 3 samples and the range (0, 3), the end is clamped to 2 and the
                    // segments drawn are 0 to 1 and 1 to 2. With no samples, endIndex becomes -1
                    // and the method returns early. With one sample, the loop does not run and
                    // nothing is drawn.
                    if (startIndex == 0)
                    {
                        startIndex = 1;
                    }

                    if (endIndex > this.items.Count - 1)
                    {
                        endIndex = this.items.Count - 1;
                    }

                    if (endIndex < 0)
                    {
                        pen.Dispose();
                        graphics.Dispose();
                        return;
                    }

                    PointF previousPoint = this.toPointF(this.items[startIndex - 1]);
                    for (int i = startIndex; i <= endIndex; i++)
                    {
                        PointF nextPoint = this.toPointF(this.items[i]);

                        graphics.DrawLine(pen, previousPoint, nextPoint);

                        previousPoint = nextPoint;
                    }
                    break;
                case EnumChartType.Dot:
                    Brush brush = new SolidBrush(this.chartColor);


                    // Dot mode keeps startIndex as given and fills a 3 by 3 circle centred on each
                    // point; with no samples, endIndex becomes -1 and the loop does not run.
                    if (endIndex > this.items.Count - 1)
                    {
                        endIndex = this.items.Count - 1;
                    }

                    for (int i = startIndex; i <= endIndex; i++)
                    {
                        PointF thisPoint = this.toPointF(this.items[i]);

                        RectangleF drawSize = new RectangleF(
                            thisPoint - new SizeF(1.5f, 1.5f), new SizeF(3, 3));

                        graphics.FillEllipse(brush, drawSize);




                    }
                    brush.Dispose();
                    break;
            }
            pen.Dispose();
            graphics.Dispose();
        }

        private void RefreshPoints(int startIndex, int endIndex)
        {
            Graphics graphics = this.panelGrid.CreateGraphics();
            Pen pen = new Pen(this.gridColor);

            this.drawPoints(startIndex, endIndex);
            pen.Dispose();
            graphics.Dispose();
        }



        #region 描画関係

        /// <summary>
        /// 指定された範囲のチャートを再描画します。
        /// </summary>
        /// <param name="startPoint">再描画する範囲の始点</param>
        /// <param name="endPoint">再描画する範囲の終点</param>
        private void RefreshRange(int startPoint, int endPoint)
        {
            // startPoint and endPoint are seconds after startTime. The first loop picks the first
            // sample strictly later than startPoint; if none is later, startIndex stays 0.
            Graphics graphics = this.panelGrid.CreateGraphics();

            int startIndex = 0;
            int endIndex = this.items.Count;


            // 一番最初に始まる時間を検索します
            int i;
            for (i = 0; i < this.items.Count; i++)
            {
                SamplePoint item = this.items[i];

                TimeSpan ts = item.Time - this.startTime;
                if (ts.TotalSeconds > startPoint)
                {
                    startIndex = i;
                    break;
                }
            }

            // 一番最後に終わる時間を検索します
            for (int j = startIndex + 1; j < this.items.Count; j++)
            {
                // The first sample past endPoint becomes endIndex, and drawPoints treats it as
                // inclusive, so the line reaches one sample beyond the window. If none is later,
                // endIndex stays at Count and drawPoints clamps it to the last index.
                if ((this.items[j].Time - this.startTime).TotalSeconds > endPoint)
                {
                    endIndex = j;
                    break;
                }
            }

            this.drawPoints(startIndex, endIndex);
            graphics.Dispose();
        }

        /// <summary>
        /// このチャートを再描画します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelGrid_Paint(object sender, PaintEventArgs e)
        {
            // Every repaint covers the samples from 0 to 100 seconds after Start, whatever the
            // panel width or scroll position.
            this.RefreshRange(0, 100);
            
            
        }
        #endregion

        private void timerForRefresh_Tick(object sender, EventArgs e)
        {
            // Invalidating makes panelGrid repaint its background image and raise Paint, so the
            // whole window is redrawn on each tick, at the Timer's interval.
            this.panelGrid.Invalidate();
        }

    }


}
