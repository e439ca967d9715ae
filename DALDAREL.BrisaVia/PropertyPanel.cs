/*
 * Hosts a combo box docked above a PropertyGrid, so the user picks one of several objects to
 * inspect. Each added item pairs a caption with an object, and selecting it in the combo box puts
 * that object into the grid. The first item added is selected automatically, which fills the grid
 * without any user action.
 */
namespace DALDAREL.BrisaVia
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Windows.Forms;

	public class PropertyPanel : System.Windows.Forms.UserControl
	{
		private class ObjectSet
		{
			public string Description = "Description";
			public object Object = new object();
			
			/// <summary>
			/// The combo box displays items through ToString, so this is where the caption comes
			/// from.
			/// </summary>
			public override string ToString()
			{
				return Description;
			}
		}

		private IContainer components;
		private List<ObjectSet> objectSetList = new List<ObjectSet>();
		private ComboBox comboBoxForObjectSelection;
		/// <summary>
		/// Public so callers can configure the grid directly.
		/// </summary>
		public PropertyGrid PropertyGrid;

		public PropertyPanel()
		{
			InitializeComponent();
		}

		public void AddItem(string description, object obj)
		{
			ObjectSet item = new ObjectSet();
			item.Description = description;
			item.Object = obj;

			this.comboBoxForObjectSelection.Items.Add(item);
			// Selecting index 0 raises SelectedIndexChanged, which loads the first object into the
			// grid.
			if (this.comboBoxForObjectSelection.Items.Count == 1)
			{
				this.comboBoxForObjectSelection.SelectedIndex = 0;
			}
		}

		public void RemoveAt(int index)
		{
			// An index at or beyond the item count is ignored rather than throwing.
			if (this.comboBoxForObjectSelection.Items.Count > index)
			{
				this.comboBoxForObjectSelection.Items.RemoveAt(index);
			}
		}


		private void comboBoxForObjectSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			ObjectSet item = (ObjectSet)this.comboBoxForObjectSelection.SelectedItem;
			// When no item is selected, the grid is cleared.
			this.PropertyGrid.SelectedObject = item != null ? item.Object : null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxForObjectSelection = new System.Windows.Forms.ComboBox();
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// comboBoxForObjectSelection
			// 
			this.comboBoxForObjectSelection.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboBoxForObjectSelection.FormattingEnabled = true;
			this.comboBoxForObjectSelection.Location = new System.Drawing.Point(0, 0);
			this.comboBoxForObjectSelection.Name = "comboBoxForObjectSelection";
			this.comboBoxForObjectSelection.Size = new System.Drawing.Size(150, 20);
			this.comboBoxForObjectSelection.TabIndex = 0;
			this.comboBoxForObjectSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxForObjectSelection_SelectedIndexChanged);
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 20);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.Size = new System.Drawing.Size(150, 289);
			this.PropertyGrid.TabIndex = 1;
			// 
			// PropertyPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PropertyGrid);
			this.Controls.Add(this.comboBoxForObjectSelection);
			this.Name = "PropertyPanel";
			this.Size = new System.Drawing.Size(150, 309);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
