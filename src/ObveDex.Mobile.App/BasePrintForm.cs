/*
 * A Windows Forms print screen that lists the installed printers, previews a document held by a
 * BasePrintData object and prints it. The constructor that takes the data fills the printer combo
 * box and picks the saved printer. That selection runs the change handler, which records the
 * outgoing printer's paper size and orientation, switches the PrintDocument to the new printer and
 * has the data object refresh the preview. Page buttons, the zoom trackbar and the mouse wheel all
 * lead to UpdateControl or the zoom label. The printer-properties link opens the driver's dialog
 * through winspool and passes the resulting DEVMODE back to the data object.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class BasePrintForm : BaseFormNextPrev
    {
        #region 構造体

        /// <summary>
        /// Paper size and orientation last used with one printer, so that switching back to that
        /// printer restores them.
        /// </summary>
        private struct PrinterPageInfo
        {
            internal string printerName ;
            internal PaperSize papersize ;
            internal bool LandScape ;
        }

        #endregion

        #region 定数

        /// <summary>
        /// Win32 fMode flags for DocumentProperties, combined with OR: 2 | 4 | 8 = 14 merges the
        /// input DEVMODE, shows the driver dialog and writes the result to the output buffer.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;
        private const int DM_PROMPT = 4;
        private const int DM_IN_PROMPT = 4;
        private const int DM_IN_BUFFER = 8;

        #endregion

        #region インスタンス変数

        private BasePrintData m_data;
        /// <summary>
        /// An entry is appended on every printer change and none is removed, so a printer name can
        /// appear many times; GetPrinterInfoIndex takes the newest.
        /// </summary>
        private List<PrinterPageInfo> m_PrinterPageList = new List<PrinterPageInfo>() ;

        #endregion

        #region コンポーネント変数
        private System.ComponentModel.IContainer components;
        private LinkLabel LabelPrinterProp;
        protected PrintPreviewControlEx printPreviewControlEx;
        protected System.Drawing.Printing.PrintDocument printDocument;
        protected BaseButton buttonPrev;
        protected System.Windows.Forms.Label LabalPageNumber;
        protected System.Windows.Forms.TrackBar trackBar;
        private Label LblprinterName;
        private Label LblPrintTarget;
        protected Label LabalZoomPer;
        private ComboBoxString comboBox_PrinterName;
        protected ComboBoxString ComboBox_PrintItem;
        private Button buttonPrint;
        protected BaseButton buttonNext;
        protected Label LblPrintDirection;
        private SaveFileDialog saveFileDialog1;
        protected RadioButton radioBtnLandscape;
        protected RadioButton radioBtnPortrait;
        private Panel panel_PrintDirection;

        #endregion

        #region アンマネージ Win32API
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall,
          SetLastError = true, EntryPoint = "OpenPrinterW", ExactSpelling = true)]
        static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.Drv", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall,
            SetLastError = true, EntryPoint = "ClosePrinter", ExactSpelling = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);


        [DllImport("winspool.Drv", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall,
          SetLastError = true, EntryPoint = "DocumentPropertiesW", ExactSpelling = true)]
        static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter,
        [MarshalAs(UnmanagedType.LPWStr)]string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, Int32 fMode);

        #endregion

        #region コンストラクタ&デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasePrintForm()
        {
            this.InitializeComponent();
        }

        public BasePrintForm( BasePrintData data):this()
        {
            // m_data must be set before InitializeControl, because selecting the initial printer
            // raises SelectedIndexChanged, and that handler calls into the data object.
            this.m_data = data;
            this.InitializeControl();
        }

        #endregion

        #region イベント処理

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The data object applies the printer chosen in the combo box to the document
                // before printing starts; any failure is shown as a message instead of being
                // thrown.
                this.m_data.SetPrintDocumentParam(this.printDocument, this.comboBox_PrinterName);
                this.m_data.PrintStart(this.printDocument);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Pages are zero-based, so with TotalPageNumber 3 the index stops at 2. With zero
                // pages the test is 0 < -1, which is false, so the index stays at 0.
                if (this.m_data.PreviewCurrentPageNum < this.m_data.TotalPageNumber - 1)
                {
                    this.m_data.PreviewCurrentPageNum++;
                }

                this.UpdateControl();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops at the first page; the controls are still refreshed either way.
                if (this.m_data.PreviewCurrentPageNum != 0)
                {
                    this.m_data.PreviewCurrentPageNum--;
                }

                this.UpdateControl();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void trackBar_Scroll(object sender, EventArgs e)
        {
            try
            {
                // UpdateToolbar reads the zoom from the trackbar's new value, so no value is
                // passed here.
                this.UpdateControl();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void LabelPrinterProp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PrinterSettings ps = new PrinterSettings() ;
            // Indexes InstalledPrinters by combo position; InitializeControl added the items in
            // that same order.
            ps.PrinterName = PrinterSettings.InstalledPrinters[this.comboBox_PrinterName.SelectedIndex];

            IntPtr in_devmode = IntPtr.Zero ;
            IntPtr user_devmode = IntPtr.Zero ;
            // All three handles start as IntPtr.Zero, so an early return frees nothing real.
            // FreeHGlobal does nothing for IntPtr.Zero.
            IntPtr hPrinter = IntPtr.Zero ;

            try
            {
                // Whatever this returns is released with FreeHGlobal in the finally block.
                in_devmode = this.m_data.LoadPrinterSetting(ps.PrinterName, this.printDocument);
                if (!OpenPrinter(ps.PrinterName, out hPrinter, IntPtr.Zero))
                {
                    return;
                }

                // The output buffer is sized by asking the driver for the selected printer's
                // DEVMODE size.
                int devmodeSize = DocumentProperties(this.Handle, hPrinter, ps.PrinterName, IntPtr.Zero, IntPtr.Zero, 0);
                // A size of zero or less means the driver could not report a DEVMODE size, so the
                // dialog is not shown.
                if (devmodeSize <= 0)
                {
                    return;
                }
                user_devmode = Marshal.AllocHGlobal(devmodeSize);

                // DocumentProperties returns 1 (IDOK) only when the user confirms the dialog. On
                // cancel, nothing is saved and the preview is left unchanged.
                if (DocumentProperties(this.Handle, hPrinter, ps.PrinterName, user_devmode, in_devmode, 
                    DM_OUT_BUFFER | DM_IN_PROMPT | DM_IN_BUFFER) == 1)
                {
                    this.m_data.SavePrinterSetting( this.Handle , hPrinter, user_devmode , ps.PrinterName);

                    // The saved setting is reloaded into the document's page settings before the
                    // preview is rebuilt, so the preview shows the new driver choices.
                    this.SetDefaultPrintPage();
                    this.m_data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(in_devmode);
                Marshal.FreeHGlobal(user_devmode);
                ClosePrinter(hPrinter);
            }

        }

        private void comboBox_PrinterName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs before PrinterName changes, so it records the settings of the printer
                // being left. On the first selection it records the document's initial printer.
                this.AddToPageSettingList();

                this.printDocument.PrinterSettings.PrinterName =
                PrinterSettings.InstalledPrinters[this.comboBox_PrinterName.SelectedIndex];

                // -1 means this printer has not been selected on this form before. In that case
                // the driver's default paper size is used and the orientation is kept.
                int index = this.GetPrinterInfoIndex() ;
                if (index == -1)
                {
                    this.printDocument.DefaultPageSettings.PaperSize =
                        this.printDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                }
                else
                {
                    this.printDocument.DefaultPageSettings.PaperSize = this.m_PrinterPageList[index].papersize;
                    this.printDocument.DefaultPageSettings.Landscape = this.m_PrinterPageList[index].LandScape;
                }
                this.m_data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// InitializeControl reads this index back through PrinterNum to choose the starting
        /// printer.
        /// </summary>
        private void form_Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // 選択中のプリンタを保存
                this.m_data.PrinterNum = this.comboBox_PrinterName.SelectedIndex;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// プレビューコントロールでのマウスホイール処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント発生オブジェクト</param>
        private void printPreviewControlex_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // Only mirrors the preview's zoom onto the trackbar and label. For example, Zoom
                // 0.33 gives 33. Zoom 1.5 gives 150, which is above the trackbar maximum of 100,
                // so nothing is updated.
                int zoom =(int) (this.printPreviewControlEx.Zoom * 100);
                if (zoom < this.trackBar.Minimum || this.trackBar.Maximum < zoom )
                {
                    return;
                }

                this.LabalZoomPer.Text = zoom.ToString() + " %";
                this.trackBar.Value = zoom;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #endregion

        #region 一般メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeControl()
        {
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                this.comboBox_PrinterName.Items.Add(printer);
            }
            // A saved index at or past the printer count falls back to the first printer. This
            // covers a printer that has since been removed.
            if (this.m_data.PrinterNum >= PrinterSettings.InstalledPrinters.Count)
            {
                this.comboBox_PrinterName.SelectedIndex = 0;
            }
            else
            {
                this.comboBox_PrinterName.SelectedIndex = this.m_data.PrinterNum;
            }

            // Hides the OK button panel that comes from the base form.
            this.panel_ButtonOK.Visible = false;

            this.printPreviewControlEx.MouseWheel += printPreviewControlex_MouseWheel;
        }

        /// <summary>
        /// プリントプレビューを出力する。
        /// </summary>
        protected void UpdateControl()
        {
            // The preview's StartPage is set from the data object first; then the label, buttons
            // and zoom follow.
            this.UpdatePreviewControl();
            this.UpdatePageNumberCtrl();
            this.UpdateButton();
            this.UpdateToolbar();
        }

        private void UpdatePreviewControl()
        {
            // ページ番号 → プレビューコントロール反映
            this.printPreviewControlEx.StartPage = this.m_data.PreviewCurrentPageNum;
        }

        private void UpdatePageNumberCtrl()
        {
            // Shown one-based: page index 0 of 3 pages appears as "1/3".
            this.LabalPageNumber.Text = (this.m_data.PreviewCurrentPageNum + 1).ToString() + "/" +
                this.m_data.TotalPageNumber.ToString();

        }

        private void UpdateButton()
        {
            this.buttonPrev.Enabled = this.m_data.PreviewCurrentPageNum != 0;
            // With a single page, both buttons end up disabled.
            this.buttonNext.Enabled = this.m_data.PreviewCurrentPageNum != this.m_data.TotalPageNumber - 1;
        }

        protected void UpdateToolbar()
        {
            // The cast to double keeps the fraction: trackbar 34 gives Zoom 0.34 and the label "34
            // %".
            double dblZoom = (double)this.trackBar.Value / 100;
            // %   →   Zoomプロパティ反映
            this.printPreviewControlEx.Zoom = dblZoom;
            this.LabalZoomPer.Text = ((int)(dblZoom * 100)).ToString() + " %";
        }

        protected void SetDefaultPrintPage()
        {
            // With no printer selected (-1), the page settings are left as they are.
            if (this.comboBox_PrinterName.SelectedIndex != -1)
            {
                IntPtr DevMode = this.m_data.LoadPrinterSetting(PrinterSettings.InstalledPrinters[this.comboBox_PrinterName.SelectedIndex], this.printDocument);
                this.printDocument.DefaultPageSettings.SetHdevmode(DevMode);
                // The DEVMODE memory is freed right after it is applied to the page settings.
                Marshal.FreeHGlobal(DevMode);
            }
        }

        /// <summary>
        /// 印刷ページを保持する。
        /// </summary>
        private void AddToPageSettingList()
        {
            PrinterPageInfo info;
            // All three values are read before the caller changes PrinterName, so they belong to
            // the outgoing printer.
            info.printerName = this.printDocument.PrinterSettings.PrinterName;
            info.papersize = this.printDocument.DefaultPageSettings.PaperSize;
            info.LandScape = this.printDocument.DefaultPageSettings.Landscape;

            this.m_PrinterPageList.Add(info);
        }

        /// <summary>
        /// 印刷ページ情報を取得する。
        /// </summary>
        private int GetPrinterInfoIndex()
        {
            int retVal = -1;
            // Scans from the end so the most recent record for a printer wins over older
            // duplicates.
            for (int cnt = this.m_PrinterPageList.Count - 1; cnt >= 0; cnt--)
            {
                if (this.m_PrinterPageList[cnt].printerName == this.printDocument.PrinterSettings.PrinterName)
                {
                    retVal = cnt;
                    break;
                }
            }
            return retVal;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the two ComboBoxString
            // controls, then lets the base form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.printPreviewControlEx = new ObveDex.Mobile.App.PrintPreviewControlEx();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.buttonPrev = new ObveDex.Mobile.UIParts.BaseButton();
            this.buttonNext = new ObveDex.Mobile.UIParts.BaseButton();
            this.LabalPageNumber = new System.Windows.Forms.Label();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.LabalZoomPer = new System.Windows.Forms.Label();
            this.LabelPrinterProp = new System.Windows.Forms.LinkLabel();
            this.LblprinterName = new System.Windows.Forms.Label();
            this.LblPrintTarget = new System.Windows.Forms.Label();
            this.comboBox_PrinterName = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.ComboBox_PrintItem = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.buttonPrint = new System.Windows.Forms.Button();
            this.LblPrintDirection = new System.Windows.Forms.Label();
            this.radioBtnPortrait = new System.Windows.Forms.RadioButton();
            this.radioBtnLandscape = new System.Windows.Forms.RadioButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel_PrintDirection = new System.Windows.Forms.Panel();
            this.panel_Button.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.panel_PrintDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.Location = new System.Drawing.Point(0, 277);
            this.panel_Top.Size = new System.Drawing.Size(152, 43);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Size = new System.Drawing.Size(378, 100);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(326, 423);
            // 
            // printPreviewControlEx
            // 
            this.printPreviewControlEx.AutoZoom = false;
            this.printPreviewControlEx.Document = this.printDocument;
            this.printPreviewControlEx.Location = new System.Drawing.Point(400, 1);
            this.printPreviewControlEx.Name = "printPreviewControl";
            this.printPreviewControlEx.Size = new System.Drawing.Size(400, 400);
            this.printPreviewControlEx.TabIndex = 5;
            this.printPreviewControlEx.Zoom = 0.33;
            // 
            // printDocument
            // 
            this.printDocument.DocumentName = "LANDRiVOffice";
            // 
            // buttonPrev
            // 
            this.buttonPrev.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonPrev.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.ImageLeft;
            this.buttonPrev.Location = new System.Drawing.Point(484, 402);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(75, 23);
            this.buttonPrev.TabIndex = 6;
            this.buttonPrev.Text = "<<";
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonNext.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.ImageLeft;
            this.buttonNext.Location = new System.Drawing.Point(641, 402);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 7;
            this.buttonNext.Text = ">>";
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // LabalPageNumber
            // 
            this.LabalPageNumber.AutoSize = true;
            this.LabalPageNumber.Location = new System.Drawing.Point(588, 408);
            this.LabalPageNumber.Name = "LabalPageNumber";
            this.LabalPageNumber.Size = new System.Drawing.Size(23, 12);
            this.LabalPageNumber.TabIndex = 8;
            this.LabalPageNumber.Text = "1/1";
            // 
            // trackBar
            // 
            this.trackBar.Location = new System.Drawing.Point(427, 424);
            this.trackBar.Maximum = 100;
            this.trackBar.Minimum = 1;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(350, 45);
            this.trackBar.TabIndex = 9;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar.Value = 34;
            this.trackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // LabalZoomPer
            // 
            this.LabalZoomPer.AutoSize = true;
            this.LabalZoomPer.Location = new System.Drawing.Point(777, 429);
            this.LabalZoomPer.Name = "LabalZoomPer";
            this.LabalZoomPer.Size = new System.Drawing.Size(23, 12);
            this.LabalZoomPer.TabIndex = 10;
            this.LabalZoomPer.Text = "34%";
            // 
            // LabelPrinterProp
            // 
            this.LabelPrinterProp.AutoSize = true;
            this.LabelPrinterProp.Location = new System.Drawing.Point(286, 133);
            this.LabelPrinterProp.Name = "LabelPrinterProp";
            this.LabelPrinterProp.Size = new System.Drawing.Size(92, 12);
            this.LabelPrinterProp.TabIndex = 11;
            this.LabelPrinterProp.TabStop = true;
            this.LabelPrinterProp.Text = "プリンタのプロパティ";
            this.LabelPrinterProp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LabelPrinterProp_LinkClicked);
            // 
            // LblprinterName
            // 
            this.LblprinterName.AutoSize = true;
            this.LblprinterName.Location = new System.Drawing.Point(42, 131);
            this.LblprinterName.Name = "LblprinterName";
            this.LblprinterName.Size = new System.Drawing.Size(52, 12);
            this.LblprinterName.TabIndex = 17;
            this.LblprinterName.Text = "プリンタ名:";
            // 
            // LblPrintTarget
            // 
            this.LblPrintTarget.AutoSize = true;
            this.LblPrintTarget.Location = new System.Drawing.Point(42, 155);
            this.LblPrintTarget.Name = "LblPrintTarget";
            this.LblPrintTarget.Size = new System.Drawing.Size(55, 12);
            this.LblPrintTarget.TabIndex = 18;
            this.LblPrintTarget.Text = "印刷対象:";
            // 
            // comboBox_PrinterName
            // 
            this.comboBox_PrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PrinterName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_PrinterName.JobDepend = true;
            this.comboBox_PrinterName.Location = new System.Drawing.Point(110, 128);
            this.comboBox_PrinterName.Name = "comboBox_PrinterName";
            this.comboBox_PrinterName.Size = new System.Drawing.Size(170, 20);
            this.comboBox_PrinterName.TabIndex = 19;
            this.comboBox_PrinterName.TwoByte = ObveDex.Mobile.UIParts.StringType.None;
            this.comboBox_PrinterName.SelectedIndexChanged += new System.EventHandler(this.comboBox_PrinterName_SelectedIndexChanged);
            // 
            // ComboBox_PrintItem
            // 
            this.ComboBox_PrintItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_PrintItem.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBox_PrintItem.JobDepend = true;
            this.ComboBox_PrintItem.Location = new System.Drawing.Point(110, 152);
            this.ComboBox_PrintItem.Name = "ComboBox_PrintItem";
            this.ComboBox_PrintItem.Size = new System.Drawing.Size(170, 20);
            this.ComboBox_PrintItem.TabIndex = 20;
            this.ComboBox_PrintItem.TwoByte = ObveDex.Mobile.UIParts.StringType.None;
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackColor = System.Drawing.Color.White;
            this.buttonPrint.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonPrint.Image = global::ObveDex.Mobile.App.Properties.Resources.NTPrinter;
            this.buttonPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPrint.Location = new System.Drawing.Point(50, 22);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(84, 81);
            this.buttonPrint.TabIndex = 21;
            this.buttonPrint.Text = "印刷";
            this.buttonPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // LblPrintDirection
            // 
            this.LblPrintDirection.AutoSize = true;
            this.LblPrintDirection.Location = new System.Drawing.Point(4, 6);
            this.LblPrintDirection.Name = "LblPrintDirection";
            this.LblPrintDirection.Size = new System.Drawing.Size(62, 12);
            this.LblPrintDirection.TabIndex = 18;
            this.LblPrintDirection.Text = "印刷の向き:";
            // 
            // radioBtnPortrait
            // 
            this.radioBtnPortrait.AutoSize = true;
            this.radioBtnPortrait.Checked = true;
            this.radioBtnPortrait.Location = new System.Drawing.Point(86, 4);
            this.radioBtnPortrait.Name = "radioBtnPortrait";
            this.radioBtnPortrait.Size = new System.Drawing.Size(59, 16);
            this.radioBtnPortrait.TabIndex = 19;
            this.radioBtnPortrait.TabStop = true;
            this.radioBtnPortrait.Text = "縦方向";
            this.radioBtnPortrait.UseVisualStyleBackColor = true;
            // 
            // radioBtnLandscape
            // 
            this.radioBtnLandscape.AutoSize = true;
            this.radioBtnLandscape.Location = new System.Drawing.Point(151, 4);
            this.radioBtnLandscape.Name = "radioBtnLandscape";
            this.radioBtnLandscape.Size = new System.Drawing.Size(59, 16);
            this.radioBtnLandscape.TabIndex = 20;
            this.radioBtnLandscape.Text = "横方向";
            this.radioBtnLandscape.UseVisualStyleBackColor = true;
            // 
            // panel_PrintDirection
            // 
            this.panel_PrintDirection.Controls.Add(this.LblPrintDirection);
            this.panel_PrintDirection.Controls.Add(this.radioBtnPortrait);
            this.panel_PrintDirection.Controls.Add(this.radioBtnLandscape);
            this.panel_PrintDirection.Location = new System.Drawing.Point(39, 174);
            this.panel_PrintDirection.Name = "panel_PrintDirection";
            this.panel_PrintDirection.Size = new System.Drawing.Size(246, 22);
            this.panel_PrintDirection.TabIndex = 22;
            // 
            // BasePrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(810, 453);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.ComboBox_PrintItem);
            this.Controls.Add(this.comboBox_PrinterName);
            this.Controls.Add(this.LblPrintTarget);
            this.Controls.Add(this.LblprinterName);
            this.Controls.Add(this.LabelPrinterProp);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.LabalPageNumber);
            this.Controls.Add(this.printPreviewControlEx);
            this.Controls.Add(this.LabalZoomPer);
            this.Controls.Add(this.panel_PrintDirection);
            this.Name = "BasePrintForm";
            this.Text = "印刷画面";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.form_Closed);
            this.Controls.SetChildIndex(this.panel_PrintDirection, 0);
            this.Controls.SetChildIndex(this.LabalZoomPer, 0);
            this.Controls.SetChildIndex(this.printPreviewControlEx, 0);
            this.Controls.SetChildIndex(this.LabalPageNumber, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.LabelPrinterProp, 0);
            this.Controls.SetChildIndex(this.LblprinterName, 0);
            this.Controls.SetChildIndex(this.LblPrintTarget, 0);
            this.Controls.SetChildIndex(this.comboBox_PrinterName, 0);
            this.Controls.SetChildIndex(this.ComboBox_PrintItem, 0);
            this.Controls.SetChildIndex(this.buttonNext, 0);
            this.Controls.SetChildIndex(this.buttonPrev, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.panel_Button.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.panel_PrintDirection.ResumeLayout(false);
            this.panel_PrintDirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
