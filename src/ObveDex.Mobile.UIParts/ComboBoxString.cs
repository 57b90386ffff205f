/*
 * A combo box for free text with an input history. It can limit keystrokes to the range up to '~'
 * and check on confirmation through an optional predicate and a length limit. The history is
 * stored and shown as the text itself. SetComboBoxItems selects a point chosen elsewhere,
 * searching only the items after the fixed leading strings and inserting the name there when it is
 * missing. CoordID and UseSIP_NTKeyPad are only stored here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 文字列(点名・コード・メモなど)の入力履歴付きコンボボックス
	/// </summary>
	public class ComboBoxString : BaseComboBox
	{
		/// <summary>点名の履歴のキー(ReadStack_PointName)</summary>
		private const string PointNameStackKey = "PointName";

		/// <summary>
		/// OnKeyPress reads this; only StringType.Normal limits which characters can be typed.
		/// </summary>
		private StringType m_TwoByte = StringType.TwoByte;
		private ComboBoxStringType m_Type = ComboBoxStringType.Normal;
		private bool m_CheckData = true;
		private bool m_UseSIP_NTKeyPad = false;
		private int m_CoordID = 0;
		/// <summary>
		/// When set, this predicate is checked before CheckData, so it runs even when the length
		/// check is off.
		/// </summary>
		private Predicate<string> m_CheckText = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">破棄を任せるコンテナ</param>
		public ComboBoxString(IContainer container)
			: base(container)
		{
		}

		#region プロパティ
		/// <summary>受け付ける文字の種類(Normal は半角だけ)</summary>
		[DefaultValue(StringType.TwoByte)]
		public StringType TwoByte
		{
			get { return m_TwoByte; }
			set { m_TwoByte = value; }
		}

		/// <summary>内容の種類(点名の種類は点名長までに限る)</summary>
		[DefaultValue(ComboBoxStringType.Normal)]
		public ComboBoxStringType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		/// <summary>確定時に入力の長さを確かめるか</summary>
		[DefaultValue(true)]
		public bool CheckData
		{
			get { return m_CheckData; }
			set { m_CheckData = value; }
		}

		/// <summary>
		/// 携帯端末で数字キーパッドのソフトウェア入力パネルを使うか(PC では入力に影響しない)
		/// </summary>
		[DefaultValue(false)]
		public bool UseSIP_NTKeyPad
		{
			get { return m_UseSIP_NTKeyPad; }
			set { m_UseSIP_NTKeyPad = value; }
		}

		/// <summary>入力を受け付けるかを確かめる処理(点名の箱ではジョブにある点か。null は確かめない)</summary>
		[Browsable(false)]
		public Predicate<string> CheckText
		{
			get { return m_CheckText; }
			set { m_CheckText = value; }
		}

		/// <summary>表示中の点の座標ID(地図や一覧で選んだ点)</summary>
		[Browsable(false)]
		[DefaultValue(0)]
		public int CoordID
		{
			get { return m_CoordID; }
			set { m_CoordID = value; }
		}
		#endregion

		#region 履歴
		/// <summary>
		/// 一覧の先頭に並べる文字列を設定する(履歴はその後に並ぶ)
		/// </summary>
		public void SetAddString(List<string> items)
		{
			SetAddStrings(items);
		}

		/// <summary>
		/// 履歴を読む。最新の履歴を表示し、履歴がなければ空にする。
		/// </summary>
		/// <param name="key">履歴のキー</param>
		public void ReadStack(string key)
		{
			// With no history, the box shows an empty string.
			ReadStack(key, string.Empty);
		}

		/// <summary>
		/// 履歴を読む。最新の履歴を選択し、履歴がなければ defaultValue を表示する。
		/// </summary>
		/// <param name="key">履歴のキー</param>
		/// <param name="defaultValue">履歴がないときの表示</param>
		public void ReadStack(string key, string defaultValue)
		{
			if (ReadStackValues(key))
			{
				SelectFirstStackItem();
			}
			else
			{
				SetAcceptedText(defaultValue);
			}
		}

		/// <summary>
		/// 点名の履歴を読む(キーは共通の点名履歴)
		/// </summary>
		/// <param name="defaultValue">履歴がないときの点名</param>
		public void ReadStack_PointName(string defaultValue)
		{
			ReadStack(PointNameStackKey, defaultValue);
		}

		/// <summary>
		/// 表示中の文字列を履歴の先頭に記録する
		/// </summary>
		public void WriteStack()
		{
			// The text is pushed as it is; unlike the numeric boxes, there is no empty-value check
			// here.
			PushStackValue(Text);
		}

		/// <summary>
		/// 表示中の文字列をそのまま文字列として履歴の先頭に記録する(WriteStack と同じ)
		/// </summary>
		public void WriteStack_AsString()
		{
			// Same call as WriteStack.
			PushStackValue(Text);
		}

		/// <summary>
		/// 地図などで選んだ点を一覧で選択する。履歴にない点名は履歴の先頭の位置に加える。
		/// </summary>
		/// <param name="pointName">点名</param>
		/// <param name="coordID">座標ID</param>
		public void SetComboBoxItems(string pointName, int coordID)
		{
			m_CoordID = coordID;
			int index = -1;
			// The search starts after the AddStringCount fixed strings, so only history items are
			// matched. Items are cast to string, so every item must be a string.
			for (int i = AddStringCount; i < Items.Count; i++)
			{
				if ((string)Items[i] == pointName)
				{
					index = i;
					break;
				}
			}
			if (index < 0)
			{
				// A missing name goes right after the fixed strings. For example, with 2 fixed
				// strings, "P5" is inserted at index 2 and selected.
				index = AddStringCount;
				Items.Insert(index, pointName);
			}
			SelectedIndex = index;
		}
		#endregion

		#region 入力
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// When the character type is Normal, any non-control character above '\x7e' is
			// swallowed and the base handler is not called.
			if (m_TwoByte == StringType.Normal && !char.IsControl(e.KeyChar) && e.KeyChar > '\x7e')
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		protected override bool IsValidText(string text)
		{
			// A predicate that returns false rejects the text whatever CheckData is.
			if (m_CheckText != null && !m_CheckText(text)) { return false; }
			if (!m_CheckData) { return true; }
			if (m_Type != ComboBoxStringType.Normal)
			{
				// Every type except Normal is limited to Limitations.PointNameLength characters.
				return text.Length <= Limitations.PointNameLength;
			}
			return true;
		}
		#endregion
	}
}
