/*
 * Draws an icon centred on one survey coordinate. Draw skips the icon when the location or image
 * is missing, or when IsNear called with 64 is false.
 */
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
	/// <summary>
	/// アイコン図形(位置を中心にアイコンを描く)
	/// </summary>
	public class CadIconEntity : CadEntity
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="icon">アイコン</param>
		public CadIconEntity(Icon icon)
		{
			Icon = icon;
		}

		public override EntityType Type
		{
			get { return EntityType.Icon; }
		}

		/// <summary>アイコン</summary>
		public Icon Icon { get; set; }

		/// <summary>位置</summary>
		public Coordinate Location { get; set; }

		internal override List<PointD> Path(CadControl cad)
		{
			List<PointD> path = new List<PointD>();
			if (Exists(Location)) { path.Add(ToPoint(Location)); }
			return path;
		}

		internal override void Draw(CadControl cad, Graphics g, Color color, bool selected)
		{
			if (!Exists(Location) || Icon == null) { return; }
			if (!cad.IsNear(ToPoint(Location), 64)) { return; }
			Point p = cad.ToDevice(ToPoint(Location));
			// Half the icon size is subtracted to centre it; a 32×32 icon at (100, 50) covers x
			// 84–116 and y 34–66.
			g.DrawIcon(Icon, new Rectangle(p.X - Icon.Width / 2, p.Y - Icon.Height / 2, Icon.Width, Icon.Height));
		}
	}
}
