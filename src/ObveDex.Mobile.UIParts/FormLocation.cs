using System.Drawing;

namespace ObveDex.Mobile.UIParts
{
	/// <summary>
	/// 96 DPI で決めた位置・大きさを画面の DPI に合わせる
	/// </summary>
	public class FormLocation
	{
		private readonly float m_ScaleX;
		private readonly float m_ScaleY;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="g">画面の Graphics</param>
		public FormLocation(Graphics g)
		{
			m_ScaleX = g.DpiX / 96F;
			m_ScaleY = g.DpiY / 96F;
		}

		/// <summary>
		/// 幅を変換する
		/// </summary>
		public int GetWidth(int width)
		{
			return (int)(width * m_ScaleX);
		}

		// 高さを変換する
		private int GetHeight(int height)
		{
			return (int)(height * m_ScaleY);
		}

		/// <summary>
		/// 位置を変換する
		/// </summary>
		public Point NewLocation(int x, int y)
		{
			return new Point(GetWidth(x), GetHeight(y));
		}

		/// <summary>
		/// 大きさを変換する
		/// </summary>
		public Size NewSize(int width, int height)
		{
			return new Size(GetWidth(width), GetHeight(height));
		}
	}
}
