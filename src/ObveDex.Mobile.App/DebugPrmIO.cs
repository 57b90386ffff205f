/*
 * Holds debug overrides for measurement behaviour and distance limits, kept under one registry key
 * through RegistryMgr and RegistryDistance. A master switch, UseDebugPrm, gates most DebugWay
 * getters: unless it equals DebugWay.Debug they report DebugWay.Release whatever their field
 * holds, while setters always store the value. Read fills every setting from the registry, passing
 * Release or the distances 150 and 100 as defaults, and Write saves the settings back.
 * GetMaxMeasureLength and GetThicknessMaxMeasureLength pick a limit per instrument grade and use
 * the stored override only when the master switch and the matching override flag are both Debug.
 */
using System;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using static ObveDex.Mobile.Communications.TSControl;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// デバッグ用設定値
	/// </summary>
    public class DebugPrmIO
    {
        #region Field

        /// <summary>
        /// Registry key shared by every value that Read and Write handle; each ...Sec constant
        /// below names one value under it.
        /// </summary>
        private const string keyName = @"Debug\DebugPrm";

        private const string CommWaySec = "CommWay";
        private const string MaxMeasureLengtSec = "MaxMeasureLengt";
        private const string StationSetupWaySec = "StationSetupWay";
        private const string StationCoordManualInputSec = "StationCoordManualInput";

        private const string UseDebugPrmSec = "UseDebugPrm";
        /// <summary>
        /// The stored value name UseDebugMaxLength differs from the constant's name; settings are
        /// found by this string, so it must stay as is for saved values to load.
        /// </summary>
        private const string OverRangeStationMsrLengthSec = "UseDebugMaxLength";

        /// <summary>
        /// The value name matches the backing field m_OverRangeStation rather than the
        /// StationCoordType property it feeds.
        /// </summary>
        private const string StationCoordTypeSec = "OverRangeStation";
        private const string OverRangeXSectionSec = "OverRangeXSection";
        private const string OverRangeThicknessSec = "OverRangeThickness";
        private const string OverRangeThicknessMsrMaxLengthSec = "OverRangeThicknessMsrMaxLength";

        private const string ThicknessMaxMeasureLengtSec = "ThicknessMaxMeasureLengt";
        #endregion

        #region メンバ変数

        // コミュニケーション方式
        private DebugWay m_CommWay;

        // 器械高概略取得方式
        private DebugWay m_StationSetupWay;

        // 1級光波での概略座標→25を超えた場合の概略座標
        private DebugWay m_OverRangeStation;

        // 概略座標入力方式
        private DebugWay m_StationCoordManualInput;

        // 器械から１点目（後視点）までの距離最大距離
        private Distance m_StationMsrMaxLength = (Distance)150;

        // 器械から１点目（後視点）までの距離最大距離
        private DebugWay m_OverRangeStationMsrMaxLength;

        // 現在の宅地速度での本杭精密横断取得方式
        private DebugWay m_OverRangeXSection;

        // 杭高測定の許容超過方式
        private DebugWay m_OverRangeThickness;

        // 杭高の距離最大
        public Distance m_ThicknessMsrMaxLength = (Distance)100;

        // 杭高の距離最大の許容超過方式
        private DebugWay m_OverRangeThicknessMsrMaxLength;

        // DEBUGパラメータ使用方式
        private DebugWay m_UseDebugPrm;
        #endregion

        #region プロパティ

        /// <summary>デバッグ状態かどうか</summary>
        public bool IsDebug
        {
            get
            {
                // True only when the stored switch is exactly DebugWay.Debug; any other stored
                // number, including one not defined in the enum, counts as not debug.
                return (UseDebugPrm == DebugWay.Debug);
            }
        }

        /// <summary>デバッグ状態かどうか</summary>
        private bool IsDebugEx
        {
            get
            {
                // Same test as IsDebug; CommWay is the only getter in this class that uses it.
                return (UseDebugPrm == DebugWay.Debug);
            }
        }

        // コミュニケーション方式
        public DebugWay CommWay
        {
            get
            {
                // With debug off, callers always see Release; m_CommWay is kept, not cleared, and
                // shows again once UseDebugPrm becomes Debug.
                if (!IsDebugEx)
                {
                    return DebugWay.Release;
                }
                return m_CommWay;
            }
            set { m_CommWay = value; }
        }

        // 器械高概略取得方式
        public DebugWay StationSetupWay
        {
            get
            {
                // Same gate as CommWay: the stored value is hidden while debug is off.
                if (!IsDebug)
                {
                    return DebugWay.Release;
                }
                return m_StationSetupWay;
            }
            set { m_StationSetupWay = value; }
        }

        // 1級光波での概略座標→25を超えた場合の概略座標
        public DebugWay StationCoordType
        {
            get
            {
                if (!IsDebug)
                {
                    return DebugWay.Release;
                }
                return m_OverRangeStation;
            }
            set 
			{ 
				m_OverRangeStation = value;
			}
        }
        // 概略座標入力方式
        public DebugWay StationCoordManualInput
        {
            get 
			{
				if (!IsDebug)
				{
					return DebugWay.Release;
				}
				return m_StationCoordManualInput; 
			}
            set { m_StationCoordManualInput = value; }
        }

        // 器械から１点目（後視点）までの距離最大距離
        public Distance StationMsrMaxLength
        {
            // Not gated: the override length is returned as stored, and GetMaxMeasureLength
            // decides whether it applies.
            get { return m_StationMsrMaxLength; }
            set { m_StationMsrMaxLength = value; }
        }

        // 器械から１点目（後視点）までの距離最大距離
        public DebugWay OverRangeStationMsrMaxLength
        {
            // Unlike the other settings, this flag is returned without the IsDebug gate;
            // GetMaxMeasureLength checks IsDebug itself before honouring it.
            get { return m_OverRangeStationMsrMaxLength; }
            set { m_OverRangeStationMsrMaxLength = value; }
        }

        // 現在の宅地速度での本杭精密横断取得方式
        public DebugWay OverRangeXSection
        {
            get
            {
                if (!IsDebug)
                {
                    return DebugWay.Release;
                }
                return m_OverRangeXSection;
            }
            set { m_OverRangeXSection = value; }
        }

        // 杭高測定の許容超過方式
        public DebugWay OverRangeThickness
        {
            get
            {
                if (!IsDebug)
                {
                    return DebugWay.Release;
                }
                return m_OverRangeThickness;
            }
            set { m_OverRangeThickness = value; }
        }

        // 杭高の距離最大の許容超過方式
        public DebugWay OverRangeThicknessMsrMaxLength
        {
            get
            {
                if (!IsDebug)
                {
                    return DebugWay.Release;
                }
                return m_OverRangeThicknessMsrMaxLength;
            }
            set { m_OverRangeThicknessMsrMaxLength = value; }
        }

        // 杭高の距離最大
        public Distance ThicknessMsrMaxLength
        {
            // Returned as stored; GetThicknessMaxMeasureLength applies it only when debug and
            // OverRangeThicknessMsrMaxLength are both Debug.
            get { return m_ThicknessMsrMaxLength; }
            set { m_ThicknessMsrMaxLength = value; }
        }

        // DEBUGパラメータ使用方式
        private DebugWay UseDebugPrm
        {
            get { return m_UseDebugPrm; }
            set { m_UseDebugPrm = value; }
        }
        #endregion

        #region 入出力
        /// <summary>
        /// 読込み
        /// </summary>
        public void Read()
        {
            // Each stored integer is cast straight to DebugWay with no range check, so a number
            // outside the enum passes through and simply never equals Debug.
            UseDebugPrm =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, UseDebugPrmSec, (Int32)DebugWay.Release);

            // Setters store without gating, so values read here are kept even when UseDebugPrm is
            // not Debug; the gate applies only when they are read back.
            CommWay =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, CommWaySec, (Int32)DebugWay.Release);
            StationSetupWay =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, StationSetupWaySec, (Int32)DebugWay.Release);
            StationCoordManualInput =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, StationCoordManualInputSec, (Int32)DebugWay.Release);
            StationCoordType =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, StationCoordTypeSec, (Int32)DebugWay.Release);

            OverRangeStationMsrMaxLength =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, OverRangeStationMsrLengthSec, (Int32)DebugWay.Release);
            // Distances go through RegistryDistance; the default 150 matches the field
            // initializer.
            StationMsrMaxLength = RegistryDistance.GetValue(keyName, MaxMeasureLengtSec, (Distance)150);

            OverRangeXSection =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, OverRangeXSectionSec, (Int32)DebugWay.Release);
            OverRangeThickness =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, OverRangeThicknessSec, (Int32)DebugWay.Release);

            OverRangeThicknessMsrMaxLength =
                (DebugWay)(Int32)Common.RegistryMgr.GetValue(keyName, OverRangeThicknessMsrMaxLengthSec, (Int32)DebugWay.Release);
            // The default 100 matches m_ThicknessMsrMaxLength's initializer.
            ThicknessMsrMaxLength = RegistryDistance.GetValue(keyName, ThicknessMaxMeasureLengtSec, (Distance)100);
        }

        /// <summary>
        /// 書込み
        /// </summary>
        public void Write()
        {
            // Values are taken through the gated getters, so while UseDebugPrm is not Debug each
            // gated setting is written as Release, replacing what Read loaded.
            Common.RegistryMgr.SetValue(keyName, CommWaySec, (int)CommWay);
            Common.RegistryMgr.SetValue(keyName, StationSetupWaySec, (int)StationSetupWay);
            Common.RegistryMgr.SetValue(keyName, StationCoordManualInputSec, (int)StationCoordManualInput);
            Common.RegistryMgr.SetValue(keyName, StationCoordTypeSec, (int)StationCoordType);
            // This flag and the two distances are not gated, so they are written as stored.
            Common.RegistryMgr.SetValue(keyName, OverRangeStationMsrLengthSec, (int)OverRangeStationMsrMaxLength);
            RegistryDistance.SetValue(keyName, MaxMeasureLengtSec, StationMsrMaxLength);
            Common.RegistryMgr.SetValue(keyName, OverRangeXSectionSec, (int)OverRangeXSection);
            Common.RegistryMgr.SetValue(keyName, OverRangeThicknessSec, (int)OverRangeThickness);
            Common.RegistryMgr.SetValue(keyName, OverRangeThicknessMsrMaxLengthSec, (int)OverRangeThicknessMsrMaxLength);
            RegistryDistance.SetValue(keyName, ThicknessMaxMeasureLengtSec, ThicknessMsrMaxLength);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 器械→反射プリズム距離の最大値を取得（精密横断用）
        /// </summary>
        /// <returns>最大距離</returns>
        public Distance GetMaxMeasureLength(ObveDex.Mobile.Communications.TSControl.JPGradeType jpGradeType)
        {
            // Grade table: JP_BFR30, JP_BFR60 and any grade not listed get 150; JP_MELE60 and
            // True1sec get 100.
            Distance maxMeasureLengt = (Distance)150;

            switch (jpGradeType)
            {
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.JP_BFR30:
                    maxMeasureLengt = (Distance)150;
                    break;
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.JP_BFR60:
                    maxMeasureLengt = (Distance)150;
                    break;
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.JP_MELE60:
                    maxMeasureLengt = (Distance)100;
                    break;
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.True1sec:
                    maxMeasureLengt = (Distance)100;
                    break;
                default:
                    maxMeasureLengt = (Distance)150;
                    break;
            }

            // Example: grade JP_MELE60 with UseDebugPrm and OverRangeStationMsrMaxLength both
            // Debug and StationMsrMaxLength 200 returns 200; with UseDebugPrm at Release it
            // returns 100.
            if (IsDebug)
            {
                //許容超過で取得
                if (OverRangeStationMsrMaxLength == DebugWay.Debug)
                {
                    // The override replaces the grade limit either way, so a stored value below
                    // the table entry shortens the limit too.
                    return StationMsrMaxLength;
                }
                //許容範囲内で取得
                return maxMeasureLengt;
            }
            //本番動作
            return maxMeasureLengt;
        }

        /// <summary>
        /// 器械→反射プリズム距離の最大値を取得（杭立用）
        /// </summary>
        /// <returns>最大距離</returns>
        public Distance GetThicknessMaxMeasureLength(ObveDex.Mobile.Communications.TSControl.JPGradeType jpGradeType)
        {
            // Every branch sets 100, so the grade argument does not change the result; only the
            // debug override can.
            Distance maxMeasureLengt = (Distance)100;

            switch (jpGradeType)
            {
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.JP_BFR30:
                    maxMeasureLengt = (Distance)100;
                    break;
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.JP_BFR60:
                    maxMeasureLengt = (Distance)100;
                    break;
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.JP_MELE60:
                    maxMeasureLengt = (Distance)100;
                    break;
                case ObveDex.Mobile.Communications.TSControl.JPGradeType.True1sec:
                    maxMeasureLengt = (Distance)100;
                    break;
                default:
                    maxMeasureLengt = (Distance)100;
                    break;
            }

            // The override flag's getter already returns Release when debug is off, so this outer
            // check repeats that gate; e.g. with both at Debug and ThicknessMsrMaxLength 120 the
            // result is 120 instead of 100.
            if (IsDebug)
            {
                //許容超過で取得
                if (OverRangeThicknessMsrMaxLength == DebugWay.Debug)
                {
                    return ThicknessMsrMaxLength;
                }
                //許容範囲内で取得
                return maxMeasureLengt;
            }
            //本番動作
            return maxMeasureLengt;
        }
        #endregion
    }
}
