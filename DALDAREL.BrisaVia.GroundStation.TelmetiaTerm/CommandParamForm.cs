/*
 * Modal dialog that shows one command parameter in a property grid for editing. The grid is a
 * public field, so the code that opens the form sets the object to show; OK closes the form.
 */
using System.Windows.Forms;

namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    public class CommandParamForm : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Public so the opener can set SelectedObject before ShowDialog; the grid edits that
        /// object's properties directly, so nothing has to be copied back after closing.
        /// </summary>
        public PropertyGrid PropertyGridSpecialParameter;
        /// <summary>
        /// Its DialogResult is OK and it is the AcceptButton, so a click or the Enter key closes
        /// the dialog with DialogResult.OK.
        /// </summary>
        private Button buttonOk;

        public CommandParamForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 使用中のリソースすべてをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer parts are added to it, hence the null check.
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
            this.PropertyGridSpecialParameter = new System.Windows.Forms.PropertyGrid();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PropertyGridSpecialParameter
            // 
            this.PropertyGridSpecialParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGridSpecialParameter.Location = new System.Drawing.Point(0, 0);
            this.PropertyGridSpecialParameter.Name = "PropertyGridSpecialParameter";
            this.PropertyGridSpecialParameter.Size = new System.Drawing.Size(284, 238);
            this.PropertyGridSpecialParameter.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonOk.Location = new System.Drawing.Point(0, 238);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(284, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // CommandParamForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.PropertyGridSpecialParameter);
            this.Controls.Add(this.buttonOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandParamForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CommandParamForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
