/*
 * Holds the import, export and data-record settings and stores them under the Settings\IO registry
 * key through RegistryMgr. Read replaces every property with the stored value, or with a fallback
 * when the value is missing. Write stores each property back under the same value name. Flags are
 * stored as integers through Tool.IntToBool/BoolToInt, enums as their integer values, and the
 * column order as a plain string. The properties are plain fields with no checks, so a value is
 * only kept if Write is called.
 */
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
  /// <summary>
  /// InportExportPrmIO
  /// </summary>
  public class InportExportPrmIO
  {
    /// <summary>データキー</summary>
    private const string m_Key = @"Settings\IO";

    /// <summary>コードを使うか</summary>
    private const string m_RegDspCode = "DspCode";

    /// <summary>PtNObserde 作業者の要望に従う</summary>
    private const string m_RegIOOrder = "IOOrder";

    /// <summary>取込みフォーマット</summary>
    private const string m_RegInport = "InportFormat";

    /// <summary>出力フォーマット</summary>
    private const string m_RegExport = "ExportFormat";

    /// <summary>選択項目リスト（名称の表示）</summary>
    public enum InportDataType
    {
      /// <summary>APAデータ</summary>
      APA_Coord,

      /// <summary>SIMAデータ(ポイント名ver)</summary>
      SIMA_Coord_Name,

      /// <summary>最大HTデータ</summary>
      CSV_Coord,

      /// <summary>道路ソリューションデータ</summary>
      SIMA_Road,

      /// <summary>SIMAデータ(ポイントNO ver)</summary>
      SIMA_Coord_No,
    }

    /// <summary>エクスポートデータ形式</summary>
    public enum ExportDataType
    {
      /// <summary>APAデータ形式(測量データ)</summary>
      APA_Coord,

      /// <summary>SIMAデータ形式(測量データ)</summary>
      SIMA_Coord,

      /// <summary>最大HTデータ形式(測量データ)</summary>
      CSV_Coord,

      /// <summary>SIMAデータ形式(道路データ)</summary>
      SIMA_Road,

      /// <summary>SIMAデータ形式(x断データ)</summary>
      SIMA_XSectionSurvey,

      /// <summary>SIMAデータ形式(x断LHデータ)</summary>
      SIMA_XSectionLH,

      /// <summary>形状管理情報計測(結果ファイルの生成のみ)</summary>
      FormControl_Result,

      /// <summary>形状管理情報計測(一時ファイルの生成)</summary>
      FormControl_Temp,
    }

    /// <summary>DSBデータ形式</summary>
    public enum RecordDataType
    {
      /// <summary>RAW+XYZ</summary>
      RAW_XYZ,

      /// <summary>RAW</summary>
      RAW,

      /// <summary>XYZ</summary>
      XYZ,
    }

    #region DSBデータ出力

    /// <summary>DSBデータ出力</summary>
    public enum RecordExportType
    {
      /// <summary>機器</summary>
      Equipment,

      /// <summary>シリアルポート</summary>
      SerialPort,
    }

    /// <summary>自動登録</summary>
    private const string m_RegRecordGuide = "RecordGuide";

    /// <summary>DSBデータ出力</summary>
    private const string m_RegRecordExport = "RecordExport";

    /// <summary>DSBデータ出力</summary>
    private const string m_RegRecordData = "RecordData";

    #endregion

    /// <summary>MSrオンラインアップロード</summary>
    private const string m_RegMsrExport = "MsrExport";

    /// <summary>コードを使うか(デフォルトは使用する)</summary>
    private bool m_DspCode = true;

    /// <summary>PtNObserde 作業者の要望に従う</summary>
    private string m_IOOrder = "Pt,N,E,Z,Cd";

    /// <summary>取込みフォーマット</summary>
    private InportDataType m_InportFormat;

    /// <summary>出力フォーマット</summary>
    private ExportDataType m_ExportFormat;

    /// <summary>自動登録か</summary>
    private bool m_RecordGuide;

    /// <summary>DSBデータ出力</summary>
    private RecordExportType m_RecordExport;

    /// <summary>DSBデータ出力</summary>
    private RecordDataType m_RecordData;

    /// <summary>MSrオンラインアップロード</summary>
    private bool m_MsrExport;

    /// <summary>コードを使うか</summary>
    public bool DspCode
    {
      get
      {
        return m_DspCode;
      }

      set
      {
        m_DspCode = value;
      }
    }

    /// <summary>PtNObserde 作業者の要望に従うのゲッタ、セッタ</summary>
    public string IOOrder
    {
      get
      {
        return m_IOOrder;
      }

      set
      {
        m_IOOrder = value;
      }
    }

    /// <summary>取込みフォーマット</summary>
    public InportDataType InportFormat
    {
      get
      {
        return m_InportFormat;
      }

      set
      {
        m_InportFormat = value;
      }
    }

    /// <summary>出力フォーマット</summary>
    public ExportDataType ExportFormat
    {
      get
      {
        return m_ExportFormat;
      }

      set
      {
        m_ExportFormat = value;
      }
    }

    /// <summary>自動登録か</summary>
    public bool RecordGuide
    {
      get
      {
        return this.m_RecordGuide;
      }
      set
      {
        this.m_RecordGuide = value;
      }
    }

    /// <summary>DSBデータ出力</summary>
    public RecordExportType RecordExport
    {
      get
      {
        return this.m_RecordExport;
      }
      set
      {
        this.m_RecordExport = value;
      }
    }

    /// <summary>DSBデータ出力</summary>
    public RecordDataType RecordData
    {
      get
      {
        return this.m_RecordData;
      }
      set
      {
        this.m_RecordData = value;
      }
    }

    /// <summary>MSrオンラインアップロード</summary>
    public bool MsrExport
    {
      get
      {
        return this.m_MsrExport;
      }
      set
      {
        this.m_MsrExport = value;
      }
    }

    /// <summary>Read</summary>
    public void Read()
    {

      // DspCode is the only flag read here whose fallback is 1; RecordGuide and MsrExport fall
      // back to 0.
      int flg = (int)RegistryMgr.GetValue(m_Key, m_RegDspCode, 1);
      this.DspCode = ObveDex.Mobile.App.Tool.IntToBool(flg);
      // The fallback order string is the same as the field initialiser. The stored string is used
      // as it is, without checking its content.
      this.IOOrder = (string)RegistryMgr.GetValue(m_Key, m_RegIOOrder, "Pt,N,E,Z,Cd");
      
      // The stored integer is cast straight to the enum with no range check, so an integer that
      // matches no member still becomes an enum value. A fallback of 0 selects the first member,
      // APA_Coord.
      this.InportFormat = (InportDataType)RegistryMgr.GetValue(m_Key, m_RegInport, 0);
      this.ExportFormat = (ExportDataType)RegistryMgr.GetValue(m_Key, m_RegExport, 0);

      flg = (int)RegistryMgr.GetValue(m_Key, m_RegRecordGuide, 0);
      this.RecordGuide = ObveDex.Mobile.App.Tool.IntToBool(flg);

      // The fallback of 0 selects Equipment and RAW_XYZ, the first member of each enum.
      this.RecordExport = (RecordExportType)RegistryMgr.GetValue(m_Key, m_RegRecordExport, 0);
      this.RecordData = (RecordDataType)RegistryMgr.GetValue(m_Key, m_RegRecordData, 0);

      // Same pattern as the other flags, written in one statement.
      this.MsrExport = ObveDex.Mobile.App.Tool.IntToBool((int)RegistryMgr.GetValue(m_Key, m_RegMsrExport, 0));
    }

    /// <summary>Write</summary>
    public void Write()
    {
      // Write（Bool型はInt型に変換しないと保存されない）
      int flg = 0;

      // flg is reused for each flag, because the registry stores these as integers.
      flg = ObveDex.Mobile.App.Tool.BoolToInt(DspCode);
      RegistryMgr.SetValue(m_Key, m_RegDspCode, flg);


      RegistryMgr.SetValue(m_Key, m_RegIOOrder, this.IOOrder);
      // Enums are written by position, so reordering or inserting members in the enums changes
      // what existing stored numbers mean on the next Read.
      RegistryMgr.SetValue(m_Key, m_RegInport, (int)this.InportFormat);
      RegistryMgr.SetValue(m_Key, m_RegExport, (int)this.ExportFormat);

      flg = ObveDex.Mobile.App.Tool.BoolToInt(this.RecordGuide);
      RegistryMgr.SetValue(m_Key, m_RegRecordGuide, flg);

      // Written as integers so that the casts in Read map them back to the same members.
      RegistryMgr.SetValue(m_Key, m_RegRecordExport, (int)this.RecordExport);
      RegistryMgr.SetValue(m_Key, m_RegRecordData, (int)this.RecordData);

      // MsrExport is written through the same BoolToInt conversion that Read reverses.
      RegistryMgr.SetValue(m_Key, m_RegMsrExport, ObveDex.Mobile.App.Tool.BoolToInt(this.MsrExport));
    }
  }
}
