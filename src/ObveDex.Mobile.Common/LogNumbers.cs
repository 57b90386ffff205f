/*
 * Fixes the integer codes written into the job log through LogRecord. TagNo values go into the "T"
 * and "E" lines that open and close a record, and AtrNo values go into the "A" lines of its
 * attributes. Within each class every value is distinct, so one code names one kind of record or
 * item.
 */
namespace ObveDex.Mobile.Common
{
	/// <summary>
	/// ジョブログの記録タグ番号(記録の種類)
	/// </summary>
	public static class TagNo
	{
		/// <summary>閉合図形面積</summary>
		public const int CalcArea = 108;
		/// <summary>閉合図形の構成点</summary>
		public const int CalcAreaPoint = 109;
		/// <summary>
		/// Tags 201 to 211 follow one another with no gap. A new tag must not reuse any value
		/// already here, including 108 and 109.
		/// </summary>
		public const int AngleDistance = 201;
		public const int AngleDistance_Coord = 202;
		public const int CrossPoint_4Point = 203;
		public const int CrossPoint_CircleCircle = 204;
		public const int CrossPoint_LineCircle = 205;
		public const int CrossPoint_LineLine = 206;
		public const int CrossPoint_V_Line = 207;
		public const int DataCoordinateRecord = 208;
		public const int Offset_Point = 209;
		public const int SETOUT = 210;
		public const int VAL_BEG = 211;
	}

	/// <summary>
	/// ジョブログの属性番号(記録の項目)
	/// </summary>
	public static class AtrNo
	{
		/// <summary>
		/// Attributes run from 1 to 42 in order. Changing a number changes what is written for that
		/// item, so logs written before and after the change no longer agree.
		/// </summary>
		public const int AngDistCoord_AngWay = 1;
		public const int AngDist_AngWay = 2;
		public const int AngDist_Memo = 3;
		public const int AngDist_RDistHa = 4;
		public const int AngDist_RDistHd1 = 5;
		public const int AngDist_RDistHd2 = 6;
		public const int CENTER_COORD_E = 7;
		public const int CENTER_COORD_H = 8;
		public const int CENTER_COORD_N = 9;
		public const int CENTER_NAME = 10;
		public const int CL_LENGYH = 11;
		public const int CogoRoad_BP_East = 12;
		public const int CogoRoad_BP_Height = 13;
		public const int CogoRoad_BP_Name = 14;
		public const int CogoRoad_BP_North = 15;
		public const int CogoRoad_EP_East = 16;
		public const int CogoRoad_EP_Height = 17;
		public const int CogoRoad_EP_Name = 18;
		public const int CogoRoad_EP_North = 19;
		public const int CrossPt_P1_Angle = 20;
		public const int CrossPt_P1_OfAng = 21;
		public const int CrossPt_P1_OfLen = 22;
		public const int CrossPt_P1_Way = 23;
		public const int CrossPt_P3_Angle = 24;
		public const int CrossPt_P3_OfAng = 25;
		public const int CrossPt_P3_OfLen = 26;
		public const int CrossPt_P3_Way = 27;
		public const int CrossPt_PC_Way = 28;
		public const int Off_Height = 29;
		public const int Off_Leng = 30;
		public const int Off_Width = 31;
		public const int RdmMeas_GD = 32;
		public const int RdmMeas_Ha = 33;
		public const int RdmMeas_Hd = 34;
		public const int RdmMeas_Sd = 35;
		public const int RdmMeas_Vd = 36;
		public const int RdmMeas_Vp = 37;
		public const int SLOPE1 = 38;
		public const int VERTICAL_DISTANCE = 39;
		public const int CalcArea_TotalArea = 40;
		public const int CalcArea_TotalLen = 41;
		public const int Memo = 42;
	}
}
