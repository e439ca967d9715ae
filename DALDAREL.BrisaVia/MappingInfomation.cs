/*
 * Maps enum status values to display colors and falls back to a default color for any status that
 * has no entry. Entries are status/color pairs kept in a protected list and searched linearly with
 * Enum.Equals, so a match needs both the same enum type and the same value. Any real change to the
 * default color or to a pair raises InfomationChanged, while assigning a value equal to the
 * current one raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALDAREL.BrisaVia
{
	/// <summary>
	/// リストに使用する状態とその色に関する情報
	/// </summary>
	public class MappingInfomation
	{
		/// <summary>
		/// 状態とその色の組
		/// </summary>
		protected struct StatusInfomation
		{
			public readonly Enum Status;
			public readonly Color Color;
			/// <summary>
			/// Both fields are readonly, so changing a color means replacing the whole pair in the
			/// list.
			/// </summary>
			public StatusInfomation(Enum status, Color color)
			{
				this.Status = status;
				this.Color = color;
			}
		}

		/// <summary>
		/// 状態の色情報の変更時に呼ばれます。
		/// </summary>
		public event EventHandler InfomationChanged;

		/// <summary>
		/// 状態の情報が変更されたときに実行します。
		/// </summary>
		/// <param name="e"></param>
		protected void OnInfomationChanged(EventArgs e)
		{
			if (this.InfomationChanged != null)
			{
				this.InfomationChanged(this, e);
			}
		}

		/// <summary>
		/// 使用する状態の色情報の一覧
		/// </summary>
		protected List<StatusInfomation> statusInfomationList = new List<StatusInfomation>();

		/// <summary>
		/// 既定の色
		/// </summary>
		private Color defaultColor = Color.White;

		/// <summary>
		/// 既定の色を取得/設定します。
		/// </summary>
		public Color DefaultColor
		{
			get
			{
				return defaultColor;
			}
			set
			{
				// Skipping equal values keeps listeners from being notified when nothing changed.
				if (value == defaultColor) return;
				this.defaultColor = value;
				this.OnInfomationChanged(new EventArgs());
			}
		}

		/// <summary>
		/// 状態の色を取得します。
		/// </summary>
		/// <param name="status">状態</param>
		/// <returns>状態の色</returns>
		public Color StatusColor(Enum status)
		{
			// The first matching pair wins, and a status with no pair gets DefaultColor, which is
			// White until it is set.
			for (int index = 0; index < this.statusInfomationList.Count; index++)
			{
				if (status.Equals(this.statusInfomationList[index].Status))
				{
					return this.statusInfomationList[index].Color;
				}
			}
			return this.DefaultColor;
		}

		/// <summary>
		/// 状態に対する色を設定します。
		/// </summary>
		/// <param name="status">状態</param>
		/// <param name="color">色</param>
		public void SetStatusColor(Enum status, Color color)
		{
			// Each status ends up with at most one pair: an existing pair is replaced in place,
			// and only an unknown status is appended.
			for (int index = 0; index < this.statusInfomationList.Count; index++)
			{
				if (status.Equals(this.statusInfomationList[index].Status))
				{
					if (color != this.statusInfomationList[index].Color)
					{
						this.statusInfomationList[index] = new StatusInfomation(status, color);
						this.OnInfomationChanged(new EventArgs());
					}
					// Returning here, even when the color is unchanged, prevents a duplicate pair
					// and a spurious event.
					return;
				}
			}
			this.statusInfomationList.Add(new StatusInfomation(status, color));
			this.OnInfomationChanged(new EventArgs());
		}

	}
}
