/*
 * Lets the user export the open job's survey, coordinate, road, or log data either as a file in a
 * chosen folder or over a communication link, and hands the actual writing to an export progress
 * dialog. On load the form fills the data-type list and restores the job's saved type and format.
 * It then sets the file-or-transfer choice from the registry and from whether a communication
 * object exists. Changing the type rebuilds the format list, and changing the format regenerates
 * the default file name, order text, visible controls, and help text. OK first makes sure a port
 * is open for transfers, then validates the name and free space. It fills a DataExchangeParam from
 * the form, the DataCenter and the registry, saves the choices, and runs any format-specific
 * preparation before showing the export dialog.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.CAD;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The base form provides panel_Top, textBox_Mes, the OK and Cancel click events, and CloseOK
    /// and CloseAll, which this form uses to finish.
    /// </summary>
    internal sealed class ExportForm : BaseFormNextPrevPicture
    {
        /// <summary>
        /// Alignment ID passed in by the caller; zero means no alignment is selected, and
        /// CheckHorizontalID then refuses the SIMA and RXL road formats.
        /// </summary>
        int m_horizontalID;
        uint m_package;
        /// <summary>
        /// Shared data source for the export. ExportData reads its CommObject, XSectType, JobInfo
        /// and coordinate lists, and it both closes and replaces its LogWriter.
        /// </summary>
        private DataCenter m_dc;
        /// <summary>
        /// Export folder, read from DataExchangePrmIO at construction and replaced when the user
        /// picks a folder. ExportData combines it with the file name text to form the output path.
        /// </summary>
        private string m_path = string.Empty;
        /// <summary>
        /// Temp directory that replaces m_path as the output folder when the ZModem route is
        /// chosen; its free space is checked instead of the export folder's.
        /// </summary>
        private string m_tmpPathForZModem = Path.GetTempPath();
        DBConnection m_Connection;
        /// <summary>
        /// Job info for the same connection given to the export; it decides which survey formats
        /// are listed and is where the chosen type and format are saved.
        /// </summary>
        private JobInfo m_JobInfo;
        /// <summary>
        /// File extensions picked by GetDefaultFileName per format; note the APA coordinate format
        /// uses m_apaExt while the APA raw and tsuikai formats use m_aparawExt.
        /// </summary>
        private const string m_xmlExt = ".xml";
        private const string m_simaExt = ".sim";
        private const string m_apaExt = ".xyz";
        private const string m_aparawExt = ".apa";
        private const string m_csvExt = ".csv";
        private const string m_rawExt = ".raw";
        private const string m_txtExt = ".txt";
        private const string m_htmlExt = ".html";
        private const string m_rxlExt = ".rxl";

        /// <summary>
        /// Sentinels made by casting -1. GetSelectItemfType returns InvalidExportType for a label
        /// it does not know, and SetExportFormat stores nothing when it sees either sentinel.
        /// </summary>
        private const ExportType InvalidExportType = (ExportType)(-1);
        private const ExportFormat InvalidExportFormat = (ExportFormat)(-1);

        /// <summary>
        /// Last generated default full path. Only its file name part is put into textBox_FileName;
        /// ExportData rebuilds the real path from m_path and that text, so edits the user makes in
        /// the box are what count.
        /// </summary>
        private string m_FileNameFullPath = string.Empty;
        string m_jobName = string.Empty;

        /// <summary>
        /// True only while OnPageLoad selects the saved export type, so that the type handler
        /// restores the saved format instead of falling back to the first format in the list.
        /// </summary>
        private bool m_BlockFlag;
        /// <summary>
        /// Saved type and format for the job, read once in OnPageLoad. SetExportFormat writes
        /// through a fresh ExportPrmIO, so this instance is not refreshed after an export.
        /// </summary>
        private ExportPrmIO m_ExportPrm = new ExportPrmIO();

        #region プロセス

        /// <summary>
        /// プライベートコンストラクタ
        /// </summary>
        private ExportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// データ出力前処理
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="connection"></param>
        /// <param name="horizontalID">選択した線形ID</param>
        public ExportForm(DataCenter dc, DBConnection connection, int horizontalID, string jobName, uint package)
        {
            // Controls must exist before the constructor sets the folder label, icon, name pattern
            // and picture below.
            InitializeComponent();

            m_dc = dc;
            m_Connection = connection;
            m_horizontalID = horizontalID;
            m_jobName = jobName;
            m_package = package;
            // JobInfo is built on the same connection that ExportData later puts into the export
            // parameters.
            m_JobInfo = new JobInfo(connection);

            var dex = new DataExchangePrmIO();
            dex.Read();
            // The stored export settings give the initial folder; the label text is the folder as
            // formatted for that label by AppResources.GetFolderPath.
            m_path = dex.GetExportPath();
            label_SaveFolderPath.Text = AppResources.GetFolderPath(m_path, label_SaveFolderPath);

            SetButtonInstance();

            this.button_FileDialog.Icon = AppResources.LoadIcon(IconType.BIT0025);
            // The name box is limited to a file-name pattern; CheckInputData additionally rejects
            // any backslash before export.
            textBox_FileName.StrPattern = StrPattern.GetFileNameStrPattern();
            pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.logo_Export);
        }

        #endregion

        #region 各データ処理

        /// <summary>
        ///  OKボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // ZModem is used only when transfer is selected, the registry CommType is 1 and
                // UseTSComm is non-zero. For example, CommType 1 with UseTSComm 0 gives a plain
                // stream transfer, and any CommType other than 1 never uses ZModem.
                bool useZModem = false;

                if (this.radioButtonTrans.Checked)
                {
                    int portIndex = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue("Settings\\Comm", "CommType", 0);
                    bool ts = portIndex == 1;
                    bool tsComm = ts && (int)ObveDex.Mobile.Common.RegistryMgr.GetValue("Settings\\Comm", "UseTSComm", 0) != 0;
                    useZModem = ts && tsComm;
                }

                // 入力チェック
                if (!CheckInputData(this.textBox_FileName))
                {
                    // Reached when the visible name box is empty or contains a backslash; a hidden
                    // box, as in transfer mode, always passes.
                    MesBox.Show(Resources.WarMes_InvalidStringInput, MessageBoxIcon.Warning);
                    return;
                }
                // 空き容量チェック
                if (useZModem)
                {
                    // ZModem output is written under the temp folder, so that folder's space is
                    // checked. In file mode the export folder is checked, and a plain stream
                    // transfer checks no disk at all. A false result ends the click without
                    // exporting.
                    if (!JobManager.CheckDiskFreeSpace(m_tmpPathForZModem))
                    {
                        return;
                    }
                }
                else
                {
                    if (GetCheckDisdFreeSpace() && !JobManager.CheckDiskFreeSpace(m_path))
                    {
                        return;
                    }
                }

                ExportData(useZModem);
            }
            catch (Exception ex)
            {
                // Covers failures in validation and setup; failures inside the export dialogs are
                // caught within ExportData and do not reach here.
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 入力データが不正化の検証
        /// </summary>
        /// <param name="textBox"></param>
        /// <returns></returns>
        private static bool CheckInputData(TextBoxString textBox)
        {
            // Returns false for a null box and true for a hidden one. A visible box passes only
            // with non-empty text that has no backslash, so "Job1" passes while "" and "a\b" fail.
            if (textBox != null)
            {
                if (textBox.Visible)
                {
                    if (!Contains(textBox.Text) && textBox.Text.Length != 0)
                        return true;

                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// ディレクトリ文字チェック
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static bool Contains(string input)
        {
            // The C# literal holds two backslash characters, which as a regular expression match
            // one literal backslash; any input with a '\' anywhere makes this return true.
            var regex = "\\\\";

            return Regex.Match(input, regex).Success;
        }

        /// <summary>
        /// 空き容量チェックの要否
        /// </summary>
        /// <returns></returns>
        private bool GetCheckDisdFreeSpace()
        {
            // ファイル書込みは空き容量チェック
            if (this.radioButtonFile.Checked)
                return true;

            // Only file output needs a free-space check here; the ZModem case is checked
            // separately in the click handler.
            return false;
        }

        /// <summary>
        /// データ出力
        /// </summary>
        private void ExportData(bool useZModem)
        {
            // Returns early without exporting when overwrite is declined, when cross-section
            // selection is cancelled, or when a road format has no alignment. Otherwise it ends by
            // showing either the HTML log dialog or the progress dialog.
            var param = new DataExchangeParam();

            // Both values come from the combo labels. An unknown or missing format label maps to
            // APA, and an unknown or missing type label maps to InvalidExportType, which later
            // stops the choice from being saved.
            ExportFormat eFormat = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
            ExportType eType = GetSelectItemfType((string)this.comboBox_ExportType.SelectedItem);

            // ストリーム
            StreamType eStream = useZModem ? StreamType.File : GetStreamType();

            // 出力ファイルパス
            param.FilePath = Path.Combine(useZModem ? m_tmpPathForZModem : m_path, this.textBox_FileName.Text);
            // A ZModem export is written as a file in the temp folder, with ZModemPortName set
            // below. A plain transfer uses Stream and carries an empty FilePath.
            if (eStream == StreamType.Stream)
            {
                param.FilePath = string.Empty;
            }
            else
            {
                // Grid CSV skips the existence check, matching SetFileName, which also does not
                // number grid file names.
                if (eFormat != ExportFormat.CSVCoordinateGrid)
                {
                    // 存在チェック
                    if (File.Exists(param.FilePath))
                    {
                        if (useZModem)
                        {
                            // The temp copy for ZModem is replaced without asking, since it is not
                            // in the user's export folder.
                            File.Delete(param.FilePath);
                        }
                        else
                        {
                            //上書確認
                            if (DialogResult.Yes != MesBox.Show(string.Format(Resources.MessageOverWrite, param.FilePath), MessageBoxIcon.Question))
                            {
                                // Declining overwrite returns before the choice is saved to the
                                // job or the registry and before the log writer is touched.
                                return;
                            }
                        }
                    }
                }
            }

            // その他値生成
            param.Connection = m_Connection;
            param.CommObject = m_dc.CommObject;
            // The port name depends only on whether the DataCenter holds a communication object,
            // and it is null for every non-ZModem export.
            param.ZModemPortName = useZModem ? (m_dc.CommObject == null ? "COMBT" : "COMBT_OPEND") : null;
            if (param.CommObject != null)
            {
                // With WriteDelayCheck at 0 the delay is fixed at 200. Otherwise WriteDelayTime is
                // used, defaulting to 2000 when the key is absent. The value is set on the shared
                // CommObject, so it stays for later users of that object.
                var writeDelayCheck = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue("Settings\\IO", "WriteDelayCheck", 0);
                if (writeDelayCheck == 0)
                {
                    param.CommObject.WriteDelay = 200;
                }
                else
                {
                    param.CommObject.WriteDelay = (int)ObveDex.Mobile.Common.RegistryMgr.GetValue("Settings\\IO", "WriteDelayTime", 2000);
                }
            }
            param.HolizontalID = m_horizontalID;

            // Only the first cross-section type's ID is passed, and it is left unset when there is
            // no type list or the list is empty.
            if ((m_dc.XSectType != null) && (m_dc.XSectType.DbXSectTypeList.Count > 0))
            {
                param.XSectTypeID = m_dc.XSectType.DbXSectTypeList[0].XSectTypeID;
            }
            param.TemplateList = m_dc.XSectType.DbTemplateList;
            param.JobName = this.m_jobName;

            // This same log path is given to the HTML log dialog and used to recreate the log
            // writer afterwards.
            param.LogFilePath = JobInfoPrmIO.LogFileFullPath;
            param.ExportFormat = eFormat;

            // レジストリからの入出力パラメータの取得
            GetVersionInfo(param);
            // Version info is set first; GetRegistryInfo takes the format because grid CSV uses a
            // separate column order.
            GetRegistryInfo(param, eFormat);

            // 出力形式をジョブに格納
            SetExportFormat(m_JobInfo, eType, eFormat);
            // Both settings are saved before the format-specific checks, so a cancelled section
            // selection still leaves the new choice stored. A ZModem export is recorded as Stream
            // even though it wrote a File, so the next load selects transfer again.
            SetIOWay((useZModem) ? StreamType.Stream : eStream);

            // Correction switches from the job are passed as 1 for on and 0 for off; CRConst is
            // passed as is.
            param.CR = m_dc.JobInfo.UseCRCorrection ? 1 : 0;
            param.CRConst = m_dc.JobInfo.CRConst;
            param.Projection = m_dc.JobInfo.UseProjectionCorrection ? 1 : 0;

            CoordinateControlList cclist = m_dc.CoordinateControlList;
            // All eight coordinate lists from the DataCenter are handed over together in this
            // fixed argument order.
            param.SetGlobalList(
                cclist.ListCC, cclist.ListSS, cclist.ListUDF,
                cclist.ListCP, cclist.ListBM, cclist.ListMid, cclist.ListEM, cclist.ListIP);

            switch (eFormat)
            {
                #region 単断面DEファイル
                case ExportFormat.SIMACrossRawData:
                case ExportFormat.SIMACrossResult:
                    // Both cross-section DE formats need the user to pick measured sections first;
                    // closing that dialog without OK ends the export.
                    if (!SelectXSection(param))
                        return;
                    break;
                #endregion
                #region SIMA路線形データ ・ レールライズ路線データ
                case ExportFormat.SIMARoad:
                case ExportFormat.RXLRoad:
                    // Road formats need a selected alignment; with ID 0 a warning is shown and
                    // nothing is exported.
                    if (!CheckHorizontalID(m_horizontalID))
                        return;
                    break;
                #endregion
                #region ログファイル
                case ExportFormat.NikonRaw:
                case ExportFormat.SDR2xCoordinate:
                case ExportFormat.SDR2xRaw:
                case ExportFormat.SDR33Coordinate:
                case ExportFormat.SDR33Raw:
                case ExportFormat.LogHTML:
                    // The log writer is closed for these log-based formats. None of these cases
                    // returns before the try below, so the outer finally always recreates the
                    // writer for exactly the same list.
                    m_dc.LogWriter.Close();
                    break;
                    #endregion
            }

            try
            {
                #region Ｈｔｍｌログ

                // The HTML log goes through its own condition dialog instead of the progress
                // dialog. The return inside the using still runs the outer finally that reopens
                // the log.
                if (eFormat == ExportFormat.LogHTML)
                {
                    using (var form = new LogConditionExportForm(JobInfoPrmIO.LogFileFullPath, param.FilePath, Resources.QueMes_EndSurvey))
                    {
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            base.CloseOK();
                        }

                        return;
                    }
                }

                #endregion
                try
                {
                    // The progress dialog performs the export with the assembled parameters,
                    // stream type and format. Only an OK result closes this form; otherwise the
                    // form stays open for another try.
                    using (var form = new ExportProgressForm(param, eStream, eFormat))
                    {
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            base.CloseOK();
                        }
                    }
                }
                finally
                {
                    if (useZModem)
                    {
                        // ZModem終了後の復帰処理
                        // TSコントロールを再取得するためにOnStart処理(Repair)を実施する
                        if (m_dc.CommObject != null)
                        {
                            // Because this sits in a finally, the repair also runs when the
                            // progress dialog throws or is cancelled, as long as ZModem was used
                            // and a communication object exists.
                            m_dc.CommObject.Repair();
                        }
                    }
                }

            }
            catch (Exception) { }
            finally
            {
                #region 終了処理

                // Runs after either dialog path or after a swallowed exception, recreating the
                // writer on the job's log path for the formats whose writer was closed above.
                switch (eFormat)
                {
                    case ExportFormat.NikonRaw:
                    case ExportFormat.SDR2xCoordinate:
                    case ExportFormat.SDR2xRaw:
                    case ExportFormat.SDR33Coordinate:
                    case ExportFormat.SDR33Raw:
                    case ExportFormat.LogHTML:
                        m_dc.LogWriter = LogWriter.Create(JobInfoPrmIO.LogFileFullPath);
                        break;
                }

                #endregion
            }
        }

        /// <summary>
        /// バージョン情報の取得
        /// </summary>
        /// <param name="param"></param>
        private void GetVersionInfo(DataExchangeParam param)
        {
            // Software name and version are read from JobOpenDataFromReg and written into the
            // export header fields.
            param.SoftName = JobOpenDataFromReg.SoftwarName;
            param.SoftVersion = JobOpenDataFromReg.Version;
        }

        /// <summary>
        /// レジストリから入出力パラメータの取得
        /// </summary>
        /// <param name="param"></param>
        /// <param name="format">出力フォーマット</param>
        private void GetRegistryInfo(DataExchangeParam param, ExportFormat format)
        {
            //Unit
            param.UnitDistance = (DistanceUnit)RegistryMgr.GetValue("Settings\\Unit", "Distance", 0);
            //Coordinate
            param.CoordinateOrder = (CoordinateOrder)RegistryMgr.GetValue("Settings\\Coordinate", "Order", 0);
            // Each registry read falls back to the given default when the key is missing. Distance
            // unit, order and definition are cast straight to their enums from the stored
            // integers.
            param.CoordinateDspLabel = (int)RegistryMgr.GetValue("Settings\\Coordinate", "Label", 0);
            // The coordinate rounding string is a fixed literal here, unlike the measure and angle
            // rounding, which come from the registry.
            param.CoordinateRoundMeter = "0.00001";
            //Measure, Angle
            param.MeasureDistanceRoundMeter = (string)RegistryMgr.GetValue("Settings\\DspForm", "MeasureDistanceRoundMeter", "0.001");
            param.AngleRoundDms = (string)RegistryMgr.GetValue("Settings\\DspForm", "AngleRoundDms", "1");
            //Export
            param.IoOrder = (format == ExportFormat.CSVCoordinateGrid) ? EditOrderForm.GetIOOrderGrid() : EditOrderForm.GetIOOrder();
            param.PnToPt = (CheckState)RegistryMgr.GetValue("Settings\\IO", "PnToPt", (int)CheckState.Unchecked);
            param.DspCode = (int)RegistryMgr.GetValue("Settings\\IO", "DspCode", 1);

            param.Meteorological = (int)RegistryMgr.GetValue("Settings\\Correction", "CorrectionMeteorological", 1);
            param.H0Direction = (AngleH0Direction)RegistryMgr.GetValue("Settings\\Angle", "H0Direction", 0);
            // The vertical zero direction comes from the angle parameter store, while the
            // horizontal one is read directly from the registry above.
            AnglePrmIO ang = new AnglePrmIO();
            ang.Read();
            param.V0Direction = ang.V0Direction;

            //CoordinateParam
            CoordinatePrmIO coord = new CoordinatePrmIO();
            coord.Read();
            // Only the azimuth setting is taken from the coordinate parameter store.
            param.CoordinateAzimuth = coord.Azimuth;

            //上記パラメータをＸＭＬ出力用に見直した値を格納
            param.XmlCoordinateRoundMeter = "0.000001";
            param.XmlDistanceRoundMeter = "0.0001";
            param.XmlAngleDmsSepalateChar = (string)RegistryMgr.GetValue("Settings\\DspForm", "XmlAngleDmsSepalateChar", "-");

            //ターゲット
            param.SerialNumber = (string)RegistryMgr.GetValue("Settings\\Target", "SerialNumber", string.Empty);
            param.Definition = (CoordinateDefinition)RegistryMgr.GetValue("Settings\\Coordinate", "Definition", 0);

            // The instrument control is created on this form's components container, so it is
            // disposed with the form; only its instrument name and EDM type are copied.
            ObveDex.Mobile.Communications.TSControl tsc = new ObveDex.Mobile.Communications.TSControl(components);
            param.Instrument = tsc.InstInformation.Name;
            param.EdmType = tsc.InstInformation.EDM;
        }

        /// <summary>
        /// 単断面データ取得
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private bool SelectXSection(DataExchangeParam param)
        {
            // Returns true only after the selection dialog closes with OK, and ExportData stops
            // when it is false.
            bool flag = false;

            using (XSectionSelectForm form = new XSectionSelectForm(m_dc))
            {
                form.ShowDialog();

                if (form.DialogResult == DialogResult.OK)
                {
                    //カーソルの変更
                    Cursor.Current = Cursors.WaitCursor;

                    //選択した単断面の計測点データから計算結果を取得し、必要なデータをDeSIMAXSectionParamクラスにセットする。
                    foreach (XMeasurePnts xmsrPnts in form.ListXMeasurePnts)
                    {
                        // Each selected measured set gets a fresh calculator, and its results are
                        // wrapped with the set's ID and appended. Selecting two sets therefore
                        // adds two entries to XmeasureParamList.
                        XMeasureCalc info = new XMeasureCalc(m_dc);
                        List<XMsrResult> xmsrResultList = info.CalcXSec(xmsrPnts);
                        var deSIMAParam = new DeSIMACrossParam(xmsrPnts.XMeasurePntsID, xmsrResultList);
                        param.XmeasureParamList.Add(deSIMAParam);
                    }

                    //カーソルの変更
                    Cursor.Current = Cursors.Default;

                    flag = true;
                }
            }

            return flag;
        }

        /// <summary>
        /// 格子点データ取得
        /// </summary>
        /// <param name="multiSelect">複数選択フラグ</param>
        /// <returns></returns>
        private List<GridMeasurePnts> SelectGridData(bool multiSelect)
        {
            return null;
        }

        /// <summary>
        /// 線形選択チェック
        /// </summary>
        /// <param name="horizontalID"></param>
        /// <returns></returns>
        private static bool CheckHorizontalID(int horizontalID)
        {
            // 選択線形があるか
            if (horizontalID == 0)
            {
                // Zero is treated as no alignment selected; any other ID, negative included,
                // passes this check.
                MesBox.Show(Resources.MessageNotSelectRoad, MessageBoxIcon.Warning);//路線形データが存在しないため、処理を中止しました
                return false;
            }

            return true;
        }

        /// <summary>
        /// 出力ファイル名に格子点名称を付加する
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <param name="gridPointsName">格子点名称</param>
        /// <param name="outPath">出力用フルパス</param>
        /// <returns></returns>
        private static bool AddGridPointsName(string fullPath, string gridPointsName, out string outPath)
        {
            // Builds the path by inserting "_" plus the grid name before the extension. An empty
            // or null name still adds the underscore, so "Job1.csv" becomes "Job1_.csv". An empty
            // fullPath returns false with an empty outPath.
            if (string.IsNullOrEmpty(fullPath))
            {
                outPath = string.Empty;
                return false;
            }
            if (string.IsNullOrEmpty(gridPointsName))
            {
                gridPointsName = "";
            }

            var ext = Path.GetExtension(fullPath);
            var bName = Path.Combine(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath));
            bName += "_" + gridPointsName;
            outPath = bName + ext;

            // 存在チェック
            if (File.Exists(outPath))
            {
                //上書確認
                if (DialogResult.Yes != MesBox.Show(string.Format(Resources.MessageOverWrite, outPath), MessageBoxIcon.Question))
                {
                    // When the user declines overwrite, i is pre-incremented, so the first
                    // candidate is "(2)". For example, with Job1_G1.csv present the result is
                    // Job1_G1(2).csv, then (3) if that also exists. Answering Yes keeps the
                    // existing name.
                    var i = 1;
                    while (File.Exists(outPath))
                    {
                        outPath = string.Format("{0}({1}){2}", bName, ++i, ext);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// キャンセルボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel closes the form without saving any choice.
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        ///   リファレンスボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                DataExchangePrmIO dex = new DataExchangePrmIO();
                dex.Read();
                // Returns the chosen folder, or an empty string when the folder dialog is
                // cancelled, which leaves everything unchanged.
                string path = FileDialog(dex.PathExport, dex.PathExportUSB);
                if (path != string.Empty)
                {
                    m_path = path;
                    // The new folder is saved to the exchange settings at once, and the label is
                    // refreshed from the stored value rather than from the raw dialog result.
                    dex.SetExportPath(path);
                    dex.Write();
                    label_SaveFolderPath.Text = AppResources.GetFolderPath(dex.GetExportPath(), label_SaveFolderPath);

                    ExportFormat eFormat = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                    // The default name is regenerated because its "-n" numbering depends on which
                    // files exist in the new folder.
                    m_FileNameFullPath = SetFileName(m_path, m_jobName, eFormat);
                    this.textBox_FileName.Text = Path.GetFileName(m_FileNameFullPath);
                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Folder Dialog
        /// </summary>
        /// <param name="initialPath"></param>
        /// <param name="initialPathUSB"></param>
        /// <returns></returns>
        private string FileDialog(string initialPath, string initialPathUSB)
        {
            // The filer opens in save mode on the stored local and USB folders. After OK its
            // InitialDirectory holds the folder the user ended in, which is what is returned.
            FilerForm form = new FilerForm();
            form.FileChoice = FilerForm.ChoceType.FileSave;
            form.InitialDirectory = initialPath;
            form.InitialDirectoryUSB = initialPathUSB;
            form.FilterIndex = 0;

            if (form.ShowDialog() == DialogResult.OK)
            {
                return form.InitialDirectory;
            }
            return string.Empty;
        }
        /// <summary>
        /// Orderボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ExportFormat eFormat = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                // Grid CSV opens the editor in grid mode. On OK the new order is shown and saved
                // to the matching store, which is what GetRegistryInfo and the next load read.
                using (var form = new EditOrderForm(eFormat == ExportFormat.CSVCoordinateGrid))
                {
                    form.Order = this.text_Order.Text;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        this.text_Order.Text = form.Order;
                        if (eFormat == ExportFormat.CSVCoordinateGrid)
                        {
                            EditOrderForm.SetIOOrderGrid(this.text_Order.Text);
                        }
                        else
                        {
                            EditOrderForm.SetIOOrder(this.text_Order.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 入力データ種別選択決定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 選択
                var index = this.comboBox_ExportType.SelectedIndex;
                // Guards against an index of -1, which occurs when the type list has no selection.
                if (0 <= index && index < this.comboBox_ExportType.Items.Count)
                {
                    // Rebuilding can fail for an unknown label or an unsupported job type. In that
                    // case the format list keeps its old contents and no format is reselected.
                    if (SetComboBox_OutputType((string)this.comboBox_ExportType.Items[index], m_JobInfo, ref this.comboBox_ExportFormat))
                    {
                        if (this.comboBox_ExportFormat.Items.Count >= 1)
                        {
                            if (m_BlockFlag)
                            {
                                // During load the saved format is restored; if it is not in the
                                // rebuilt list, the first entry is chosen.
                                SetComboBoxByExportFormat(m_ExportPrm.ExportFormat, ref this.comboBox_ExportFormat);
                            }
                            else
                            {
                                // On a user type change the first format in the new list is always
                                // selected.
                                this.comboBox_ExportFormat.SelectedIndex = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 出力形式コンボボックスの作成
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="jobInfo"></param>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboBox_OutputType(string strType, JobInfo jobInfo, ref ComboBoxString comboBox)
        {
            // Maps the displayed type label to its list builder; a null label, a null job or
            // combo, or an unknown label returns false.
            if (!string.IsNullOrEmpty(strType) && jobInfo != null && comboBox != null)
            {
                if (strType == Resources.FormatTypeSurveyData)
                {
                    return SetComboType_Survey(jobInfo, ref comboBox);
                }
                else if (strType == Resources.FormatTypeCoordinate)
                {
                    return SetComboType_Coordinate(ref comboBox);
                }
                else if (strType == Resources.FormatTypeRoadData)
                {
                    return SetComboType_RoadPlan(ref comboBox);
                }
                else if (strType == Resources.FormatTypeLog)
                {
                    return SetComboType_Log(ref comboBox);
                }
            }
            return false;
        }

        /// <summary>
        /// 出力形式コンボボックスの作成　観測データ選択
        /// </summary>
        /// <param name="jobInfo"></param>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_Survey(JobInfo jobInfo, ref ComboBoxString comboBox)
        {
            if (comboBox != null)
            {
                if (jobInfo != null)
                {
                    // A Survey job gets the main list, and a Sub job gets the main list plus the
                    // measure-results entry. Any other job type returns false and leaves the list
                    // untouched.
                    var jobType = jobInfo.JobType;
                    if (jobType == JobType.Survey)
                    {
                        return SetComboType_SurveyMain(ref comboBox);
                    }
                    else if (jobType == JobType.Sub)
                    {
                        if (SetComboType_SurveyMain(ref comboBox))
                        {
                            // This label maps to ExportFormat.XSections in GetSelectItemFormat, so
                            // only Sub jobs can reach the XSections export from this list.
                            comboBox.Items.Add(Resources.FormatFormMeasure);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 出力形式コンボボックスの作成　観測データ選択　メイン形式
        /// </summary>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_SurveyMain(ref ComboBoxString comboBox)
        {
            // Nikon観測生データ
            // APA観測生データ
            // APA追開データ
            // SIMA道路形式座標・水糸データ
            // SIMA道路形式単断面データ（横断・水糸交点）
            // SIMA道路形式単断面データ（測量成果）
            // SIMA形式単断面Ｄｅファイル（水糸実測点）
            // SIMA形式単断面Ｄｅファイル（計算成果）
            if (comboBox != null)
            {
                // Items are cleared first, so the list holds only this type's formats. The tsuikai
                // and road package checks add optional entries, and item order decides the default
                // when no saved format matches.
                comboBox.Items.Clear();
                comboBox.Items.Add(Resources.FormatNikonRaw);
                comboBox.Items.Add(Resources.FormatAPARaw);
                if (AppPackageTool.CheckPackageTsuikai())
                {
                    comboBox.Items.Add(Resources.FormatAPATsuikai);
                }
                comboBox.Items.Add(Resources.FormatSIMACoordinateTSXMeasure);
                if (AppPackageTool.CheckPackageRoad())
                {
                    comboBox.Items.Add(Resources.FormatSIMARoadCoordinate);
                    comboBox.Items.Add(Resources.FormatSIMARoadResult);
                    comboBox.Items.Add(Resources.FormatSIMAXMeasureRaw);
                    comboBox.Items.Add(Resources.FormatSIMAXMeasureResult);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力形式コンボボックスの作成　座標成果データ選択
        /// </summary>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_Coordinate(ref ComboBoxString comboBox)
        {
            // APA座標確定データ
            // CSV座標確定データ
            // SIMA道路形式座標・水糸データ
            if (comboBox != null)
            {
                // The coordinate type always offers the same three formats, with APA coordinates
                // first as the default.
                comboBox.Items.Clear();
                comboBox.Items.Add(Resources.FormatAPACoordinate);
                comboBox.Items.Add(Resources.FormatCVSCoordinate);
                comboBox.Items.Add(Resources.FormatSIMACoordinate);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力形式コンボボックスの作成　道路形状データ選択
        /// </summary>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_RoadPlan(ref ComboBoxString comboBox)
        {
            // SIMA路線形データ
            if (comboBox != null)
            {
                // The road type offers a single format, so that entry is always selected.
                comboBox.Items.Clear();
                comboBox.Items.Add(Resources.FormatSIMARoad);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力形式コンボボックスの作成　ログデータ選択
        /// </summary>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboType_Log(ref ComboBoxString comboBox)
        {
            // ＨＴＭＬファイル
            if (comboBox != null)
            {
                // The log type offers only the HTML log, which ExportData routes to the log
                // condition dialog.
                comboBox.Items.Clear();
                comboBox.Items.Add(Resources.FormatLogHTML);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 出力形式取得用コンボボックスにExportFormat設定
        /// </summary>
        /// <param name="exportFormat"></param>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboBoxByExportFormat(ExportFormat exportFormat, ref ComboBoxString comboBox)
        {
            // Selects the first item whose label maps to the saved format, else the first item. It
            // returns false only for a null combo or an empty list. Because unknown labels map to
            // APA, a saved APA format can match such an item.
            if (comboBox != null)
            {
                ExportFormat eform;
                string strItem;
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    strItem = (string)comboBox.Items[i];
                    eform = GetSelectItemFormat(strItem);
                    if (exportFormat == eform)
                    {
                        comboBox.SelectedIndex = i;
                        return true;
                    }
                }
                if (comboBox.Items.Count >= 1)
                {
                    comboBox.SelectedIndex = 0;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 出力形式コンボボックスの変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_ComboBoxExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each format change recomputes the default file name, order text, control
                // visibility and help text from the newly selected format.
                ExportFormat eFormat = GetSelectItemFormat((string)this.comboBox_ExportFormat.SelectedItem);
                m_FileNameFullPath = SetFileName(m_path, m_jobName, eFormat);
                this.textBox_FileName.Text = Path.GetFileName(m_FileNameFullPath);
                this.text_Order.Text = (eFormat == ExportFormat.CSVCoordinateGrid) ? EditOrderForm.GetIOOrderStringGrid() : EditOrderForm.GetIOOrderString();

                SetVisibleControlItems(eFormat);

                SetHelpMessage(eFormat,ref textBox_Mes);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        ///  ファイル名の作成
        /// </summary>
        /// <param name="path"></param>
        /// <param name="jobName"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        private static string SetFileName(string path, string jobName, ExportFormat format)
        {
            // 仮の名前作成
            string defFileName = string.Empty;
            string defFileExt = string.Empty;
            // GetDefaultFileName's result is not checked; for a format outside its switch both
            // strings stay empty, and the combined path is just the folder.
            GetDefaultFileName(jobName, format, ref defFileName, ref defFileExt);

            int i = 1;
            string newFileNameFullPath = Path.Combine(path, defFileName + defFileExt);

            // Other formats get "-n" added until the name is free. For example, with
            // Job1_yyMMdd.sim present, the next candidate is Job1_yyMMdd-1.sim, then -2. Grid CSV
            // always returns the plain name.
            if (format != ExportFormat.CSVCoordinateGrid)
            {
                // 存在チェック
                while (File.Exists(newFileNameFullPath))
                {
                    newFileNameFullPath = Path.Combine(path, defFileName + "-" + i.ToString() + defFileExt);
                    i++;
                }
            }

            return newFileNameFullPath;
        }

        /// <summary>
        /// 出力先パス及び出力ファイル名の作成
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="format"></param>
        /// <param name="fileName"></param>
        /// <param name="fileExt"></param>
        /// <returns></returns>
        private static bool GetDefaultFileName(string jobName, ExportFormat format, ref string fileName, ref string fileExt)
        {
            // Every listed format except RoadXML gets the job name, an underscore and the current
            // date as yyMMdd. RoadXML uses the IntermediatePoint resource text instead of a date.
            // Unlisted formats return false and leave both ref strings untouched.
            switch (format)
            {
                // APA
                case ExportFormat.APA:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_apaExt;
                    break;
                // APA rawdata
                case ExportFormat.APARaw:
                case ExportFormat.APATsuikai:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_aparawExt;
                    break;
                // CSV
                case ExportFormat.CSVCoordinate:
                case ExportFormat.CSVCrossCoordinate:
                case ExportFormat.CSVCoordinateGrid:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_csvExt;
                    break;
                // SIMA
                case ExportFormat.SIMACoordinate:
                case ExportFormat.SIMACoordinateXSecMeasure:
                case ExportFormat.SIMACrossRawData:
                case ExportFormat.SIMACrossResult:
                case ExportFormat.SIMACrossRoadResult:
                case ExportFormat.SIMACrossRoadCoordinate:
                case ExportFormat.SIMARoad:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_simaExt;
                    break;
                // XML
                case ExportFormat.XSections:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_xmlExt;
                    break;
                case ExportFormat.RoadXML:
                    // No date is added here, so repeated RoadXML exports from the same job start
                    // from the same base name.
                    fileName = jobName + "_" + Resources.IntermediatePoint;
                    fileExt = m_xmlExt;
                    break;
                // DE
                case ExportFormat.NikonRaw:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_rawExt;
                    break;
                // SDR２Ｘ
                case ExportFormat.SDR2xCoordinate:
                case ExportFormat.SDR2xRaw:
                case ExportFormat.SDR33Coordinate:
                case ExportFormat.SDR33Raw:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_txtExt;
                    break;
                // Log
                case ExportFormat.LogHTML:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_htmlExt;
                    break;
                // RXL
                case ExportFormat.RXLRoad:
                    fileName = jobName + "_" + DateTime.Now.ToString("yyMMdd");
                    fileExt = m_rxlExt;
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// コントロールの表示制御
        /// </summary>
        /// <param name="eFormat"></param>
        private void SetVisibleControlItems(ExportFormat eFormat)
        {
            // 出力順
            switch (eFormat)
            {
                //■csv
                case ExportFormat.CSVCoordinate:
                case ExportFormat.CSVCrossCoordinate:
                case ExportFormat.CSVCoordinateGrid:
                    // Only the CSV formats show the order row. The text stays read-only so that
                    // changes go through the edit button.
                    this.text_Order.Show();
                    this.text_Order.ReadOnly = true;
                    this.button_Edit.Show();
                    this.label_Order.Show();
                    break;
                default:
                    this.text_Order.Hide();
                    this.text_Order.ReadOnly = false;
                    this.button_Edit.Hide();
                    this.label_Order.Hide();
                    break;
            }

            // 入出力方法
            switch (eFormat)
            {
                case ExportFormat.XSections:
                case ExportFormat.RoadXML:
                case ExportFormat.LogHTML:
                case ExportFormat.RXLRoad:
                    // These formats force file output and disable the transfer choice; checking
                    // the file radio clears the transfer radio and restores the file controls.
                    radioButtonFile.Checked = true;
                    radioButtonTrans.Enabled = false;
                    break;
                case ExportFormat.NikonRaw:
                    radioButtonFile.Checked = true;
                    radioButtonTrans.Enabled = false;
                    break;
                default:
                    // Other formats re-enable transfer but leave the current radio selection as it
                    // is.
                    radioButtonTrans.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// ヘルプメッセージの表示
        /// </summary>
        /// <param name="format"></param>
        /// <param name="textBox"></param>
        /// <returns></returns>
        private static bool SetHelpMessage(ExportFormat format,ref TextBox textBox)
        {
            // Formats with no case here, such as RoadXML, clear the help text. It returns false
            // only for a null text box.
            if (textBox != null)
            {
                string message = string.Empty;
                switch (format)
                {
                    case ExportFormat.APA:
                        message = Resources.HelpMessage_APACoord;
                        break;
                    case ExportFormat.APARaw:
                        message = Resources.HelpMessage_APARaw;
                        break;
                    case ExportFormat.APATsuikai:
                        message = Resources.HelpMessage_APATsuikai;
                        break;
                    case ExportFormat.CSVCoordinate:
                        message = Resources.HelpMessage_CSVCoord;
                        break;
                    case ExportFormat.CSVCrossCoordinate:
                        message = Resources.HelpMessage_CSVCrossRoadCoord;
                        break;
                    case ExportFormat.CSVCoordinateGrid:
                        message = Resources.HelpMessage_CSV_Grid;
                        break;
                    case ExportFormat.LogHTML:
                        message = Resources.HelpMessage_LogHTML;
                        break;
                    case ExportFormat.NikonRaw:
                        message = Resources.HelpMessage_NikonRaw;
                        break;
                    case ExportFormat.RXLRoad:
                        message = Resources.HelpMessage_RXL;
                        break;
                    case ExportFormat.SDR2xCoordinate:
                        message = Resources.HelpMessage_SDR2xCoord;
                        break;
                    case ExportFormat.SDR2xRaw:
                        message = Resources.HelpMessage_SDR2xRaw;
                        break;
                    case ExportFormat.SDR33Coordinate:
                        message = Resources.HelpMessage_SDR33Coord;
                        break;
                    case ExportFormat.SDR33Raw:
                        message = Resources.HelpMessage_SDR33Raw;
                        break;
                    case ExportFormat.SIMACoordinate:
                        message = Resources.HelpMessage_SIMACoord;
                        break;
                    case ExportFormat.SIMACoordinateXSecMeasure:
                        message = Resources.HelpMessage_SIMACoordXSecMeasure;
                        break;
                    case ExportFormat.SIMACrossRawData:
                        message = Resources.HelpMessage_SIMACrossRaw;
                        break;
                    case ExportFormat.SIMACrossResult:
                        message = Resources.HelpMessage_SIMACrossResult;
                        break;
                    case ExportFormat.SIMACrossRoadCoordinate:
                        message = Resources.HelpMessage_SIMACrossRoadCoord;
                        break;
                    case ExportFormat.SIMACrossRoadResult:
                        message = Resources.HelpMessage_SIMACrossRoadResult;
                        break;
                    case ExportFormat.SIMARoad:
                        message = Resources.HelpMessage_SIMARoad;
                        break;
                    case ExportFormat.XSections:
                        message = Resources.HelpMessage_XSections;
                        break;
                }
                textBox.Text = message;
                return true;
            }
            return false;
        }

        #endregion

        #region 画面制御

        /// <summary>
        /// 画面ロード時
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // Base page loading runs first, before this form fills its lists.
                base.OnPageLoad();

                // 入力データ種別コンボボックス設定
                // 出力ファイル形式コンボボックス作成
                // 路線形データ線形コンボボックス
                SetComboSelectData(ref comboBox_ExportType);

                // 入力データ種別の前回選択設定
                // 出力ファイル形式の作成
                // 路線形データ線形選択候補
                m_ExportPrm.Read(m_JobInfo);

                // 入力データ種別、路線形データ線形
                m_BlockFlag = true;
                // Selecting the saved type fires the type handler, which rebuilds the format list.
                // Because the flag is set, that handler restores the saved format rather than the
                // first one.
                SetComboBoxByExportType(m_ExportPrm.ExportType, ref comboBox_ExportType);
                // 入力データ種選択までprocessで行うにつきこの状態での|線形選択しておいたidをセット
                m_BlockFlag = false;

                // 出力ファイル名
                // 出力順
                text_Order.Text = (m_ExportPrm.ExportFormat == ExportFormat.CSVCoordinateGrid) ? EditOrderForm.GetIOOrderStringGrid() : EditOrderForm.GetIOOrderString();

                // Runs after the format rules so it can see whether the selected format has
                // disabled transfer; a missing communication object then overrides everything with
                // file output.
                SetIOWayControlState();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 観測データ種別コンボボックス作成
        /// </summary>
        /// <param name="comboBox_SelectData"></param>
        /// <returns></returns>
        private static bool SetComboSelectData(ref ComboBoxString comboBox_SelectData)
        {
            // The list is cleared before filling; the road type is listed only when the road
            // package check passes, and the log type is always last.
            if (comboBox_SelectData != null)
            {
                comboBox_SelectData.Items.Clear();
                comboBox_SelectData.Items.Add(Resources.FormatTypeSurveyData);
                comboBox_SelectData.Items.Add(Resources.FormatTypeCoordinate);
                if(AppPackageTool.CheckPackageRoad())
                {
                    comboBox_SelectData.Items.Add(Resources.FormatTypeRoadData);
                }
                comboBox_SelectData.Items.Add(Resources.FormatTypeLog);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 観測データ種別コンボボックスの設定
        /// </summary>
        /// <param name="exportType"></param>
        /// <param name="comboBox"></param>
        /// <returns></returns>
        private static bool SetComboBoxByExportType(ExportType exportType, ref ComboBoxString comboBox)
        {
            // Same matching as SetComboBoxByExportFormat but on types. An unknown saved type or an
            // unrecognised label falls back to the first item.
            if (comboBox != null)
            {
                ExportType eType;
                string strItem;
                for (int i = 0; i < comboBox.Items.Count; i++)
                {
                    strItem = (string)comboBox.Items[i];
                    eType = GetSelectItemfType(strItem);
                    if (exportType == eType)
                    {
                        comboBox.SelectedIndex = i;
                        return true;
                    }
                }
                if (comboBox.Items.Count >= 1)
                {
                    comboBox.SelectedIndex = 0;
                    return true;
                }
            }
            return false;
        }

        #endregion

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // The whole data-exchange flow closes only when the user confirms ending.
                if (ObveDex.Mobile.App.DataExchangeClass.AskEndModule())
                {
                    base.CloseAll(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Null, empty or unknown labels return InvalidExportType instead of throwing.
        /// </summary>
        private static ExportType GetSelectItemfType(string item)
        {
            if (!string.IsNullOrEmpty(item))
            {
                if (item == Resources.FormatTypeSurveyData)
                {
                    return ExportType.Survey;
                }
                else if (item == Resources.FormatTypeCoordinate)
                {
                    return ExportType.Coordinate;
                }
                else if (item == Resources.FormatTypeRoadData)
                {
                    return ExportType.RoadData;
                }
                else if (item == Resources.FormatTypeLog)
                {
                    return ExportType.Log;
                }
            }
            return InvalidExportType;
        }
        private static ExportFormat GetSelectItemFormat(string item)
        {
            // APA is the fallback, so a null or unrecognised label never produces
            // InvalidExportFormat.
            ExportFormat eFormat = ExportFormat.APA;
            // APA座標確定データ
            if (item == Resources.FormatAPACoordinate)
            {
                eFormat = ExportFormat.APA;
            }
            // APA生データ
            else if (item == Resources.FormatAPARaw)
            {
                eFormat = ExportFormat.APARaw;
            }
            // APA追開データ
            else if (item == Resources.FormatAPATsuikai)
            {
                eFormat = ExportFormat.APATsuikai;
            }
            // 座標
            else if (item == Resources.FormatCVSCoordinate)
            {
                eFormat = ExportFormat.CSVCoordinate;
            }
            // 道路横断交点
            else if (item == Resources.FormatCSVCrossRoadCoordinate)
            {
                eFormat = ExportFormat.CSVCrossCoordinate;
            }
            // 格子点・メッシュ点データ
            else if (item == Resources.FormatCVSCoordinateGrid)
            {
                eFormat = ExportFormat.CSVCoordinateGrid;
            }
            // SIMA道路形式座標・水糸データ
            else if (item == Resources.FormatSIMACoordinate)
            {
                eFormat = ExportFormat.SIMACoordinate;
            }
            // SIMA道路形式単断面データ（横断・水糸交点）
            else if (item == Resources.FormatSIMACoordinateTSXMeasure)
            {
                eFormat = ExportFormat.SIMACoordinateXSecMeasure;
            }
            // SIMA道路形式単断面データ（横断・水糸交点）
            else if (item == Resources.FormatSIMARoadCoordinate)
            {
                eFormat = ExportFormat.SIMACrossRoadCoordinate;
            }
            // SIMA道路形式単断面データ（測量成果）
            else if (item == Resources.FormatSIMARoadResult)
            {
                eFormat = ExportFormat.SIMACrossRoadResult;
            }
            // SIMA形式単断面Ｄｅファイル（水糸実測点）
            else if (item == Resources.FormatSIMAXMeasureRaw)
            {
                eFormat = ExportFormat.SIMACrossRawData;
            }
            // SIMA形式単断面Ｄｅファイル（計算成果）
            else if (item == Resources.FormatSIMAXMeasureResult)
            {
                eFormat = ExportFormat.SIMACrossResult;
            }
            // SIMA路線形データ
            else if (item == Resources.FormatSIMARoad)
            {
                eFormat = ExportFormat.SIMARoad;
            }
            // 成果データ
            else if (item == Resources.FormatFormMeasure)
            {
                eFormat = ExportFormat.XSections;
            }
            // 中間点データ
            else if (item == Resources.FormatFormIntermediate)
            {
                eFormat = ExportFormat.RoadXML;
            }
            // ニコンＤＥ１００形式ファイル
            else if (item == Resources.FormatNikonRaw)
            {
                eFormat = ExportFormat.NikonRaw;
            }
            // ＳＤＲ２Ｘ座標ファイル
            else if (item == Resources.FormatSDR2xCoordinate)
            {
                eFormat = ExportFormat.SDR2xCoordinate;
            }
            // ＳＤＲ２Ｘ生データ
            else if (item == Resources.FormatSDR2xRaw)
            {
                eFormat = ExportFormat.SDR2xRaw;
            }
            // ＳＤＲ３３座標ファイル
            else if (item == Resources.FormatSDR33Coordinate)
            {
                eFormat = ExportFormat.SDR33Coordinate;
            }
            // ＳＤＲ３３生データ
            else if (item == Resources.FormatSDR33Raw)
            {
                eFormat = ExportFormat.SDR33Raw;
            }
            // Ｈｔｍｌログ
            else if (item == Resources.FormatLogHTML)
            {
                eFormat = ExportFormat.LogHTML;
            }
            // レールライズ路線データ
            else if(item == Resources.FormatRXLRoad)
            {
                eFormat = ExportFormat.RXLRoad;
            }

            return eFormat;
        }
        private static bool SetExportFormat(JobInfo jobInfo, ExportType exportType, ExportFormat exportFormat)
        {
            // Reads the job's stored export settings, changes only type and format, and writes
            // them back so other stored fields are kept. An invalid type, as from an empty type
            // list, stores nothing.
            if (jobInfo != null && exportType != InvalidExportType && exportFormat != InvalidExportFormat)
            {
                // 出力形式をジョブに格納
                var prm = new ExportPrmIO();
                prm.Read(jobInfo);
                prm.ExportType = exportType;
                prm.ExportFormat = exportFormat;
                prm.Write(jobInfo);
                return true;
            }
            return false;
        }

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // The port is checked or opened first; the main OK logic runs only when CommOpenClose
            // returns true.
            var type = GetStreamType();
            if (CommOpenClose(true, type))
            {
                Event_ButtonOK_Click(sender, e);
            }
        }
        /// <summary>
        /// 通信ポートの開放
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal static bool CommOpenClose(bool mode, StreamType type)
        {
            // File output always returns true. For Stream with mode true, a closed port opens the
            // settings dialog and proceeds only on OK, while an open port returns CommOpen's
            // result. With mode false, an open port is closed and a closed port is left alone.
            if (type == StreamType.Stream)
            {
                CommPrmForm form = new CommPrmForm();
                if (!form.IsCommOpen)
                {
                    if (mode)
                    {
                        if (DialogResult.OK == form.ShowDialog())
                        {
                            return true;
                        }
                        return false;
                    }
                }
                else
                {
                    if (!mode)
                    {
                        form.CommClose();
                    }
                    else
                    {
                        return form.CommOpen();
                    }
                }
            }
            return true;
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }

        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            Event_ButtonFileDialog_Click(sender, e);
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            Event_ButtonEdit_Click(sender, e);
        }

        private void button_Settings_Click(object sender, EventArgs e)
        {
            // Opens the communication settings directly; the result is not used, and the export
            // choice is unaffected.
            using (var form = new CommPrmForm())
            {
                form.ShowDialog();
            }
        }

        private void comboBoxExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxExportType_SelectedIndexChanged(sender, e);
        }

        private void comboBoxExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Event_ComboBoxExportFormat_SelectedIndexChanged(sender, e);
        }
        /// <summary>
        /// 入出力方法選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonTrans_CheckedChanged(object sender, EventArgs e)
        {
            // 入出力方法表示変更
            if (radioButtonTrans.Checked)
            {
                // Transfer mode hides the file controls. A hidden name box makes CheckInputData
                // pass, so no file name is needed.
                button_FileDialog.Visible = false;
                label_FileTitle.Visible = false;
                label_SaveFolderPath.Visible = false;
                textBox_FileName.Visible = false;
                button_Settings.Visible = true;
            }
            else
            {
                button_FileDialog.Visible = true;
                label_FileTitle.Visible = true;
                label_SaveFolderPath.Visible = true;
                textBox_FileName.Visible = true;
                button_Settings.Visible = false;
            }
        }
        /// <summary>
        ///  入出力形式の取得
        /// </summary>
        /// <returns></returns>
        private StreamType GetStreamType()
        {
            // Only the file radio is tested; any other state counts as a stream transfer.
            if (radioButtonFile.Checked)
            {
                return StreamType.File;
            }
            else
            {
                return StreamType.Stream;
            }
        }

        /// <summary>
        /// 状態により入出力方法制御
        /// </summary>
        private void SetIOWayControlState()
        {
            // Without a communication object, transfer is disabled and file output forced,
            // whatever the registry says.
            if (m_dc.CommObject == null)
            {
                radioButtonFile.Checked = true;
                radioButtonTrans.Enabled = false;
                return;
            }

            var ioState = GetIOWay();

            switch (ioState)
            {
                case StreamType.File:
                    radioButtonFile.Checked = true;
                    break;
                case StreamType.Stream:
                    // A saved stream choice is honoured only while transfer is enabled. For
                    // example, after a file-only format such as LogHTML is selected at load, file
                    // stays checked.
                    if (radioButtonTrans.Enabled)
                    {
                        radioButtonTrans.Checked = true;
                    }
                    else
                    {
                        radioButtonFile.Checked = true;
                    }
                    break;
            }
        }

        private StreamType GetIOWay()
        {
            // A stored 0, or a missing key, means file output; any other value means stream.
            if ((int)RegistryMgr.GetValue("Settings\\IO", "Way", 0) == 0)
            {
                return StreamType.File;
            }
            else
            {
                return StreamType.Stream;
            }
        }

        private void SetIOWay(StreamType type)
        {
            // Writes 0 for File and 1 for Stream. Any other stream type returns without touching
            // the registry.
            var num = 0;
            switch (type)
            {
                case StreamType.File:
                    num = 0;
                    break;
                case StreamType.Stream:
                    num = 1;
                    break;
                default:
                    return;
            }
            RegistryMgr.SetValue("Settings\\IO", "Way", num);
        }
        private void SetButtonInstance()
        {
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Container holding the list and text box components and the instrument control made in
        /// GetRegistryInfo; it is disposed with the form.
        /// </summary>
        private IContainer components;
        private Label label_ExportType;
        private ComboBoxString comboBox_ExportType;
        private Label label_FileTitle;
        private TextBoxString textBox_FileName;
        private BaseButton button_FileDialog;
        private Label label_SaveFolderPath;
        private TextBoxString text_Order;
        private Label label_Order;
        private BaseButton button_Edit;
        private Label label_way;
        private RadioButton radioButtonTrans;
        private RadioButton radioButtonFile;
        private BaseButton button_Settings;
        private Label label_ExportFormat;
        private ComboBoxString comboBox_ExportFormat;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their localized resources. It wires OK, Cancel, the
        /// folder, order and settings buttons, both lists and the transfer radio to their handlers.
        /// File output starts checked so the default is file export until load restores the saved
        /// choice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.label_ExportType = new System.Windows.Forms.Label();
            this.comboBox_ExportType = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_FileTitle = new System.Windows.Forms.Label();
            this.textBox_FileName = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.button_FileDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_SaveFolderPath = new System.Windows.Forms.Label();
            this.text_Order = new ObveDex.Mobile.UIParts.TextBoxString(this.components);
            this.label_Order = new System.Windows.Forms.Label();
            this.button_Edit = new ObveDex.Mobile.UIParts.BaseButton();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonTrans = new System.Windows.Forms.RadioButton();
            this.label_way = new System.Windows.Forms.Label();
            this.button_Settings = new ObveDex.Mobile.UIParts.BaseButton();
            this.label_ExportFormat = new System.Windows.Forms.Label();
            this.comboBox_ExportFormat = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_First
            // 
            this.button_First.WideView = true;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_ExportFormat);
            this.panel_Top.Controls.Add(this.comboBox_ExportFormat);
            this.panel_Top.Controls.Add(this.button_Edit);
            this.panel_Top.Controls.Add(this.button_Settings);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.label_way);
            this.panel_Top.Controls.Add(this.text_Order);
            this.panel_Top.Controls.Add(this.label_Order);
            this.panel_Top.Controls.Add(this.radioButtonTrans);
            this.panel_Top.Controls.Add(this.label_SaveFolderPath);
            this.panel_Top.Controls.Add(this.label_ExportType);
            this.panel_Top.Controls.Add(this.radioButtonFile);
            this.panel_Top.Controls.Add(this.comboBox_ExportType);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.label_FileTitle);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Button
            // 
            resources.ApplyResources(this.panel_Button, "panel_Button");
            // 
            // panel_ButtonOK
            // 
            resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
            // 
            // label_ExportType
            // 
            resources.ApplyResources(this.label_ExportType, "label_ExportType");
            this.label_ExportType.Name = "label_ExportType";
            // 
            // comboBox_ExportType
            // 
            this.comboBox_ExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExportType.JobDepend = true;
            resources.ApplyResources(this.comboBox_ExportType, "comboBox_ExportType");
            this.comboBox_ExportType.Name = "comboBox_ExportType";
            this.comboBox_ExportType.TwoByte = ObveDex.Mobile.UIParts.StringType.None;
            this.comboBox_ExportType.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportType_SelectedIndexChanged);
            // 
            // label_FileTitle
            // 
            resources.ApplyResources(this.label_FileTitle, "label_FileTitle");
            this.label_FileTitle.Name = "label_FileTitle";
            // 
            // textBox_FileName
            // 
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.Name = "textBox_FileName";
            // 
            // button_FileDialog
            // 
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // label_SaveFolderPath
            // 
            resources.ApplyResources(this.label_SaveFolderPath, "label_SaveFolderPath");
            this.label_SaveFolderPath.Name = "label_SaveFolderPath";
            // 
            // text_Order
            // 
            resources.ApplyResources(this.text_Order, "text_Order");
            this.text_Order.Name = "text_Order";
            this.text_Order.ReadOnly = true;
            // 
            // label_Order
            // 
            resources.ApplyResources(this.label_Order, "label_Order");
            this.label_Order.Name = "label_Order";
            // 
            // button_Edit
            // 
            resources.ApplyResources(this.button_Edit, "button_Edit");
            this.button_Edit.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // radioButtonFile
            // 
            this.radioButtonFile.Checked = true;
            resources.ApplyResources(this.radioButtonFile, "radioButtonFile");
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.TabStop = true;
            // 
            // radioButtonTrans
            // 
            resources.ApplyResources(this.radioButtonTrans, "radioButtonTrans");
            this.radioButtonTrans.Name = "radioButtonTrans";
            this.radioButtonTrans.CheckedChanged += new System.EventHandler(this.radioButtonTrans_CheckedChanged);
            // 
            // label_way
            // 
            resources.ApplyResources(this.label_way, "label_way");
            this.label_way.Name = "label_way";
            // 
            // button_Settings
            // 
            resources.ApplyResources(this.button_Settings, "button_Settings");
            this.button_Settings.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.Click += new System.EventHandler(this.button_Settings_Click);
            // 
            // label_ExportFormat
            // 
            resources.ApplyResources(this.label_ExportFormat, "label_ExportFormat");
            this.label_ExportFormat.Name = "label_ExportFormat";
            // 
            // comboBox_ExportFormat
            // 
            this.comboBox_ExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExportFormat.JobDepend = true;
            resources.ApplyResources(this.comboBox_ExportFormat, "comboBox_ExportFormat");
            this.comboBox_ExportFormat.Name = "comboBox_ExportFormat";
            this.comboBox_ExportFormat.TwoByte = ObveDex.Mobile.UIParts.StringType.None;
            this.comboBox_ExportFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportFormat_SelectedIndexChanged);
            // 
            // ExportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.HelpContents = "dataio_export";
            this.MenuItemEndString = "データ入出力を終了";
            this.MenuItemEndVisible = true;
            this.Name = "ExportForm";
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
