/*
 * Shows one property of an object as a read-only name/value row, with a small button on the left
 * that expands nested rows for the property's child properties. The constructor that takes a
 * PropertyDescriptor fills the row and shows the button only when a browsable child exists. The
 * first click on the button builds child PropertyViewItem controls inside panelSubItems, each
 * built the same way one level deeper; later clicks only toggle their visibility and swap the
 * button image. NameWidth pushes the name column width down the tree, subtracting the sidebar
 * width at each level so nested name columns end at the same x position as their parent's.
 */
using System;
using System.Security;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DALDAREL.BrisaVia
{
    //-----------------------------------------------------------------
    #region PropertyViewItem
    //-----------------------------------------------------------------

    /// <summary>
    /// 一つの項目に対してのコントロール
    /// </summary>
    public class PropertyViewItem : UserControl
    {
        /// <summary>
        /// 一回、子要素の表示するために作ったらtrue
        /// </summary>
        private bool isSubItemsRead = false;

        /// <summary>
        /// 子要素を展開表示しているならtrue
        /// </summary>
        private bool extended = false;


        /// <summary>
        /// 名前の欄の幅
        /// </summary>
        private int nameWidth = 70;

        /// <summary>
        /// 名前の欄の幅
        /// </summary>
        public int NameWidth
        {
            get { return this.nameWidth; }
            set
            {
                // Values of 3 or less are ignored and the stored width is kept, but the panel and
                // the children are still refreshed with it; 3 also equals the MinimumSize width of
                // panelName.
                if (value > 3)
                {
                    this.nameWidth = value;
                }

                this.panelName.Width = this.nameWidth;

                // Each nested level sits one sidebar (15 pixels in the designer) further right, so
                // children get the width minus the sidebar: 70 here gives 55 to children and 40 to
                // grandchildren. Because this setter recurses, one assignment updates the whole
                // built subtree.
                foreach (Control control in this.panelSubItems.Controls)
                {
                    // The check compares exact types, so a control of a type derived from
                    // PropertyViewItem would not be resized.
                    if (control.GetType() == typeof(PropertyViewItem))
                    {
                        PropertyViewItem propertyViewItem = (PropertyViewItem)control;
                        propertyViewItem.NameWidth = this.nameWidth - this.panelSideBar.Width;
                    }
                }
            }
        }

        /// <summary>
        /// 子要素を展開しているならtrue
        /// </summary>
        public bool Extended{
            get{
                return this.extended;
            }

            // Only the flag is stored; showing or hiding the children and changing the button
            // image happen in panelExtension_Click after it flips this value.
            set
            {
                this.extended = value;
            }
        }


        /// <summary>
        /// このコントロールで表示している項目の情報
        /// </summary>
        private PropertyDescriptor propertyDescriptor;

        /// <summary>
        /// このコントロールで表示している項目を持っているオブジェクト
        /// </summary>
        private object obj;

        /// <summary>
        /// The parameterless constructor runs first so the designer controls exist before setValues
        /// writes into them.
        /// </summary>
        public PropertyViewItem(PropertyDescriptor propertyDescriptor, object obj)
            : this()
        {

            this.setValues(propertyDescriptor, obj);
        }

        /// <summary>
        /// 値を設定します。
        /// </summary>
        /// <param name="propertyDescriptor">表示するプロパティの情報</param>
        /// <param name="obj">プロパティを実際に持っているオブジェクト</param>
        private void setValues(PropertyDescriptor propertyDescriptor, object obj)
        {
            this.propertyDescriptor = propertyDescriptor;
            this.obj = obj;

            this.textBoxName.Text = propertyDescriptor.Name;

            // A non-browsable property gets an empty value box; a browsable property whose value
            // is null leaves the text as it was.
            if (propertyDescriptor.IsBrowsable)
            {
                object value = propertyDescriptor.GetValue(obj);
                if (value != null)
                {
                    this.textBoxValue.Text = value.ToString();
                }
            }
            else
            {
                this.textBoxValue.Text = "";
            }


            // The value is read again so GetChildProperties can describe the actual object. The
            // expand button stays hidden, as the designer left it, unless at least one child is
            // browsable.
            object subItemObject = propertyDescriptor.GetValue(obj);
            PropertyDescriptorCollection subItemDescriptors =
                propertyDescriptor.GetChildProperties(subItemObject);

            foreach (PropertyDescriptor subItemDescriptor in subItemDescriptors)
            {
                if (subItemDescriptor.IsBrowsable)
                {
                    this.panelExtension.Visible = true;
                }
            }
        }




        public PropertyViewItem()
        {
            InitializeComponent();
        }



        private void panelExtension_Click(object sender, EventArgs e)
        {
            this.Extended = !this.Extended;




            //-------------------------------------------------------------------
            // 子要素をまだ表示していないなら作る。
            //-------------------------------------------------------------------
            if (!this.isSubItemsRead)
            {
                // The flag is set first so the child rows are built only on the first click; later
                // clicks reuse them, so they keep the values read at that moment.
                this.isSubItemsRead = true;

                // Layout is suspended while the child rows are added and resumed with false below,
                // so the panel is laid out once rather than after each Add.
                this.panelSubItems.SuspendLayout();


                // Children are built from the property's current value, and that value becomes the
                // owner object of each child row, so the same lookup repeats one level down.
                object subItemObject = this.propertyDescriptor.GetValue(this.obj);
                PropertyDescriptorCollection subItemDescriptors =
                    this.propertyDescriptor.GetChildProperties(subItemObject);

                foreach (PropertyDescriptor subItemDescriptor in subItemDescriptors)
                {
                    if (subItemDescriptor.IsBrowsable)
                    {
                        PropertyViewItem propertyViewItem =
                            new PropertyViewItem(subItemDescriptor, subItemObject) { Dock = DockStyle.Top };

                        this.panelSubItems.Controls.Add(propertyViewItem);
                }
                }



                // Assigning NameWidth to itself pushes the current width into the newly created
                // children, which were built with the default of 70.
                this.NameWidth = this.NameWidth;



                this.panelSubItems.ResumeLayout(false);
            }


            //-------------------------------------------------------------------
            // 表示内容の表示／非表示の切り替え
            //-------------------------------------------------------------------
            this.panelSubItems.Visible = this.Extended;

            //-------------------------------------------------------------------
            // 背景画像の切り替え
            //-------------------------------------------------------------------
            if (this.Extended)
            {
                // The minus image marks an expanded row, and the plain image, which is also the
                // designer's initial image, marks a collapsed one.
                this.panelExtension.BackgroundImage = Properties.Resources.ExtensionButton_minus;
            }
            else
            {
                this.panelExtension.BackgroundImage = Properties.Resources.ExtensionButton;
            }
            
        }

        /// <summary>
        /// サイドバー（子要素表示切り替え部分を含めた左側の部分）
        /// </summary>
        private System.Windows.Forms.Panel panelSideBar;

        /// <summary>
        /// サブアイテム
        /// </summary>
        private System.Windows.Forms.Panel panelSubItems;

        private System.Windows.Forms.Panel panelMainItem;
        private System.Windows.Forms.Panel panelValue;
        private System.Windows.Forms.Panel panelName;

        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Panel panelRightPadding;
        private System.Windows.Forms.Panel panelExtension;

        private System.Windows.Forms.TextBox textBoxName;

        private System.Windows.Forms.Panel panelMainItemMiddleBar;
        private System.Windows.Forms.Panel panelMainItemTopBar;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSideBar = new System.Windows.Forms.Panel();
            this.panelExtension = new System.Windows.Forms.Panel();
            this.panelMainItem = new System.Windows.Forms.Panel();
            this.panelValue = new System.Windows.Forms.Panel();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.panelRightPadding = new System.Windows.Forms.Panel();
            this.panelMainItemMiddleBar = new System.Windows.Forms.Panel();
            this.panelName = new System.Windows.Forms.Panel();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.panelMainItemTopBar = new System.Windows.Forms.Panel();
            this.panelSubItems = new System.Windows.Forms.Panel();
            this.panelSideBar.SuspendLayout();
            this.panelMainItem.SuspendLayout();
            this.panelValue.SuspendLayout();
            this.panelName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSideBar
            // 
            this.panelSideBar.BackColor = System.Drawing.SystemColors.Control;
            this.panelSideBar.Controls.Add(this.panelExtension);
            this.panelSideBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSideBar.Location = new System.Drawing.Point(0, 0);
            this.panelSideBar.Name = "panelSideBar";
            this.panelSideBar.Size = new System.Drawing.Size(15, 13);
            this.panelSideBar.TabIndex = 0;
            // 
            // panelExtension
            // 
            this.panelExtension.BackgroundImage = global::DALDAREL.BrisaVia.Properties.Resources.ExtensionButton;
            this.panelExtension.Location = new System.Drawing.Point(3, 3);
            this.panelExtension.MaximumSize = new System.Drawing.Size(9, 9);
            this.panelExtension.MinimumSize = new System.Drawing.Size(9, 9);
            this.panelExtension.Name = "panelExtension";
            this.panelExtension.Size = new System.Drawing.Size(9, 9);
            this.panelExtension.TabIndex = 0;
            this.panelExtension.Visible = false;
            this.panelExtension.Click += new System.EventHandler(this.panelExtension_Click);
            // 
            // panelMainItem
            // 
            this.panelMainItem.Controls.Add(this.panelValue);
            this.panelMainItem.Controls.Add(this.panelRightPadding);
            this.panelMainItem.Controls.Add(this.panelMainItemMiddleBar);
            this.panelMainItem.Controls.Add(this.panelName);
            this.panelMainItem.Controls.Add(this.panelMainItemTopBar);
            this.panelMainItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainItem.Location = new System.Drawing.Point(15, 0);
            this.panelMainItem.Name = "panelMainItem";
            this.panelMainItem.Size = new System.Drawing.Size(135, 13);
            this.panelMainItem.TabIndex = 1;
            // 
            // panelValue
            // 
            this.panelValue.Controls.Add(this.textBoxValue);
            this.panelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelValue.Location = new System.Drawing.Point(71, 1);
            this.panelValue.MinimumSize = new System.Drawing.Size(3, 0);
            this.panelValue.Name = "panelValue";
            this.panelValue.Size = new System.Drawing.Size(63, 12);
            this.panelValue.TabIndex = 3;
            // 
            // textBoxValue
            // 
            this.textBoxValue.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxValue.Location = new System.Drawing.Point(0, 0);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.ReadOnly = true;
            this.textBoxValue.Size = new System.Drawing.Size(63, 12);
            this.textBoxValue.TabIndex = 1;
            // 
            // panelRightPadding
            // 
            this.panelRightPadding.BackColor = System.Drawing.SystemColors.Control;
            this.panelRightPadding.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightPadding.Location = new System.Drawing.Point(134, 1);
            this.panelRightPadding.MaximumSize = new System.Drawing.Size(1, 0);
            this.panelRightPadding.MinimumSize = new System.Drawing.Size(1, 0);
            this.panelRightPadding.Name = "panelRightPadding";
            this.panelRightPadding.Size = new System.Drawing.Size(1, 12);
            this.panelRightPadding.TabIndex = 2;
            // 
            // panelMainItemMiddleBar
            // 
            this.panelMainItemMiddleBar.BackColor = System.Drawing.SystemColors.Control;
            this.panelMainItemMiddleBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMainItemMiddleBar.Location = new System.Drawing.Point(70, 1);
            this.panelMainItemMiddleBar.Name = "panelMainItemMiddleBar";
            this.panelMainItemMiddleBar.Size = new System.Drawing.Size(1, 12);
            this.panelMainItemMiddleBar.TabIndex = 5;
            // 
            // panelName
            // 
            this.panelName.Controls.Add(this.textBoxName);
            this.panelName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelName.Location = new System.Drawing.Point(0, 1);
            this.panelName.MinimumSize = new System.Drawing.Size(3, 0);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(70, 12);
            this.panelName.TabIndex = 0;
            // 
            // textBoxName
            // 
            this.textBoxName.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Location = new System.Drawing.Point(0, 0);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(70, 12);
            this.textBoxName.TabIndex = 3;
            // 
            // panelMainItemTopBar
            // 
            this.panelMainItemTopBar.BackColor = System.Drawing.SystemColors.Control;
            this.panelMainItemTopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainItemTopBar.Location = new System.Drawing.Point(0, 0);
            this.panelMainItemTopBar.Name = "panelMainItemTopBar";
            this.panelMainItemTopBar.Size = new System.Drawing.Size(135, 1);
            this.panelMainItemTopBar.TabIndex = 4;
            // 
            // panelSubItems
            // 
            this.panelSubItems.AutoSize = true;
            this.panelSubItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelSubItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSubItems.Location = new System.Drawing.Point(15, 13);
            this.panelSubItems.Name = "panelSubItems";
            this.panelSubItems.Size = new System.Drawing.Size(135, 0);
            this.panelSubItems.TabIndex = 2;
            this.panelSubItems.Visible = false;
            // 
            // PropertyViewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelSubItems);
            this.Controls.Add(this.panelMainItem);
            this.Controls.Add(this.panelSideBar);
            this.MinimumSize = new System.Drawing.Size(150, 13);
            this.Name = "PropertyViewItem";
            this.Size = new System.Drawing.Size(150, 13);
            this.panelSideBar.ResumeLayout(false);
            this.panelMainItem.ResumeLayout(false);
            this.panelValue.ResumeLayout(false);
            this.panelValue.PerformLayout();
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    //-----------------------------------------------------------------
    #endregion
    //-----------------------------------------------------------------

}
