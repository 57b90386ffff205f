/*
 * Orders ListView items by the text of one subitem column, for use as a ListView sorter. Setting
 * Column toggles or resets the order and, when ColumnModes covers that index, picks the comparison
 * mode. Compare then reads both cells and compares them as dates or as culture-sensitive strings.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// ListView の項目を列の値で並べ替える比較クラス。列ごとに文字列・日時のどちらで比べるかを持つ。
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		/// <summary>列の値の比べ方</summary>
		public enum ComparerMode
		{
			/// <summary>文字列として比べる</summary>
			String,
			/// <summary>日時として比べる</summary>
			DateTime,
		}

		private int m_Column;
		private SortOrder m_Order;
		private ComparerMode m_Mode;
		/// <summary>
		/// Stays null unless ColumnModes is set; while it is null, changing Column keeps the
		/// current mode.
		/// </summary>
		private ComparerMode[] m_ColumnModes = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="column">並べ替える列</param>
		/// <param name="order">並び順</param>
		/// <param name="mode">比べ方</param>
		public ListViewItemComparer(int column, SortOrder order, ComparerMode mode)
		{
			m_Column = column;
			m_Order = order;
			m_Mode = mode;
		}

		/// <summary>
		/// 並べ替える列。同じ列を指定し直すと並び順が逆になり、別の列にすると昇順でその列の比べ方になる。
		/// </summary>
		public int Column
		{
			get { return m_Column; }
			set
			{
				if (m_Column == value)
				{
					m_Order = (m_Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
				}
				else
				{
					m_Column = value;
					m_Order = SortOrder.Ascending;
				}
				if (m_ColumnModes != null && 0 <= value && value < m_ColumnModes.Length)
				{
					m_Mode = m_ColumnModes[value];
				}
			}
		}

		/// <summary>列ごとの比べ方</summary>
		public ComparerMode[] ColumnModes
		{
			get { return m_ColumnModes; }
			set { m_ColumnModes = value; }
		}

		/// <summary>
		/// 2 つの ListViewItem を比べる
		/// </summary>
		public int Compare(object x, object y)
		{
			string a = Cell(x as ListViewItem);
			string b = Cell(y as ListViewItem);
			int result;
			DateTime da, db;
			// Dates are compared only when both cells parse in the current culture; if either
			// fails, the pair falls back to string comparison, so a column with mixed values still
			// sorts.
			if (m_Mode == ComparerMode.DateTime
				&& System.DateTime.TryParse(a, CultureInfo.CurrentCulture, DateTimeStyles.None, out da)
				&& System.DateTime.TryParse(b, CultureInfo.CurrentCulture, DateTimeStyles.None, out db))
			{
				result = System.DateTime.Compare(da, db);
			}
			else
			{
				result = string.Compare(a, b, StringComparison.CurrentCulture);
			}
			if (m_Order == SortOrder.Descending) { result = -result; }
			else if (m_Order == SortOrder.None) { result = 0; }
			return result;
		}

		private string Cell(ListViewItem item)
		{
			// A null item, a negative column or a row with fewer subitems than the column reads as
			// an empty string, which string comparison puts before any non-empty text.
			if (item == null || m_Column < 0 || item.SubItems.Count <= m_Column) { return string.Empty; }
			return item.SubItems[m_Column].Text;
		}
	}
}
