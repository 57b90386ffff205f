/*
 * A combo box whose list is a set of added strings followed by an input history stored in the
 * registry through RegistryMgr. ReadStackValues sets the history key and loads up to StackMax
 * values. PushStackValue moves a value to the front, removes its older copy, trims to StackMax and
 * rewrites the values; it is ignored until a key has been read. RebuildItems recreates the whole
 * list after each change. CheckInput, run on Validating, accepts the text or reverts it to
 * m_LastText, which selection and SetAcceptedText also update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 入力履歴(スタック)を持つコンボボックスの基本クラス。
	/// 履歴はレジストリの App.Stack\キー(JobDepend のときは現在のジョブのキー\App.Stack\キー)に
	/// 新しい順に最大 StackMax 件、値 Stack0, Stack1, … として記録する。
	/// 一覧は「追加文字列(SetAddString)」の後に履歴を並べる。
	/// </summary>
	public class BaseComboBox : ComboBox
	{
		/// <summary>履歴の最大件数</summary>
		public const int StackMax = 10;

		private const string StackRoot = "App.Stack";

		private bool m_ReadOnly = false;
		private bool m_JobDepend = false;
		private bool m_Null = false;
		private string m_StackKey = null;
		private readonly List<string> m_AddStrings = new List<string>();
		private readonly List<string> m_Stack = new List<string>();
		/// <summary>
		/// The last accepted text, which CheckInput restores when it rejects the input.
		/// </summary>
		private string m_LastText = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public BaseComboBox(IContainer container)
		{
			// When a container is given, the combo box is disposed along with it.
			if (container != null)
			{
				container.Add(this);
			}
		}

		#region プロパティ
		/// <summary>読み取り専用(文字の入力と一覧の選択をさせない)</summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_ReadOnly; }
			set
			{
				m_ReadOnly = value;
				// Only the back color changes here; input is blocked by the key and drop-down
				// handlers.
				base.BackColor = value ? SystemColors.Control : SystemColors.Window;
			}
		}

		/// <summary>コンボボックスの形式(DropDownStyle と同じ)</summary>
		public ComboBoxStyle DropDownStyleEx
		{
			get { return DropDownStyle; }
			set { DropDownStyle = value; }
		}

		/// <summary>履歴を現在のジョブごとに記録するか</summary>
		[DefaultValue(false)]
		public bool JobDepend
		{
			get { return m_JobDepend; }
			set { m_JobDepend = value; }
		}

		/// <summary>空の入力を許すか</summary>
		[DefaultValue(false)]
		public bool Null
		{
			get { return m_Null; }
			set { m_Null = value; }
		}

		/// <summary>一覧の先頭に並べる追加文字列の数</summary>
		protected int AddStringCount
		{
			get { return m_AddStrings.Count; }
		}
		#endregion

		#region 履歴
		/// <summary>
		/// 最新の履歴を選択する(履歴がなければ何もしない)
		/// </summary>
		public void SelectFirstStackItem()
		{
			if (m_Stack.Count > 0)
			{
				// History entries follow the added strings, so the newest one sits at index
				// AddStringCount; with two added strings that is index 2.
				SelectedIndex = m_AddStrings.Count;
			}
		}

		/// <summary>
		/// 一覧の先頭に並べる文字列を設定する
		/// </summary>
		protected void SetAddStrings(IEnumerable<string> items)
		{
			m_AddStrings.Clear();
			m_AddStrings.AddRange(items);
			RebuildItems();
		}

		/// <summary>
		/// 履歴をレジストリから読み、一覧を作り直す
		/// </summary>
		/// <param name="key">履歴のキー</param>
		/// <returns>履歴があるか</returns>
		protected bool ReadStackValues(string key)
		{
			m_StackKey = key;
			m_Stack.Clear();
			string section = StackSection;
			// Reads Stack0, Stack1 and so on, stopping at the first missing or empty value, so any
			// value after a gap is not loaded.
			for (int i = 0; i < StackMax; i++)
			{
				string value = (string)RegistryMgr.GetValue(section, "Stack" + i, string.Empty);
				if (string.IsNullOrEmpty(value)) { break; }
				m_Stack.Add(value);
			}
			RebuildItems();
			return m_Stack.Count > 0;
		}

		/// <summary>
		/// 値を履歴の先頭に入れてレジストリに書く(同じ値は前の位置から除く、空は記録しない)
		/// </summary>
		/// <param name="value">記録する値(記録用の文字列)</param>
		protected void PushStackValue(string value)
		{
			// Before ReadStackValues has set a key, or for an empty value, nothing is stored.
			if (m_StackKey == null || string.IsNullOrEmpty(value)) { return; }
			// The current text is saved and put back after RebuildItems so that rebuilding the
			// list leaves the text as it was.
			string text = Text;
			// Remove drops the existing copy before the insert. For example, history A, B, C with
			// B pushed becomes B, A, C.
			m_Stack.Remove(value);
			m_Stack.Insert(0, value);
			if (m_Stack.Count > StackMax)
			{
				// Keeps only the StackMax newest values; the oldest value falls off the end.
				m_Stack.RemoveRange(StackMax, m_Stack.Count - StackMax);
			}
			string section = StackSection;
			// Writes Stack0 onwards in the new order, newest first.
			for (int i = 0; i < m_Stack.Count; i++)
			{
				RegistryMgr.SetValue(section, "Stack" + i, m_Stack[i]);
			}
			RebuildItems();
			Text = text;
		}

		/// <summary>
		/// 履歴の値を一覧に表示する文字列に変える
		/// </summary>
		protected virtual string StackValueToText(string value)
		{
			return value;
		}

		/// <summary>
		/// 一覧を追加文字列と履歴から作り直す
		/// </summary>
		protected void RebuildItems()
		{
			BeginUpdate();
			Items.Clear();
			foreach (string s in m_AddStrings)
			{
				Items.Add(s);
			}
			foreach (string s in m_Stack)
			{
				// History values pass through StackValueToText, while added strings are shown
				// exactly as given.
				Items.Add(StackValueToText(s));
			}
			EndUpdate();
		}

		/// <summary>
		/// 履歴を記録するレジストリのキー
		/// </summary>
		private string StackSection
		{
			get
			{
				string root = StackRoot;
				if (m_JobDepend)
				{
					// With JobDepend and a current job key, the history is nested under that job;
					// for job key J1 and key Dist the section is J1\App.Stack\Dist. With no
					// current job, the shared root is used.
					string job = (string)RegistryMgr.GetValue("Project", "CurrentJobKey", string.Empty);
					if (job.Length > 0)
					{
						root = job + "\\" + StackRoot;
					}
				}
				return root + "\\" + m_StackKey;
			}
		}
		#endregion

		#region 入力の確定
		/// <summary>
		/// 入力を確かめる。受け付けるなら確定して true、受け付けないなら直前に確定した値へ戻して false を返す。
		/// </summary>
		internal bool CheckInput()
		{
			// Empty text is accepted when Null is set or when nothing has been accepted yet.
			// Non-empty text is accepted only if IsValidText returns true.
			if (Text.Length == 0 ? m_Null || m_LastText.Length == 0 : IsValidText(Text))
			{
				// Only non-empty text is normalized, and the normalized form becomes the accepted
				// value.
				if (Text.Length > 0) { Text = NormalizeText(Text); }
				m_LastText = Text;
				return true;
			}
			Text = m_LastText;
			return false;
		}

		/// <summary>
		/// 空でない入力を受け付けるか
		/// </summary>
		protected virtual bool IsValidText(string text)
		{
			return true;
		}

		/// <summary>
		/// 受け付けた入力を表示の形に整える
		/// </summary>
		protected virtual string NormalizeText(string text)
		{
			return text;
		}

		/// <summary>
		/// 値をプログラムから設定したときは、それを確定した値とする
		/// </summary>
		protected void SetAcceptedText(string text)
		{
			Text = text;
			m_LastText = text;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedIndex >= 0)
			{
				// Picking an item counts as accepted input, so a later rejection reverts to the
				// picked text.
				m_LastText = Convert.ToString(Items[SelectedIndex]);
			}
			base.OnSelectedIndexChanged(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			// The result is not used and e.Cancel is left as it is, so focus still moves on;
			// rejected text has already been reverted by CheckInput.
			CheckInput();
			base.OnValidating(e);
		}
		#endregion

		#region 読み取り専用
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (m_ReadOnly)
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Blocks the editing and list-moving keys. SuppressKeyPress also stops the matching
			// KeyPress.
			if (m_ReadOnly && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.Up
				|| e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown))
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			if (m_ReadOnly)
			{
				// Closing is posted with BeginInvoke so that it runs after the current drop-down
				// handling has finished.
				BeginInvoke(new MethodInvoker(delegate { DroppedDown = false; }));
			}
		}
		#endregion
	}
}
