/*
 * Wraps a read-only WinForms DataGrid around its own DataTable named "Table1" and a single table
 * style, so callers can build a simple list through column and row calls. Derived classes call
 * SetColumn once per displayed column. Each call adds a data column named by its index and a text
 * column style whose width is scaled for DPI. AddColumns then appends one more object column,
 * attaches the style and binds the table as data source, after which AddRows fills rows in column
 * order. When FullRowSelect is on, each paint and current-cell change selects the whole current
 * row. Most public members show exceptions through ExceptionMessage instead of throwing them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// BaseDataGrid の概要の説明です。
	/// </summary>
	public class BaseDataGrid : System.Windows.Forms.DataGrid , System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// Collects the column styles built by SetColumn; it is only attached to the grid in
		/// AddColumns.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle m_DataGridTableStyle;
		private System.Data.DataTable m_DataTable;
		/// <summary>
		/// Both start at the 96 DPI baseline, at which no width scaling happens, until
		/// SetSystemFontDPI overwrites them with the measured values.
		/// </summary>
		private float m_DpiX = 96f;
		private float m_DpiY = 96f;
		private bool m_FullRowSelect = true;
		/// <summary> 必要なデザイナ変数です。 </summary>
		private System.ComponentModel.IContainer components;

		public BaseDataGrid()
		{
			// この呼び出しは Windows フォーム デザイナで必要です。
			InitializeComponent();

			Initialize();
		}

		public BaseDataGrid(System.ComponentModel.IContainer container)
		{
			// A failure while building the control is shown to the user instead of reaching the
			// code that creates it.
			try
			{
				/// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
				container.Add(this);
				InitializeComponent();
				Initialize();
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			// DataTableの作成
			m_DataTable = new DataTable();
			m_DataTable.TableName = "Table1";

			// DataGridTableStyleの作成
			m_DataGridTableStyle = new DataGridTableStyle();
			m_DataGridTableStyle.ColumnHeadersVisible = false;
			m_DataGridTableStyle.RowHeadersVisible = false;
			m_DataGridTableStyle.ReadOnly = true;
			// The style applies to the data source by matching table name, which ties it to
			// "Table1".
			m_DataGridTableStyle.MappingName = m_DataTable.TableName;

			this.CaptionVisible = false;
			this.ReadOnly = true;
			this.BackColor = Color.White;

			SetSystemFontDPI();
		}

		/// <summary>
		/// 行を選択した際に行全体を選択するかどうかの値。
		/// </summary>
		public bool FullRowSelect
		{
			get { return this.m_FullRowSelect; }
			set { this.m_FullRowSelect = value; }
		}

		/// <summary>
		/// DataTableを取得する。
		/// </summary>
		public DataTable DataTable
		{
			get { return m_DataTable; }
		}

		/// <summary>
		/// 件数。
		/// </summary>
		public int Count
		{
			get
			{
				// Returns 0 instead of failing when no table exists.
				if(m_DataTable != null)
					return m_DataTable.Rows.Count;
				else
					return 0;
			}
		}

		/// <summary>
		/// 現在の行インデックス。
		/// </summary>
		public new int CurrentRowIndex
		{
			get { return base.CurrentRowIndex; }
			set { base.CurrentRowIndex = value; }
		}

		public void SetColumn(string text, int width)
		{
			SetColumn(text, width, true, HorizontalAlignment.Left);
		}

		public void SetObject(Type type)				//***Exceptionがない***
		{
			// 列名
			// 文字列
			string columnName = m_DataTable.Columns.Count.ToString();
			// The name is the current column count, so the first column is "0" and the next "1";
			// unlike SetColumn, no column style is added for it.
			if(m_DataGridTableStyle == null)
				return;
			if(type == null)
				m_DataTable.Columns.Add(columnName);
			else
				m_DataTable.Columns.Add(columnName, type);
		}

		/// <summary>
		/// 行列を追加後、表示する。
		/// </summary>
		public void AddColumns()
		{
			try
			{
				// カラム名
				// 文字列
				String columnName = m_DataTable.Columns.Count.ToString();
				// カラムの追加
				m_DataTable.Columns.Add(columnName, typeof(object));

				// This must follow all SetColumn calls, because it attaches the style and binds
				// the table; the object column added above gets no style of its own.
				this.TableStyles.Add(m_DataGridTableStyle);
				this.DataSource = m_DataTable;
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// 行を追加する。
		/// ⇒カラムは各アプリケーションで設定する。
		/// </summary>
		public void AddRows(params Object[] values)
		{
			try
			{
				// 行の追加
				m_DataTable.Rows.Add(values);
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// 表示行を追加する。
		/// </summary>
		public void AddRowsVertical3D(Coordinate coord)
		{
			// Each row holds two values, a label followed by the formatted coordinate component,
			// filling the first two columns in order.
			AddRows(AppResources.GetLabelFirst(),  GetCoordinateFirst(coord));
			AddRows(AppResources.GetLabelSecond(), GetCoordinateSecond(coord));
			// The third row is added only when Z holds data.
			if(coord.Z != Distance.DataEmpty)
			{
				AddRows(AppResources.GetLabelThird(),  GetCoordinateThird(coord));
			}
		}
		/// <summary>
		/// 表示行を追加する。
		/// </summary>
		public void AddRowsVertical3D(SurveyCoordinate coord)
		{
			AddRowsVertical3D(coord.Coordinate);
		}

		private string GetCoordinateFirst(Coordinate coord)
		{
			return AppResources.ToString(AppResources.GetCoordinateFirst(coord));
		}

		private string GetCoordinateSecond(Coordinate coord)
		{
			return AppResources.ToString(AppResources.GetCoordinateSecond(coord));
		}

		private string GetCoordinateThird(Coordinate coord)
		{
			return AppResources.ToString(AppResources.GetCoordinateThird(coord));
		}

		/// <summary>
		/// DataTableの内容をクリアする
		/// </summary>
		public void Clear()
		{
			if(m_DataTable != null)
				m_DataTable.Clear();
		}

		private void dataGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Re-runs the full-row selection on every repaint, so the highlighted row is kept
			// through redraws.
			dataGrid_CurrentCellChanged(sender, e);
		}

		private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				// An empty table is skipped, since it has no current row to select.
				if(m_FullRowSelect == true && m_DataTable.Rows.Count > 0)
					this.Select(CurrentCell.RowNumber);
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected void SetColumn(string text, int width, bool readOnly, HorizontalAlignment alignment, string name, Type type)
		{
			try
			{
				if(m_DataGridTableStyle == null)
					return;

				// DataGridTableStyle.DataTable
				DataColumn dc;
				// A null type gives a column with the default type for DataColumnCollection.Add.
				if(type == null)
					dc = m_DataTable.Columns.Add(name);
				else
					dc = m_DataTable.Columns.Add(name, type);

				dc.ReadOnly = readOnly;
				// DataGridTextBoxColumn
				DataGridTextBoxColumn column = new DataGridTextBoxColumn();
				column.MappingName = dc.ColumnName;
				// The given width is treated as a 96 DPI size and scaled by ChangeSizeX.
				column.Width = ChangeSizeX(width);
				column.Alignment = alignment;
				column.HeaderText = text;
				m_DataGridTableStyle.GridColumnStyles.Add(column);
			}
			catch(Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected void SetColumn(string text, int width, bool readOnly, HorizontalAlignment alignment)
		{
			// 列名
			// 文字列
			string columnName = m_DataTable.Columns.Count.ToString();
			SetColumn(text, width, readOnly, alignment, columnName, null);
		}

		protected void SetColumn(string text, int width, bool readOnly)
		{
			SetColumn(text, width, readOnly, HorizontalAlignment.Left);
		}

		private int ChangeSizeX(int x)
		{
			// 行挿入の時の対応
			if(x == -1) return x;

			// The value is scaled by DpiX/96 and truncated; for example, 50 at 120 DPI gives 62.5,
			// which becomes 62, and 50 at 192 DPI gives 100. A value of -1 has already been
			// returned unchanged above.
			if(m_DpiX != 96f)
				x = (int)((float)x * m_DpiX / 96f);
			
			return x;
		}

		private int ChangeSizeY(int y)
		{
			// 行挿入の時の対応
			if(y == -1) return y;

			// Scaled like ChangeSizeX but by DpiY; for example, 20 at 144 DPI gives 30.
			if(m_DpiY != 96f)
				y = (int)((float)y * m_DpiY / 96f);
			
			return y;
		}

		/// <summary>
		/// システムにセットされているDPIの取得
		/// </summary>
		private void SetSystemFontDPI()
		{
			Bitmap bm = null;
			if(bm == null)
				bm = new Bitmap(10, 10);
			
			// The DPI is read from a Graphics created on a small throwaway bitmap, and both are
			// disposed right after the read.
			Graphics g = Graphics.FromImage(bm);
			m_DpiX = g.DpiX;
			m_DpiY = g.DpiY;
			g.Dispose();
			bm.Dispose();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// デザイナで生成されたコード
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDataGrid));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid_Paint);
			this.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
