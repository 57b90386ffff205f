/*
 * Lets the user edit form-control targets for the composed points of the selected road. The
 * SectionPoint list from GetComposedPoints is fixed when the form is built and shared by all
 * modes. FillList rebuilds the view from that list and the database. Changes go through AddTarget,
 * RemoveTargets and DeleteTarget, which write FormCtrlTarget and FormCtrlTargetPnt rows and the
 * point's Controled flag. Scene and wide-area modes apply checkbox changes only on OK, while user
 * mode writes at once on Add and Delete.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.AppCmn.DataEdit
{
	/// <summary>
	/// フォームコントロールのターゲット配置位置の登録画面（FormCtrlTarget / FormCtrlTargetPnt）。
	/// シーン側登録：横断の構成点ごとにチェックしてターゲットにする（OK で記録）。
	/// ユーザー登録：同じ横断の二つの構成点を選び、その間のターゲットを[追加]する（[削除]で消す）。
	/// 広域ソフトキー登録：構成点コードをチェックし、路線の全横断のそのコードの構成点をターゲットにする（OK で記録）。
	/// </summary>
	public class FormCtrlTargetForm : BaseForm
	{
		/// <summary>登録の方式</summary>
		public enum TargetMode
		{
			/// <summary>シーン側登録</summary>
			Control,
			/// <summary>ユーザー登録</summary>
			User,
			/// <summary>広域ソフトキー登録</summary>
			Regio
		}

		/// <summary>横断の構成点</summary>
		public class SectionPoint
		{
			/// <summary>横断</summary>
			public DbXSection Section;

			/// <summary>構成点</summary>
			public DbComposedPnt Point;

			/// <summary>表示名（測点 構成点コード）</summary>
			public override string ToString()
			{
				// A section without a name shows its formatted cumulative distance instead.
				return (Section.XSectionName ?? AppResources.ToString(Section.CumulativeDist)) + " " + Point.CPCode;
			}
		}

		private readonly DataCenter m_Dc;
		private readonly TargetMode m_Mode;
		private readonly List<SectionPoint> m_Points;
		/// <summary>
		/// Wide-area mode records each code's initial checked state here. On OK, only codes whose
		/// checkbox differs from it are touched.
		/// </summary>
		private readonly Dictionary<string, bool> m_CodeChecked = new Dictionary<string, bool>();    // 表示したときのコードのチェック

		internal ListView listView;
		internal ComboBox comboBox_Point1;
		internal ComboBox comboBox_Point2;
		internal Button button_Add;
		internal Button button_Delete;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		/// <param name="mode">登録の方式</param>
		/// <param name="points">路線の横断の構成点</param>
		public FormCtrlTargetForm(DataCenter dc, TargetMode mode, List<SectionPoint> points)
		{
			m_Dc = dc;
			m_Mode = mode;
			m_Points = points;
			InitializeComponent();
			// FillList uses the list view that InitializeComponent creates, so it must run second.
			FillList();
		}

		/// <summary>
		/// 選択中の路線の全横断の構成点（横断の測点順）
		/// </summary>
		public static List<SectionPoint> GetComposedPoints(DataCenter dc)
		{
			List<SectionPoint> list = new List<SectionPoint>();
			int xSectionsID = XSectionInputForm.GetXSectionsID(dc, false);
			if (xSectionsID == 0)
			{
				return list;
			}
			List<DbXSection> sections = DbXSection.GetXSectionListFromDB(dc.DBConnection, xSectionsID) ?? new List<DbXSection>();
			// Sorting by cumulative distance groups the points by section. Within a section, build
			// forms and points keep the order the database returns.
			sections.Sort((a, b) => ((double)a.CumulativeDist).CompareTo(b.CumulativeDist));
			foreach (DbXSection section in sections)
			{
				foreach (DbBuildForm bf in DbBuildForm.GetBuildFormListFromDB(dc.DBConnection, section.XSectionID) ?? new List<DbBuildForm>())
				{
					foreach (DbComposedPnt cp in DbComposedPnt.GetComposedPntListFromDB(dc.DBConnection, bf.BuildFormID) ?? new List<DbComposedPnt>())
					{
						SectionPoint sectionPoint = new SectionPoint();
						sectionPoint.Section = section;
						sectionPoint.Point = cp;
						list.Add(sectionPoint);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The combo boxes and the Add and Delete buttons are created only in user mode, so those
		/// fields stay null in the other modes. The list view is brought to the front after the top
		/// panel is added, so its Fill docking takes only the space below the panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Text = m_Mode == TargetMode.Control ? "Form control targets: scene" : m_Mode == TargetMode.User ? "Form control targets: user" : "Form control targets: wide-area soft keys";
			this.ClientSize = new Size(480, 400);

			this.listView = new ListView();
			this.listView.Name = "listView";
			this.listView.Dock = DockStyle.Fill;
			this.listView.View = View.Details;
			this.listView.FullRowSelect = true;
			this.listView.CheckBoxes = m_Mode != TargetMode.User;
			this.listView.Columns.Add(m_Mode == TargetMode.Regio ? "Code" : "Target", 300);
			this.Controls.Add(this.listView);

			if (m_Mode == TargetMode.User)
			{
				Panel top = new Panel();
				top.Dock = DockStyle.Top;
				top.Height = 36;
				this.comboBox_Point1 = new ComboBox();
				this.comboBox_Point1.Name = "comboBox_Point1";
				this.comboBox_Point1.DropDownStyle = ComboBoxStyle.DropDownList;
				this.comboBox_Point1.Location = new Point(4, 6);
				this.comboBox_Point1.Size = new Size(150, 24);
				this.comboBox_Point2 = new ComboBox();
				this.comboBox_Point2.Name = "comboBox_Point2";
				this.comboBox_Point2.DropDownStyle = ComboBoxStyle.DropDownList;
				this.comboBox_Point2.Location = new Point(160, 6);
				this.comboBox_Point2.Size = new Size(150, 24);
				this.comboBox_Point1.Items.AddRange(m_Points.ToArray());
				this.comboBox_Point2.Items.AddRange(m_Points.ToArray());
				this.button_Add = new Button();
				this.button_Add.Name = "button_Add";
				this.button_Add.Text = "Add";
				this.button_Add.Location = new Point(316, 4);
				this.button_Add.Size = new Size(76, 26);
				this.button_Delete = new Button();
				this.button_Delete.Name = "button_Delete";
				this.button_Delete.Text = "Delete";
				this.button_Delete.Location = new Point(396, 4);
				this.button_Delete.Size = new Size(76, 26);
				this.button_Add.Click += new EventHandler(this.button_Add_Click);
				this.button_Delete.Click += new EventHandler(this.button_Delete_Click);
				top.Controls.AddRange(new Control[] { this.comboBox_Point1, this.comboBox_Point2, this.button_Add, this.button_Delete });
				this.Controls.Add(top);
			}
			this.listView.BringToFront();
			this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
			this.ResumeLayout(false);
		}

		private void FillList()
		{
			this.listView.Items.Clear();
			if (m_Mode == TargetMode.Control)
			{
				foreach (SectionPoint point in m_Points)
				{
					ListViewItem item = new ListViewItem(point.ToString());
					item.Tag = point;
					// The checkbox starts from the point's Controled flag. On OK, SetControled
					// compares the new state against that same flag.
					item.Checked = point.Point.Controled;
					this.listView.Items.Add(item);
				}
			}
			else if (m_Mode == TargetMode.Regio)
			{
				foreach (string code in Codes())
				{
					// A code starts checked only if every point with that code is already
					// controlled. For example, three points coded A, two of them controlled, show
					// A unchecked. Checking A and pressing OK then adds a target only to the third
					// point.
					m_CodeChecked[code] = m_Points.FindAll(p => p.Point.CPCode == code).TrueForAll(p => p.Point.Controled);
					ListViewItem item = new ListViewItem(code);
					item.Tag = code;
					item.Checked = m_CodeChecked[code];
					this.listView.Items.Add(item);
				}
			}
			else
			{
				foreach (DbFormCtrlTarget target in UserTargets())
				{
					SectionPoint p1 = m_Points.Find(p => p.Point.ComposedPntID == target.ComposedPntID1);
					SectionPoint p2 = m_Points.Find(p => p.Point.ComposedPntID == target.ComposedPntID2);
					ListViewItem item = new ListViewItem(p1 + " - " + (p2 == null ? string.Empty : p2.Point.CPCode));
					item.Tag = target;
					this.listView.Items.Add(item);
				}
			}
		}

		// 構成点コード（重複なし、出現順）
		private List<string> Codes()
		{
			List<string> codes = new List<string>();
			foreach (SectionPoint point in m_Points)
			{
				// Null or empty codes are skipped, so points without a code cannot be chosen in
				// wide-area mode.
				if (!string.IsNullOrEmpty(point.Point.CPCode) && !codes.Contains(point.Point.CPCode))
				{
					codes.Add(point.Point.CPCode);
				}
			}
			return codes;
		}

		// 二つの構成点の間のターゲット
		private List<DbFormCtrlTarget> UserTargets()
		{
			List<DbFormCtrlTarget> list = new List<DbFormCtrlTarget>();
			foreach (SectionPoint point in m_Points)
			{
				foreach (DbFormCtrlTarget target in DbFormCtrlTarget.GetFormCtrlTargetListFromDB(m_Dc.DBConnection, point.Point.BuildFormID))
				{
					// Targets whose two ends are equal are single-point targets from scene or
					// wide-area mode and are left out here. A target is found only through a
					// listed point that is its first end.
					if (target.ComposedPntID1 == point.Point.ComposedPntID && target.ComposedPntID2 != target.ComposedPntID1)
					{
						list.Add(target);
					}
				}
			}
			return list;
		}

		// 構成点（二つなら間）のターゲットを登録する
		private void AddTarget(DbComposedPnt cp1, DbComposedPnt cp2)
		{
			DBConnection conn = m_Dc.DBConnection;
			DbFormCtrlTarget ct = new DbFormCtrlTarget();
			ct.ComposedPntID1 = cp1.ComposedPntID;
			ct.ComposedPntID2 = cp2.ComposedPntID;
			ct.XSectionsID = XSectionInputForm.GetXSectionsID(m_Dc);
			ct.AddToDB(conn);
			// A single-point target gets one target-point row and a two-point target gets one per
			// point. Only the single-point case sets Controled, so user targets leave the flags as
			// they are.
			foreach (DbComposedPnt cp in cp1 == cp2 ? new[] { cp1 } : new[] { cp1, cp2 })
			{
				DbFormCtrlTargetPnt ctpnt = new DbFormCtrlTargetPnt();
				ctpnt.BuildFormID = cp.BuildFormID;
				ctpnt.ComposedPntID = cp.ComposedPntID;
				ctpnt.FormCtrlTargetID = ct.FormCtrlTargetID;
				ctpnt.AddToDB(conn);
			}
			if (cp1 == cp2)
			{
				cp1.Controled = true;
				cp1.UpdateToDB(conn);
			}
		}

		// 構成点のターゲット（その点を使うもの全て）を消す
		private void RemoveTargets(DbComposedPnt cp)
		{
			DBConnection conn = m_Dc.DBConnection;
			// Every target that uses the point at either end is removed, two-point user targets
			// included, and then Controled is cleared.
			foreach (DbFormCtrlTarget target in DbFormCtrlTarget.GetFormCtrlTargetListFromDB(conn, cp.BuildFormID))
			{
				if (target.ComposedPntID1 == cp.ComposedPntID || target.ComposedPntID2 == cp.ComposedPntID)
				{
					DeleteTarget(target);
				}
			}
			cp.Controled = false;
			cp.UpdateToDB(conn);
		}

		// ターゲットとその構成点の行を消す
		private void DeleteTarget(DbFormCtrlTarget target)
		{
			DBConnection conn = m_Dc.DBConnection;
			// Target-point rows are searched through the build forms of all listed points. Each
			// row is deleted only if it belongs to this target and to a listed point. The target
			// row itself is deleted last.
			foreach (SectionPoint point in m_Points)
			{
				foreach (DbFormCtrlTargetPnt pnt in DbFormCtrlTargetPnt.GetFormCtrlTargetPntListBuildFormIDFromDB(conn, point.Point.BuildFormID))
				{
					if (pnt.FormCtrlTargetID == target.FormCtrlTargetID && pnt.ComposedPntID == point.Point.ComposedPntID)
					{
						pnt.DeleteFromDB(conn);
					}
				}
			}
			target.DeleteFromDB(conn);
		}

		// 構成点を一点のターゲットにする、または外す（変わる点だけ）
		private void SetControled(DbComposedPnt cp, bool control)
		{
			// Only a change from the stored flag writes anything, and a point whose flag already
			// matches is left alone.
			if (control && !cp.Controled)
			{
				AddTarget(cp, cp);
			}
			else if (!control && cp.Controled)
			{
				RemoveTargets(cp);
			}
		}

		private void button_Add_Click(object sender, EventArgs e)
		{
			try
			{
				SectionPoint p1 = comboBox_Point1.SelectedItem as SectionPoint;
				SectionPoint p2 = comboBox_Point2.SelectedItem as SectionPoint;
				// Both points must be chosen, must be different entries, and must belong to the
				// same section.
				if (p1 == null || p2 == null || p1 == p2 || p1.Section.XSectionID != p2.Section.XSectionID)
				{
					MesBox.Show(Resources.CommonMessage_CheckInputData, MessageBoxIcon.Warning);
					return;
				}
				AddTarget(p1.Point, p2.Point);
				FillList();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void button_Delete_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (ListViewItem item in this.listView.SelectedItems)
				{
					// Only the target rows and their point rows are removed. The composed points
					// and their Controled flags stay as they are.
					DeleteTarget((DbFormCtrlTarget)item.Tag);
				}
				FillList();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (ListViewItem item in this.listView.Items)
				{
					if (m_Mode == TargetMode.Control)
					{
						// Scene mode passes every item's checkbox through, and SetControled skips
						// points whose flag already matches.
						SetControled(((SectionPoint)item.Tag).Point, item.Checked);
					}
					else if (m_Mode == TargetMode.Regio && item.Checked != m_CodeChecked[(string)item.Tag])
					{
						// All points sharing the checked code are switched together, each only if
						// its own flag differs.
						foreach (SectionPoint point in m_Points.FindAll(p => p.Point.CPCode == (string)item.Tag))
						{
							SetControled(point.Point, item.Checked);
						}
					}
				}
				// The form closes only after every item has been applied. If an exception occurs,
				// the error is shown and the form stays open.
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
