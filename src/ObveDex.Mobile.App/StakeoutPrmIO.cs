/*
 * Holds the stakeout settings: the XY, Z and guide tolerances, the navigation and save flags,
 * TurnTo and its availability flag, and the near-point sound with its range. They are stored under
 * the Settings\Stakeout registry key. Distances go through RegistryDistance, and flags are stored
 * as integers through Tool.IntToBool/BoolToInt. Read replaces every value with the stored one or
 * its fallback, and Write stores every value back under the same names. The auto-properties have
 * no initialisers, so until Read runs they hold their type defaults.
 */
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// StakeoutPrmIO
  /// </summary>
  public class StakeoutPrmIO
  {
    /// <summary>データキー</summary>
    private const string m_Key               = @"Settings\Stakeout";

    /// <summary>XYの許容幅</summary>
    private const string m_RegXY             = "ToleranceXY";

    /// <summary>Zの許容幅</summary>
    private const string m_RegZ              = "ToleranceZ";

    /// <summary>ガイド状態の許容幅</summary>
    private const string m_RegGuide          = "ToleranceGuide";

    /// <summary>誘導方向</summary>
    private const string m_RegNaviDir        = "NaviDirection";

    /// <summary>座標保存</summary>
    private const string m_RegSaveCoord      = "SaveCoordinate";

    /// <summary>TurnTo</summary>
    private const string m_RegTurnTo = "TurnTo";

    /// <summary>TurnTo_Available</summary>
    private const string m_RegTurnTo_Available = "TurnTo_Available";

    /// <summary>UseNearSound</summary>
    private const string m_RegUseNearSound = "UseNearSound";

    /// <summary>NearRange</summary>
    private const string m_RegNearRange = "NearRange";

    /// <summary>XYの許容幅</summary>
    private Distance m_ToleranceXY = (Distance)0.03/*m*/;

    /// <summary>Zの許容幅</summary>
    private Distance m_ToleranceZ = (Distance)0.05/*m*/;

    /// <summary>ガイド状態の許容幅</summary>
    private Distance m_ToleranceGuide = (Distance)0.1/*m*/;

    /// <summary>誘導方向</summary>
    private bool m_NaviDirection = false;

    /// <summary>座標保存</summary>
    private bool m_SaveCoordinate = false;

    /// <summary>コンストラクタ</summary>
    public StakeoutPrmIO()
    {
    }

    /// <summary>XYの許容幅</summary>
    public Distance ToleranceXY
    {
      get
      {
        return m_ToleranceXY;
      }
      // The setters store any value without a range or sign check; the same holds for the other
      // tolerance setters.
      set
      {
        m_ToleranceXY = value;
      }
    }

    /// <summary>Zの許容幅</summary>
    public Distance ToleranceZ
    {
      get
      {
        return m_ToleranceZ;
      }
      set
      {
        m_ToleranceZ = value;
      }
    }

    /// <summary>ガイド状態の許容幅</summary>
    public Distance ToleranceGuide
    {
      get
      {
        return m_ToleranceGuide;
      }
      set
      {
        m_ToleranceGuide = value;
      }
    }

    /// <summary>誘導方向</summary>
    public bool NaviDirection
    {
      get
      {
        return m_NaviDirection;
      }
      set
      {
        m_NaviDirection = value;
      }
    }

    /// <summary>座標保存するか</summary>
    public bool SaveCoordinate
    {
      get
      {
        return m_SaveCoordinate;
      }

      set
      {
        m_SaveCoordinate = value;
      }
    }

    /// <summary>自動方位取得</summary>
    public bool TurnTo { get; set; }

    /// <summary>自動方位取得有効無効</summary>
    public bool TurnTo_Available { get; set; }

    /// <summary>対象点Nearを使うか</summary>
    public bool UseNearSound { get; set; }

    /// <summary>対象点Near距離[m]</summary>
    public Distance NearRange { get; set; }

    /// <summary>Read</summary>
    public void Read()
    {
      // The default XY tolerance when the registry value is missing is 0.03 m, the same as the
      // field initialiser, so the value does not change across Read.
      this.m_ToleranceXY = RegistryDistance.GetValue(m_Key, m_RegXY, (Distance)0.03);
      // These fallbacks, 0.05 m for Z and 0.1 m for the guide tolerance, are the same as the field
      // initialisers.
      this.m_ToleranceZ = RegistryDistance.GetValue(m_Key, m_RegZ, (Distance)0.05);
      this.m_ToleranceGuide = RegistryDistance.GetValue(m_Key, m_RegGuide, (Distance)0.1);

      // NaviDirection, SaveCoordinate, TurnTo and TurnTo_Available all fall back to 0 when no
      // value is stored.
      int intValue = (int)RegistryMgr.GetValue(m_Key, m_RegNaviDir, 0);
      this.m_NaviDirection = Tool.IntToBool(intValue);

      intValue = (int)RegistryMgr.GetValue(m_Key, m_RegSaveCoord, 0);
      this.m_SaveCoordinate = Tool.IntToBool(intValue);

      intValue = (int)RegistryMgr.GetValue(m_Key, m_RegTurnTo, 0);
      this.TurnTo = Tool.IntToBool(intValue);

      intValue = (int)RegistryMgr.GetValue(m_Key, m_RegTurnTo_Available, 0);
      this.TurnTo_Available = Tool.IntToBool(intValue);

      // UseNearSound is the only flag here whose fallback is 1, not 0.
      intValue = (int)RegistryMgr.GetValue(m_Key, m_RegUseNearSound, 1);
      this.UseNearSound = Tool.IntToBool(intValue);

      // NearRange has no field initialiser, so the 2.0 m fallback only applies once Read has run.
      this.NearRange = RegistryDistance.GetValue(m_Key, m_RegNearRange, (Distance)2.0);
    }

    /// <summary>Write</summary>
    public void Write()
    {
      // Values are written as they are, without checks, under the same value names Read uses.
      // Changing one of the name constants leaves the values already stored under the old name
      // unread.
      RegistryDistance.SetValue(m_Key, m_RegXY, this.m_ToleranceXY);
      RegistryDistance.SetValue(m_Key, m_RegZ, this.m_ToleranceZ);
      RegistryDistance.SetValue(m_Key, m_RegGuide, this.m_ToleranceGuide);

      // Flags are converted to integers because they are stored as integers and converted back
      // with IntToBool in Read.
      int intValue = Tool.BoolToInt(this.m_NaviDirection);
      RegistryMgr.SetValue(m_Key, m_RegNaviDir, intValue);

      intValue = Tool.BoolToInt(this.m_SaveCoordinate);
      RegistryMgr.SetValue(m_Key, m_RegSaveCoord, intValue);

      intValue = Tool.BoolToInt(this.TurnTo);
      RegistryMgr.SetValue(m_Key, m_RegTurnTo, intValue);

      intValue = Tool.BoolToInt(this.TurnTo_Available);
      RegistryMgr.SetValue(m_Key, m_RegTurnTo_Available, intValue);

      intValue = Tool.BoolToInt(this.UseNearSound);
      RegistryMgr.SetValue(m_Key, m_RegUseNearSound, intValue);

      // NearRange goes through RegistryDistance like the tolerances, so Read gets it back as a
      // Distance.
      RegistryDistance.SetValue(m_Key, m_RegNearRange, this.NearRange);
    }
  }
}
