using System;
using System.ComponentModel;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// フォームの OK ボタン。ボタンとしての働きは BaseButton と同じで、種類(ButtonOKType)を持つ。
	/// 種類が変わると ButtonOKTypeChanged を起こし、フォームが文字やアイコンを合わせる。
	/// </summary>
	public class BaseButtonLap : BaseButton
	{
		private ButtonOKType m_ButtonOKType;

		/// <summary>OK ボタンの種類</summary>
		public ButtonOKType ButtonOKType
		{
			get { return m_ButtonOKType; }
			set
			{
				m_ButtonOKType = value;
				if (ButtonOKTypeChanged != null)
				{
					ButtonOKTypeChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>ButtonOKType が設定されたときに起こる</summary>
		public event EventHandler ButtonOKTypeChanged;
	}
}
