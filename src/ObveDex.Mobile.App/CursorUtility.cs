/*
 * Sets a control's cursor from a CursorType. Hand and Grab build a Cursor from resource bytes
 * wrapped in a MemoryStream, which is disposed when its using block ends. Every other value,
 * including Down and UpDown, falls to the default branch and gets the standard arrow.
 */
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
	public class CursorUtility
	{
		//カーソル一覧
		public enum CursorType
		{
			Arrow,
			Hand,
			Grab,
			// ボタンを押した(つかんだ)・押していない(上下に動かせる)状態。カーソルの資源は無く、矢印になる
			Down,
			UpDown
		}

		public static void ChangeCursor(Control ParentControl, CursorType type)
		{
			switch (type)
			{
				case CursorType.Hand:
					using (MemoryStream stream = new MemoryStream(Resources.Hand))
					{
						ParentControl.Cursor = new Cursor(stream);
					}
					break;
				case CursorType.Grab:
					using (MemoryStream stream = new MemoryStream(Resources.Grab))
					{
						ParentControl.Cursor = new Cursor(stream);
					}
					break;
				case CursorType.Arrow:
				default:
					ParentControl.Cursor = Cursors.Arrow;
					break;
			}
		}
	}
}
