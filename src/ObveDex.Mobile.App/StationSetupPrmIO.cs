/*
 * Holds station setup tolerances, a horizontal angle range and three on/off options; Read loads
 * them from one registry key and Write saves them back. Distances and angles go through
 * RegistryDistance and RegistryAngle, while the booleans are stored as integers via RegistryMgr
 * and converted by the Tool helpers defined below. Read passes the field initializers' values as
 * its defaults.
 */
using System;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 設定の入出力
    /// </summary>
    public class StationSetupPrmIO
    {
        private bool m_ResectionBSDefaultPoint = false;

        // レジストリ
        private const string keyName = @"Settings\StationSetup";

        private const string RegDiffXY      = "DiffXY";
        private const string RegDiffZ       = "DiffZ";
        private const string RegDiffHD      = "DiffHD";
        private const string RegDiffVD      = "DiffVD";
        private const string RegSaveInst    = "SaveInst";
        private const string RegHAMin       = "HAMin";
        private const string RegHAMax       = "HAMax";
        /// <summary>
        /// The value name says DB while the property it feeds is ResectionBSDefaultPoint; stored
        /// data is matched by this string, so it must stay as is.
        /// </summary>
        private const string RegResectionDBDefaultPoint     = "ResectionDBDefaultPoint";
        /// <summary>
        /// Feeds the bool StationSetupType, stored as 0 or 1.
        /// </summary>
        private const string RegStationType     = "StationType";

        /// <summary>共通較差(XY方向)</summary>
        private Common.Distance m_DiffXY = (Common.Distance)0.01;
        public Common.Distance DiffXY
        {
            get { return m_DiffXY; }
            set { m_DiffXY = value; }
        }

        /// <summary>共通較差(Z方向)</summary>
        private Common.Distance m_DiffZ = (Common.Distance)0.01;
        public Common.Distance DiffZ
        {
            get { return m_DiffZ; }
            set { m_DiffZ = value; }
        }

        /// <summary>共通較差(平距)</summary>
        private Common.Distance m_DiffHD = (Common.Distance)0.01;
        public Common.Distance DiffHD
        {
            get { return m_DiffHD; }
            set { m_DiffHD = value; }
        }

        /// <summary>共通較差(鉛直距離)</summary>
        private Common.Distance m_DiffVD = (Common.Distance)0.01;
        public Common.Distance DiffVD
        {
            get { return m_DiffVD; }
            set { m_DiffVD = value; }
        }

        /// <summary>器械点座標を既知点として登録するか</summary>
        private bool m_SaveInstCoord = true;
        public bool SaveInstCoord
        {
            get { return m_SaveInstCoord; }
            set { m_SaveInstCoord = value; }
        }

        // HA最小値
        private Common.Angle m_HAMin = (Common.Angle)0.5235987755982988;  // 30度
        public Common.Angle HAMin
        {
            get { return m_HAMin; }
            set { m_HAMin = value; }
        }

        // HA最大値
        private Common.Angle m_HAMax = (Common.Angle)2.6179938779914944;  // 150度
        public Common.Angle HAMax
        {
            get { return m_HAMax; }
            set { m_HAMax = value; }
        }

        public bool ResectionBSDefaultPoint
        {
            get { return m_ResectionBSDefaultPoint; }
            set { m_ResectionBSDefaultPoint = value; }
        }

        /// <summary>
        /// Auto-property that starts false; Read sets it from the StationType value with default 0.
        /// </summary>
        public bool StationSetupType { get; set; }

        #region Read Write
        /// <summary>
		/// 設定読込み
		/// </summary>
		public void Read()
        {
            // Each tolerance defaults to 0.01, the same as its field initializer.
            DiffXY = RegistryDistance.GetValue(keyName, RegDiffXY, (Common.Distance)0.01);
            DiffZ = RegistryDistance.GetValue(keyName, RegDiffZ, (Common.Distance)0.01);
            DiffHD = RegistryDistance.GetValue(keyName, RegDiffHD, (Common.Distance)0.01);
            DiffVD = RegistryDistance.GetValue(keyName, RegDiffVD, (Common.Distance)0.01);
            // The default 1 matches m_SaveInstCoord's initial true; any nonzero stored number also
            // reads as true.
            int iSaveInst = (int)Common.RegistryMgr.GetValue(keyName, RegSaveInst, 1);
            SaveInstCoord = App.Tool.IntToBool(iSaveInst);

            // Angles are in radians, with the same defaults as the m_HAMin and m_HAMax
            // initializers.
            HAMin = RegistryAngle.GetValue(keyName, RegHAMin, (Common.Angle)0.5235987755982988);
            HAMax = RegistryAngle.GetValue(keyName, RegHAMax, (Common.Angle)2.6179938779914944);

            // iSaveInst is reused as a scratch integer for the remaining two flags, each
            // defaulting to 0 and so to false.
            iSaveInst = (int)Common.RegistryMgr.GetValue(keyName, RegResectionDBDefaultPoint, 0);
            ResectionBSDefaultPoint = App.Tool.IntToBool(iSaveInst);

            iSaveInst = (int)Common.RegistryMgr.GetValue(keyName, RegStationType, 0);
            StationSetupType = App.Tool.IntToBool(iSaveInst);
        }
        /// <summary>
        /// 設定書込み
        /// </summary>
        public void Write()
        {
            // 共通較差書込み
            RegistryDistance.SetValue(keyName, RegDiffXY, DiffXY);
            RegistryDistance.SetValue(keyName, RegDiffZ, DiffZ);
            RegistryDistance.SetValue(keyName, RegDiffHD, DiffHD);
            RegistryDistance.SetValue(keyName, RegDiffVD, DiffVD);
            // Booleans are written as 1 or 0 through BoolToInt, which IntToBool reads back
            // unchanged.
            Common.RegistryMgr.SetValue(keyName, RegSaveInst,
                (Int32)App.Tool.BoolToInt(SaveInstCoord));

            RegistryAngle.SetValue(keyName, RegHAMin, HAMin);
            RegistryAngle.SetValue(keyName, RegHAMax, HAMax);

            Common.RegistryMgr.SetValue(keyName, RegResectionDBDefaultPoint,
                (Int32)App.Tool.BoolToInt(ResectionBSDefaultPoint));

            Common.RegistryMgr.SetValue(keyName, RegStationType,
                (Int32)App.Tool.BoolToInt(StationSetupType));
        }
        #endregion

    }
    #region Tool

    /// <summary>
    /// boolとintの変換
    /// </summary>
    internal static class Tool
    {
        /// <summary>
        /// Integer型をtrue/
        /// falseに変換
        /// </summary>
        /// <param name="input">0以外はtrue</param>
        /// <returns>trueとfalse</returns>
        internal static bool IntToBool(int input)
        {
            // Only 0 is false; 1, 2 and -1 all give true, so a round trip through BoolToInt turns
            // any nonzero number into 1.
            if (input == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// BoolをInteger型に変換
        /// </summary>
        /// <param name="input">trueとfalse</param>
        /// <returns>0と1</returns>
        internal static int BoolToInt(bool input)
        {
            if (input == false)
            {
                return 0;
            }

            return 1;
        }
    }
    #endregion Tool
}
