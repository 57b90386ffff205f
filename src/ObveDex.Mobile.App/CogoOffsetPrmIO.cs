/*
 * Keeps the remembered choices of the offset page and moves them to and from the registry key
 * App\CogoOffset through RegistryMgr. Read replaces all five properties from stored values, and
 * Write stores all five back. Enums are stored as their int values and bools as 1 or 0. A caller
 * that changes only some settings must call Read before Write, or the settings it did not touch
 * are saved as the in-memory defaults.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  /// <summary>
	/// 逆計算オフセット計算のスタック値 読み書きクラス  
	/// </summary>
	/// <remarks>
  /// スタック値の保存先  
  /// レジストリ\\App\\CogoOffset  
  /// </remarks>
	internal class CogoOffsetPrmIO
	{
    #region ========================== プロパティ ==========================

    /// <summary>
    /// 次元
    /// </summary>
    public Dimention Dimention
    {
      get
      {
        return m_Dimention;
      }
      set
      {
        m_Dimention = value;
      }
    }

    /// <summary>
    /// 方向
    /// </summary>
    public bool Direction
    {
      get
      {
        return m_Direction;
      }
      set
      {
        m_Direction = value;
      }
    }

    /// <summary>
    /// 高さ計算方法
    /// </summary>
    public DefSelectWayHeight SelectWayHeight
    {
      get
      {
        return m_SelectWayHeight;
      }
      set
      {
        m_SelectWayHeight = value;
      }
    }

    /// <summary>
    /// 距離区分（true：基準点，false：杭芯）
    /// </summary>
    public bool SelectWayRefPoint
    {
      get
      {
        return m_SelectWayRefPoint;
      }
      set
      {
        m_SelectWayRefPoint = value;
      }
    }

    /// <summary>
    /// P1の高さを固定する
    /// </summary>
    public bool P1HeightConst
    {
      get
      {
        return m_P1HeightConst;
      }
      set
      {
        m_P1HeightConst = value;
      }
    }

    #endregion

    #region ========================== 関数 ==========================

    //読み込み
    public void Read ()
    {
      int cach = 0;
      // The third arguments (D2, 1, 0, 0, 0) are the values handed to GetValue for each entry, so
      // the field initialisers D3 and true matter only to code that uses the object without
      // calling Read.
      Dimention = (Dimention) RegistryMgr.GetValue ( RegKeyName , RegDimention , (int) Dimention.D2 );
      // The same cach variable is reused for each bool setting, which is read as an int and then
      // converted.
      cach = (int) RegistryMgr.GetValue ( RegKeyName , RegDirection , 1 );
      Direction = IntToBool ( cach );
      SelectWayHeight = (DefSelectWayHeight) RegistryMgr.GetValue ( RegKeyName , RegSelectWayHeight , 0 );
      cach = (int) RegistryMgr.GetValue ( RegKeyName , RegSelectWayRefPoint , 0 );
      SelectWayRefPoint = IntToBool ( cach );
      cach = (int) RegistryMgr.GetValue ( RegKeyName , RegP1HeightConst , 0 );
      P1HeightConst = IntToBool ( cach );
    }
    // 書き込み
    public void Write ()
    {
      // Each setting goes under its own value name in the one key, so the five entries can be read
      // back independently.
      RegistryMgr.SetValue ( RegKeyName , RegDimention , (int) Dimention );
      RegistryMgr.SetValue ( RegKeyName , RegDirection , BoolToInt ( Direction ) );
      RegistryMgr.SetValue ( RegKeyName , RegSelectWayHeight , (int) SelectWayHeight );
      RegistryMgr.SetValue ( RegKeyName , RegSelectWayRefPoint , BoolToInt ( SelectWayRefPoint ) );
      RegistryMgr.SetValue ( RegKeyName , RegP1HeightConst , BoolToInt ( P1HeightConst ) );
    }


    // レジストリキー
    private static string RegKeyName
    {
      // A relative path given to RegistryMgr; both Read and Write use this single key.
      get { return "App\\CogoOffset"; }
    }

    // boolへの変換
    private static bool IntToBool ( int input )
    {
      // Any non-zero value counts as true, so a stored 2 also reads as true.
      return ( input != 0 );
    }

    // intへの変換
    private static int BoolToInt ( bool input )
    {
      // Only 1 or 0 is ever written, so a Write followed by a Read returns the same bool.
      return ( input ) ? 1 : 0;
    }

    #endregion

    #region ===================== フィールド、定数 =====================

    // 次元
    private Dimention m_Dimention = Dimention.D3;

    // 方向
    private bool m_Direction = true;

    // 高さ計算方法
    private DefSelectWayHeight m_SelectWayHeight;

    // 距離区分（true：基準点，false：杭芯）
    private bool m_SelectWayRefPoint;

    // P1の高さを固定する
    private bool m_P1HeightConst;

    private const string RegDirection = "Direction"; // 方向

    private const string RegDimention = "Dimention"; // 次元

    private const string RegSelectWayHeight = "SelectWayHeight"; // 求める高さ

    private const string RegSelectWayRefPoint = "SelectWayRefPoint"; // 距離区分

    private const string RegP1HeightConst = "P1HeightConst"; // P1の高さを固定する

    #endregion
	}
}
