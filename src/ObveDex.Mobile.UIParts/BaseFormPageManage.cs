/*
 * Runs a sequence of forms as pages inside one outer form, the root. Add turns each page into a
 * hidden, borderless, fill-docked child of the root. Navigate keeps a history list in the root,
 * and its last entry is the page on show; the root's title and menu mirror that page. Pages step
 * forward in Add order with PageCloseOK and back through the history with PageClose. The root
 * closes with OK after the last page, or with Cancel when a start page replaced its own screen and
 * the history empties. The hooks run in a fixed order: OnPageLoad before a page is shown,
 * OnActivated after, and OnDeactivate then OnClosed when it goes. A start page chosen before the
 * handle exists is held until OnLoad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// ページ管理フォーム。Add した画面(ページ)を自分の中に順に表示する。
	/// ページの CloseOK で次のページへ、Close で前のページへ移り、最後のページの CloseOK、
	/// CloseAll で全体を閉じて、その結果がダイアログの結果になる。
	/// ページ自身もページ管理フォームで、ダイアログとして単独で表示(ShowFlag)することもできる。
	/// </summary>
	public class BaseFormPageManage : BaseForm
	{
		/// <summary>
		/// 上部のパネル
		/// </summary>
		protected Panel panel_Top;

		/// <summary>
		/// 下部のパネル
		/// </summary>
		protected Panel panel_Bottom;

		/// <summary>
		/// Add sets this to the root, never to an intermediate page, so pages added through a page
		/// still belong to the root. Null means the form is standalone.
		/// </summary>
		private BaseFormPageManage m_Manager;                                      // ページとして表示している管理フォーム
		/// <summary>
		/// Filled only on the root; the order of this list decides which page PageCloseOK moves to
		/// next.
		/// </summary>
		private readonly List<BaseFormPageManage> m_Pages = new List<BaseFormPageManage>();   // Add したページ
		/// <summary>
		/// Kept only on the root. The last entry is the visible page, and an empty list means the
		/// root's own screen is showing.
		/// </summary>
		private readonly List<BaseFormPageManage> m_History = new List<BaseFormPageManage>(); // 表示中のページの履歴
		/// <summary>
		/// When true, emptying the history closes the root with Cancel, and the root's own
		/// OnPageLoad and OnClosed are skipped.
		/// </summary>
		private bool m_HasStartPage;                                               // 開始ページで自分の画面を置き換えたか
		/// <summary>
		/// Captured in Add before Dock = Fill resizes the page, so MoveToTheStartPage can still
		/// enlarge the root to the page's designed size.
		/// </summary>
		private Size m_PageSize;                                                   // ページとして Add する前の大きさ
		/// <summary>
		/// Set only when MoveToTheStartPage runs before the root has a handle; OnLoad consumes and
		/// clears it.
		/// </summary>
		private BaseFormPageManage m_StartPage;                                    // 表示前に指定された開始ページ
		/// <summary>
		/// Saved on the first navigation away from the root's own screen, and restored when the
		/// history empties again.
		/// </summary>
		private string m_OwnText;                                                  // ページを表示する前の自分の表題

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BaseFormPageManage()
		{
			this.panel_Top = new Panel();
			this.panel_Bottom = new Panel();
			this.SuspendLayout();
			// The two panels take 250 + 150 = 400 of the 480 client pixels. Only the bottom panel
			// is anchored top and bottom, so it alone grows with the form's height.
			this.ClientSize = new Size(640, 480);

			this.panel_Top.Name = "panel_Top";
			this.panel_Top.Location = new Point(0, 0);
			this.panel_Top.Size = new Size(640, 250);
			this.panel_Top.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.panel_Bottom.Name = "panel_Bottom";
			this.panel_Bottom.Location = new Point(0, 250);
			this.panel_Bottom.Size = new Size(640, 150);
			this.panel_Bottom.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Controls.Add(this.panel_Bottom);
			this.Controls.Add(this.panel_Top);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// ダイアログとして単独で表示されているか(false はページとして表示されている)
		/// </summary>
		public bool ShowFlag
		{
			get { return m_Manager == null; }
		}

		/// <summary>
		/// 管理フォームでのこのページの番号(Add した順、0 から)
		/// </summary>
		public int Page
		{
			// Returns -1 for a form that was never added, including the root itself.
			get { return Root.m_Pages.IndexOf(this); }
		}

		/// <summary>
		/// 下部のパネルを表示するか
		/// </summary>
		public bool PanelBottom
		{
			get { return this.panel_Bottom.Visible; }
			set { this.panel_Bottom.Visible = value; }
		}

		// ページを表示している一番外の管理フォーム
		private BaseFormPageManage Root
		{
			// Follows m_Manager up until it reaches a form that has no manager.
			get { return (m_Manager == null) ? this : m_Manager.Root; }
		}

		// 表示中のページ(なければ null)
		private BaseFormPageManage Current
		{
			get { return (m_History.Count == 0) ? null : m_History[m_History.Count - 1]; }
		}

		/// <summary>
		/// ページを加える
		/// </summary>
		/// <param name="page">ページ</param>
		public void Add(BaseFormPageManage page)
		{
			BaseFormPageManage root = Root;
			page.m_Manager = root;
			page.m_PageSize = page.Size;
			// A Form must stop being top-level before it can be placed in another control's
			// Controls collection; WinForms rejects a top-level control there.
			page.TopLevel = false;
			page.FormBorderStyle = FormBorderStyle.None;
			// The page stays hidden until Navigate or ShowCurrent makes it visible.
			page.Visible = false;
			page.Dock = DockStyle.Fill;
			root.m_Pages.Add(page);
			root.Controls.Add(page);
		}

		/// <summary>
		/// 開始ページを表示する
		/// </summary>
		/// <param name="page">ページの番号</param>
		public void MoveToTheStartPage(int page)
		{
			MoveToTheStartPage(Root.m_Pages[page]);
		}

		/// <summary>
		/// 開始ページを表示する
		/// </summary>
		/// <param name="page">ページ</param>
		public void MoveToTheStartPage(BaseFormPageManage page)
		{
			BaseFormPageManage root = Root;
			root.m_HasStartPage = true;
			Size size = page.m_PageSize;
			// Each dimension can only grow. For example, a 640x480 root and a page that was
			// 700x400 give 700x480.
			root.ClientSize = new Size(Math.Max(root.ClientSize.Width, size.Width), Math.Max(root.ClientSize.Height, size.Height));
			// 表示前(コンストラクタ)なら、表示するときに開始ページを読み込む
			if (root.IsHandleCreated)
			{
				root.Navigate(page, true);
			}
			else
			{
				root.m_StartPage = page;
			}
		}

		/// <summary>
		/// ページへ移る
		/// </summary>
		/// <param name="page">ページ</param>
		public void MoveToThePage(BaseFormPageManage page)
		{
			Root.Navigate(page, true);
		}

		/// <summary>
		/// ページへ移る
		/// </summary>
		/// <param name="page">ページの番号</param>
		public void MoveToThePage(int page)
		{
			// Defaults to reloading, so OnPageLoad runs again. Passing false to the two-argument
			// form instead keeps what was typed.
			MoveToThePage(page, true);
		}

		/// <summary>
		/// ページへ移る
		/// </summary>
		/// <param name="page">ページの番号</param>
		/// <param name="mode">true はページを読み込み直す(OnPageLoad)、false は入力をそのまま表示する</param>
		public void MoveToThePage(int page, bool mode)
		{
			BaseFormPageManage root = Root;
			root.Navigate(root.m_Pages[page], mode);
		}

		/// <summary>
		/// 閉じる。ページでは前のページへ戻り、最初のページでは全体を Cancel で閉じる
		/// </summary>
		public new void Close()
		{
			// The new modifier hides Form.Close only for calls made through this type; a call
			// through a Form reference still reaches Form.Close.
			PageClose();
		}

		/// <summary>
		/// 全体を閉じる
		/// </summary>
		/// <param name="mode">true は OK、false は Cancel で閉じる</param>
		public void CloseAll(bool mode)
		{
			PageCloseAll(mode);
		}

		/// <summary>
		/// ページが表示される前に呼ばれる
		/// </summary>
		protected virtual void OnPageLoad()
		{
		}

		/// <summary>
		/// 画面が表示された(アクティブになった)ときに呼ばれる
		/// </summary>
		protected virtual void OnActivated()
		{
		}

		/// <summary>
		/// 画面が他のページに替わる(非アクティブになる)ときに呼ばれる
		/// </summary>
		protected virtual void OnDeactivate()
		{
		}

		/// <summary>
		/// 画面が閉じたときに呼ばれる
		/// </summary>
		protected virtual void OnClosed()
		{
		}

		/// <summary>
		/// 画面が描画されるときに呼ばれる
		/// </summary>
		protected virtual void OnPaint()
		{
		}

		internal override void PageCloseOK()
		{
			if (m_Manager == null)
			{
				base.PageCloseOK();
				return;
			}
			BaseFormPageManage root = Root;
			// The next page comes from Add order, not from the history. With pages A, B and C, OK
			// on B shows C, and OK on C closes the root with OK.
			int next = root.m_Pages.IndexOf(this) + 1;
			if (next < root.m_Pages.Count)
			{
				root.Navigate(root.m_Pages[next], true);
			}
			else
			{
				root.CloseWithResult(DialogResult.OK);
			}
		}

		internal override void PageClose()
		{
			if (m_Manager == null)
			{
				base.PageClose();
				return;
			}
			BaseFormPageManage root = Root;
			// The page is removed before its hooks run, so Current already points at the previous
			// page when ShowCurrent is called.
			root.m_History.Remove(this);
			this.OnDeactivate();
			this.Visible = false;
			this.OnClosed();
			if (root.m_History.Count == 0 && root.m_HasStartPage)
			{
				root.CloseWithResult(DialogResult.Cancel);
			}
			else
			{
				// The previous page is shown with load = false, so its inputs stay as they were.
				// If no start page was used and the history is now empty, this brings back the
				// root's own screen.
				root.ShowCurrent(false);
			}
		}

		internal override void PageCloseAll(bool mode)
		{
			Root.CloseWithResult(mode ? DialogResult.OK : DialogResult.Cancel);
		}

		// ページへ移る。履歴にあるページへは戻り、ないページは履歴に加える
		private void Navigate(BaseFormPageManage page, bool load)
		{
			BaseFormPageManage current = Current;
			if (current == null)
			{
				// The title is saved only when leaving the root's own screen, before any page's
				// title replaces it.
				m_OwnText = this.Text;
			}
			else if (current != page)
			{
				current.OnDeactivate();
				current.Visible = false;
			}
			int index = m_History.IndexOf(page);
			if (index >= 0)
			{
				// Going to a page already in the history cuts off every later entry. History A, B,
				// C with a move to A leaves just A; B and C stay hidden but get no OnClosed here.
				m_History.RemoveRange(index + 1, m_History.Count - index - 1);
			}
			else
			{
				m_History.Add(page);
			}
			ShowCurrent(load);
		}

		// 履歴の最後のページ(なければ自分の画面)を表示する
		private void ShowCurrent(bool load)
		{
			BaseFormPageManage page = Current;
			if (page == null)
			{
				this.Text = m_OwnText;
				// With no page left, the root restores its own title and the menu from its own
				// VisibleMenu.
				this.Menu = VisibleMenu();
				this.OnActivated();
				return;
			}
			if (load)
			{
				// OnPageLoad runs before the page becomes visible, so the page can fill its
				// controls before they are seen.
				page.OnPageLoad();
			}
			page.Visible = true;
			// All pages and both panels share the root's Controls collection, so the page is
			// brought to the front to cover them.
			page.BringToFront();
			this.Text = page.Text;
			this.Menu = page.VisibleMenu();
			page.OnActivated();
		}

		// 表示中の画面(ページがなければ自分)
		private BaseFormPageManage Shown
		{
			get { return Current ?? this; }
		}

		/// <summary>
		/// 表示中の画面の OnActivated を呼ぶ
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Only the standalone root forwards activation, to whichever screen Shown returns;
			// pages receive their hooks through the root's navigation.
			if (ShowFlag)
			{
				Shown.OnActivated();
			}
		}

		/// <summary>
		/// 表示中の画面の OnDeactivate を呼ぶ
		/// </summary>
		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (ShowFlag)
			{
				Shown.OnDeactivate();
			}
		}

		/// <summary>
		/// 表示中のページと自分の画面の OnClosed を呼ぶ
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (ShowFlag)
			{
				// Pages still in the history get OnClosed newest first, and then the list is
				// cleared.
				for (int i = m_History.Count - 1; i >= 0; i--)
				{
					m_History[i].OnClosed();
				}
				m_History.Clear();
				// When a start page replaced the root's own screen, the root's OnClosed is not
				// called.
				if (!m_HasStartPage)
				{
					OnClosed();
				}
			}
		}

		/// <summary>
		/// ダイアログとして単独で表示されたとき OnPageLoad を呼ぶ
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// The root's own OnPageLoad runs before base.OnLoad raises the Load event, and only
			// when no start page will replace its screen.
			if (ShowFlag && !m_HasStartPage)
			{
				OnPageLoad();
			}
			base.OnLoad(e);
			if (m_StartPage != null)
			{
				// The field is cleared before Navigate, so the deferred start page is loaded only
				// once.
				BaseFormPageManage page = m_StartPage;
				m_StartPage = null;
				Navigate(page, true);
			}
		}

		/// <summary>
		/// OnPaint を呼ぶ
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The parameterless hook runs after the base painting is finished.
			OnPaint();
		}
	}
}
