namespace DALDAREL.BrisaVia
{
    partial class PropertyView
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.panelLeftPadding = new System.Windows.Forms.Panel();
            this.panelRightPadding = new System.Windows.Forms.Panel();
            this.panelTopPadding = new System.Windows.Forms.Panel();
            this.panelBottomPadding = new System.Windows.Forms.Panel();
            this.panelViewItems = new System.Windows.Forms.Panel();
            this.panelViewBar = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelLeftPadding
            // 
            this.panelLeftPadding.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelLeftPadding.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftPadding.Location = new System.Drawing.Point(0, 0);
            this.panelLeftPadding.Name = "panelLeftPadding";
            this.panelLeftPadding.Size = new System.Drawing.Size(1, 288);
            this.panelLeftPadding.TabIndex = 0;
            // 
            // panelRightPadding
            // 
            this.panelRightPadding.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelRightPadding.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightPadding.Location = new System.Drawing.Point(185, 0);
            this.panelRightPadding.Name = "panelRightPadding";
            this.panelRightPadding.Size = new System.Drawing.Size(1, 288);
            this.panelRightPadding.TabIndex = 1;
            // 
            // panelTopPadding
            // 
            this.panelTopPadding.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelTopPadding.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopPadding.Location = new System.Drawing.Point(1, 0);
            this.panelTopPadding.Name = "panelTopPadding";
            this.panelTopPadding.Size = new System.Drawing.Size(184, 1);
            this.panelTopPadding.TabIndex = 2;
            // 
            // panelBottomPadding
            // 
            this.panelBottomPadding.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelBottomPadding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomPadding.Location = new System.Drawing.Point(1, 287);
            this.panelBottomPadding.Name = "panelBottomPadding";
            this.panelBottomPadding.Size = new System.Drawing.Size(184, 1);
            this.panelBottomPadding.TabIndex = 3;
            // 
            // panelViewItems
            // 
            this.panelViewItems.AutoSize = true;
            this.panelViewItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelViewItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelViewItems.Location = new System.Drawing.Point(1, 1);
            this.panelViewItems.Name = "panelViewItems";
            this.panelViewItems.Size = new System.Drawing.Size(184, 0);
            this.panelViewItems.TabIndex = 4;
            // 
            // panelViewBar
            // 
            this.panelViewBar.BackColor = System.Drawing.SystemColors.Control;
            this.panelViewBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelViewBar.Location = new System.Drawing.Point(1, 1);
            this.panelViewBar.Name = "panelViewBar";
            this.panelViewBar.Size = new System.Drawing.Size(184, 1);
            this.panelViewBar.TabIndex = 5;
            // 
            // PropertyView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelViewBar);
            this.Controls.Add(this.panelViewItems);
            this.Controls.Add(this.panelBottomPadding);
            this.Controls.Add(this.panelTopPadding);
            this.Controls.Add(this.panelRightPadding);
            this.Controls.Add(this.panelLeftPadding);
            this.Name = "PropertyView";
            this.Size = new System.Drawing.Size(186, 288);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelLeftPadding;
        private System.Windows.Forms.Panel panelRightPadding;
        private System.Windows.Forms.Panel panelTopPadding;
        private System.Windows.Forms.Panel panelBottomPadding;
        private System.Windows.Forms.Panel panelViewItems;
        private System.Windows.Forms.Panel panelViewBar;
    }
}
