/*
 * Always-on-top window that shows two TLE lines in read-only boxes, each with its own send button.
 * The boxes and buttons are public fields and the form attaches no handlers, so the code that
 * opens it fills in the text and handles the clicks.
 */
using System.Windows.Forms;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    public class TleSendForm : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read-only, so the user cannot edit the text; only code sets it.
        /// </summary>
        public TextBox TextBoxTle1;
        public TextBox TextBoxTle2;
        public Button ButtonSendTle1;
        public Button ButtonSendTle2;

        public TleSendForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースすべてをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBoxTle1 = new System.Windows.Forms.TextBox();
            this.TextBoxTle2 = new System.Windows.Forms.TextBox();
            this.ButtonSendTle1 = new System.Windows.Forms.Button();
            this.ButtonSendTle2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TextBoxTle1
            // 
            this.TextBoxTle1.BackColor = System.Drawing.SystemColors.Window;
            this.TextBoxTle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextBoxTle1.Location = new System.Drawing.Point(12, 12);
            this.TextBoxTle1.Name = "TextBoxTle1";
            this.TextBoxTle1.ReadOnly = true;
            this.TextBoxTle1.Size = new System.Drawing.Size(450, 19);
            this.TextBoxTle1.TabIndex = 0;
            // 
            // TextBoxTle2
            // 
            this.TextBoxTle2.BackColor = System.Drawing.SystemColors.Window;
            this.TextBoxTle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TextBoxTle2.Location = new System.Drawing.Point(12, 37);
            this.TextBoxTle2.Name = "TextBoxTle2";
            this.TextBoxTle2.ReadOnly = true;
            this.TextBoxTle2.Size = new System.Drawing.Size(450, 19);
            this.TextBoxTle2.TabIndex = 1;
            // 
            // ButtonSendTle1
            // 
            this.ButtonSendTle1.Location = new System.Drawing.Point(468, 10);
            this.ButtonSendTle1.Name = "ButtonSendTle1";
            this.ButtonSendTle1.Size = new System.Drawing.Size(75, 23);
            this.ButtonSendTle1.TabIndex = 2;
            this.ButtonSendTle1.Text = "Send TLE1";
            this.ButtonSendTle1.UseVisualStyleBackColor = true;
            // 
            // ButtonSendTle2
            // 
            this.ButtonSendTle2.Location = new System.Drawing.Point(468, 35);
            this.ButtonSendTle2.Name = "ButtonSendTle2";
            this.ButtonSendTle2.Size = new System.Drawing.Size(75, 23);
            this.ButtonSendTle2.TabIndex = 3;
            this.ButtonSendTle2.Text = "Send TLE2";
            this.ButtonSendTle2.UseVisualStyleBackColor = true;
            // 
            // TleSendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 67);
            this.Controls.Add(this.ButtonSendTle2);
            this.Controls.Add(this.ButtonSendTle1);
            this.Controls.Add(this.TextBoxTle2);
            this.Controls.Add(this.TextBoxTle1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TleSendForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TleSendForm";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
