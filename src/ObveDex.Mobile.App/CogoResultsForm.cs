/*
 * Shows the result of one coordinate-geometry calculation as a list and a CAD drawing, and from
 * there records the result, writes a log with a memo, or starts stakeout. One constructor takes a
 * general calculation; the other takes a road-offset calculation and builds an empty CogoData
 * whose DataCenter, StationSetup and CoordPT1 are filled in from the road-offset data only in
 * OnActivated. OnPageLoad fills the list, enables buttons and redraws the Cogo layer. The record,
 * memo and list/map pages are created on first use and added as child pages, and their callbacks
 * log the data, clear it and return to an earlier page. Flags on the form carry state between
 * these callbacks: which of two points is being recorded, and whether the cross-point icons must
 * be redrawn on reactivation.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// [Form]計算結果表示画面
    /// </summary>
    internal sealed class CogoResultsForm : BaseFormNextPrev
    {
        #region フィールド
        //**************************************************************************
        private IContainer components;

        /// <summary>
        /// Result rows; the memo page also copies its columns and rows when that page loads.
        /// </summary>
        private BaseListView listView;

        private RoadCadControl roadCadControl;

        private MenuItem menuItem_Coordinate;

        /// <summary>
        /// Calculation being shown. Every branch on CogoType reads it, and the record and memo
        /// callbacks clear it after logging.
        /// </summary>
        private CogoData m_Data;

        /// <summary>
        /// Drawing helper bound to roadCadControl, created in the constructors; UnVisibleLayer
        /// skips layer cleanup while it is still null.
        /// </summary>
        private CadDraw m_CadDraw;

        /// <summary>
        /// Created from m_Data in the constructors; UnVisibleLayer uses it to remove its own layer
        /// from m_CadDraw.
        /// </summary>
        private MapSelectFormCadDraw m_MapCadDraw;

        /// <summary>
        /// Coordinate record page, created on the first record and reused, so its settings are
        /// applied only once.
        /// </summary>
        private CoordinateControlEx m_CoordControl;

        /// <summary>
        /// Coordinate handed by ref to the record page; it is replaced before each page is opened.
        /// </summary>
        private SurveyCoordinate m_CoordData = new SurveyCoordinate();

        private CogoStakeoutData m_StakeoutData = new CogoStakeoutData();

        /// <summary>
        /// Icons for the two cross points of line-circle and circle-circle results. They are
        /// deleted when the list/map page opens and recreated from their locations on the next
        /// activation.
        /// </summary>
        private List<CadIconEntity> m_ListCadIconEntities = new List<CadIconEntity>();

        /// <summary>
        /// True when only CoordPT1 is recorded, false when CoordPT1 and CoordPT2 are recorded one
        /// after the other.
        /// </summary>
        private bool m_IsSingle;

        /// <summary>
        /// Within a two-point record, false while CoordPT1 is pending and true while CoordPT2 is
        /// pending; the circle callback flips it.
        /// </summary>
        private bool m_flag;

        private LogMemoInputForm m_LogMemoInputForm;

        private ListMapSelectForm m_ListMapSelect;

        private CadButtonControl cadButtonControl;

        private BaseButtonLap button_Record;

        private BaseButton button_Stakeout;

        /// <summary>
        /// Set when the cross-point icons were deleted for the list/map page; OnActivated redraws
        /// them once and clears it.
        /// </summary>
        private bool m_ReDraw;

        /// <summary>
        /// Backing field for ViewPort; OnActivated zooms to it, and OnPageLoad and UnVisibleLayer
        /// reset it to null.
        /// </summary>
        private Coordinate[] m_ViewPort;
        #endregion

        #region Disposeオーバーライド
        //**************************************************************************
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components owned by the designer container are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogoResultsForm));
            listView = new BaseListView(components);
            roadCadControl = new RoadCadControl();            
            menuItem_Coordinate = new MenuItem();           
            cadButtonControl = new CadButtonControl();            
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();

            //button_Stakeout                        
            button_First.Click += new System.EventHandler(button_Stakeout_Click);
            //panel_Top                        
            panel_Top.Controls.Add(this.listView);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            //panel_Bottom
            panel_Bottom.Controls.Add(cadButtonControl);
            panel_Bottom.Controls.Add(roadCadControl);
            resources.ApplyResources(panel_Bottom, "panel_Bottom");
            //BaseFormMenu
            this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_Coordinate});
            //listView
            resources.ApplyResources(this.listView, "listView");
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;            
            //roadCadControl
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;            
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = CadControl.OpeMode.DataViewOnly;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;            
            //menuItem_Coordinate
            this.menuItem_Coordinate.Index = 8;
            resources.ApplyResources(this.menuItem_Coordinate, "menuItem_Coordinate");
            this.menuItem_Coordinate.Click += new System.EventHandler(this.menuItem_Coordinate_Click);           
            //cadButtonControl            
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.ExceptPan;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = CadControl.OpeMode.DataViewOnly;            
            //CogoResultsForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = UIParts.ButtonOKType.ToList;
            this.HelpContents = "cogo_int_result";
            this.MenuItemEndVisible = true;
            this.Name = "CogoResultsForm";
            this.ButtonOKClick += new System.EventHandler(this.button_End_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion            

        #region 初期化
        //**************************************************************************
        /// <summary>
        /// SetButtonInstance
        /// </summary>
        private void SetButtonInstance()
        {
            // Aliases for the base class's OK and first buttons, so ButtonEnabled can refer to
            // them by role. This must run after InitializeComponent, because the designer code
            // wires the click handlers to these same base buttons.
            button_Record = base.ButtonOK;
            button_Stakeout = this.button_First;
        }

        /// <summary>
        /// CreateTabButton
        /// </summary>
        private void CreateTabButton()
        {
        }

        /// <summary>
        /// InitializeTabPage
        /// </summary>
        private void InitializeTabPage()
        {
        }
        #endregion              

        #region ボタンを押して処理初期化
        //**************************************************************************
        /// <summary>
        /// button_End_Click
        /// </summary>
        private void button_End_Click(object sender, EventArgs e)
        {
            // The OK button records the result; what that means depends on CogoType.
            Event_ButtonRecord_Click(sender, e);
        }

        /// <summary>
        /// button_Prev_Click
        /// </summary>
        private void button_Prev_Click(object sender, EventArgs e)
        {
            // Calls this form's own Close, so the Cogo layers are hidden before the base close
            // runs.
            Event_ButtonPrev_Click(sender, e);
        }

        /// <summary>
        /// button_Stakeout_Click
        /// </summary>
        private void button_Stakeout_Click(object sender, EventArgs e)
        {
            Event_ButtonStakeout_Click(sender, e);
        }

        /// <summary>
        /// 座標一覧表示
        /// </summary>
        private void menuItem_Coordinate_Click(object sender, EventArgs e)
        {
            // Shows every coordinate in the current data center in a modal list and disposes of it
            // when it closes.
            using (ListViewCoordinate coordinateForm = new ListViewCoordinate(m_Data.DataCenter))
            {
                coordinateForm.ShowDialog();
            }
        }
        #endregion        

        #region コンストラクタ
        //**************************************************************************
        /// <summary>
        /// CogoResultsForm
        /// </summary>
        private CogoResultsForm()
            : base()
        {
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();
        }

        /// <summary>
        /// CogoResultsForm
        /// </summary>
        /// <param name="data"></param>
        public CogoResultsForm(CogoData data)
            : base()
        {
            // Any failure is shown to the user and the form is still returned. Later fields may
            // then stay unset, which is why UnVisibleLayer checks m_CadDraw for null.
            try
            {
                m_Data = data;
                // Windows フォーム デザイナ サポートに必要です。
                InitializeComponent();
                //ボタンインスタンス取得                
                SetButtonInstance();
                // Must follow InitializeComponent, because it needs the constructed
                // roadCadControl.
                m_CadDraw = new CadDraw(roadCadControl);
                //[TAB]ボタン生成                
                CreateTabButton();
                // InitListView reads m_Data.CogoType, so m_Data must already be assigned.
                InitListView();
                roadCadControl.DrawCoordinate(m_Data.DataCenter);
                roadCadControl.DrawStation(m_Data.DataCenter);
                roadCadControl.DrawXSectionAll(m_Data.DataCenter);
                // Cross sections are drawn but stay hidden, and their menu entries are added
                // unchecked, while the coordinate menu entries are added checked.
                roadCadControl.VisibleXSectionAll = false;
                roadCadControl.AddUserMenuItems_XSection(false);
                roadCadControl.AddUserMenuItems_Coordinate(true);
                // Reuses the data center of the calculation for the list/map drawing.
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 道路オフセット計算データ
        /// </summary>
        private CogoRoadOffsetData m_DataRoadOffset;

        /// <summary>
        /// CogoResultsForm
        /// </summary>
        /// <param name="data"></param>
        public CogoResultsForm(CogoRoadOffsetData data)
            : base()
        {
            // Same setup as the general constructor, but the background geometry comes from the
            // road-offset data center.
            try
            {
                m_DataRoadOffset = data;
                // A fresh CogoData only carries the RoadOffset type at this point. Its DataCenter,
                // StationSetup and CoordPT1 stay unset until OnActivated copies them from
                // m_DataRoadOffset.
                m_Data = new CogoData();
                m_Data.CogoType = CogoType.RoadOffset;
                // Windows フォーム デザイナ サポートに必要です。
                InitializeComponent();
                //ボタンインスタンス取得                
                SetButtonInstance();
                m_CadDraw = new CadDraw(roadCadControl);
                //[TAB]ボタン生成                
                CreateTabButton();
                InitListView();
                roadCadControl.DrawCoordinate(m_DataRoadOffset.DataCenter);
                roadCadControl.DrawStation(m_DataRoadOffset.DataCenter);
                roadCadControl.DrawXSectionAll(m_DataRoadOffset.DataCenter);
                roadCadControl.VisibleXSectionAll = false;
                roadCadControl.AddUserMenuItems_XSection(false);
                roadCadControl.AddUserMenuItems_Coordinate(true);
                // Built from the placeholder m_Data, which does not yet hold the road-offset data
                // center.
                m_MapCadDraw = new MapSelectFormCadDraw(m_Data);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// 一覧の初期化
        /// </summary>
        private void InitListView()
        {
            // The label column is wider for angle/distance results, whose row labels are the
            // longer angle and distance captions.
            int width = 80;
            if (m_Data.CogoType == CogoType.AngleDistance_Angle)
            {
                width = 120;
            }
            // Column widths are in pixels. The result column takes the maximum width the list
            // allows and is right-aligned so that numbers line up.
            listView.AddColumns(Resources.ListView_Column_Column, width);
            listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
        }

        /// <summary>
        /// 記録
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Event_ButtonRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // Angle/distance results have no coordinate to store, so they are written to the
                // log with a memo instead.
                if (m_Data.CogoType != CogoType.AngleDistance_Angle)
                {
                    //座標記録                    
                    Record_Coordinate();
                }
                else
                {
                    //ログ記録                    
                    Record_LogAndMemoData();
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 座標記録
        /// </summary>
        private void Record_Coordinate()
        {
            // Only line-circle and circle-circle can yield a second intersection. Every branch
            // ends in Record_Coordinate_Page; the only difference is the value of m_IsSingle it
            // reads.
            switch (m_Data.CogoType)
            {
                //線円
                case CogoType.CrossPoint_LineCircle:
                //円円
                case CogoType.CrossPoint_CircleCircle:
                    //座標2がある場合は座標2設定                    
                    if (m_Data.CoordPT2.IsExist2D())
                    {
                        // Two intersections: CoordPT1 is recorded first, then CoordPT2 through
                        // coordRecordForm_RecordedCircle.
                        m_IsSingle = false;
                        Record_Coordinate_Page();
                    }
                    else
                    {
                        m_IsSingle = true;
                        Record_Coordinate_Page();
                    }
                    break;
                default:
                    //1点のみの場合
                    m_IsSingle = true;
                    // Every other type, including RoadOffset, records CoordPT1 only.
                    Record_Coordinate_Page();
                    break;
            }
        }

        /// <summary>
        /// Record_Coordinate_Page
        /// </summary>
        private void Record_Coordinate_Page()
        {
            // The record page is built once, from the data center held at the first record; later
            // records reuse it.
            if (m_CoordControl == null)
            {
                m_CoordControl = new CoordinateControlEx(m_Data.DataCenter);
                // Once a point is recorded, the record page cannot be closed back to this screen.
                m_CoordControl.BlockClose_AfterRecorded = true;
            }
            if (m_IsSingle)
            {
                SetupSinglePoint();
            }
            else
            {
                SetupDualPoints();
            }
        }
        /// <summary>
        /// 1点のみの初期化
        /// </summary>
        private void SetupSinglePoint()
        {

            //1点のみの初期化
            if (m_Data.CogoType == CogoType.RoadOffset)
            {
                // Road offset keeps the point name already set on the result. For RoadOffset,
                // m_Data.CoordPT1 is the coordinate copied in OnActivated.
                m_CoordData = m_Data.CoordPT1;
            }
            else
            {
                // Other results reach the record page with an empty point name.
                m_CoordData = ClearPointName(m_Data.CoordPT1);
            }

            // The record page edits m_CoordData in place and calls coordRecordForm_Recorded when
            // it has stored the point.
            m_CoordControl.InputCalcCoordinate_Page(this, ref m_CoordData, coordRecordForm_Recorded);
        }

        /// <summary>
        /// 2点まで対応
        /// </summary>
        private void SetupDualPoints()
        {
            // m_flag chooses which intersection this pass records. The callback sets it after
            // CoordPT1, so the second pass handles CoordPT2.
            if (!m_flag)
            {
                //測定前の初期化処理               
                m_CoordData = ClearPointName(m_Data.CoordPT1);
            }
            else
            {
                //測定前の初期化処理                
                m_CoordData = ClearPointName(m_Data.CoordPT2);
            }
            // Both passes share one callback, which tells them apart by m_flag.
            m_CoordControl.InputCalcCoordinate_Page(this, ref m_CoordData, coordRecordForm_RecordedCircle);
        }

        /// <summary>
        /// ClearPointName
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private SurveyCoordinate ClearPointName(SurveyCoordinate input)
        {
            // Sets the name on the object it receives and returns that same reference.
            input.PointName = string.Empty;
            return input;
        }
        #region メモ記録画面イベント
        //**************************************************************************
        /// <summary>
        /// 座標記録完了
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void coordRecordForm_Recorded(object sender, EventArgs e)
        {
            // The page that raised the event is the record page, and the point name the user chose
            // is read back from it.
            try
            {
                //座標名称
                CoordinateControlEx frm = (CoordinateControlEx)sender;
                //道路計算か
                if (m_Data.CogoType == CogoType.RoadOffset)
                {
                    // For road offsets the chosen name goes to the road-offset result, which logs
                    // itself.
                    m_DataRoadOffset.RoadOffsetCoord.PointName = frm.RecordedPointName;
                    m_DataRoadOffset.LogRoadOffset();
                }
                else
                {
                    m_Data.CoordPT1.PointName = frm.RecordedPointName;
                    // An empty memo is passed, since coordinate records take no memo text.
                    m_Data.LogCogo(string.Empty);
                }
                // Offset results empty only the two result points and go to page 1 with mode
                // false. Every other type clears the whole calculation and returns to page 0. Both
                // calls go through this form's MoveToThePage, which hides the Cogo layers first.
                if (m_Data.CogoType == CogoType.Offset)
                {
                    m_Data.CoordPT1.Empty();
                    m_Data.CoordPT2.Empty();
                    MoveToThePage(1, false);
                }
                else
                {
                    m_Data.Clear();
                    MoveToThePage(0);

                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 2点まで対応
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void coordRecordForm_RecordedCircle(object sender, EventArgs e)
        {
            // Runs twice for one two-point record: first with m_flag false for CoordPT1, then with
            // m_flag true for CoordPT2.
            try
            {
                //座標名称
                CoordinateControlEx frm = (CoordinateControlEx)sender;
                // First pass: the name is kept on CoordPT1 and nothing is logged yet.
                if (!m_flag)
                {
                    //座標名称                    
                    m_Data.CoordPT1.PointName = frm.RecordedPointName;
                    //記録後座標１と座標２を計算する為フラグ移動
                    m_flag = true;
                    //座標計算                    
                    Record_Coordinate_Page();
                }
                else
                {
                    //座標名称                  
                    m_Data.CoordPT2.PointName = frm.RecordedPointName;
                    // The log is written once, after both points have names, so a single entry
                    // carries both names.
                    m_Data.LogCogo(string.Empty);
                    //フラグリセット
                    m_flag = false;
                    // m_flag is reset before clearing, so the next record starts again at
                    // CoordPT1.
                    m_Data.Clear();
                    MoveToThePage(0);
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        #endregion

        /// <summary>
        /// Record_LogAndMemoData
        /// </summary>
        private void Record_LogAndMemoData()
        {
            // The memo page is created once, and the Recorded handler is attached once, so it does
            // not fire twice on later records.
            if (m_LogMemoInputForm == null)
            {
                m_LogMemoInputForm = new LogMemoInputForm((BaseDataCenter)m_Data.DataCenter,
                    this.memoForm_OnPageLoad);
                m_LogMemoInputForm.Recorded += new EventHandler(this.memoForm_Recorded);
                // The memo page joins this form's page set, so the base MoveToThePage below can
                // show it.
                this.Add((BaseFormPageManage)m_LogMemoInputForm);
            }
            // Calls the base navigation directly, so the Cogo layers stay visible while the memo
            // page is open.
            base.MoveToThePage(m_LogMemoInputForm);
        }

        #region メモ記録画面（親画面）メモ記録画面Page既定での実行イベント
        //**************************************************************************
        /// <summary>
        /// 記録画面_PageLoadイベント
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void memoForm_OnPageLoad(object sender, EventArgs e)
        {
            try
            {                
                // Copies the columns and rows of this screen's result list into the memo page each
                // time that page loads.
                m_LogMemoInputForm.InitListView(this.listView);
                m_LogMemoInputForm.AddList(this.listView);               
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// memoForm_Recorded
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void memoForm_Recorded(object sender, EventArgs e)
        {
            // Runs after the memo page has saved. The memo text goes into the calculation log.
            try
            {
                //ログ記録                
                m_Data.LogCogo(m_LogMemoInputForm.Memo);
                //記録完了メッセージ
                MesBoxTimerForm.ShowRecordedMessage();
                //初期化
                m_Data.Clear();
                //測定ボタンで戻るのを禁止
                m_LogMemoInputForm.BlockClose_AfterRecorded = true;
                //座標計算入力画面を表示                
                MoveToThePage(0);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        #endregion               

        #region 記録画面の[TAB]ボタン押して処理初期化
        //**************************************************************************
        /// <summary>
        /// Event_ButtonPrev_Click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">e</param>
        private void Event_ButtonPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // Resolves to the new Close below, which hides the Cogo layers first.
                this.Close();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        #endregion

        #region ステークアウト
        //**************************************************************************
        /// <summary>
        /// Event_ButtonStakeout_Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>        
        private void Event_ButtonStakeout_Click(object sender, EventArgs e)
        {
            // Stakeout needs a valid station setup; when the check fails, nothing happens. For
            // RoadOffset, StationSetup comes from the copy made in OnActivated.
            try
            {
                //設置チェック
                if (m_Data.StationSetup.CheckStationSetup())
                {
                    MoveToTheStakeoutPage();
                    // Redraws after navigation, so a new Cogo layer replaces the one the page move
                    // may have removed.
                    DrawCadData(m_CadDraw);
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// When CoordPT2 exists, the user picks one point on the list/map page. Offset results, and
        /// results with one point, go straight to CoordPT1.
        /// </summary>
        private void MoveToTheStakeoutPage()
        {
            if (m_Data.CoordPT2.IsExist2D())
            {
                // Offset also fills CoordPT2, but only CoordPT1 is the point to stake out.
                if (m_Data.CogoType == CogoType.Offset) //off
                {
                    MoveToTheStakeoutPage(m_Data.CoordPT1);

                }
                else
                {  //Resultsが二つ以上ある場合はResultビューのページへ                 
                    MovetoTheListMapPage();
                }
            }
            else
            {
                //一つだけならそのままステークアウト画面へ
                MoveToTheStakeoutPage(m_Data.CoordPT1);
            }

        }

        /// <summary>
        /// マップ／リスト選択画面へ
        /// </summary>
        private void MovetoTheListMapPage()
        {

            // Created, set up and wired once. Later visits only refresh the candidate points and
            // the view.
            if (m_ListMapSelect == null)
            {
                m_ListMapSelect = new ListMapSelectForm(m_Data.DataCenter);
                m_ListMapSelect.BlockClose_AfterRecorded = true;
                m_ListMapSelect.ButtonOK_Click += new EventHandler(listMapSelect_ButtonOK_Click);               
                m_ListMapSelect.ButtonOKType = UIParts.ButtonOKType.NextGreen;
                m_ListMapSelect.ButtonCancelType = UIParts.ButtonCancelType.Prev;
                this.Add(m_ListMapSelect);
            }
            // The candidates are rebuilt on each visit, so a recalculation never leaves stale
            // points in the list.
            m_ListMapSelect.ListCoord.Clear();
            // Negative IDs -1 and -2 give the two calculated points their own IDs.
            m_ListMapSelect.ListCoord.Add(GetCalcCoord(m_Data.CoordPT1, -1));
            m_ListMapSelect.ListCoord.Add(GetCalcCoord(m_Data.CoordPT2, -2));
            // The list/map page opens with the same view as this screen.
            m_ListMapSelect.ViewPort = roadCadControl.GetCurrentViewport();
            foreach (CadIconEntity iconEntity in m_ListCadIconEntities)
            {
                // The icons are deleted but their entries stay in the list; m_ReDraw makes
                // OnActivated draw them again at the same locations.
                m_CadDraw.DeleteIcon(iconEntity);
            }
            
            m_ReDraw = true;
            base.MoveToThePage(m_ListMapSelect);
        }

        /// <summary>
        /// coordinate設定
        /// </summary>
        /// <param name="coord"></param>
        /// <param name="coordID"></param>
        /// <returns></returns>
        private SurveyCoordinate GetCalcCoord(SurveyCoordinate coord, int coordID)
        {

            // Works on a new SurveyCoordinate built from the result, so the values set below go on
            // the new object.
            SurveyCoordinate newcoord = new SurveyCoordinate(coord);
            // The name uses the absolute ID: -2 gives Math.Abs 2, so the name is Point_Calc
            // followed by "2".
            int tmpid = Math.Abs(coordID);
            newcoord.PointName = Resources.Point_Calc + tmpid.ToString();
            newcoord.CoordID = coordID;
            newcoord.Type = 256;
            newcoord.DataSource = SurveyCoordinate.DataSourceT.Calc; //計算データ
            return newcoord;
        }



        /// <summary>
        /// リストマップ選択画面からの戻り
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">e</param>
        private void listMapSelect_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the point the user picked on the list/map page.
                MoveToTheStakeoutPage(m_ListMapSelect.SurveyCoordinate);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 指定された座標でステークアウト画面を表示
        /// </summary>
        /// <param name="coord"></param>
        private void MoveToTheStakeoutPage(SurveyCoordinate coord)
        {
            //未対応
        }
        #endregion

        #region メニュー
        //**************************************************************************
        /// <summary>
        /// コグ終了の確認
        /// </summary>
        protected override void OnMenuItemEndClick(object sender, EventArgs e)
        {
            try
            {
                // CloseAll runs only if the user confirms leaving the module; it is this form's
                // CloseAll, so the layers are hidden first.
                if (Cogo.AskEndModule() == true)
                {
                    this.CloseAll(true);
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }
        #endregion

        /// <summary>
        /// OnActivated
        /// </summary>
        protected override void OnActivated()
        {
            // Runs each time this page becomes active again, including on return from child pages.
            try
            {
                //Activeイベント
                base.OnActivated();
                //Tabページ初期化
                InitializeTabPage();                
                //メニュー
                roadCadControl.EnabledXSectionLayer_FromUserMenuItems();
                // Layer visibility follows the checked state of the user menu items added in the
                // constructor.
                roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();
                roadCadControl.VisibleCenterLine = true;
                // A stored viewport, when set, replaces the current view.
                if (ViewPort != null)
                {
                    roadCadControl.ZoomWindow(ViewPort);
                }

                // Must run after the zoom so that icons deleted for the list/map page come back.
                ReDrawCrossPointIcons();

                // This is the only place road-offset data reaches m_Data. Recording, stakeout
                // checks and the coordinate list for RoadOffset depend on it having run.
                if (m_Data.CogoType == CogoType.RoadOffset)
                {
                    m_Data.CoordPT1 = m_DataRoadOffset.RoadOffsetCoord;
                    m_Data.DataCenter = m_DataRoadOffset.DataCenter;
                    m_Data.StationSetup = m_DataRoadOffset.StationSetup;
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }


        #region 付属図形表示画面
        //**************************************************************************
        /// <summary>
        /// DrawCadData
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData(CadDraw cadDraw)
        {
            //Cad表示データ削除
            cadDraw.DeleteLayer(Cogo.LayerName);
            //Cad表示データ生成
            cadDraw.CreateLayer(Cogo.LayerName, true);
            // A CogoType with no case here leaves only the empty Cogo layer.
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_4Point:   //4点
                    DrawCadData_CrossPoint_4Point(cadDraw);
                    break;
                case CogoType.CrossPoint_LineLine:      //線線
                    DrawCadData_CrossPoint_LineLine(cadDraw);
                    break;
                case CogoType.CrossPoint_LineCircle:    //線円
                    DrawCadData_CrossPoint_LineCircle(cadDraw);
                    break;
                case CogoType.CrossPoint_CircleCircle:  //円円
                    DrawCadData_CrossPoint_CircleCircle(cadDraw);
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:   //線垂線
                    DrawCadData_CrossPoint_Perpendicurars(cadDraw);
                    break;
                case CogoType.Offset:                           //座標点オフセット
                    DrawCadData_Offset(cadDraw);
                    break;
                case CogoType.AngleDistance_Angle:              //ラジアルデータ交換                    
                    DrawCadData_AngleDistance_Angle(cadDraw);
                    break;
                case CogoType.AngleDistance_Coord:              //ラジアルデータ交換                    
                    DrawCadData_AngleDistance_Coord(cadDraw);
                    break;
                case CogoType.RoadOffset:              //道路オフセット                    
                    DrawCadData_RoadOffset(cadDraw);
                    break;
            }
        }

        /// <summary>
        /// DrawCadData_CrossPoint
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData_CrossPoint_4Point(CadDraw cadDraw)
        {
            // Both input lines are drawn toward the same intersection CoordPT1.
            DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
            DrawIntersectLine(cadDraw, m_Data.CoordP3, m_Data.CoordP4, m_Data.CoordPT1);
            DrawResultPoint(cadDraw, m_Data.CoordPT1);

            // With no intersection, the view falls back to the full extent, because ZoomWindow
            // would have no result point to frame.
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            listPoint.Add(m_Data.CoordP1);
            listPoint.Add(m_Data.CoordP2);
            listPoint.Add(m_Data.CoordP3);
            listPoint.Add(m_Data.CoordP4);
            listPoint.Add(m_Data.CoordPT1);
            // The view frames the four input points and the result.
            cadDraw.ZoomWindow(listPoint);
        }

        /// <summary>
        /// DrawCadData_CrossPoint_LineLine
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData_CrossPoint_LineLine(CadDraw cadDraw)
        {
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            SurveyCoordinate offset;
            // Each line is drawn from two points or from a point and an angle; the zoom set gets
            // only the points that were drawn.
            if (m_Data.CogoWay1 == CogoWay.Coordinate) //2点から
            {
                DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
            }
            else   //方位（角度間隔無は展開）から
            {
                // Without an offset angle and offset distance, the line runs from CoordP1 along
                // AngleP2.
                if ((!m_Data.Line1OffsetAngle.HasValue) && (!m_Data.Line1OffsetDist.HasValue))
                {
                    DrawLine(cadDraw, m_Data.CoordP1, m_Data.AngleP2, m_Data.CoordP3, m_Data.CoordPT1);
                    listPoint.Add(m_Data.CoordP1);
                }
                else  //オフセットする
                {
                    // With an offset, the start point is moved off CoordP1 first and the direction
                    // turns by the offset angle; the moved point joins the zoom set.
                    offset = new SurveyCoordinate(m_Data.CoordP1.Coordinate.OffsetToLine(m_Data.AngleP2, m_Data.Line1OffsetAngle, m_Data.Line1OffsetDist));
                    DrawLine(cadDraw, offset, m_Data.AngleP2 + m_Data.Line1OffsetAngle, m_Data.CoordP3, m_Data.CoordPT1);
                    listPoint.Add(offset);
                }
            }
            // The second line follows the same rules, using CoordP3/CoordP4 and the Line2 offsets.
            if (m_Data.CogoWay2 == CogoWay.Coordinate) //2点から
            {
                DrawIntersectLine(cadDraw, m_Data.CoordP3, m_Data.CoordP4, m_Data.CoordPT1);
                listPoint.Add(m_Data.CoordP3);
                listPoint.Add(m_Data.CoordP4);
            }
            else   //方位（角度間隔無は展開）から
            {
                if ((!m_Data.Line2OffsetAngle.HasValue) && (!m_Data.Line2OffsetDist.HasValue))
                {
                    DrawLine(cadDraw, m_Data.CoordP3, m_Data.AngleP4, m_Data.CoordP1, m_Data.CoordP2);
                    listPoint.Add(m_Data.CoordP3);
                }
                else  //オフセットする
                {
                    offset = new SurveyCoordinate(m_Data.CoordP3.Coordinate.OffsetToLine(m_Data.AngleP4, m_Data.Line2OffsetAngle, m_Data.Line2OffsetDist));
                    DrawLine(cadDraw, offset, m_Data.AngleP4 + m_Data.Line2OffsetAngle, m_Data.CoordP3, m_Data.CoordPT2);
                    listPoint.Add(offset);
                }
                // CoordP1 is added to frame the first line's base point as well.
                listPoint.Add(m_Data.CoordP1);
            }
            DrawResultPoint(cadDraw, m_Data.CoordPT1);

            //zoom領域            
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(m_Data.CoordPT1);
                cadDraw.ZoomWindow(listPoint);
            }
        }

        /// <summary>
        /// DrawCadData_CrossPoint_LineCircle
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData_CrossPoint_LineCircle(CadDraw cadDraw)
        {
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            SurveyCoordinate offset;
            // Line-circle may yield two intersections, so the two-point line is drawn toward each
            // of them.
            if (m_Data.CogoWay1 == CogoWay.Coordinate) //2点から
            {
                DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
                DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT2);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
            }
            else   //方位（角度間隔無は展開）から
            {
                if ((!m_Data.Line1OffsetAngle.HasValue) && (!m_Data.Line1OffsetDist.HasValue))
                {
                    // Angle-based line: this overload reaches across the circle when no
                    // intersection exists.
                    DrawLine(cadDraw, m_Data.CoordP1, m_Data.AngleP2, m_Data.CoordC1, m_Data.Radius1);
                    listPoint.Add(m_Data.CoordP1);
                }
                else  //オフセットする
                {
                    offset = new SurveyCoordinate(m_Data.CoordP1.Coordinate.OffsetToLine(m_Data.AngleP2, m_Data.Line1OffsetAngle, m_Data.Line1OffsetDist));
                    DrawLine(cadDraw, offset, m_Data.AngleP2 + m_Data.Line1OffsetAngle, m_Data.CoordC1, m_Data.Radius1);
                    listPoint.Add(offset);
                }
            }
            DrawCircle(cadDraw, m_Data.CoordC1, m_Data.Radius1);
            // The icon list is rebuilt on each draw. Entries are null when a result point has no
            // 2D value, because DrawResultPoint2 then draws nothing.
            m_ListCadIconEntities.Clear();
            CadIconEntity iconEnd = DrawResultPoint2(cadDraw, m_Data.CoordPT1, 1);
            m_ListCadIconEntities.Add(iconEnd);
            iconEnd = DrawResultPoint2(cadDraw, m_Data.CoordPT2, 2);
            m_ListCadIconEntities.Add(iconEnd);
            //zoom領域            
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(m_Data.CoordPT1);
                // The four extreme points of the circle are added so the whole circle stays in
                // view.
                listPoint.AddRange(GetCirclePoints(m_Data.CoordC1, m_Data.Radius1));
                cadDraw.ZoomWindow(listPoint);
            }

        }

        /// <summary>
        /// DrawCadData_CrossPoint_CircleCircle
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData_CrossPoint_CircleCircle(CadDraw cadDraw)
        {
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            DrawCircle(cadDraw, m_Data.CoordC1, m_Data.Radius1);
            DrawCircle(cadDraw, m_Data.CoordC2, m_Data.Radius2);
            // Both intersection icons are tracked, so the list/map page can remove them and
            // OnActivated can restore them.
            m_ListCadIconEntities.Clear();
            CadIconEntity iconEnd = DrawResultPoint2(cadDraw, m_Data.CoordPT1, 1);
            m_ListCadIconEntities.Add(iconEnd);
            iconEnd = DrawResultPoint2(cadDraw, m_Data.CoordPT2, 2);
            m_ListCadIconEntities.Add(iconEnd);
            //zoom領域            
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(m_Data.CoordPT1);
                listPoint.AddRange(GetCirclePoints(m_Data.CoordC1, m_Data.Radius1));
                // Both circles are framed in full, not only their intersection.
                listPoint.AddRange(GetCirclePoints(m_Data.CoordC2, m_Data.Radius2));
                cadDraw.ZoomWindow(listPoint);
            }
        }

        /// <summary>
        /// Returns four points at the circle's extreme N and E values, used only to frame the view.
        /// Center N=100, E=200 with radius 5 gives (105,200), (95,200), (100,205), (100,195), each
        /// with Z 0.
        /// </summary>
        private List<SurveyCoordinate> GetCirclePoints(SurveyCoordinate coord, Distance radius)
        {
            List<SurveyCoordinate> list = new List<SurveyCoordinate>();
            SurveyCoordinate pt = new SurveyCoordinate();
            // Distance is cast to double after the addition.
            pt.Coordinate = new Coordinate((double)(coord.Coordinate.N + radius), coord.Coordinate.E, 0);
            list.Add(pt);
            pt = new SurveyCoordinate();
            pt.Coordinate = new Coordinate((double)(coord.Coordinate.N - radius), coord.Coordinate.E, 0);
            list.Add(pt);
            pt = new SurveyCoordinate();
            pt.Coordinate = new Coordinate(coord.Coordinate.N, (double)(coord.Coordinate.E + radius), 0);
            list.Add(pt);
            pt = new SurveyCoordinate();
            pt.Coordinate = new Coordinate(coord.Coordinate.N, (double)(coord.Coordinate.E - radius), 0);
            list.Add(pt);

            return list;
        }

        /// <summary>
        /// Perpendicular foot from CoordP3 onto a line: the line is drawn as in the line-line case,
        /// then CoordP3 is joined to the result.
        /// </summary>
        private void DrawCadData_CrossPoint_Perpendicurars(CadDraw cadDraw)
        {
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            SurveyCoordinate offset;
            if (m_Data.CogoWay1 == CogoWay.Coordinate) //2点から
            {
                DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT1);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
            }
            else   //方位（角度間隔無は展開）から
            {
                if ((!m_Data.Line1OffsetAngle.HasValue) && (!m_Data.Line1OffsetDist.HasValue))
                {
                    DrawLine(cadDraw, m_Data.CoordP1, m_Data.AngleP2, m_Data.CoordP3, m_Data.CoordPT1);
                    listPoint.Add(m_Data.CoordP1);
                }
                else  //オフセットする
                {
                    offset = new SurveyCoordinate(m_Data.CoordP1.Coordinate.OffsetToLine(m_Data.AngleP2, m_Data.Line1OffsetAngle, m_Data.Line1OffsetDist));
                    DrawLine(cadDraw, offset, m_Data.AngleP2 + m_Data.Line1OffsetAngle, m_Data.CoordP3, m_Data.CoordPT1);
                    listPoint.Add(offset);
                }
            }

            // Draws the perpendicular from CoordP3 to the result, with cross icons at both ends.
            DrawLine(cadDraw, m_Data.CoordP3, m_Data.CoordPT1);
            listPoint.Add(m_Data.CoordP3);
            DrawResultPoint(cadDraw, m_Data.CoordPT1);

            //zoom領域            
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(m_Data.CoordPT1);
                cadDraw.ZoomWindow(listPoint);
            }
        }

        /// <summary>
        /// Offset result: the base line or direction point is drawn, then the offset segment from
        /// CoordPT2 to CoordPT1.
        /// </summary>
        private void DrawCadData_Offset(CadDraw cadDraw)
        {
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            if (m_Data.CogoWay1 == CogoWay.Coordinate) //2点から
            {
                DrawIntersectLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2, m_Data.CoordPT2);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
            }
            else   //方位から
            {
                // Angle-based offset line: CoordP1 is drawn toward CoordPT2 with CogoDrawLine, and
                // a cross marks CoordP1.
                CogoDrawLine.DrawIntersectLine(m_Data.CoordP1, m_Data.CoordPT2, m_Data.CoordPT2, cadDraw);
                cadDraw.DrawIcon(IconType.BigCross, m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP1);
            }
            // The offset segment has no end icons; DrawResultPoint marks CoordPT1 instead.
            DrawLine(cadDraw, m_Data.CoordPT1, m_Data.CoordPT2, false, false);
            listPoint.Add(m_Data.CoordPT1);
            DrawResultPoint(cadDraw, m_Data.CoordPT1);

            //zoom領域            
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(m_Data.CoordPT1);
                cadDraw.ZoomWindow(listPoint);
            }
        }

        /// <summary>
        /// The point comes from an angle and distance. HA draws a single ray to the result; the
        /// other way also draws the reference line CoordP1-CoordP2.
        /// </summary>
        private void DrawCadData_AngleDistance_Coord(CadDraw cadDraw)
        {
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            if (m_Data.AngleWay == AngleWay.HA)
            {
                DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordPT1);
                DrawResultPoint(cadDraw, m_Data.CoordPT1);
                listPoint.Add(m_Data.CoordP1);
            }
            else //dHaからの場合、図示は直線
            {
                DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2);
                DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordPT1);
                DrawResultPoint(cadDraw, m_Data.CoordPT1);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
            }

            //zoom領域            
            if (m_Data.CoordPT1.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(m_Data.CoordPT1);
                cadDraw.ZoomWindow(listPoint);
            }
        }

        /// <summary>
        /// DrawCadData_AngleDistance_Angle
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData_AngleDistance_Angle(CadDraw cadDraw)
        {
            // Results here are angles and distances, not a coordinate, so no result point is
            // marked and the zoom is never skipped.
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            if (m_Data.AngleWay == AngleWay.HA)
            {
                DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
            }
            else //dHaからの場合、図示は直線
            {
                DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP2);
                DrawLine(cadDraw, m_Data.CoordP1, m_Data.CoordP3);
                listPoint.Add(m_Data.CoordP1);
                listPoint.Add(m_Data.CoordP2);
                listPoint.Add(m_Data.CoordP3);
            }
            //zoom領域          
            cadDraw.ZoomWindow(listPoint);
        }

        /// <summary>
        /// Recreates stakeout icons at the saved locations after they were deleted for the list/map
        /// page, then replaces the list with the new icon entities. With m_ReDraw false this does
        /// nothing.
        /// </summary>
        private void ReDrawCrossPointIcons()
        {
            if (m_ReDraw)
            {
                List<CadIconEntity> listNewIcons = new List<CadIconEntity>();
                foreach (CadIconEntity iconEntity in m_ListCadIconEntities)
                {
                    listNewIcons.Add(m_CadDraw.DrawIcon(IconType.StakeoutPoint, iconEntity.Location));
                }
                m_ReDraw = false;
                m_ListCadIconEntities.Clear();
                m_ListCadIconEntities.AddRange(listNewIcons);
            }
        }
        /// <summary>
        /// 道路
        /// </summary>
        /// <param name="cadDraw"></param>
        private void DrawCadData_RoadOffset(CadDraw cadDraw)
        {
            // Road offset: start and end icons of the alignment, the road center point, and a line
            // from the center to the offset result.
            List<SurveyCoordinate> listPoint = new List<SurveyCoordinate>();
            //始終点のアイコン表示
            cadDraw.DrawIcon(IconType.BP_EP_New, m_DataRoadOffset.CoordBP.Coordinate);
            cadDraw.DrawIcon(IconType.BP_EP_New, m_DataRoadOffset.CoordEP.Coordinate);
            // The center coordinate is wrapped in a SurveyCoordinate so it can join the zoom set
            // and the drawing calls.
            SurveyCoordinate coordRoadCenter = new SurveyCoordinate(m_DataRoadOffset.CenterPosition.CenterCoord.N, m_DataRoadOffset.CenterPosition.CenterCoord.E, m_DataRoadOffset.CenterPosition.CenterCoord.Z);
            listPoint.Add(coordRoadCenter);

            // Drawing uses a copy of the result whose name has been cleared.
            SurveyCoordinate coordPoint = new SurveyCoordinate(m_DataRoadOffset.RoadOffsetCoord);
            ClearPointName(coordPoint);
            DrawLine(cadDraw, coordRoadCenter, coordPoint, false, false);
            DrawCenterPoint(cadDraw, coordRoadCenter);
            DrawResultPoint(cadDraw, coordPoint);
            //zoom領域            
            if (m_DataRoadOffset.RoadOffsetCoord.IsEmpty())
            {
                //点なしはあり得ない
                roadCadControl.ZoomExtent();
                return;
            }
            else
            {
                listPoint.Add(coordPoint);
                cadDraw.ZoomWindow(listPoint);
            }
        }


        /// <summary>
        /// DrawLine
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void DrawLine(CadDraw cadDraw, SurveyCoordinate start, SurveyCoordinate end)
        {
            // Short form that draws cross icons at both ends.
            DrawLine(cadDraw, start, end, true, true);
        }

        private void DrawLine(CadDraw cadDraw, SurveyCoordinate start, SurveyCoordinate end,
            bool DrawStartIcon, bool DrawEndIcon)
        {
            // Both end points are drawn before the segment; the flags decide only whether cross
            // icons are added.
            cadDraw.DrawPoint(start);
            cadDraw.DrawPoint(end);
            cadDraw.DrawLine(start, end);
            if(DrawStartIcon)
            {
                cadDraw.DrawIcon(IconType.BigCross, start);
            }
            if (DrawEndIcon)
            {
                cadDraw.DrawIcon(IconType.BigCross, end);
            }
        }

        /// <summary>
        /// 計算した座標位置表示
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="point"></param>
        private void DrawResultPoint(CadDraw cadDraw, SurveyCoordinate point)
        {
            // A result without a 2D value is skipped, so drawing a missing point is harmless.
            if (point.IsExist2D())
            {
                cadDraw.DrawPoint(Resources.Point_Calc, point);
                cadDraw.DrawIcon(IconType.StakeoutPoint, point);
            }
        }

        /// <summary>
        /// Like DrawResultPoint, but names the point with a number and returns the icon entity, or
        /// null when nothing was drawn, so the caller can track it.
        /// </summary>
        private CadIconEntity DrawResultPoint2(CadDraw cadDraw, SurveyCoordinate point, int no)
        {
            if (point.IsExist2D())
            {
                // no 1 gives the name Point_Calc followed by "1".
                string pointName = Resources.Point_Calc + no.ToString();
                cadDraw.DrawPoint(pointName, point);
                return cadDraw.DrawIcon(IconType.StakeoutPoint, point);
            }
            return null;
        }

        /// <summary>
        /// DrawIntersectLine
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="pInt"></param>
        private void DrawIntersectLine(CadDraw cadDraw, SurveyCoordinate p1, SurveyCoordinate p2, SurveyCoordinate pInt)
        {
            // CogoDrawLine draws the line between p1 and p2 toward pInt, and cross icons then mark
            // both defining points.
            CogoDrawLine.DrawIntersectLine(p1, p2, pInt, cadDraw);
            cadDraw.DrawIcon(IconType.BigCross, p1);
            cadDraw.DrawIcon(IconType.BigCross, p2);
        }

        /// <summary>
        /// DrawCircle
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        private void DrawCircle(CadDraw cadDraw, SurveyCoordinate center, Distance radius)
        {
            // A missing center or a negative radius draws nothing. A radius of zero is still
            // drawn.
            if (!center.IsExist2D())
            {
                return;
            }
            if ((double)radius < 0)
            {
                return;
            }
            cadDraw.DrawCircle(center, radius);
            cadDraw.DrawPoint(center);
            cadDraw.DrawIcon(IconType.BigCross, center);
        }

        /// <summary>
        /// DrawLine
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="start"></param>
        /// <param name="angle"></param>
        /// <param name="pt3"></param>
        /// <param name="pt4"></param>
        private void DrawLine(CadDraw cadDraw, SurveyCoordinate start, Angle angle, SurveyCoordinate pt3, SurveyCoordinate pt4)
        {
            // Reads m_Data.CoordPT1 rather than the arguments, so the choice of branch is the same
            // for both lines of one result.
            if (!m_Data.CoordPT1.IsExist2D())//座標交点の値がない場合
            {
                //線線の場合交差は無限線になるので座標記録は行わない
                Line2D line = new Line2D(start.Coordinate, angle);
                Coordinate pt1 = new Coordinate();
                BasicCalc2D.GetIntersectPT(line, pt3.Coordinate, ref pt1);
                Coordinate pt2 = new Coordinate();
                BasicCalc2D.GetIntersectPT(line, pt4.Coordinate, ref pt2);
                cadDraw.DrawPoint(string.Empty, pt1);
                cadDraw.DrawIcon(IconType.BigCross, pt1);
                cadDraw.DrawPoint(string.Empty, pt2);
                cadDraw.DrawIcon(IconType.BigCross, pt2);
                cadDraw.DrawLine(pt1, pt2);
            }
            else
            {//交点の点がある場合は直線として図説
                
                // With an intersection, the line is drawn only from start to that intersection.
                cadDraw.DrawPoint(start);
                cadDraw.DrawLine(start, m_Data.CoordPT1);
                cadDraw.DrawIcon(IconType.BigCross, start);
            }
        }

        /// <summary>
        /// DrawLine
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="start"></param>
        /// <param name="angle"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        private void DrawLine(CadDraw cadDraw, SurveyCoordinate start, Angle angle, SurveyCoordinate center, Distance radius)
        {
            // Same choice as the overload above: the drawn extent depends on whether
            // m_Data.CoordPT1 exists.
            if (!m_Data.CoordPT1.IsExist2D())//座標交点の値がない場合
            {
                //線（弦）円の場合交差は無限線になるので座標記録は行わない
                Line2D line = new Line2D(start.Coordinate, angle);
                // A parallel line through the circle center meets the circle at two points; they
                // are carried onto the actual line to span the circle's width along it.
                Line2D line2 = new Line2D(center.Coordinate, angle);
                Circle2D circle = new Circle2D(center.Coordinate, radius);
                Coordinate[] coords = new Coordinate[2];
                BasicCalc2D.GetIntersectLC(line2, circle, ref coords);
                Coordinate pt1 = new Coordinate();
                Coordinate pt2 = new Coordinate();
                BasicCalc2D.GetIntersectPT(line, coords[0], ref pt1);
                BasicCalc2D.GetIntersectPT(line, coords[1], ref pt2);
                cadDraw.DrawPoint(string.Empty, pt1);
                cadDraw.DrawIcon(IconType.BigCross, pt1);
                cadDraw.DrawPoint(string.Empty, pt2);
                cadDraw.DrawIcon(IconType.BigCross, pt2);
                cadDraw.DrawLine(pt1, pt2);
            }
            else
            {//交点の点がある場合は直線として図説
                
                // With an intersection, the line ends at CoordPT1; the second intersection, if
                // any, is marked separately by the caller.
                cadDraw.DrawPoint(start);
                cadDraw.DrawLine(start, m_Data.CoordPT1);
                cadDraw.DrawIcon(IconType.BigCross, start);
            }
        }

        /// <summary>
        /// 道路中心点表示
        /// </summary>
        /// <param name="cadDraw"></param>
        /// <param name="point"></param>
        private void DrawCenterPoint(CadDraw cadDraw, SurveyCoordinate point)
        {
            if (point.IsExist2D())
            {
                // A different icon than the stakeout marker tells the road center apart from the
                // result point.
                cadDraw.DrawIcon(IconType.RecordCrosshair, point);
            }
        }
        #endregion

        #region UI部
        //**************************************************************************
        /// <summary>
        /// OnPageLoad
        /// </summary>
        protected override void OnPageLoad()
        {
            // Runs each time this page is shown: title, buttons, help, list, then drawing, in that
            // order.
            try
            {
                base.OnPageLoad();                
                UpdateFormTitile();               
                // Must follow InitializeComponent and SetButtonInstance, because it sets the
                // aliased buttons.
                ButtonEnabled();              
                SetHelpContents();               
                AddList();
                // A stored viewport is dropped here, so a fresh page load uses the default view.
                if(ViewPort!=null){
                    ViewPort = null;
                }
                DrawCadData(m_CadDraw);
                // Runs after DrawCadData's own zoom, so its view is the last one applied.
                MapSelectForm.ZoomDefaultWindow(roadCadControl);
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// UpdateFormTitile
        /// </summary>
        private void UpdateFormTitile()
        {
            // Intersection types share one title and both angle/distance types share another.
            // Perpendicular, road offset and any other type get the general title.
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_4Point:
                case CogoType.CrossPoint_LineLine:
                case CogoType.CrossPoint_LineCircle:
                case CogoType.CrossPoint_CircleCircle:
                    Text = Resources.TitleIntersectionResult;
                    break;
                case CogoType.AngleDistance_Angle:
                case CogoType.AngleDistance_Coord:
                    Text = Resources.TitleRawCoordExchangeResult;
                    break;
                case CogoType.Offset:
                    Text = Resources.TitleOffsetPointResult;
                    break;
                default:                    
                    Text = Resources.TitleCalcResult;
                    break;

            }
        }

        private void ButtonEnabled()
        {
            // For angle/distance results, recording is allowed when the angle of the chosen way
            // has a value. Stakeout is hidden, since no coordinate exists.
            if (m_Data.CogoType == CogoType.AngleDistance_Angle)
            {
                switch (m_Data.AngleWay)
                {
                    case AngleWay.HA:
                        button_Record.Enabled = (m_Data.AngleDistResult_Ha.rHa.HasValue ? true : false);
                        break;
                    case AngleWay.dHA:
                        button_Record.Enabled = (m_Data.AngleDistResult_dHa.dHa.HasValue ? true : false);
                        break;
                }
                button_Stakeout.Visible = false;
            }
            else if (m_Data.CogoType == CogoType.RoadOffset)
            {
                // Road-offset results are judged by the road-offset coordinate, because
                // m_Data.CoordPT1 is only copied in OnActivated.
                button_Record.Enabled = m_DataRoadOffset.RoadOffsetCoord.IsExist2D();
            }
            else
            {
                button_Record.Enabled = (m_Data.CoordPT1.IsExist2D() ? true : false);
            }
            // Stakeout is allowed exactly when recording is.
            button_Stakeout.Enabled = button_Record.Enabled;
        }

        private void SetHelpContents()
        {
            string contents = string.Empty;
            // The help key follows CogoType; perpendicular and other intersection types use the
            // intersection key, which matches the designer default.
            switch (m_Data.CogoType)
            {
                case CogoType.Offset:
                    contents = "cogo_ofs_result";
                    break;
                case CogoType.AngleDistance_Angle:
                case CogoType.AngleDistance_Coord:
                    contents = "cogo_exchg_result";
                    break;
                case CogoType.RoadOffset:
                    contents = "cogo_roadofs_result";
                    break;
                default:
                    contents = "cogo_int_result";
                    break;
            }
            HelpContents = contents;
        }

        /// <summary>
        /// The list is cleared before it is filled, so repeated page loads do not stack rows.
        /// </summary>
        private void AddList()
        {
            listView.Items.Clear();
            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_LineCircle:
                case CogoType.CrossPoint_CircleCircle:
                    // A second point is shown only if it exists and differs from the first in 2D.
                    // A tangent, where both intersections coincide, shows one point.
                    AddListVertical3D(m_Data.CoordPT1);
                    //座標が2つ以上の場合は、座標表示
                    if ((m_Data.CoordPT2.IsExist2D()) && (!RoundCalc.Equals2D(m_Data.CoordPT1.Coordinate, m_Data.CoordPT2.Coordinate)))
                    {
                        // A blank row separates the two points.
                        listView.AddList(string.Empty, string.Empty);
                        AddListVertical3D(m_Data.CoordPT2);
                    }
                    break;
                case CogoType.AngleDistance_Angle:
                    AddToList_AngleDistance_Angle();                    
                    break;
                case CogoType.RoadOffset:
                    // Road offsets list the road-offset coordinate directly, without waiting for
                    // the copy into m_Data.
                    AddListVertical3D(m_DataRoadOffset.RoadOffsetCoord);
                    break;
                default:
                    AddListVertical3D(m_Data.CoordPT1);
                    break;
            }
        }

        private void AddListVertical3D(SurveyCoordinate coord)
        {
            // The Z row appears only when Z holds a value; otherwise the 2D form is used.
            if (coord.Coordinate.Z != Distance.DataEmpty)
            {
                listView.AddListVertical3D(coord);                
            }
            else
            {
                listView.AddListVertical2D(coord);                
            }
        }

        /// <summary>
        /// AddToList_AngleDistance_Angle
        /// </summary>
        private void AddToList_AngleDistance_Angle()
        {
            // Clears again, because this can be reached without going through AddList.
            listView.Items.Clear();
            // Each angle way lists its own result fields; an AngleWay outside these two cases
            // leaves the list empty.
            switch (m_Data.AngleWay)
            {
                case AngleWay.HA: //Ha                    
                    listView.AddList(Resources.AngleHa, m_Data.AngleDistResult_Ha.rHa);
                    listView.AddList(Resources.HdFromP1ToP2, m_Data.AngleDistResult_Ha.rHd);
                    listView.AddList(Resources.VdFromP1ToP21, m_Data.AngleDistResult_Ha.rVd);
                    // The two slope rows are turned into text by AppResources formatters instead
                    // of the numeric AddList.
                    listView.AddList(Resources.XSectionSlopeRatio, AppResources.ToString_rGd(m_Data.AngleDistResult_Ha.rGd));
                    listView.AddList(Resources.XSectionSlope, AppResources.ToString_rVp(m_Data.AngleDistResult_Ha.rVp));
                    listView.AddList(Resources.SdFromP1ToP21, m_Data.AngleDistResult_Ha.rSd);
                    break;
                case AngleWay.dHA: //d Ha
                    listView.AddList(Resources.AngledHa, m_Data.AngleDistResult_dHa.dHa);
                    listView.AddList(Resources.HdFromP1ToP2, m_Data.AngleDistResult_dHa.HdP1ToP2);
                    listView.AddList(Resources.HdFromP1ToP3, m_Data.AngleDistResult_dHa.HdP1ToP3);                    
                    break;
            }           
        }
        #endregion

        /// <summary>
        /// Close
        /// </summary>
        public new void Close()
        {
            // Hides layers before the base close. Because this is declared new, it runs only when
            // called through a CogoResultsForm reference.
            UnVisibleLayer();
            base.Close();
        }


        private void UnVisibleLayer()
        {
            // Hides the road and coordinate layers and removes the Cogo and map-select drawings,
            // so the next screen does not inherit them.
            roadCadControl.VisibleRoadLayer = false;
            roadCadControl.VisibleCoorinateLayer = false;
            // m_CadDraw is null only when the constructor failed before creating it; m_MapCadDraw
            // is created later, so it is used only inside this check.
            if (m_CadDraw != null)
            {
                m_CadDraw.DeleteLayer(Cogo.LayerName);
                m_MapCadDraw.DeleteLayer(m_CadDraw);
            }
            // Drops the stored viewport along with the layers.
            if (ViewPort != null)
            {
                ViewPort = null;
            }
        }


        /// <summary>
        /// CloseOK
        /// </summary>
        public new void CloseOK()
        {
            // Same layer cleanup before the base OK close.
            UnVisibleLayer();
            base.CloseOK();
        }

        /// <summary>
        /// CloseAll
        /// </summary>
        /// <param name="mode"></param>
        public new void CloseAll(bool mode)
        {
            // Runs on the module-end path from OnMenuItemEndClick as well.
            UnVisibleLayer();
            base.CloseAll(mode);
        }

        /// <summary>
        /// MoveToThePage
        /// </summary>
        /// <param name="page"></param>
        public new void MoveToThePage(int page)
        {
            // The record and memo callbacks navigate through here, so the layers are hidden before
            // the page changes.
            UnVisibleLayer();
            base.MoveToThePage(page);
        }

        /// <summary>
        /// Overload with a mode flag, used by the Offset record path as MoveToThePage(1, false).
        /// </summary>
        public new void MoveToThePage(int page, bool mode)
        {
            UnVisibleLayer();
            base.MoveToThePage(page, mode);            
        }

        /// <summary>
        /// View window to restore on activation. OnActivated zooms to it when it is not null.
        /// </summary>
        public Coordinate[] ViewPort
        {
            get { return m_ViewPort; }
            set { m_ViewPort = value; }
        }
    }
}
