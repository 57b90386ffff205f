/*
 * Lets the user choose an import format and a source (a file in a folder, or a communication
 * link), saves those choices to the registry, then runs the import in a progress dialog. After the
 * import it reloads the coordinate list and, when the number of alignments has changed,
 * recalculates the newest one and opens the road manager. OnPageLoad fills the format list for the
 * job type and then restores the saved selections, so the list must be filled first. The OK button
 * opens communication, validates the source, and calls ImportData. m_editFlag records that an
 * import ran, so Cancel then closes through CloseOK.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DataExchange.Context;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using System.Diagnostics.CodeAnalysis;
using ObveDex.Mobile.Communications;
using System.Diagnostics;

namespace ObveDex.Mobile.App
{
    #region ImportForm

    internal sealed class ImportForm : BaseFormNextPrevPicture
    {
        #region Property
        /// <summary>
        /// Folder of the import file. It is seeded from the saved import path when the file dialog
        /// opens, and replaced by the folder picked in that dialog. ImportData joins it with
        /// textBox_FileName.Text to build the file path.
        /// </summary>
        private string m_path;
        /// <summary>
        /// Shared data center. It supplies the DB connection, the communication object that decides
        /// which transfer modes are offered, and the coordinate list that is refreshed after an
        /// import.
        /// </summary>
        private DataCenter m_dc;
        private DBConnection m_Connection;
        /// <summary>
        /// Holds the enum default until a list selection sets it. FileDlgFilter, ImportData and the
        /// progress form all read it.
        /// </summary>
        private ImportFormat m_ImportFormat;
        /// <summary>
        /// Replaced wholesale by SetErrorInfoList when the progress form raises its finalize event.
        /// If the list is non-empty after the dialog closes, it is shown.
        /// </summary>
        private List<ErrorInfo> m_InfoList = new List<ErrorInfo>();
        /// <summary>
        /// Set true just before the progress dialog is shown. Once true, Cancel closes through
        /// CloseOK, and the coordinate list is reinitialised after the import.
        /// </summary>
        private bool m_editFlag;
        #endregion

        #region Constructor
        /// <summary>見えない！！</summary>
        private ImportForm()
        {
            // Only builds the controls. m_dc and m_Connection stay unset here.
            InitializeComponent();
        }
        public ImportForm(DataCenter dc)
        {
            InitializeComponent();

            this.m_dc = dc;
            // Keeps the connection so that later steps can use it: the job-type query, the
            // alignment counts and the import parameters.
            this.m_Connection = dc.DBConnection;

            // ボタンアイコン
            button_FileDialog.Icon = AppResources.LoadIcon(IconType.Open);

            // 初期設定
            textBox_FileName.ReadOnly = true;  // テキストボックスを読み込み専用にする

            // Only images are loaded here. The format list and saved settings are applied later in
            // OnPageLoad.
            pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.LineCenter);
        }
        #endregion

        #region Event
        /// <summary>
        /// Runs after form_ButtonOK_Click has opened communication. In file mode the folder must
        /// exist and the disk-space check must pass before ImportData starts. Any exception is
        /// shown to the user and not rethrown.
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // ZModem is used only when all three hold: transfer mode is checked, the registry
                // comm type is TS, and UseTSComm is non-zero. For example, transfer checked with
                // type TS and UseTSComm 1 gives true. File mode always gives false.
                bool useZModem = radioButtonTrans.Checked && ((CommType)RegistryMgr.GetValue("Settings\\Comm", "CommType", 0) == CommType.TS) && ((int)RegistryMgr.GetValue("Settings\\Comm", "UseTSComm", 0) != 0);
                // m_path is null until the file dialog has been opened once. Directory.Exists
                // returns false for null, so pressing OK in file mode before browsing shows the
                // folder warning.
                if (radioButtonFile.Checked && !Directory.Exists(m_path))
                {
                    MesBox.Show(Properties.Resources.WarMes_InvalidFolderPath, MessageBoxIcon.Exclamation);
                    return;
                }

                // ファイルボックス空き容量
                if (JobManager.CheckDiskFreeSpace() == false)  // 容量Warningの確認
                    return;

                ImportData(useZModem);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // After an import has run, the form closes through CloseOK instead of a plain
                // Close.
                if (m_editFlag)
                {
                    CloseOK();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                // 前回の値をパスに記憶させる
                DataExchangePrmIO regprm = new DataExchangePrmIO();
                // Loads the saved import settings. m_path takes the stored import path even if the
                // dialog is then cancelled.
                regprm.Read();
                m_path = regprm.GetImportPath();
                // ファイルダイアログ
                string path = FileDialog(regprm.PathImport, regprm.PathImportUSB, this.FileDlgFilter);
                // FileDialog returns an empty string on cancel. In that case the stored path and
                // the registry entry are left unchanged.
                if (path != string.Empty)   // ファイルダイアログにて選択した場合
                {
                    m_path = path;
                    // Only a real selection is written back to the registry, so the next dialog
                    // opens in the same folder.
                    regprm.SetImportPath(path);
                    regprm.Write();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// Picks the file-dialog filter for the current format. Both SIMA formats share one filter.
        /// APA and any unlisted format both get the XYZ filter.
        /// </summary>
        private string FileDlgFilter
        {
            get
            {
                switch (m_ImportFormat)
                {
                    case ImportFormat.APA:
                        return Resources.FileDlgFilter_XYZ;
                    case ImportFormat.CSV:
                        return Resources.FileDlgFilter_CSV;
                    case ImportFormat.GTR:
                        return Resources.FileDlgFilter_GTR;
                    case ImportFormat.SIMA_Road:
                    case ImportFormat.SIMA_Coordinate:
                        return Resources.FileDlgFilter_SIMA;
                    case ImportFormat.DXF:
                        return Resources.FileDlgFilter_DXF;
                    case ImportFormat.RXL:
                        return Resources.FileDlgFilter_RXL;
                    default:
                        return Resources.FileDlgFilter_XYZ;
                }
            }
        }

        /// <summary>
        /// Shows the file browser starting in the saved folders. On OK it puts the chosen file name
        /// in textBox_FileName and returns only the folder (InitialDirectory), not the full path.
        /// On any other result it returns string.Empty.
        /// </summary>
        private string FileDialog(string initialPath, string initialPathUSB, string filter)
        {
            FilerForm form = new FilerForm();

            form.FileChoice = FilerForm.ChoceType.Open;
            form.Filter = filter;
            form.InitialDirectory = initialPath;
            form.InitialDirectoryUSB = initialPathUSB;
            // Starts with the first entry of the filter list.
            form.FilterIndex = 0;

            if (form.ShowDialog() ==DialogResult.OK)
            {
                // テキストボックスに書かれているファイル名に、選択したファイルのファイル名を表示させる
                textBox_FileName.Text = form.FileName;
                return form.InitialDirectory;
            }

            return string.Empty;
        }

        /// <summary>
        /// Edits the CSV field order. On OK the new order is shown in text_Order and saved at once
        /// with SetIOOrder.
        /// </summary>
        private void Event_ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                using (EditOrderForm form = new EditOrderForm(false))
                {
                    form.Order = text_Order.Text;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        text_Order.Text = form.Order;
                        EditOrderForm.SetIOOrder(text_Order.Text);
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_CheckBoxPnToPt_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the CheckState as an int (Unchecked 0, Checked 1, Indeterminate 2) each
                // time it changes. This also fires when GetRegistoryInfo restores the check state.
                SetPnToPt((int)checkBoxPnToPt.CheckState);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_ComboBoxSelectData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The index can be -1, for example after Items.Clear, and then there is no item
                // text to map.
                if (comboBox_SelectData.SelectedIndex != -1)
                {
                    // Updates the format, the visible controls and the help text together, so they
                    // always match the selected text.
                    m_ImportFormat = GetSelectItemFormat((string)comboBox_SelectData.SelectedItem);
                    SetVisibleControlItems(m_ImportFormat);
                    SetHelpMessage(m_ImportFormat, ref textBox_Mes);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// Shows help text for the format. DXF and unlisted formats clear the box. Returns false
        /// only when no text box is given.
        /// </summary>
        private static bool SetHelpMessage(ImportFormat format, ref TextBox textBox)
        {
            if (textBox != null)
            {
                string outsString = string.Empty;
                switch(format)
                {
                    case ImportFormat.APA:
                        outsString = Properties.Resources.HelpMessage_Import_APACoord; break;
                    case ImportFormat.CSV:
                        outsString = Properties.Resources.HelpMessage_Import_CSVCoord; break;
                    case ImportFormat.SIMA_Coordinate:
                        outsString = Properties.Resources.HelpMessage_Import_SIMACoord; break;
                    case ImportFormat.SIMA_Road:
                        outsString = Properties.Resources.HelpMessage_Import_SIMARoad; break;
                    case ImportFormat.GTR:
                        outsString = Properties.Resources.HelpMessage_Import_GTRRoad; break;
                    case ImportFormat.RXL:
                        outsString = Properties.Resources.HelpMessage_Import_RXLRoad; break;
                    default:
                        break;
                }
                textBox.Text = outsString;
                return true;
            }
            return false;
        }
        #endregion

        #region Form Process
        protected override void OnPageLoad()
        {
            try
            {
                // The list must be filled before GetRegistoryInfo looks up the saved format by its
                // text.
                base.OnPageLoad();

                // インポートするファイルの種類をセットする
                SetImportFileType();

                // 前回の設定をセットする
                GetRegistoryInfo();
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }
        }

        private void SetImportFileType()
        {
            comboBox_SelectData.Items.Clear();

            // The format list depends on the job type stored in the database. Job types other than
            // the two below add nothing, so the list stays empty.
            switch ((new JobInfo(m_Connection)).JobType)
            {
                case JobType.TsFormaCompatible:
                    SetItems_TSForm2006();
                    break;
                case JobType.Norma:
                    SetItems_Norma();
                    break;
            }
        }
        private void SetItems_Norma()
        {
            // 日本語版のみ
            comboBox_SelectData.Items.Add(Properties.Resources.FormatAPACoordinate);
            comboBox_SelectData.Items.Add(Properties.Resources.FormatSIMACoordinate);
            comboBox_SelectData.Items.Add(Properties.Resources.FormatCVSCoordinate);
            // SIMA road is offered only when the road package check passes.
            if (AppPackageTool.CheckPackageRoad() == true)
                comboBox_SelectData.Items.Add(Properties.Resources.FormatSIMARoad);
        }
        private void SetItems_International()
        {
            // 海外版のみ
            comboBox_SelectData.Items.Add(Properties.Resources.FormatCVSCoordinate);
            comboBox_SelectData.Items.Add(Properties.Resources.FormatRXLRoad);
            // Adds CSV and RXL, and makes the list editable.
            comboBox_SelectData.ReadOnly = false;
        }
        private void SetItems_TSForm2006()
        {
            // TSForm2006
            comboBox_SelectData.Items.Add(Properties.Resources.FormatAPACoordinate);
            comboBox_SelectData.Items.Add(Properties.Resources.FormatSIMACoordinate);
            comboBox_SelectData.Items.Add(Properties.Resources.FormatCVSCoordinate);
        }

        private void GetRegistoryInfo()
        {
            ImportFormat ioFormat = GetImportFormat();
            // Setting SelectedIndex raises SelectedIndexChanged, which sets m_ImportFormat and the
            // control visibility.
            comboBox_SelectData.SelectedIndex = GetSelectItemIndex(ioFormat);
            // A saved format may have no entry in the list, for example GTR or SIMA_Road without
            // the road package. The first item is then used.
            if (comboBox_SelectData.SelectedIndex == -1)
                comboBox_SelectData.SelectedIndex = 0;

            // The stored int is cast back to CheckState, which raises the handler that writes the
            // same value back.
            checkBoxPnToPt.CheckState = (CheckState)GetPnToPt();

            text_Order.Text = EditOrderForm.GetIOOrderString();

            // Runs after the format is set, so it has the last say on which transfer mode is
            // enabled.
            SetIOWayControlState();
        }

        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // Closes every form only after the user confirms ending data exchange.
                if (DataExchangeClass.AskEndModule())
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Builds the exchange parameters, saves the format and way, runs the progress dialog, then
        /// updates dependent data. Alignments are counted before and after the import to detect
        /// whether new ones were added.
        /// </summary>
        private void ImportData(bool useZModem)
        {
            DataExchangeParam param = new DataExchangeParam();

            // DataExchangeを実行する
            StreamType streamType = useZModem ? StreamType.ZModem : GetStreamType();
            // Stream transfers read no file, so the path is left empty.
            if (streamType == StreamType.Serial || streamType == StreamType.ZModem) {
                param.FilePath = string.Empty;
            }
            else {
                // 選択したファイルが無い場合はメッセージを表示させる
                if (textBox_FileName.Text.Length == 0) {
                    MesBox.Show(Properties.Resources.MessageSelectImportFile, MessageBoxIcon.Exclamation);
                    return;
                }
                // For example, folder "\Data" with file "a.sim" gives "\Data\a.sim".
                param.FilePath = Path.Combine(m_path, textBox_FileName.Text);
            }

            param.Connection = m_Connection;
            if (useZModem) {
                param.CommObject = null;
                // No comm object is passed. The port name is one of two strings, chosen by whether
                // m_dc already holds a comm object.
                param.ZModemPortName = m_dc.CommObject == null ? "COMBT" : "COMBT_OPEND";
            }
            else {
                param.CommObject = m_dc.CommObject;
                param.ZModemPortName = null;
            }


            // Adds units, rounding, field order, PnToPt and other settings from the registry.
            GetRegistryInfo(ref param);

            // The format and way are saved only when an import is started. SetIOWay ignores
            // ZModem, so the previously stored way stays in place.
            SetImportFormat(m_ImportFormat);
            SetIOWay(streamType);

            // Alignment count before the import, compared afterwards to detect new alignments.
            var alignments = DbAlignment.GetAlignmentListFromDB(m_Connection);
            var oldAlignmentCount = alignments.Count;

            try {
                using (ImportProgressForm ipForm = new ImportProgressForm(param, streamType, m_ImportFormat)) {
                    // Set before the dialog is shown, so the flag is true even if the import is
                    // cancelled.
                    this.m_editFlag = true;
                    // The progress form passes its error list back through this event.
                    ipForm.ImportProgressFinalizeEvent += new ImportProgressForm.ImportProgressFinalizeHandler(SetErrorInfoList);
                    if (DialogResult.OK == ipForm.ShowDialog()) {
                        CloseOK();
                    }
                }
            }
            finally {
                // Runs even if the dialog throws, so a comm object that existed during a ZModem
                // transfer is always repaired.
                if (useZModem && m_dc.CommObject != null) {
                    m_dc.CommObject.Repair();
                }
            }
            if (m_InfoList.Count != 0)
            {
                using (ErrorInfoForm infoFrm = new ErrorInfoForm(m_InfoList)) {
                    infoFrm.ShowDialog();
                }
            }
            if (m_editFlag == true)
            {
                // 座標一覧情報の初期化
                Cursor.Current = Cursors.WaitCursor;
                // Reloads the coordinate list from the database behind a wait cursor.
                m_dc.CoordinateControlList.InitialCoordinate(m_dc, false);
                Cursor.Current = Cursors.Default;
            }

            //座標情報が新規に登録された場合、中線一覧情報の初期化
            alignments = DbAlignment.GetAlignmentListFromDB(m_Connection);
            // Only a change in count is detected. The last alignment in the list is the one that
            // gets recalculated.
            if (oldAlignmentCount != alignments.Count)
            {
                try
                {
                    // A Function-type alignment is recalculated with a throwaway list view. Errors
                    // are swallowed so the road manager below still opens.
                    var lastAlignmentMethod = DbHorizontal.SearchDB(m_Connection, alignments[alignments.Count - 1].AlignmentID);
                    if (lastAlignmentMethod.Method == HorizontalMethod.Function)
                    {
                        BaseListView listView = new BaseListView();
                        CenterLine centerLine = new CenterLine(this.m_dc, lastAlignmentMethod, listView);
                        CenterLineData data = centerLine.CenterLineData;
                        centerLine.InitialListViewData();

                        //method識別１次変換用コード
                        data.Method = HorizontalMethod.Function;
                        CenterLineData.CalcCenterLine(data, false);
                    }
                }
                catch { }
                // Opens the road manager whenever the alignment count changed, whatever the
                // alignment's method.
                RoadManager.RoadManagerForm(this.m_dc);  // 始点設定のため
            }
        }

        /// <summary>
        /// Fills import settings from the registry, with defaults when a value is missing: unit and
        /// order 0, rounding "0.001", PnToPt unchecked, DspCode 1, definition 0. Each stored int is
        /// cast straight to its enum.
        /// </summary>
        internal static void GetRegistryInfo(ref DataExchangeParam param)
        {
            param.UnitDistance = (DistanceUnit)RegistryMgr.GetValue("Settings\\Unit", "Distance", 0);
            param.CoordinateOrder = (CoordinateOrder)RegistryMgr.GetValue("Settings\\Coordinate", "Order", 0);
            param.CoordinateRoundMeter = (string)RegistryMgr.GetValue("Settings\\DspForm", "CoordinateRoundMeter", "0.001");
            param.MeasureDistanceRoundMeter = (string)RegistryMgr.GetValue("Settings\\DspForm", "MeasureDistanceRoundMeter", "0.001");
            param.IoOrder = EditOrderForm.GetIOOrder();
            param.PnToPt = (CheckState)RegistryMgr.GetValue("Settings\\IO", "PnToPt", (int)CheckState.Unchecked);
            param.DspCode = (int)RegistryMgr.GetValue("Settings\\IO", "DspCode", 1);
            param.Definition = (CoordinateDefinition)RegistryMgr.GetValue("Settings\\Coordinate", "Definition", 0);
        }

        private ImportFormat GetImportFormat()
        {
            // APA is the default when no format has been saved yet.
            return (ImportFormat)RegistryMgr.GetValue("Settings\\IO", "ImportFormat", (int)ImportFormat.APA);
        }

        private void SetImportFormat(ImportFormat format)
        {
            RegistryMgr.SetValue("Settings\\IO", "ImportFormat", (int)format);
        }

        private int GetPnToPt()
        {
            return (int)RegistryMgr.GetValue("Settings\\IO", "PnToPt", (int)CheckState.Unchecked);
        }

        private void SetPnToPt(int data)
        {
            RegistryMgr.SetValue("Settings\\IO", "PnToPt", data);
        }

        /// <summary>
        /// Maps the format to its display text, then returns the index of the first list item with
        /// that exact text. Returns -1 for an unlisted format or when the text is not in the list;
        /// for example, GTR is never added by the item setters, so it gives -1.
        /// </summary>
        private int GetSelectItemIndex(ImportFormat format)
        {
            string item = null;
            switch (format)
            {
                case ImportFormat.APA:
                    item = Properties.Resources.FormatAPACoordinate; break;
                case ImportFormat.CSV:
                    item = Properties.Resources.FormatCVSCoordinate; break;
                case ImportFormat.SIMA_Coordinate:
                    item = Properties.Resources.FormatSIMACoordinate; break;
                case ImportFormat.SIMA_Road:
                    item = Properties.Resources.FormatSIMARoad; break;
                case ImportFormat.DXF:
                    item = Properties.Resources.FormatDXF; break;
                case ImportFormat.RXL:
                    item = Properties.Resources.FormatRXLRoad; break;
                case ImportFormat.GTR:
                    item = FormatGTR; break;
                default:
                    return -1;
            }
            for (int i = 0; i < comboBox_SelectData.Items.Count; i++)
            {
                if ((string)comboBox_SelectData.Items[i] == item)
                {
                    return i;
                }
            }
            return -1;
        }

        private ImportFormat GetSelectItemFormat(string item)
        {
            // Reverse of GetSelectItemIndex, using string value equality. Text that matches
            // nothing maps to APA.
            if (item == Properties.Resources.FormatAPACoordinate)
                return ImportFormat.APA;
            else if (item == Properties.Resources.FormatSIMACoordinate)
                return ImportFormat.SIMA_Coordinate;
            else if (item == Properties.Resources.FormatCVSCoordinate)
                return ImportFormat.CSV;
            else if (item == Properties.Resources.FormatSIMARoad)
                return ImportFormat.SIMA_Road;
            else if (item == Properties.Resources.FormatDXF)
                return ImportFormat.DXF;
            else if (item == Properties.Resources.FormatRXLRoad)
                return ImportFormat.RXL;
            else if (item == FormatGTR)
                return ImportFormat.GTR;
            else
                return ImportFormat.APA;
        }

        /// <summary>
        /// Shows only the options that apply to the format. Transfer is re-enabled first on each
        /// call, so only the road formats below can leave it disabled.
        /// </summary>
        private void SetVisibleControlItems(ImportFormat format)
        {
            radioButtonTrans.Enabled = true;
            switch (format)
            {
                case ImportFormat.SIMA_Coordinate:
                    text_Order.Hide();
                    text_Order.ReadOnly = false;
                    button_Edit.Hide();
                    checkBoxPnToPt.Show();
                    label_Order.Hide();
                    break;
                case ImportFormat.CSV:
                    text_Order.Show();
                    // The order can be changed only through the Edit dialog, not by typing.
                    text_Order.ReadOnly = true;
                    button_Edit.Show();
                    checkBoxPnToPt.Hide();
                    label_Order.Show();
                    break;
                case ImportFormat.SIMA_Road:
                case ImportFormat.GTR:
                    // Checking File clears Transfer in the same panel. Its CheckedChanged then
                    // shows the file controls again.
                    radioButtonFile.Checked = true;
                    radioButtonTrans.Enabled = false;
                    text_Order.Hide();
                    text_Order.ReadOnly = false;
                    button_Edit.Hide();
                    checkBoxPnToPt.Hide();
                    label_Order.Hide();
                    break;
                default:
                    text_Order.Hide();
                    text_Order.ReadOnly = false;
                    button_Edit.Hide();
                    checkBoxPnToPt.Hide();
                    label_Order.Hide();
                    break;
            }
        }

        private string FormatGTR
        {
            get { return Resources.FormatGTRFormControl; }
        }

        /// <summary>
        /// Replaces the list reference given by the progress form. The list is not copied.
        /// </summary>
        private void SetErrorInfoList(List<ErrorInfo> ErrorInfoList)
        {
            this.m_InfoList = ErrorInfoList;
        }

        #endregion

        #region Designer events

        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            // Uses the radio choice only. ZModem is decided later in Event_ButtonOK_Click.
            StreamType streamType = GetStreamType();
            // The import runs only when communication was opened successfully for the chosen
            // stream type.
            if (ExportForm.CommOpenClose(true, streamType))
            {
                this.Event_ButtonOK_Click(sender, e);
            }
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
           this. Event_ButtonCancel_Click(sender, e);
        }

        private void button_FileDialog_Click(object sender, EventArgs e)
        {
            this. Event_ButtonFileDialog_Click(sender, e);
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            this. Event_ButtonEdit_Click(sender, e);
        }

        private void checkBoxPnToPt_CheckStateChanged(object sender, EventArgs e)
        {
            this. Event_CheckBoxPnToPt_CheckStateChanged(sender, e);
        }

        private void comboBoxSelectData_SelectedIndexChanged(object sender, EventArgs e)
        {
            this. Event_ComboBoxSelectData_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Opens the communication settings, which Event_ButtonOK_Click reads from the registry.
        /// </summary>
        private void button_Settings_Click(object sender, EventArgs e)
        {
            using (CommPrmForm form = new CommPrmForm())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Wired to both CheckedChanged and Click. Transfer mode hides the file controls and shows
        /// the settings button; file mode does the opposite.
        /// </summary>
        private void radioButtonTrans_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTrans.Checked) {
                button_FileDialog.Visible = false;
                label_FileTitle.Visible = false;
                textBox_FileName.Visible = false;
                button_Settings.Visible = true;
            }
            else {
                button_FileDialog.Visible = true;
                label_FileTitle.Visible = true;
                textBox_FileName.Visible = true;
                button_Settings.Visible = false;
            }
        }

        /// <summary>
        /// File radio gives File. Anything else gives Serial.
        /// </summary>
        private StreamType GetStreamType()
        {
            if (radioButtonFile.Checked)
                return StreamType.File;
            else
                return StreamType.Serial;
        }

        private void SetIOWayControlState()
        {
            // With no comm object, only file import is possible, so transfer is disabled and File
            // is checked.
            if (m_dc.CommObject == null)
            {
                radioButtonFile.Checked = true;
                radioButtonTrans.Enabled = false;
            }
            else
            {
                radioButtonTrans.Enabled = true;
                switch (GetIOWay())
                {
                    case StreamType.File:
                        radioButtonFile.Checked = true;
                        break;
                    case StreamType.Serial:
                        radioButtonTrans.Checked = true;
                        break;
                }
            }
        }

        private StreamType GetIOWay()
        {
            // 0 means File. Any other stored value means Serial.
            if ((int)RegistryMgr.GetValue("Settings\\IO", "Way", 0) == 0)
            {
                return StreamType.File;
            }
            else
            {
                return StreamType.Serial;
            }
        }

        /// <summary>
        /// Writes 0 for File and 1 for Serial. Other stream types return without writing.
        /// </summary>
        private void SetIOWay(StreamType type)
        {
            int value = 0;
            switch (type)
            {
                case StreamType.File:
                    value = 0;
                    break;
                case StreamType.Serial:
                    value = 1;
                    break;
                default:
                    return;
            }
            RegistryMgr.SetValue("Settings\\IO", "Way", value);
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private BaseButton button_FileDialog;
        private BaseTextBox textBox_FileName;
        private Label label_FileTitle;
        private Label label_Type;
        private ComboBoxString comboBox_SelectData;
        private Label label_Order;
        private BaseButton button_Edit;
        private BaseTextBox text_Order;
        private CheckBox checkBoxPnToPt;
        private Label label_way;
        private RadioButton radioButtonTrans;
        private RadioButton radioButtonFile;
        private BaseButton button_Settings;

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the text boxes and combo box created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls in panel_Top, applies the localized layout from the resources, and
        /// wires the designer handlers. The combo box is a drop-down list, so GetSelectItemFormat
        /// only ever receives texts added by the item setters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.checkBoxPnToPt = new CheckBox();
            this.text_Order = new BaseTextBox(this.components);
            this.label_Order = new Label();
            this.button_Edit = new BaseButton();
            this.button_FileDialog = new BaseButton();
            this.textBox_FileName = new BaseTextBox(this.components);
            this.label_FileTitle = new Label();
            this.label_Type = new Label();
            this.comboBox_SelectData = new ComboBoxString(this.components);
            this.label_way = new Label();
            this.radioButtonTrans = new RadioButton();
            this.radioButtonFile = new RadioButton();
            this.button_Settings = new BaseButton();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Settings);
            this.panel_Top.Controls.Add(this.label_way);
            this.panel_Top.Controls.Add(this.button_Edit);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.radioButtonTrans);
            this.panel_Top.Controls.Add(this.radioButtonFile);
            this.panel_Top.Controls.Add(this.checkBoxPnToPt);
            this.panel_Top.Controls.Add(this.text_Order);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.label_Order);
            this.panel_Top.Controls.Add(this.label_FileTitle);
            this.panel_Top.Controls.Add(this.label_Type);
            this.panel_Top.Controls.Add(this.comboBox_SelectData);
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
            // checkBoxPnToPt
            // 
            resources.ApplyResources(this.checkBoxPnToPt, "checkBoxPnToPt");
            this.checkBoxPnToPt.Name = "checkBoxPnToPt";
            this.checkBoxPnToPt.CheckStateChanged += new EventHandler(this.checkBoxPnToPt_CheckStateChanged);
            // 
            // text_Order
            // 
            resources.ApplyResources(this.text_Order, "text_Order");
            this.text_Order.Name = "text_Order";
            // 
            // label_Order
            // 
            resources.ApplyResources(this.label_Order, "label_Order");
            this.label_Order.Name = "label_Order";
            // 
            // button_Edit
            // 
            this.button_Edit.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Edit, "button_Edit");
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Click += new EventHandler(this.button_Edit_Click);
            // 
            // button_FileDialog
            // 
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.ImagePosition = ImagePosition.Left;
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new EventHandler(this.button_FileDialog_Click);
            // 
            // textBox_FileName
            // 
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.Name = "textBox_FileName";
            // 
            // label_FileTitle
            // 
            resources.ApplyResources(this.label_FileTitle, "label_FileTitle");
            this.label_FileTitle.Name = "label_FileTitle";
            // 
            // label_Type
            // 
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // comboBox_SelectData
            // 
            this.comboBox_SelectData.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_SelectData.JobDepend = true;
            resources.ApplyResources(this.comboBox_SelectData, "comboBox_SelectData");
            this.comboBox_SelectData.Name = "comboBox_SelectData";
            this.comboBox_SelectData.TwoByte = StringType.None;
            this.comboBox_SelectData.SelectedIndexChanged += new EventHandler(this.comboBoxSelectData_SelectedIndexChanged);
            // 
            // label_way
            // 
            resources.ApplyResources(this.label_way, "label_way");
            this.label_way.Name = "label_way";
            // 
            // radioButtonTrans
            // 
            resources.ApplyResources(this.radioButtonTrans, "radioButtonTrans");
            this.radioButtonTrans.Name = "radioButtonTrans";
            this.radioButtonTrans.CheckedChanged += new EventHandler(this.radioButtonTrans_CheckedChanged);
            this.radioButtonTrans.Click += new EventHandler(this.radioButtonTrans_CheckedChanged);
            // 
            // radioButtonFile
            // 
            this.radioButtonFile.Checked = true;
            resources.ApplyResources(this.radioButtonFile, "radioButtonFile");
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.TabStop = true;
            // 
            // button_Settings
            // 
            this.button_Settings.ImagePosition = ImagePosition.Left;
            resources.ApplyResources(this.button_Settings, "button_Settings");
            this.button_Settings.Name = "button_Settings";
            this.button_Settings.Click += new EventHandler(this.button_Settings_Click);
            // 
            // ImportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.HelpContents = "dataio_import";
            this.MapTsIcon = MapTsType.None;
            this.MenuItemEndString = "データ入出力を終了";
            this.MenuItemEndVisible = true;
            this.Name = "ImportForm";
            this.ButtonOKClick += new EventHandler(this.form_ButtonOK_Click);
            this.ButtonCancelClick += new EventHandler(this.form_ButtonCancel_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
    #endregion
}
