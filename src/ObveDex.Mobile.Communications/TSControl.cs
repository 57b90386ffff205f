/*
 * Exposes total-station settings and information as a component registered with a container. Each
 * property reads from or writes to the matching member of InstrumentStandIn.
 */
using System.ComponentModel;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Communications
{
	/// <summary>
	/// TS（トータルステーション）制御コンポーネント
	/// 測器の情報を読み、測器へ設定を送る。
	/// </summary>
	public class TSControl : Component
	{
		/// <summary>測器の精度区分</summary>
		public enum JPGradeType
		{
			None,
			JP_BFR30,
			JP_BFR60,
			JP_MELE60,
			True1sec
		}

		/// <summary>ガイドライトの状態</summary>
		public enum LumiguideSwitch
		{
			OFF,
			ON,
			PauseAdjust
		}

		/// <summary>デバッグ設定の区分</summary>
		public enum DebugWay
		{
			Release,
			Debug
		}

		/// <summary>測器の情報</summary>
		public class InstInfo
		{
			/// <summary>機種名</summary>
			public string Name { get; internal set; }
			/// <summary>EDM の種類</summary>
			public string EDM { get; internal set; }
			/// <summary>精度区分</summary>
			public JPGradeType JPGrade { get; internal set; }
		}

		/// <summary>
		/// コンストラクタ（コンテナへ登録する）
		/// </summary>
		/// <param name="container">コンテナ</param>
		public TSControl(IContainer container)
		{
			// Adding to the container ties the component's disposal to it; a null container
			// throws.
			container.Add(this);
		}

		/// <summary>鉛直角の 0 方向（測器へ送る）</summary>
		public AngleV0Direction VA0Direction
		{
			get { return InstrumentStandIn.VA0Direction; }
			set { InstrumentStandIn.VA0Direction = value; }
		}

		/// <summary>測器の情報（測器から読む）</summary>
		public InstInfo InstInformation
		{
			get
			{
				// A new InstInfo is built on every read, so each call takes a fresh snapshot of
				// the three values. Its setters are internal, so code outside this assembly cannot
				// change it.
				InstInfo info = new InstInfo();
				info.Name = InstrumentStandIn.Name;
				info.EDM = InstrumentStandIn.EDM;
				info.JPGrade = InstrumentStandIn.JPGrade;
				return info;
			}
		}

		/// <summary>ガイドライト（測器から読み、測器へ送る）</summary>
		public LumiguideSwitch Lumiguide
		{
			get { return InstrumentStandIn.Lumiguide; }
			set { InstrumentStandIn.Lumiguide = value; }
		}
	}
}
