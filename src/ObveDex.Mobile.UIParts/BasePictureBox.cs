/*
 * A picture box that shows an Icon centred. Setting Icon converts it to a bitmap, and the previous
 * image is disposed after the new one is in place.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// アイコンを中央に表示するピクチャボックス
	/// </summary>
	public class BasePictureBox : PictureBox
	{
		private Icon m_Icon = null;

		/// <summary>表示するアイコン</summary>
		[DefaultValue(null)]
		public Icon Icon
		{
			get { return m_Icon; }
			set
			{
				m_Icon = value;
				Image old = Image;
				// A null icon clears the image; the old image is still disposed.
				Image = (value == null) ? null : value.ToBitmap();
				if (old != null) { old.Dispose(); }
				SizeMode = PictureBoxSizeMode.CenterImage;
			}
		}
	}
}
