using System.Windows.Forms;
using ObveDex.Mobile.Common;
using Ntt = ObveDex.Mobile.App;
using Nc = ObveDex.Mobile.Common;
using NcCalc = ObveDex.Mobile.Common.Calculation;
#if _AndroidMobile
using Ndc = ObveDex.Mobile.DataCenter;
#else
using Ndc = ObveDex.Mobile.App;
using Nui = ObveDex.Mobile.UIParts;
#endif

namespace ObveDex.Mobile.App
{
		/// <summary>
		/// COGOの計算情報クラスです。
		/// </summary>
		class CogoData
		{
		//*** 【メンバ変数】 *************************************************

				private Ndc.DataCenter m_DataCenter;
				private Ndc.StationSetup m_StationSetup;

				private CogoType m_CogoType = Ntt.CogoType.CrossPoint_4Point;
				private CogoWay m_CogoWay1;
				private CogoWay m_CogoWay2;
				private AngleWay m_AngleWay;
				private int m_Page;

				private Ndc.SurveyCoordinate m_CoordP1 = new Ndc.SurveyCoordinate(0.000, 0.000, 0.000);
				private Ndc.SurveyCoordinate m_CoordP2 = new Ndc.SurveyCoordinate();
				private Ndc.SurveyCoordinate m_CoordP3 = new Ndc.SurveyCoordinate();
				private Ndc.SurveyCoordinate m_CoordP4 = new Ndc.SurveyCoordinate();

				private Ndc.SurveyCoordinate m_CoordPT1 = new Ndc.SurveyCoordinate();//交点1
				private Ndc.SurveyCoordinate m_CoordPT2 = new Ndc.SurveyCoordinate();//交点2

				private Nc.Angle m_AngleP2 = Nc.Angle.DataEmpty;
				private Nc.Angle m_AngleP4 = Nc.Angle.DataEmpty;

				private Ndc.SurveyCoordinate m_CoordC1 = new Ndc.SurveyCoordinate();
				private Ndc.SurveyCoordinate m_CoordC2 = new Ndc.SurveyCoordinate();
				private Nc.Distance m_Radius1 = Nc.Distance.DataEmpty;
				private Nc.Distance m_Radius2 = Nc.Distance.DataEmpty;

				private Nc.Distance m_OffsetLength = Nc.Distance.DataEmpty;
				private Nc.Distance m_OffsetWidth = Nc.Distance.DataEmpty;
				private Nc.Distance m_OffsetHeight = Nc.Distance.DataEmpty;
				private Nc.Angle m_OffsetAngle = Nc.Angle.DataEmpty;
				private bool m_SelectWayRefPoint;
				private bool m_P1HeightConst;

				private AngleDistResult_dHa m_AngleDistResult_dHa = new AngleDistResult_dHa();
				private NcCalc.RdmResult m_AngleDistResult_Ha;

				private Nc.Angle m_Line1OffsetAngle = Nc.Angle.DataEmpty;
				private Nc.Distance m_Line1OffsetDist = Nc.Distance.DataEmpty;
				private Nc.Angle m_Line2OffsetAngle = Nc.Angle.DataEmpty;
				private Nc.Distance m_Line2OffsetDist = Nc.Distance.DataEmpty;

				private NcCalc.BasicCalc2D.Status m_Status;
		//*** 【プロパティ】 ***********************************************

				/// <summary>
				/// データセンターを取得設定します。
				/// </summary>
				public Ndc.DataCenter DataCenter
				{
						get
						{ 
#if _AndroidMobile
								return m_DataCenter;
#else
    						return this.m_DataCenter;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_DataCenter = value;
#else
    						this.m_DataCenter = value;
#endif
						}
				}

				/// <summary>
				/// 現在の測点を取得設定します。
				/// </summary>
				public Ndc.StationSetup StationSetup
				{
						get
						{
#if _AndroidMobile
								return m_StationSetup;
#else
    						return this.m_StationSetup;
#endif
						}
						set
						{
#if _AndroidMobile
								m_StationSetup = value;
#else
    						this.m_StationSetup = value;
#endif
						}
				}
				
				/// <summary>
				/// 計算種類を取得設定します。
				/// </summary>
				public CogoType CogoType
				{
						get
						{ 
#if _AndroidMobile
								return m_CogoType;
#else
    						return this.m_CogoType;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CogoType = value;
#else
    						this.m_CogoType = value;
#endif
						}
				}

				/// <summary>
				/// 交点タイプの交点１の方式を取得設定します。
				/// </summary>
				public CogoWay CogoWay1
				{
						get
						{ 
#if _AndroidMobile
								return m_CogoWay1;
#else
    						return this.m_CogoWay1;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CogoWay1 = value;
#else
    						this.m_CogoWay1 = value;
#endif
						}
				}

				/// <summary>
				/// 交点タイプの交点２の方式を取得設定します。
				/// </summary>
				public CogoWay CogoWay2
				{
						get
						{ 
#if _AndroidMobile
								return m_CogoWay2;
#else
    						return this.m_CogoWay2;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CogoWay2 = value;
#else
    						this.m_CogoWay2 = value;
#endif
						}
				}

				/// <summary>
				/// 角距離の方式を取得設定します。
				/// </summary>
				public AngleWay AngleWay
				{
						get
						{ 
#if _AndroidMobile
								return m_AngleWay;
#else
    						return this.m_AngleWay;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_AngleWay = value;
#else
    						this.m_AngleWay = value;
#endif
						}
				}

				/// <summary>
				/// 画面遷移を取得設定します。
				/// </summary>
				public int Page
				{
						get
						{ 
#if _AndroidMobile
								return m_Page;
#else
    						return this.m_Page;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Page = value;
#else
    						this.m_Page = value;
#endif
						}
				}

				/// <summary>
				/// 既知点1を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordP1
				{
						get
						{ 
#if _AndroidMobile
								return m_CoordP1;
#else
    						return this.m_CoordP1;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CoordP1 = value;
#else
    						this.m_CoordP1 = value;
#endif
						}
				}

				/// <summary>
				/// 既知点2を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordP2
				{
						get
						{ 
#if _AndroidMobile
								return m_CoordP2;
#else
    						return this.m_CoordP2;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CoordP2 = value;
#else
    						this.m_CoordP2 = value;
#endif
						}
				}

				/// <summary>
				/// 既知点3を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordP3
				{
						get
						{ 
#if _AndroidMobile
								return m_CoordP3;
#else
    						return this.m_CoordP3;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CoordP3 = value;
#else
    						this.m_CoordP3 = value;
#endif
						}
				}

				/// <summary>
				/// 既知点4を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordP4
				{
						get
						{ 
#if _AndroidMobile
								return m_CoordP4;
#else
    						return this.m_CoordP4;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CoordP4 = value;
#else
    						this.m_CoordP4 = value;
#endif
						}
				}

				/// <summary>
				/// 計算値１を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordPT1
				{
						get
						{
#if _AndroidMobile
								return m_CoordPT1;
#else
    						return this.m_CoordPT1;
#endif
						}
						set
						{
#if _AndroidMobile
								m_CoordPT1 = value;
#else
    						this.m_CoordPT1 = value;
#endif
						}
				}

				/// <summary>
				/// 計算値２を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordPT2
				{
						get
						{
#if _AndroidMobile
								return m_CoordPT2;
#else
    						return this.m_CoordPT2;
#endif
						}
						set
						{
#if _AndroidMobile
								m_CoordPT2 = value;
#else
    						this.m_CoordPT2 = value;
#endif
						}
				}

				/// <summary>
				/// P1の方位角を取得設定します。
				/// </summary>
				public Nc.Angle AngleP2
				{
						get
						{ 
#if _AndroidMobile
								return m_AngleP2;
#else
    						return this.m_AngleP2;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_AngleP2 = value;
#else
    						this.m_AngleP2 = value;
#endif
						}
				}

				/// <summary>
				/// P3の方位角を取得設定します。
				/// </summary>
				public Nc.Angle AngleP4
				{
						get
						{ 
#if _AndroidMobile
								return m_AngleP4;
#else
    						return this.m_AngleP4;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_AngleP4 = value;
#else
    						this.m_AngleP4 = value;
#endif
						}
				}

				/// <summary>
				/// 円1を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordC1
				{
						get
						{ 
#if _AndroidMobile
								return m_CoordC1;
#else
    						return this.m_CoordC1;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CoordC1 = value;
#else
    						this.m_CoordC1 = value;
#endif
						}
				}

				/// <summary>
				/// 円2を取得設定します。
				/// </summary>
				public Ndc.SurveyCoordinate CoordC2
				{
						get
						{ 
#if _AndroidMobile
								return m_CoordC2;
#else
    						return this.m_CoordC2;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_CoordC2 = value;
#else
    						this.m_CoordC2 = value;
#endif
						}
				}

				/// <summary>
				/// 半径1を取得設定します。
				/// </summary>
				public Nc.Distance Radius1
				{
						get
						{ 
#if _AndroidMobile
								return m_Radius1;
#else
    						return this.m_Radius1;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Radius1 = value;
#else
    						this.m_Radius1 = value;
#endif
						}
				}

				/// <summary>
				/// 半径2を取得設定します。
				/// </summary>
				public Nc.Distance Radius2
				{
						get
						{ 
#if _AndroidMobile
								return m_Radius2;
#else
    						return this.m_Radius2;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Radius2 = value;
#else
    						this.m_Radius2 = value;
#endif
						}
				}

				/// <summary>
				/// Lオフセット長を取得設定します。
				/// </summary>
				public Nc.Distance OffsetLength
				{
						get
						{ 
#if _AndroidMobile
								return m_OffsetLength;
#else
    						return this.m_OffsetLength;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_OffsetLength = value;
#else
    						this.m_OffsetLength = value;
#endif
						}
				}

				/// <summary>
				/// Bオフセット長を取得設定します。
				/// </summary>
				public Nc.Distance OffsetWidth
				{
						get
						{ 
#if _AndroidMobile
								return m_OffsetWidth;
#else
    						return this.m_OffsetWidth;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_OffsetWidth = value;
#else
    						this.m_OffsetWidth = value;
#endif
						}
				}

				/// <summary>
				/// Hオフセット長を取得設定します。
				/// </summary>
				public Nc.Distance OffsetHeight
				{
						get
						{ 
#if _AndroidMobile
								return m_OffsetHeight;
#else
    						return this.m_OffsetHeight;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_OffsetHeight = value;
#else
    						this.m_OffsetHeight = value;
#endif
						}
				}

				/// <summary>
				/// 角度Ｈａを取得設定します。
				/// </summary>
				public Nc.Angle OffsetAngle
				{
						get
						{ 
#if _AndroidMobile
								return m_OffsetAngle;
#else
    						return this.m_OffsetAngle;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_OffsetAngle = value;
#else
    						this.m_OffsetAngle = value;
#endif
						}
				}

				/// <summary>
				/// 基準座標を取得設定します。
				/// </summary>
				public bool SelectWayRefPoint
				{
						get
						{ 
#if _AndroidMobile
								return m_SelectWayRefPoint;
#else
    						return this.m_SelectWayRefPoint;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_SelectWayRefPoint = value;
#else
    						this.m_SelectWayRefPoint = value;
#endif
						}
				}

				/// <summary>
				/// 基準高さ参照を取得設定します。
				/// </summary>
				public bool P1HeightConst
				{
						get
						{ 
#if _AndroidMobile
								return m_P1HeightConst;
#else
    						return this.m_P1HeightConst;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_P1HeightConst = value;
#else
    						this.m_P1HeightConst = value;
#endif
						}
				}

				/// <summary>
				/// 計算結果ｄＨａを取得設定します。
				/// </summary>
				public AngleDistResult_dHa AngleDistResult_dHa
				{
						get
						{ 
#if _AndroidMobile
								return m_AngleDistResult_dHa;
#else
    						return this.m_AngleDistResult_dHa;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_AngleDistResult_dHa = value;
#else
    						this.m_AngleDistResult_dHa = value;
#endif
						}
				}

				/// <summary>
				/// 計算結果Ｈａを取得設定します。
				/// </summary>
				public NcCalc.RdmResult AngleDistResult_Ha
				{
						get
						{ 
#if _AndroidMobile
								return m_AngleDistResult_Ha;
#else
    						return this.m_AngleDistResult_Ha;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_AngleDistResult_Ha = value;
#else
    						this.m_AngleDistResult_Ha = value;
#endif
						}
				}

				/// <summary>
				/// 線１角オフセットを取得設定します。
				/// </summary>
				public Nc.Angle Line1OffsetAngle
				{
						get
						{ 
#if _AndroidMobile
								return m_Line1OffsetAngle;
#else
    						return this.m_Line1OffsetAngle;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Line1OffsetAngle = value;
#else
    						this.m_Line1OffsetAngle = value;
#endif
						}
				}

				/// <summary>
				/// 線１延長オフセットを取得設定します。
				/// </summary>
				public Nc.Distance Line1OffsetDist
				{
						get
						{ 
#if _AndroidMobile
								return m_Line1OffsetDist;
#else
    						return this.m_Line1OffsetDist;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Line1OffsetDist = value;
#else
    						this.m_Line1OffsetDist = value;
#endif
						}
				}

				/// <summary>
				/// 線２角オフセットを取得設定します。
				/// </summary>
				public Nc.Angle Line2OffsetAngle
				{
						get
						{ 
#if _AndroidMobile
								return m_Line2OffsetAngle;
#else
    						return this.m_Line2OffsetAngle;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Line2OffsetAngle = value;
#else
    						this.m_Line2OffsetAngle = value;
#endif
						}
				}

				/// <summary>
				/// 線２延長オフセットを取得設定します。
				/// </summary>
				public Nc.Distance Line2OffsetDist
				{
						get
						{ 
#if _AndroidMobile
								return m_Line2OffsetDist;
#else
    						return this.m_Line2OffsetDist;
#endif
						}
						set 
						{ 
#if _AndroidMobile
								m_Line2OffsetDist = value;
#else
    						this.m_Line2OffsetDist = value;
#endif
						}
				}

		//*** 【メソッド】 ***************************************************

				/// <summary>
				/// 必要な座標が取得できていない場合にメッセージを出します。
				/// </summary>
				/// <param name="coord">対象座標</param>
				/// <param name="message">表示メッセージ</param>
				/// <returns>成功時 true</returns>
				public bool CheckSelectCoord(Ndc.SurveyCoordinate coord, string message)
				{
						if (coord == null)
						{
								Nui.MesBox.Show(message, MessageBoxIcon.Exclamation);
								return false;
						}
						if (!coord.IsExist2D())
						{
								if(coord.PointName == string.Empty)
								{
										Nui.MesBox.Show(message, MessageBoxIcon.Exclamation);
										return false;
								}
								else
								{
										Nui.MesBox.Show(App.Properties.Resources.WarMes_NotCoordData, MessageBoxIcon.Exclamation);
										return false;
								}
						}
						return true;
				}

				/// <summary>
				/// データを空にします。
				/// </summary>
				public void Clear()
				{
						Page = 0;
						CoordP1.Empty();
						CoordP2.Empty();
						CoordP3.Empty();
						CoordP4.Empty();

						CoordPT1.Empty();
						CoordPT2.Empty();

            CoordC1.Empty();
						CoordC2.Empty();
						AngleP2 = Nc.Angle.DataEmpty;
						AngleP4 = Nc.Angle.DataEmpty;
				}

				/// <summary>
				/// 交点計算を行う
				/// </summary>
				public void CalcCrossPoint()
				{
						switch (CogoType)
						{
								case CogoType.CrossPoint_4Point:
										CalcCrossPoint_4Point();
										break;
								case CogoType.CrossPoint_LineLine:
										CalcCrossPoint_LineLine();
										break;
								case CogoType.CrossPoint_LineCircle:
										CalcCrossPoint_LineCircle();
										break;
								case CogoType.CrossPoint_CircleCircle:
										CalcCrossPoint_CircleCircle();
										break;
								case CogoType.CrossPoint_Line_Perpendicurars:
										CalcCrossPoint_Line_Perpendicurars();
										break;
						}
						if (m_Status == NcCalc.BasicCalc2D.Status.NotIntersect ||
							m_Status == NcCalc.BasicCalc2D.Status.GuideLineInvalid ||
							m_Status == NcCalc.BasicCalc2D.Status.SameCoordinate ||
							m_Status == NcCalc.BasicCalc2D.Status.RadiusInvalid ||
							m_Status == NcCalc.BasicCalc2D.Status.SameCoodinateOfLineLine)
						{
							CoordPT1.Empty();
							CoordPT2.Empty();
							throw new BasicCalc2DException(m_Status);
						}
				}

				/// <summary>
				/// オフセット計算を行う
				/// </summary>
				public void CalcOffset()
				{
						switch (CogoType)
						{
								case CogoType.Offset:
										CalcOffsetLength();
										break;
								case CogoType.AngleDistance_Coord :
										CalcOffsetAngle();
										break;
						}

						if (m_Status == NcCalc.BasicCalc2D.Status.NotIntersect ||
							m_Status == NcCalc.BasicCalc2D.Status.GuideLineInvalid ||
							m_Status == NcCalc.BasicCalc2D.Status.SameCoordinate ||
							m_Status == NcCalc.BasicCalc2D.Status.RadiusInvalid ||
							m_Status == NcCalc.BasicCalc2D.Status.SameCoodinateOfLineLine)
						{
							CoordPT1.Empty();
							throw new BasicCalc2DException(m_Status);
						}
				}

				/// <summary>
				/// 角距離を行う
				/// </summary>
				public void CalcAngle()
				{
						NcCalc.RdmResult ResultAngle = new ObveDex.Mobile.Common.Calculation.RdmResult();
						Nc.Distance dHdP1toP2 = new Distance();
						Nc.Distance dHdP1toP3 = new Distance();
						Nc.Angle dHa = new Angle();
						switch (AngleWay)
						{
								case AngleWay.HA:
										m_Status = NcCalc.BasicCalc2D.Status.Normal;
										if (m_Status == Nc.Calculation.BasicCalc2D.Status.Normal)
										{
												m_Status = NcCalc.BasicCalc2D.CalcRdmMain(CoordP1.Coordinate, CoordP2.Coordinate, ref ResultAngle);
										}
										ResultAngle.rHa = NcCalc.BasicCalc2D.TurnHAngle(ResultAngle.rHa);
										AngleDistResult_Ha = ResultAngle;
										break;
								case AngleWay.dHA:
										m_Status = NcCalc.BasicCalc2D.GetAngleDistFromCoord(CoordP1.Coordinate, CoordP2.Coordinate, CoordP3.Coordinate, out dHa, out dHdP1toP2, out dHdP1toP3);
										m_AngleDistResult_dHa.dHa = dHa.Normalization();
										m_AngleDistResult_dHa.HdP1ToP2 = dHdP1toP2;
										m_AngleDistResult_dHa.HdP1ToP3 = dHdP1toP3;
										break;
						}
						if (m_Status == NcCalc.BasicCalc2D.Status.NotIntersect ||
							m_Status == NcCalc.BasicCalc2D.Status.GuideLineInvalid ||
							m_Status == NcCalc.BasicCalc2D.Status.SameCoordinate ||
							m_Status == NcCalc.BasicCalc2D.Status.RadiusInvalid ||
							m_Status == NcCalc.BasicCalc2D.Status.SameCoodinateOfLineLine)
						{
							OffsetAngle = Nc.Angle.DataEmpty;
							throw new BasicCalc2DException(m_Status);
						}
				}

				/// <summary>
				/// 計算ログを残す
				/// </summary>
			/// <param name="memo">摘要</param>
			public void LogCogo(string memo)
				{
						switch (CogoType)
						{
								case CogoType.CrossPoint_4Point:
										LogCrossPoint_4Point();
										break;
								case CogoType.CrossPoint_LineLine:
										LogCrossPoint_LineLine();
										break;
								case CogoType.CrossPoint_LineCircle:
										LogCrossPoint_LineCircle();
										break;
								case CogoType.CrossPoint_CircleCircle:
										LogCrossPoint_CircleCircle();
										break;
								case CogoType.CrossPoint_Line_Perpendicurars:
										LogCrossPoint_Line_Perpendicurars();
										break;
								case CogoType.Offset:
										LogOffsetLength();
										break;
								case CogoType.AngleDistance_Coord :
										LogAngleDistToCoord();
										break;
								case CogoType.AngleDistance_Angle:
										LogCoordToAngleDist(memo);
										break;
						}
				}

		//*** 【非公開メソッド】 *********************************************

				private void CalcCrossPoint_4Point()
				{
						Nc.Coordinate NewCoordPT1 = new Nc.Coordinate();
						m_Status = NcCalc.BasicCalc2D.GetIntersect4p(CoordP1.Coordinate, CoordP2.Coordinate, CoordP3.Coordinate, CoordP4.Coordinate, ref NewCoordPT1);
						this.CoordPT1.Coordinate = NewCoordPT1;
				}

				private void CalcCrossPoint_LineLine()
				{
						Nc.Line2D Line1;
						if (CogoWay1 == CogoWay.Coordinate)
						{
								Line1 = new Nc.Line2D(CoordP1.Coordinate, CoordP2.Coordinate);
						}
						else
						{
								Line1 = new Nc.Line2D(CoordP1.Coordinate, AngleP2, Line1OffsetAngle, Line1OffsetDist);
						}

						Nc.Line2D Line2;
						if (CogoWay2 == CogoWay.Coordinate)
						{
								Line2 = new Nc.Line2D(CoordP3.Coordinate, CoordP4.Coordinate);
						}
						else
						{
								Line2 = new Nc.Line2D(CoordP3.Coordinate, AngleP4, Line2OffsetAngle, Line2OffsetDist);
						}

						Nc.Coordinate NewCoordPT1 = new Nc.Coordinate();
						m_Status = NcCalc.BasicCalc2D.GetIntersect2L(Line1, Line2, ref NewCoordPT1);
						this.CoordPT1.Coordinate = NewCoordPT1;
				}

				private void CalcCrossPoint_LineCircle()
				{
						Nc.Line2D Line1;
						if (CogoWay1 == CogoWay.Coordinate)
						{
								Line1 = new Nc.Line2D(CoordP1.Coordinate, CoordP2.Coordinate);
						}
						else
						{
								Line1 = new Nc.Line2D(CoordP1.Coordinate, AngleP2, Line1OffsetAngle, Line1OffsetDist);
						}

						Nc.Circle2D Circle1 = new Nc.Circle2D(CoordC1.Coordinate, Radius1);

						Nc.Coordinate[] NewCoordPT1 = new Nc.Coordinate[2];
						m_Status = NcCalc.BasicCalc2D.GetIntersectLC(Line1, Circle1, ref NewCoordPT1);
						this.CoordPT1.Coordinate = NewCoordPT1[0];
						this.CoordPT2.Coordinate = NewCoordPT1[1];
				}

				private void CalcCrossPoint_CircleCircle()
				{
						Nc.Circle2D Circle1 = new Nc.Circle2D(CoordC1.Coordinate, Radius1);
						Nc.Circle2D Circle2 = new Nc.Circle2D(CoordC2.Coordinate, Radius2);

						Nc.Coordinate[] NewCoordPT1 = new Nc.Coordinate[2];
						m_Status = NcCalc.BasicCalc2D.GetIntersectCC(Circle1, Circle2, ref NewCoordPT1);
						this.CoordPT1.Coordinate = NewCoordPT1[0];
						this.CoordPT2.Coordinate = NewCoordPT1[1];
				}

				private void CalcCrossPoint_Line_Perpendicurars()
				{
						Nc.Line2D Line1;
						if (CogoWay1 == CogoWay.Coordinate)
						{
								Line1 = new Nc.Line2D(CoordP1.Coordinate, CoordP2.Coordinate);
						}
						else
						{
								Line1 = new Nc.Line2D(CoordP1.Coordinate, AngleP2, Line1OffsetAngle, Line1OffsetDist);
						}

						Nc.Coordinate NewCoordPT1 = new Nc.Coordinate();
						m_Status = NcCalc.BasicCalc2D.GetIntersectPT(Line1, CoordP3.Coordinate, ref NewCoordPT1);
						if (NewCoordPT1.Z != Nc.Distance.DataEmpty)
						{
								NewCoordPT1 = new Nc.Coordinate(NewCoordPT1.N,NewCoordPT1.E, Nc.Distance.DataEmpty);
						}
						this.CoordPT1.Coordinate = NewCoordPT1;
				}

				private void CalcOffsetLength()
				{
						Nc.Coordinate NewCoordPT1 = new Nc.Coordinate();
						if (CogoWay1 == CogoWay.Coordinate)
						{
								Nc.Coordinate P2 = new Nc.Coordinate();
								GetCoordP2(ref P2);

								if (!SelectWayRefPoint)
								{
										m_Status = NcCalc.BasicCalc2D.GetCoordFromOffset(CoordP1.Coordinate, P2, OffsetLength, OffsetWidth, OffsetHeight, ref NewCoordPT1);
								}
								else
								{
										m_Status = NcCalc.BasicCalc2D.GetCoordFromOffset(CoordP2.Coordinate, P2, (-1.000) * OffsetLength, (-1.000) * OffsetWidth, OffsetHeight , ref NewCoordPT1);
								}
						}
						else
						{
								m_Status = NcCalc.BasicCalc2D.GetCoordFromOffset(
								CoordP1.Coordinate, NcCalc.BasicCalc2D.TurnHAngle(AngleP2), OffsetLength, OffsetWidth, OffsetHeight, ref NewCoordPT1);
						}
						this.CoordP3.Coordinate = NewCoordPT1;

						// 計算に失敗したなら処理しない
						if (m_Status != Nc.Calculation.BasicCalc2D.Status.Normal)
						{
								return;
						}

						CalcCrossPoint_Line_Perpendicurars();

						Ndc.SurveyCoordinate C1 = new Ndc.SurveyCoordinate(this.CoordPT1);
						this.CoordPT2 = C1;
						this.CoordPT1.Coordinate = NewCoordPT1; // オフセット座標を保存する
				}

				/// <summary>
				/// 基準とする２点目の点を取得する
				/// </summary>
				private void GetCoordP2(ref Nc.Coordinate coordP2)
				{
						Nc.Coordinate Refrence = (SelectWayRefPoint) ? CoordP2.Coordinate : CoordP1.Coordinate;
						coordP2 = (SelectWayRefPoint) ? CoordP1.Coordinate : CoordP2.Coordinate;

						if (P1HeightConst)
						{
								coordP2 = new Nc.Coordinate(coordP2.N, coordP2.E, Refrence.Z);
						}
				}

				private void CalcOffsetAngle()
				{
						NcCalc.AngleDist AngleDist = new ObveDex.Mobile.Common.Calculation.AngleDist();
						Nc.Coordinate NewCoordPT1 = new Coordinate();

						if (this.AngleWay == AngleWay.HA)
						{
								AngleDist.HaVal = NcCalc.BasicCalc2D.TurnHAngle(OffsetAngle);
								AngleDist.HdVal = OffsetLength;
								AngleDist.VdVal = OffsetHeight;

								m_Status = NcCalc.BasicCalc2D.GetCoordFromAngDist(CoordP1.Coordinate, AngleDist, ref NewCoordPT1);
						}
						else
						{
								AngleDist.HaVal = OffsetAngle;
								AngleDist.HdVal = OffsetLength;
								AngleDist.VdVal = OffsetHeight;
								m_Status = NcCalc.BasicCalc2D.GetCoordFromAngDist(CoordP1.Coordinate, CoordP2.Coordinate, AngleDist, ref NewCoordPT1);
						}
                        if (CoordP1.Coordinate.Z == Distance.DataEmpty)
                        {
                            CoordPT1.Coordinate = new Coordinate(NewCoordPT1.N, NewCoordPT1.E, Distance.DataEmpty);
                        }
                        else
                        {
                            CoordPT1.Coordinate = NewCoordPT1; // オフセット座標を保存する
                        }
				}

				private void LogCrossPoint_4Point()
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.CrossPoint_4Point);
						LogRec.LogOutCoordP1(CoordP1, false);
						LogRec.LogOutCoordP2(CoordP2, false);
						LogRec.LogOutCoordP3(CoordP3, false);
						LogRec.LogOutCoordP4(CoordP4, false);
						LogRec.LogOutCoordC1(CoordPT1, false);
						LogRec.LogEnd();
				}

				private void LogCrossPoint_LineLine()
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.CrossPoint_LineLine);
						LogRec.LogOutAtrb(AtrNo.CrossPt_P1_Way, (int)CogoWay1);
						LogRec.LogOutCoordP1(CoordP1, false);
						if (CogoWay1 == CogoWay.Coordinate)
						{
								LogRec.LogOutCoordP2(CoordP2, false);
						}
						else
						{
								LogRec.LogOutValue(AtrNo.CrossPt_P1_Angle, AngleP2);
								if (Line1OffsetAngle != Angle.DataEmpty)
								{
										 LogRec.LogOutValue(AtrNo.CrossPt_P1_OfAng, this.Line1OffsetAngle);
								}
								if (Line1OffsetDist != Distance.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P1_OfLen, this.Line1OffsetDist);
								}
						}
						LogRec.LogOutAtrb(AtrNo.CrossPt_P3_Way, (int)CogoWay2);
						LogRec.LogOutCoordP3(CoordP3, false);
						if (CogoWay2 == CogoWay.Coordinate)
						{
								LogRec.LogOutCoordP4(CoordP4, false);
						}
						else
						{
								LogRec.LogOutValue(AtrNo.CrossPt_P3_Angle, AngleP4);
								if (Line2OffsetAngle != Angle.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P3_OfAng, Line2OffsetAngle);
								}
								if (Line2OffsetDist != Distance.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P3_OfLen, Line2OffsetDist);
								}
						}
						LogRec.LogOutCoordC1(CoordPT1, false);
						LogRec.LogEnd();
				}

				private void LogCrossPoint_LineCircle()
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.CrossPoint_LineCircle);
						LogRec.LogOutAtrb(AtrNo.CrossPt_PC_Way, (int)CogoWay1);
						LogRec.LogOutCoordP1(CoordP1, false);
						if (CogoWay1 == CogoWay.Coordinate)
						{
								LogRec.LogOutCoordP2(CoordP2, false);
						}
						else
						{
								LogRec.LogOutValue(AtrNo.CrossPt_P1_Angle, AngleP2);
								if (Line1OffsetAngle != Angle.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P1_OfAng, this.Line1OffsetAngle);
								}
								if (Line1OffsetDist != Distance.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P1_OfLen, this.Line1OffsetDist);
								}
						}
						LogRec.LogOutCoordCP1(CoordC1, Radius1, false);
						LogRec.LogOutCoordC1(CoordPT1, false);
						LogRec.LogOutCoordC2(CoordPT2, false);
						LogRec.LogEnd();
				}

				private void LogCrossPoint_CircleCircle()
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.CrossPoint_CircleCircle);
						LogRec.LogOutCoordCP1(CoordC1, Radius1, false);
						LogRec.LogOutCoordCP2(CoordC2, Radius2, false);
						LogRec.LogOutCoordC1(CoordPT1, false);
						LogRec.LogOutCoordC2(CoordPT2, false);
						LogRec.LogEnd();
				}

				private void LogCrossPoint_Line_Perpendicurars()
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.CrossPoint_V_Line);
						LogRec.LogOutAtrb(AtrNo.CrossPt_PC_Way, (int)CogoWay1);
						LogRec.LogOutCoordP1(CoordP1, false);
						if (CogoWay1 == CogoWay.Coordinate)
						{
								LogRec.LogOutCoordP2(CoordP2, false);
						}
						else
						{
								LogRec.LogOutValue(AtrNo.CrossPt_P1_Angle, AngleP2);
								if (Line1OffsetAngle != Angle.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P1_OfAng, this.Line1OffsetAngle);
								}
								if (Line1OffsetDist != Distance.DataEmpty)
								{
										LogRec.LogOutValue(AtrNo.CrossPt_P1_OfLen, this.Line1OffsetDist);
								}
						}
						LogRec.LogOutCoordP3(CoordP3, false);
						LogRec.LogOutCoordC1(CoordPT1, false);
						LogRec.LogEnd();
				}

				private void LogOffsetLength()
				{
					LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
					LogRec.LogStart(TagNo.Offset_Point);
					LogRec.LogOutAtrb(AtrNo.CrossPt_PC_Way, (int)CogoWay1);
					LogRec.LogOutCoordP1(CoordP1, true);
						if (CogoWay1 == CogoWay.Coordinate)
						{
								LogRec.LogOutCoordP2(CoordP2, true);
						}
						else
						{
								LogRec.LogOutValue(AtrNo.CrossPt_P1_Angle, AngleP2);
						}
						LogRec.LogOutValue(AtrNo.Off_Leng, OffsetLength);
						LogRec.LogOutValue(AtrNo.Off_Width, OffsetWidth);
						LogRec.LogOutValue(AtrNo.Off_Height, OffsetHeight);
						LogRec.LogOutCoordC1(CoordPT1, true);
						LogRec.LogEnd();
				}

				private void LogAngleDistToCoord()
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.AngleDistance_Coord);
						LogRec.LogOutAtrb(AtrNo.AngDistCoord_AngWay, (int)this.AngleWay);
						LogRec.LogOutCoordP1(CoordP1, true);
						if (this.AngleWay == AngleWay.HA)
						{
								LogRec.LogOutValue(AtrNo.CrossPt_P1_Angle, OffsetAngle);
						}
						else
						{
								LogRec.LogOutCoordP2(CoordP2, true);
								LogRec.LogOutValue(AtrNo.AngDist_RDistHa, OffsetAngle);
						}
						LogRec.LogOutValue(AtrNo.Off_Leng, OffsetLength);
						LogRec.LogOutValue(AtrNo.Off_Height, OffsetHeight);
						LogRec.LogOutCoordC1(CoordPT1, true);
						LogRec.LogEnd();
				}

				private void LogCoordToAngleDist(string memo)
				{
						LogRecord LogRec = new LogRecord(DataCenter.LogWriter, DataCenter.CurrentStation);
						LogRec.LogStart(TagNo.AngleDistance);
						LogRec.LogOutAtrb(AtrNo.AngDist_AngWay, (int)this.AngleWay);
						LogRec.LogOutCoordP1(CoordP1, true);
						LogRec.LogOutCoordP2(CoordP2, true);
						if (this.AngleWay == AngleWay.HA)
						{
								LogRec.LogOutValue(AtrNo.RdmMeas_Sd, AngleDistResult_Ha.rSd);
								LogRec.LogOutValue(AtrNo.RdmMeas_Vd, AngleDistResult_Ha.rVd);
								LogRec.LogOutValue(AtrNo.RdmMeas_Hd, AngleDistResult_Ha.rHd);
								LogRec.LogOutValue(AtrNo.RdmMeas_Ha, AngleDistResult_Ha.rHa);
								LogRec.LogOutValue(AtrNo.RdmMeas_Vp, LogRecord.ToString_rVp(AngleDistResult_Ha.rVp));
								LogRec.LogOutValue(AtrNo.RdmMeas_GD, LogRecord.ToString_rGD(AngleDistResult_Ha.rGd));

						}
						else
						{
								LogRec.LogOutCoordP3(CoordP3, true);
								LogRec.LogOutValue(AtrNo.AngDist_RDistHa, AngleDistResult_dHa.dHa);
								LogRec.LogOutValue(AtrNo.AngDist_RDistHd1, AngleDistResult_dHa.HdP1ToP2);
								LogRec.LogOutValue(AtrNo.AngDist_RDistHd2, AngleDistResult_dHa.HdP1ToP3);
						}

						if (memo != string.Empty)
						{
							LogRec.LogOutValue(AtrNo.AngDist_Memo, memo);
						}
						LogRec.LogEnd();
				}
		}
}
