/*
 * Draws a square busy indicator, a ring of fading circles turning on a background thread. The
 * constructor starts a thread that receives a Graphics created from panelAnimation. The thread
 * loops: it clears the panel, draws the ring one rotation step further on, and sleeps. The
 * volatile threadLoop flag is the only stop signal; Dispose clears it, and the thread then leaves
 * its loop and disposes the Graphics. Positions are worked out on a unit circle with PolarPointF
 * and scaled to the panel size, and SizeChanged keeps the control square so the ring stays round.
 * The loop draws only the circles described by runningBall.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace DALDAREL.BrisaVia
{
    public class TaskCounter : UserControl, IDisposable
    {
        //-------------------------------------------------------------------
        #region コンポーネント
        //-------------------------------------------------------------------

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel panelAnimation;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Clearing the flag first lets the animation thread leave its loop after the current
            // sleep; this method does not wait for the thread to finish.
            this.threadLoop = false;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelAnimation = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelAnimation
            // 
            this.panelAnimation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAnimation.Location = new System.Drawing.Point(0, 0);
            this.panelAnimation.Name = "panelAnimation";
            this.panelAnimation.Size = new System.Drawing.Size(40, 40);
            this.panelAnimation.TabIndex = 0;
            // 
            // TaskCounter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelAnimation);
            this.Name = "TaskCounter";
            this.Size = new System.Drawing.Size(40, 40);
            this.SizeChanged += new System.EventHandler(this.TaskCounter_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        //-------------------------------------------------------------------


        //-------------------------------------------------------------------
        #region 定数
        //-------------------------------------------------------------------

        #region 柱
        //-------------------------------------------------------------------

        /// <summary>
        /// オブジェクトが表すのは、円柱です。
        /// 中心軸は、xy平面に対して垂直な直線。
        /// 濃淡の分布は、上から見ると単位円に対して対称もしくは回転対称ですが、
        /// 横から見ると異なる形状になることがあります。
        /// その場合は、中心軸（xy平面に対して垂直な直線）の近くが最も濃くなります。
        /// 
        /// この円柱は、いくつかの輪切りから成立しています。
        /// </summary>
        private struct Piller
        {
            /// <summary>
            /// メモリの内縁の半径
            /// 
            /// 中心軸の上に内縁の半径の長さをとると、点Aが作られる
            /// 中心軸に垂直な平面からみた恵方巻の切り口を考える
            /// 中心から点Aへ向かう直線と（切り口の）円周との交点を点Bとする
            /// Aが上、Bが下になるように結び合わされた一対の胞子の一つが占める角度は、
            /// Aの近くが狭く、Bの近くが広くなる。
            /// </summary>
            public double InnerRadius;

            /// <summary>
            /// メモリの外縁の半径
            /// 
            /// 中心軸の上に内縁の半径の長さをとると、点Aが作られる
            /// 中心軸に垂直な平面からみた恵方巻の切り口を考える
            /// 中心から点Aへ向かう直線と（切り口の）円周との交点を点Bとする
            /// Aが上、Bが下になるように結び合わされた一対の胞子の一つが占める角度は、
            /// Aの近くが狭く、Bの近くが広くなる。
            /// </summary>
            public double OuterRadius;

            /// <summary>
            /// メモリの間隔
            /// 
            /// 中心軸の上に内縁の半径の長さをとると、点Aが作られる
            /// 中心軸に垂直な平面からみた恵方巻の切り口を考える
            /// 中心から点Aへ向かう直線と（切り口の）円周との交点を点Bとする
            /// Aが上、Bが下になるように結び合わされた一対の胞子の一つが占める角度は、
            /// Aの近くが狭く、Bの近くが広くなる。
            /// </summary>
            public double Width;

            /// <summary>
            /// 輪切りの数
            /// </summary>
            public int SplitNumber;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="innerRadius">メモリの内縁の半径</param>
            /// <param name="outerRadius">メモリの外縁の半径</param>
            /// <param name="width">メモリの間隔</param>
            /// <param name="splitNumber">輪切りの数</param>
            public Piller(double innerRadius, double outerRadius, double width, int splitNumber)
            {
                this.InnerRadius = innerRadius;
                this.OuterRadius = outerRadius;
                this.Width = width;
                this.SplitNumber = splitNumber;
            }
        }

        private Piller piller = new Piller(0.4, 0.8, 0.16755160819145565, 12);

        #endregion
        //-------------------------------------------------------------------


        #region 球
        //-------------------------------------------------------------------

        /// <summary>
        /// オブジェクトが表すのは、球体で表わされるオブジェクトの中でも
        /// 密度の高い部分です。
        /// 逆に言うと、密度が小さくても球体の中にあれば回転の力を受ける部分は
        /// 計算しません。
        /// こうするとわかりやすいから。
        /// 球の中心と中心軸との距離は、直径によって決まります。
        /// 
        /// </summary>
        private struct RunningBall
        {
            /// <summary>
            /// 球の直径
            /// </summary>
            public double Diameter;

            /// <summary>
            /// 球の色
            /// </summary>
            public Color Color;

            /// <summary>
            /// 輪切りの数
            /// </summary>
            public int SplitNumber;


            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="diameter">球の直径</param>
            /// <param name="color">球の色</param>
            /// <param name="splitNumber">輪切りの数</param>
            public RunningBall(double diameter, Color color, int splitNumber)
            {
                this.Diameter = diameter;
                this.Color = color;
                this.SplitNumber = splitNumber;
            }
        }



        /// <summary>
        /// SplitNumber 24 sets both the number of rotation steps per turn and the number of
        /// trailing circles drawn each frame; the loop passes its own colour, so this Color is not
        /// the one painted.
        /// </summary>
        private RunningBall runningBall = new RunningBall(0.15, Color.SkyBlue, 24);

        #endregion

        //-------------------------------------------------------------------

        private double speed = 1.0;

        //-------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------


        //-------------------------------------------------------------------
        #region 位置
        //-------------------------------------------------------------------

        private struct PolarPointF
        {
            /// <summary>
            /// 動径
            /// </summary>
            public float Radius;

            /// <summary>
            /// 偏角
            /// </summary>
            public float Theta;

            /// <summary>
            /// X座標
            /// </summary>
            /// <returns>X座標</returns>
            public double X
            {
                // Converts the polar position to unit-circle cartesian x; Y below does the same
                // for y, with y pointing up.
                get { return this.Radius * Math.Cos((double)this.Theta); }
            }

            /// <summary>
            /// Y座標
            /// </summary>
            /// <returns>Y座標</returns>
            public double Y
            {
                get { return this.Radius * Math.Sin((double)this.Theta); }
            }

            /// <summary>
            /// 二次元平面上のデバイス座標系での位置
            /// 傘の中心のデバイス座標系での位置
            /// </summary>
            public PointF Origin;

            /// <summary>
            /// PointFでの位置
            /// </summary>
            /// <returns></returns>
            public PointF PointF
            {
                get
                {
                    PointF returnValue = new PointF();
                    returnValue.X = (float)(this.Radius * Math.Cos((double)this.Theta));
                    returnValue.Y = (float)(this.Radius * Math.Sin((double)this.Theta));
                    return returnValue;
                }

                set
                {
                    // Atan2 keeps the angle in -π to π for every quadrant, including points on the
                    // axes.
                    this.Radius = (float)Math.Sqrt(Math.Pow((double)value.X, 2) + Math.Pow((double)value.Y, 2));
                    this.Theta = (float)Math.Atan2((double)value.Y, (double)value.X);
                }
            }

            /// <summary>
            /// ディスプレイ上のサイズ
            /// </summary>
            public SizeF DisplaySize;

            /// <summary>
            /// デバイス座標系での位置
            /// </summary>
            /// <returns>デバイス座標系での位置</returns>
            public PointF DisplayPosition
            {
                get
                {
                    PointF returnValue = new PointF();
                    // Maps the unit circle onto the panel: x is scaled by half the width and y by
                    // half the height, and y is subtracted because screen y grows downward. For
                    // origin (20, 20), size 40 by 40 and radius 1: theta 0 gives (40, 20) and
                    // theta π/2 gives (20, 0).
                    returnValue.X = (float)(this.Origin.X + (this.DisplaySize.Width / 2f) * this.X);
                    returnValue.Y = (float)(this.Origin.Y - (this.DisplaySize.Height / 2f) * this.Y);
                    return returnValue;
                }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="radius">Radius</param>
            /// <param name="theta">Theta</param>
            /// <param name="originX">中心座標X</param>
            /// <param name="originY">中心座標Y</param>
            /// <param name="displayWidth"></param>
            /// <param name="displayHeight"></param>
            public PolarPointF(float radius, float theta, float originX, float originY, float displayWidth, float displayHeight)
            {
                this.Radius = radius;
                this.Theta = theta;
                this.Origin = new PointF(originX, originY);
                this.DisplaySize = new SizeF(displayWidth, displayHeight);
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="position">単位円の内部（外周上を含む）での位置</param>
            /// <param name="origin"></param>
            /// <param name="displaySize"></param>
            public PolarPointF(PointF position, PointF origin, SizeF displaySize)
            {
                // Only the position is converted to polar form; origin and size are stored as
                // passed.
                this.Radius = (float)Math.Sqrt(Math.Pow((double)position.X, 2) + Math.Pow((double)position.Y, 2));
                this.Theta = (float)Math.Atan2((double)position.Y, (double)position.X);
                this.Origin = origin;
                this.DisplaySize = displaySize;
            }
        }

        //-------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------

        private int count = 0;
        private Thread thread = null;
        /// <summary>
        /// Written on the UI thread by Dispose and read by the animation thread; volatile makes the
        /// loop see the change instead of a cached value.
        /// </summary>
        private volatile bool threadLoop = false;

        //-------------------------------------------------------------------
        #region 初期化／解放

        public TaskCounter()
        {
            InitializeComponent();

            // The Graphics is created on the constructing thread and handed to the new thread,
            // which owns it and disposes it when its loop ends. A new Thread is a foreground
            // thread by default, so it keeps the process running until threadLoop is cleared.
            this.thread = new Thread(this.drawAnimationThreadProcedure);
            this.thread.Start(this.panelAnimation.CreateGraphics());
        }

        //-------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------

        private void drawPiller(Graphics graphics, int index, Color color)
        {
        }

        private void drawRunningBall(Graphics graphics, int index, Color color)
        {
            // The index wraps so the angle stays within one turn: with 24 steps, index 30 becomes
            // 6, which is 6 * 15° = 90°. The ring radius 1 - 0.075 - 0.01 = 0.915 keeps the
            // circles inside the unit circle.
            index = index % this.runningBall.SplitNumber;

            // 円の位置を決める際の原点からの距離
            float radius = (float)(1.0 - this.runningBall.Diameter / 2.0 - 0.01);

            // 表示するときに使う半径
            float displayRadius = (float)(this.Width * this.runningBall.Diameter / 2.0);

            // 表示用に変換した円の位置
            TaskCounter.PolarPointF circlePosition =
                new TaskCounter.PolarPointF(
                    radius,
                    (float)((2.0 * Math.PI) / this.runningBall.SplitNumber * index),
                    this.panelAnimation.Width / 2f,
                    this.panelAnimation.Height / 2f,
                    this.panelAnimation.Width,
                    this.panelAnimation.Height
                );


            // 輪切りの枚数分だけ繰り返す
            for (int i = 0; i < this.runningBall.SplitNumber; i++)
            {
                // Alpha falls with each step: circle 0 is opaque at 255, circle 12 gets 127 and
                // circle 23 gets 10. Each circle is placed one step further round than the one
                // before, so the fading trail runs ahead of the opaque head.
                Color circleColor = Color.FromArgb(
                    (int)(255 * (1.0 - (double)i / this.runningBall.SplitNumber)),
                    color.R,
                    color.G,
                    color.B);
                Brush brush = new SolidBrush(circleColor);
                RectangleF circleDimension = new RectangleF(
                    circlePosition.DisplayPosition - new SizeF(displayRadius, displayRadius),
                    new SizeF(displayRadius * 2f, displayRadius * 2f));
                graphics.FillEllipse(brush, circleDimension);
                brush.Dispose();

                // Advances 2π / 24, which is 15°, so the 24 circles cover the full ring.
                circlePosition.Theta += (float)((2.0 * Math.PI) / this.runningBall.SplitNumber);
            }
        }


        private void drawAnimationThreadProcedure(object param)
        {
            Graphics graphics = (Graphics)param;
            this.threadLoop = true;
            int index = 0;

            while (this.threadLoop)
            {
                this.SuspendLayout();

                // The whole panel is cleared to the control colour each frame because the previous
                // ring is not erased any other way.
                graphics.Clear(this.BackColor);

                this.drawRunningBall(graphics, index++, Color.Blue);


                // 描画＆スリープ
                System.Threading.Thread.Sleep((int)(1000.0 * this.speed / this.runningBall.SplitNumber));

                // The sleep is (int)(1000 * speed / 24) = 41 ms, so one full turn takes about 984
                // ms at speed 1.0, and larger speed values turn the ring more slowly.
                this.ResumeLayout();
            }
            // Reached only after Dispose clears threadLoop; the thread that received the Graphics
            // is the one that releases it.
            graphics.Dispose();
        }

        private void TaskCounter_SizeChanged(object sender, EventArgs e)
        {
            // Height follows width to keep the control square; the SizeChanged raised by this
            // assignment finds the sides already equal.
            this.Height = this.Width;
        }

        #region IDisposable メンバー

        /// <summary>
        /// Reached only through an IDisposable reference. It clears the stop flag and then runs the
        /// normal Dispose chain, which reaches Dispose(bool) and clears the flag again.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.threadLoop = false;
            this.Dispose();
        }

        #endregion
    }
}
