/*
 * Collects the corners of a closed figure on a CAD map, then works out its enclosed area and
 * perimeter and records them to the log. There are two pages, set by m_Page: page 0 gathers points
 * and page 1 shows the results. Points enter m_ListSurroundData in four ways: tapping CAD points
 * (which toggles them in or out), the List selection module, manual entry through New, and
 * measurement through Msr. The last two are also kept in m_MsrPntList so they can be drawn as
 * points. Every refresh runs DrawCadData, DrawSurroundIcon, DrawSurround and then SetBitmapAndMsg.
 * From page 1 the OK button opens a memo page, and LogArea writes the record once the memo is
 * saved.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    #region 周囲データ管理クラス
    /// <summary>
    /// 周囲データ管理クラス
    /// </summary>
    class SurroundData
    {      
        /// <summary>
        /// Created up front so the Coordinate property and the PointName setter work on a new
        /// SurroundData. The AddRemoveSurroundArray(Coordinate, string) overload relies on this
        /// when it fills a fresh instance.
        /// </summary>
        SurveyCoordinate m_Coord = new SurveyCoordinate();
        /// <summary>
        /// Handle returned by CadDraw.DrawIcon. DrawSurroundIcon replaces it on every redraw, and
        /// the CadPointEntity overload of AddRemoveSurroundArray passes it to DeleteIcon when a
        /// point is deselected.
        /// </summary>
        CadIconEntity m_CadIconEntity;

        /// <summary>
        /// 座標値
        /// </summary>
        public SurveyCoordinate SurveyCoordinate
        {
            get
            {
                return m_Coord;
            }
            set
            {
                // Replaces the whole wrapped object, so the Coordinate property afterwards reads
                // and writes the new instance.
                m_Coord = value;
            }
        }
        /// <summary>
        /// 座標値
        /// </summary>
        public Coordinate Coordinate
        {
            get
            {
                // Forwards to the wrapped SurveyCoordinate. The polygon, drawing and duplicate
                // checks all use this value.
                return m_Coord.Coordinate;
            }
            set
            {
                m_Coord.Coordinate = value;
            }
        }
        /// <summary>
        /// 図形アイコンデータ
        /// </summary>
        public CadIconEntity CadIconEntity
        {
            get
            {
                return m_CadIconEntity;
            }
            set
            {
                m_CadIconEntity = value;
            }
        }      
    }
    #endregion

    /// <summary>
    /// [CogoFun] 閉合図形の内部面積計算フォーム
    /// </summary>
    sealed class AreaForm : BaseFormNextPrev
    {
        #region 変数定義	
        #region メンバー変数
        /// <summary>
        /// 外部データクラス
        /// </summary>
        CogoData m_Data;
        /// <summary>
        /// 周囲データ管理クラスの配列
        /// </summary>
        List<SurroundData> m_ListSurroundData = new List<SurroundData>();

        /// <summary>
        /// 面積計算結果
        /// </summary>
        Distance m_Areas = Distance.DataEmpty;
        /// <summary>
        /// 外周計算結果
        /// </summary>
        Distance m_Length = Distance.DataEmpty;

        /// <summary>
        /// ページ番号
        /// </summary>
        int m_Page;

        /// <summary>
        /// Cad描画クラス
        /// </summary>
        CadDraw m_CadDraw;
        /// <summary>
        /// 座標値選択イベントクラス
        /// </summary>
        CoordSelectModule m_CoordSelect;

        /// <summary>
        /// 計測した座標値
        /// </summary>
        List<SurveyCoordinate> m_MsrPntList = new List<SurveyCoordinate>();
        /// <summary>
        /// 最大ポイント数
        /// </summary>
        const int MaxmamPntNum = 100;
        /// <summary>
        /// 記録＆メモ入力フォーム
        /// </summary>
        LogMemoInputForm m_LogMemoInputForm;
        /// <summary>
        /// OnActivatedブロック判定フラグ
        /// </summary>
        bool m_OnActivatedBlock;

        #endregion    
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private AreaForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">外部データクラス</param>
        public AreaForm(CogoData data)
        {
            // The order matters here. m_Data must be set before InitializeSelectCoord reads
            // m_Data.DataCenter, and m_CadDraw must exist before SetBitmapAndMsg or any drawing
            // runs. Exceptions are shown and swallowed, so the constructor returns even when a
            // step fails.
            try
            {
                //外部データ参照
                m_Data = data;

                //フォーム初期化
                InitializeComponent();

                // Must follow InitializeComponent, because it copies the designer-created base
                // buttons into the role-named fields that SetBitmapAndMsg uses.
                SetButtonInstance();

                // CADを描画クラスのインスタンス化
                m_CadDraw = new CadDraw(roadCadControl);

                //座標値選択イベントクラスのインスタンス化
                InitializeSelectCoord();

                //ビットマップをどろー
                SetBitmapAndMsg();

                // 座標値選択用メニューを追加
                roadCadControl.AddUserMenuItems_XSection(false);
                roadCadControl.AddUserMenuItems_Coordinate(true);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 座標値選択イベントクラスのインスタンス化
        /// </summary>
        private void InitializeSelectCoord()
        {
            //インスタンス化
            m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);

            //ボタンクリック時のイベント
            m_CoordSelect.ButtonOKClick += new EventHandler(coordSelect_ButtonOK_Click);
            //STPの設置情報
            m_CoordSelect.StationSetup += new CoordSelectModule.StationSetupDelegete(stationSetup_Selected);
        }
        #endregion

        /// <summary>
        /// テキストボックス内の文章＆ボタンの状態表示、DetailPageの設定
        /// </summary>
        private void SetBitmapAndMsg()
        {
            // 0 is the point-selection page and 1 is the result page. Any other value leaves the
            // text and buttons as they were.
            switch (m_Page)
            {
                //座標値選択画面
                case 0:
                    textBox_Mes.Text = Resources.Help_Area_SelectCoord;
                    this.button_AllDelete.Visible = true;
                    this.button_New.Visible = true;
                    this.button_List.Visible = true;
                    this.button_Msr.Visible = false;

                    // The button limits for 100 points (MaxmamPntNum) are as follows. With 2
                    // points, OK stays disabled. With 3 to 99 points, all the buttons are enabled.
                    // At 100 points, New and List are disabled but OK is still enabled. The Msr
                    // button is hidden on this page, but its Enabled state is still kept in step.
                    this.button_AllDelete.Enabled = (m_ListSurroundData.Count != 0);
                    this.button_New.Enabled = (m_ListSurroundData.Count < MaxmamPntNum);
                    this.button_List.Enabled = (m_ListSurroundData.Count < MaxmamPntNum);
                    this.button_Msr.Enabled = (m_ListSurroundData.Count < MaxmamPntNum);
                    this.button_OK.Enabled = (m_ListSurroundData.Count >= 3);

                    // On page 0 the shared OK button is the calculate button, and on page 1 it is
                    // the record button. Event_ButtonCalc_Click switches on m_Page to match.
                    this.ButtonOK.ButtonOKType = ButtonOKType.Calic;
                    break;

                //計算結果表示画面
                case 1:

                    textBox_Mes.Text = Resources.View_Areas;
                    // On screen the area is formatted with the two-argument ToStringArea overload
                    // and the unit string from SquareUnit is added after it. The perimeter uses
                    // AppResources.ToString.
                    textBox_Mes.Text += AppResources.ToStringArea(m_Areas, false);
                    textBox_Mes.Text += this.SquareUnit;
                    textBox_Mes.Text += "\r\n";
                    textBox_Mes.Text += Resources.View_Length;
                    textBox_Mes.Text += AppResources.ToString(m_Length);

                    // On the result page the selection buttons are hidden, and only OK (record)
                    // and Prev remain.
                    this.button_AllDelete.Visible = false;
                    this.button_New.Visible = false;
                    this.button_List.Visible = false;
                    this.button_Msr.Visible = false;

                    this.ButtonOK.ButtonOKType = ButtonOKType.Record;
                    break;
            }
            
            // 先頭の行を表示
            textBox_Mes.SelectionStart = 0;
        }

        #region "表示単位に対応した面積の単位文字列を返す"
        /// <summary>
        /// 表示単位が反映された面積の単位文字列
        /// </summary>
        string SquareUnit
        {
            get
            {
                // Reads the global display unit. Meter uses the resource string, UFeet gives "
                // sqF" and IFeet gives " sqf". Any other value falls through to the resource
                // string below.
                switch (ObveDex.Mobile.UIParts.ConstantData.DistanceUnit)
                {
                    case DistanceUnit.Meter:       return Resources.UnitStr;
                    case DistanceUnit.UFeet:    return " sqF";
                    case DistanceUnit.IFeet:   return " sqf";
                }

                return Resources.UnitStr;
            }
        }
        #endregion


        #region "イベント"
        #region 計算ボタンをクリック
        /// <summary>
        /// 計算ボタンをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonCalc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Page 0 validates the points, draws the outline and computes the results. It
                // moves to page 1 only when CalcPolygonArea returns true, so a rejected figure
                // leaves the user on the selection page. Page 1 hands off to the memo and record
                // page.
                switch (m_Page)
                {
                    case 0:
                        //選択データチェック
                        if (!CheckSelectData()) { return; }

                        //周囲描画
                        DrawSurround();

                        // False means the point sequence crosses itself. A warning has already
                        // been shown, and m_Areas and m_Length keep their previous values.
                        if (CalcPolygonArea())
                        {
                            // 表示画面へ
                            m_Page = 1;

                            //ビットマップをどろー
                            SetBitmapAndMsg();
                        }
                        break;

                    case 1:
                        //ログとメモ入力に進む
                        Record_LogAndMemoData();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }

        #region"選択したデータをチェック"
        /// <summary>
        /// 選択したデータをチェック
        /// </summary>
        /// <returns>データチェック（true:OK/false:NG）</returns>
        private bool CheckSelectData()
        {
            //データが選択されているか
            if (m_ListSurroundData == null)
            {
                // A null list and an empty list get the same "select the surround" warning.
                MesBox.Show(Resources.WarMes_SelectSurround, MessageBoxIcon.Warning);
                return false;
            }

            //データが選択されているか
            else if (m_ListSurroundData.Count == 0)
            {
                MesBox.Show(Resources.WarMes_SelectSurround, MessageBoxIcon.Warning);
                return false;
            }

            //座標点が3点以下
            else if (0 < m_ListSurroundData.Count && m_ListSurroundData.Count <= 2)
            {
                MesBox.Show(Resources.WarMes_SelectAtLeastThreePoints, MessageBoxIcon.Warning);
                return false;
            }

            return true;

        }

        #endregion

        #region"ポリゴン計算実行"
        /// <summary>
        /// ポリゴン計算実行
        /// </summary>
        /// <returns>計算結果（true:OK/false:NG）</returns>
        private bool CalcPolygonArea()
        {
            // 座標値の登録
            Coordinate[] arCdn = new Coordinate[m_ListSurroundData.Count];
            // Coordinates are copied in selection order. That order defines the polygon's edges,
            // so the same points picked in a different order can form a different figure.
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                SurroundData surround = m_ListSurroundData[i];
                arCdn[i] = surround.Coordinate;
            }

            // Self-crossing sequences are refused before any value is calculated, so the results
            // page only shows figures that pass this test.
            if (BasicCalc3D.HaveACrossPnt(arCdn))
            {
                MesBox.Show(Resources.WarMes_HaveCrossPbt, MessageBoxIcon.Warning);
                return false;
            }

            //座標点の最初と最後を直線でつなぐ！
            m_Areas = (Distance)BasicCalc2D.GetPolygonArea(arCdn);

            //外周長さの計算
            Coordinate[] cooLegth = new Coordinate[m_ListSurroundData.Count];
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                SurroundData Surround = m_ListSurroundData[i];
                cooLegth[i] = Surround.Coordinate;
            }

            // 距離算出設定で外周長さを求める
            m_Length = (Distance)BasicCalc2D.GetPolygonLengh2D(cooLegth);

            return true;
        }
        #endregion

        #region "Logファイル出力"
        /// <summary>
        /// CMD Logファイル出力
        /// </summary>
        /// <param name="memo">メモ</param>
        private void LogArea(string memo)
        {
            // The record is tied to the data center's log writer and its current station.
            LogRecord logRecord = new LogRecord(m_Data.DataCenter.LogWriter, m_Data.DataCenter.CurrentStation);

            // タグ「閉合図形面積出力（内部面積の計算）」
            logRecord.LogStart((TagNo.CalcArea));			//T=108

            // ATR「閉合図形面積」	
            logRecord.LogOutValue<string>((AtrNo.CalcArea_TotalArea), AppResources.ToStringArea(m_Areas));

            // ATR「閉合図形外周長」	
            logRecord.LogOutValue((AtrNo.CalcArea_TotalLen), m_Length);

            // ATR「メモ」
            if (memo != string.Empty)
            {
                logRecord.LogOutValue<string>((AtrNo.Memo), memo);
            }

            // 選択した座標点のループ
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                SurroundData surroundData = m_ListSurroundData[i];

                // タグ「閉合図形選択座標値出力」
                logRecord.LogStart((TagNo.CalcAreaPoint));			//T=109

                // 親タグの子タグ出力（選択点座標値、点名を計算点として使用）
                logRecord.LogChildCalArea(surroundData.SurveyCoordinate.PointName, surroundData.Coordinate);

                // タグ終了
                logRecord.LogEnd();
            }

            // タグ終了
            logRecord.LogEnd();
        }

        #endregion

        #region"ログとメモ入力に進む"    
        /// <summary>
        /// The memo page is created and added only once, then reused on later records. Its
        /// page-load callback fills the summary list, and its Recorded event triggers the log
        /// write.
        /// </summary>
        private void Record_LogAndMemoData()
        {
            // Subscribing only when the form is created keeps memoForm_Recorded from being
            // attached twice, which would write duplicate log records.
            if (m_LogMemoInputForm == null)
            {
                m_LogMemoInputForm = new LogMemoInputForm(m_Data.DataCenter, memoForm_OnPageLoad);
                m_LogMemoInputForm.Recorded += new EventHandler(memoForm_Recorded);
                Add(m_LogMemoInputForm);
            }

            MoveToThePage(m_LogMemoInputForm);
        }


        private void memoForm_OnPageLoad(object sender, EventArgs e)
        {
            try
            {
                // The memo page passes its list view as sender. Columns must be added before
                // AddList fills the rows.
                BaseListView listView = (BaseListView)sender;

                // リストビューのカラム設定
                InitListView(listView);

                AddList(listView);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void InitListView(BaseListView listView)
        {
            // The label column is fixed at 95 wide, and the result column takes ColumnsWidthMax,
            // right-aligned.
            listView.AddColumns(Resources.ListView_Column_Column, 95);
            listView.AddColumns(Resources.ListView_Column_Results, listView.ColumnsWidthMax, HorizontalAlignment.Right);
        }

        private void AddList(BaseListView listView)
        {
            // 面積
            listView.AddList(new object[] { Resources.View_Areas, AppResources.ToStringArea(m_Areas) });

            // 外周長
            listView.AddList(new object[] { Resources.View_Length, AppResources.ToString(m_Length) });
        }

        /// <summary>
        /// Runs after the memo page confirms a record. It writes the log with the entered memo,
        /// shows the recorded notice, and resets to an empty selection page.
        /// </summary>
        private void memoForm_Recorded(object sender, EventArgs e)
        {
            try
            {
                LogMemoInputForm form = (LogMemoInputForm)sender;

                // 面積とコメントをログファイルに出力
                LogArea(form.Memo);

                MesBoxTimerForm.ShowRecordedMessage();

                // 座標値選択画面へ
                m_Page = 0;

                // 選択していたデータはクリア
                m_ListSurroundData.Clear();

                // 共有メモリにあるデータを配置
                OnActivated();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion
        #endregion

        #region 前へボタンをクリック
        /// <summary>
        /// 前へボタンをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonPrev_Click(object sender, System.EventArgs e)
        {
            try
            {
                // On page 0, Prev leaves the module through CloseAll(false). On page 1 it returns
                // to selection and starts over with an empty point list.
                switch (m_Page)
                {
                    // 座標値選択画面
                    case 0:
                        CloseAll(false);
                        break;

                    // 計算結果表示画面
                    case 1:
                        // 座標値選択画面へ
                        m_Page = 0;

                        // 周囲データはクリア
                        m_ListSurroundData = new List<SurroundData>();

                        // Same redraw sequence as elsewhere. DrawCadData resets the drawing layer
                        // first, and the icons, lines and button states follow.
                        DrawCadData();
                        DrawSurroundIcon();
                        SetBitmapAndMsg();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        #endregion

        #region ALLボタンをクリック
        /// <summary>
        /// ALLボタンをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonAllDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Routes the button through the menu handler, so the button and the context menu
                // share one confirmation dialog.
                menuItem_AllDelete_Click(sender, e);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        #endregion

        #region メニューよりすべて削除をクリック
        /// <summary>
        /// メニューよりすべて削除をクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_MenuItemAllDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is cleared unless the user answers Yes.
                if (MesBox.Show(Resources.QueMes_DeleteAllData, MessageBoxIcon.Question) == DialogResult.Yes)
                {                    
                    // 座標値選択データをクリア
                    m_ListSurroundData.Clear();

                    // OnActivated rebuilds the drawing and the button states from the now-empty
                    // list.
                    OnActivated();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }

        }
        #endregion

        #region 座標値選択
        #region 座標値選択でのCADポイント選択
        /// <summary>
        /// 座標値選択でのCADポイントを選択
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                //計算結果表示の機能を非表示
                if (m_Page == 1) { return; }

                //ポイントの確認
                foreach (CadEntity entity in e.EntityList)
                {
                    // Only the first non-null point entity in the selection is used. Other entity
                    // types and any later points are skipped.
                    if (entity != null)
                    {
                        if (entity.Type == CadEntity.EntityType.PointEntity)
                        {
                            CadPointEntity cadPoint = (CadPointEntity)entity;

                            SelectEntity_Point(cadPoint);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }

        }

        #region"正解時の音"
        /// <summary>
        /// 正解時の音
        /// </summary>
        private void Sound_Pic()
        {
            Sound objSound = new Sound(Sound.CommonSound.Pic);
            objSound.Play();
        }
        #endregion

        #region"警告時の音"
        /// <summary>
        ///  警告時の音
        /// </summary>
        private void Sound_Fail()
        {
            Sound objSound = new Sound(Sound.CommonSound.Fail);
            objSound.Play();
        }
        #endregion

        #region"ポイント選択"
        /// <summary>
        /// ポイント選択
        /// </summary>
        /// <param name="pt">選択したCADポイント</param>
        private void SelectEntity_Point(CadPointEntity pt)
        {
            // The pick sound plays for every point tap, even when the tap is later refused at the
            // 100-point limit.
            Sound_Pic();

            // Redraws only when the list may have changed. A refusal at the limit returns false
            // and leaves the drawing as it was.
            if (AddRemoveSurroundArray(pt))
            {
                //地形セグメントの表示
                DrawCadData();

                //アイコンを描画
                DrawSurroundIcon();

                //周囲の線を描画
                DrawSurround();

                //ビットマップをどろー
                SetBitmapAndMsg();
            }
        }
        #endregion

        #region"選択座標をListに追加する"
        /// <summary>
        /// 座標値をListに追加
        /// </summary>
        /// <param name="pt">追加したCADポイント</param>
        private bool AddRemoveSurroundArray(CadPointEntity pt)
        {
            // foreach gives no index, so IndexNum counts alongside the loop to locate the match
            // for RemoveAt.
            int IndexNum = 0;
            bool SamePoit = false;

            Coordinate SamePointCoor = pt.Location;

            //削除点判定
            foreach (SurroundData Surround in m_ListSurroundData)
            {
                //CADポイントとListに座標値が同じかどうかを確認しています 
                if (RoundCalc.Equals2D(SamePointCoor, Surround.Coordinate))
                {
                    if (MesBox.Show(Resources.QueMes_DeletePntForArea, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //CADポイントを削除
                        m_CadDraw.DeleteIcon(Surround.CadIconEntity);
                        // リストから削除
                        m_ListSurroundData.RemoveAt(IndexNum);
                    }
                    // Leaving the loop right after RemoveAt matters, because going on with the
                    // foreach after changing the list would make the enumerator throw.
                    SamePoit = true;
                    break;
                }

                IndexNum++;
            }

            if (SamePoit == false)
            {
                // 100ポイント以下に制限
                if (m_ListSurroundData.Count >= MaxmamPntNum)
                {
                    MesBox.Show(Resources.WarMes_CannotSelect100Pnt, MessageBoxIcon.Warning);
                    return false;
                }

                // The tapped entity's location and name are wrapped in a SurveyCoordinate, so map
                // taps follow the same add path as the other input methods.
                SurveyCoordinate surveyCoordinate = new SurveyCoordinate();
                surveyCoordinate.Coordinate = SamePointCoor;
                surveyCoordinate.PointName = pt.Name;

                AddToSurroundList(surveyCoordinate);
            }

            return true;
        }
        #endregion

        #region"選択座標をCADクラスに描画"
        /// <summary>
        /// 選択座標をCADクラスに描画
        /// </summary>
        private void DrawCadData()
        {
            //地形セグメント表示

            // 描画用座標値は全てクリア
            m_CadDraw.DeleteLayer(Cogo.LayerName);

            // 描画レイヤ作成
            m_CadDraw.CreateLayer(Cogo.LayerName, true);

            // 周囲点を描画
            foreach (SurveyCoordinate coord in m_MsrPntList)
            {
                // Only the points from New and Msr, kept in m_MsrPntList, are drawn here. Points
                // picked from the map are already present on the CAD control.
                m_CadDraw.DrawPoint(coord);
            }
        }

        #endregion

        #region "周囲を描画"
        /// <summary>
        /// 周囲を描画
        /// </summary>
        private void DrawSurround()
        {
            // 線描画
            if (m_ListSurroundData.Count >= 2)
            {
                for (int i = 1; i < m_ListSurroundData.Count; i++)
                {
                    // 線描画
                    m_CadDraw.DrawLine(((SurroundData)m_ListSurroundData[i - 1]).Coordinate, ((SurroundData)m_ListSurroundData[i]).Coordinate);
                }
            }

            // 最後のポイントから始めのポイントまでを線で結ぶ
            if (m_ListSurroundData.Count >= 3)
            {
                int i = m_ListSurroundData.Count - 1;
                CadEntity.LineStyle lineStyle = m_Page == 0 ? CadEntity.LineStyle.Dash : CadEntity.LineStyle.Solid;

                // 線描画
                m_CadDraw.DrawLine(((SurroundData)m_ListSurroundData[i]).Coordinate, ((SurroundData)m_ListSurroundData[0]).Coordinate, CadDraw.CadDrawColor.RedPink, lineStyle);
            }
        }
        #endregion

        #region "周囲のアイコンを表示"
        /// <summary>
        /// 周囲のアイコンを表示
        /// </summary>
        private void DrawSurroundIcon()
        {
            foreach (SurroundData Surround in m_ListSurroundData)
            {
                // Each redraw stores the new icon handle, so a later deselect deletes the icon
                // currently shown.
                Surround.CadIconEntity = m_CadDraw.DrawIcon(IconType.Red_Point, Surround.Coordinate);
            }
        }
        #endregion
        #endregion

        #region ListView選択でのポイント選択
        /// <summary>
        /// 選択座標用ListView
        /// </summary>
        /// <param name="coord">選択した座標値</param>
        private void AddToSurroundList(SurveyCoordinate coord)
        {
            //空データ確認
            Coordinate[] arCdn = new Coordinate[m_ListSurroundData.Count + 1];
            for (int i = 0; i < m_ListSurroundData.Count; i++)
            {
                arCdn[i] = ((SurroundData)m_ListSurroundData[i]).Coordinate;

            }
            arCdn[m_ListSurroundData.Count] = coord.Coordinate;

            //追加データとおんない座標点をListに選曲する場合確認
            if (ListHaveSamePoint(coord.Coordinate))
            {
                MesBox.Show(Resources.WarMes_CannotAddToList, MessageBoxIcon.Warning);
                return;
            }
            // This calls the Coordinate/string overload, which draws the icon immediately and
            // appends the point to the end of the list.
            AddRemoveSurroundArray(coord.Coordinate, coord.PointName);
        }

        #region"ListViewに選択されたCADポイント"
        /// <summary>
        /// 同じ座標点がListに存在するかの確認
        /// </summary>
        /// <param name="coordOrg">確認する座標値</param>
        /// <returns>true:存在する</returns>
        private bool ListHaveSamePoint(Coordinate coordOrg)
        {
            // 同じ座標点が存在するかの確認
            foreach (SurroundData surround in m_ListSurroundData)
            {
                //座標値（2D）の一致確認
                if (RoundCalc.Equals2D(surround.Coordinate, coordOrg))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region"選択された座標値をListに追加"
        /// <summary>
        /// 選択された座標値をListに追加
        /// </summary>
        /// <param name="coord">座標値</param>
        /// <param name="pointName">点名</param>
        private void AddRemoveSurroundArray(Coordinate coord, string pointName)
        {
            SurroundData surround = new SurroundData();

            surround.Coordinate = coord;

            // The icon is drawn as the point is added, so the List path still shows the marker
            // without calling DrawSurroundIcon.
            surround.CadIconEntity = m_CadDraw.DrawIcon(IconType.Red_Point, coord);

            // Goes through the wrapped SurveyCoordinate, which already exists because SurroundData
            // creates it on construction.
            surround.SurveyCoordinate.PointName = pointName;

            // 周囲座標値に代入
            m_ListSurroundData.Add(surround);
        }
        #endregion
        #endregion
        #endregion

        #region 新規ボタンをクリック
        /// <summary>
        /// 新規ボタンをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                //座標値選択画面表示
                List<SurveyCoordinate> coord = new List<SurveyCoordinate>();
                // The manual-input dialog fills the passed list. Only its first entry is used when
                // the result is OK.
                if (new CoordinateControlEx(m_Data.DataCenter).InputManualCoordinate(coord, false) == DialogResult.OK)
                {
                    // The point is stored in m_MsrPntList before the duplicate check. DrawCadData
                    // therefore still draws it as a point even if AddToSurroundList refuses it.
                    m_MsrPntList.Add(coord[0]);
                    AddToSurroundList(coord[0]);

                    //地形セグメントの表示
                    DrawCadData();

                    //アイコンを描画
                    DrawSurroundIcon();

                    //描画
                    DrawSurround();

                    //ビットマップ表示
                    SetBitmapAndMsg();
                }

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        #endregion

        #region 計測ボタンをクリック
        /// <summary>
        /// 計測ボタンをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonMsr_Click(object sender, System.EventArgs e)
        {
            try
            {
                //座標値選択イベントクラスのインスタンス化
                CoordSelectModule CoordSelect = new CoordSelectModule(m_Data.DataCenter);
                //計測フォーム
                SurveyCoordinate surveyCoordinate = new SurveyCoordinate();
                // stationSetup_Selected supplies the instrument station. It returns null when the
                // station setup check fails.
                if (CoordSelect.MsrForm(stationSetup_Selected, out surveyCoordinate))
                {
                    m_MsrPntList.Add(surveyCoordinate);
                    AddToSurroundList(surveyCoordinate);

                    //地形セグメントの表示
                    DrawCadData();

                    //アイコンを描画
                    DrawSurroundIcon();

                    //描画
                    DrawSurround();

                    //ビットマップ表示
                    SetBitmapAndMsg();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        #endregion

        #region リストボタンをクリック
        /// <summary>
        /// リストボタンをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void Event_ButtonList_Click(object sender, System.EventArgs e)
        {
            try
            {
                SurveyCoordinate surveyCoordinate = new SurveyCoordinate();

                //座標値選択フォーム
                m_CoordSelect.SelectListCoord(this, surveyCoordinate);

            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }

        }
        #endregion

        #region "座標値選択画面で選択した座標値"
        /// <summary>
        /// 座標値選択画面で選択した座標値
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        private void coordSelect_ButtonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reads the coordinate the selection module holds after its OK.
                SurveyCoordinate surveyCoordinate = m_CoordSelect.SurveyCoordinate;
                // コンポン情報取得
                m_CoordSelect.SetComboBoxItems(surveyCoordinate);

                // 座標値を使用時に行う初期化
                AddToSurroundList(surveyCoordinate);
                
                //周囲の線を描画
                DrawCadData();
                DrawSurround();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }

        }

        #endregion

        #region "STP設置情報"
        /// <summary>
        /// STP設置情報
        /// </summary>
        /// <returns>器械点情報</returns>
        private Station stationSetup_Selected()
        {
            try
            {
                // Returns the configured station only when CheckStationSetup passes. In every
                // other case, including an exception, it returns null.
                if (m_Data.StationSetup.CheckStationSetup())
                    return m_Data.StationSetup.Station;
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }

            return null;
        }
        #endregion
        #endregion


        #region 終了メニューをクリック
        /// <summary>
        /// 終了メニューをクリック
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベント</param>
        protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
        {
            try
            {
                // The module closes only if the user confirms. The End menu uses the fast-close
                // mode, CloseAll(true).
                if (Cogo.AskEndModule()) { CloseAll(true); }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
                return;
            }
        }
        #endregion

        #region ページのロード
        /// <summary>
        /// ページロード
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                // InitializeCad runs here once. Setting m_OnActivatedBlock stops the next
                // OnActivated from running it a second time.
                base.OnPageLoad();

                // 表示レイヤの設定
                InitializeCad();

                //OnActivatedブロック判定
                m_OnActivatedBlock = true;
               
                // 注視するコントロールを指定
                button_Second.Focus();

                // Cadのビューを表示に変更
                MapSelectForm.ZoomDefaultWindow(this.roadCadControl);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        #region "表示レイヤの設定"
        /// <summary>
        /// 表示レイヤの設定
        /// </summary>
        private void InitializeCad()
        {
            // CADに路線座標は標示
            this.roadCadControl.DrawXSectionAll(m_Data.DataCenter);

            // Cad画面に座標値を表示
            roadCadControl.DrawCoordinate(m_Data.DataCenter);

            // Cad画面の線形IPを非表示
            roadCadControl.VisibleXSectionAll = false;
        }
        #endregion
        #endregion

        #region OnActivatedイベント
        /// <summary>
        /// OnActivatedイベント
        /// </summary>
        protected override void OnActivated()
        {
            try
            {
                base.OnActivated();

                // OnActivatedの判定ブロックがはずれている時
                if (m_OnActivatedBlock == false)
                {
                    // 表示レイヤの設定
                    InitializeCad();
                }

                // OnActivatedの判定ブロック
                m_OnActivatedBlock = false;

                //地形セグメントを描画
                DrawCadData();

                //周囲のアイコンを表示
                DrawSurroundIcon();

                // 周囲の線を描画
                DrawSurround();

                //ボタンの設置
                SetBitmapAndMsg();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region CLOSEALL
        /// <summary>
        /// pageを全部を消す
        /// PublicOperation.EditMenu
        /// </summary>
        /// <param name="mode">True:FastClosMode</param>
        public void CloseAll(bool mode)
        {
            // 終了処理でのCAD描画レイヤ消去
            m_CadDraw.DeleteLayer(Cogo.LayerName);
            roadCadControl.VisibleCoorinateLayer = false;
            // 路線レイヤの非表示もしておく
            roadCadControl.VisibleRoadLayer = false;


            // PublicOperation.Editでのページのクローズ
            base.CloseAll(mode);
        }
        #endregion
        
        /// <summary>
        /// Aliases the generic base buttons by role: First is All Delete, Second is List, Third is
        /// New, Fourth is Msr, and the base ButtonOK becomes button_OK.
        /// </summary>
        private void SetButtonInstance()
        {
            this.button_AllDelete = button_First;
            this.button_List = button_Second;
            this.button_New = button_Third;
            this.button_Msr = button_Fourth;
            this.button_OK = this.ButtonOK;
        }

        #region auto converted events

        /// <summary>
        /// These thin wrappers are the targets wired in InitializeComponent. Each one forwards to
        /// the matching Event_ handler, which holds the logic and the exception handling.
        /// </summary>
        private void button_Calc_Click(object sender, EventArgs e)
        {
            Event_ButtonCalc_Click(sender, e);
        }
    
        private void button_Prev_Click(object sender, EventArgs e)
        {
            Event_ButtonPrev_Click(sender, e);
        }
    
        private void button_AllDelete_Click(object sender, EventArgs e)
        {
            Event_ButtonAllDelete_Click(sender, e);
        }

        /// <summary>
        /// Also called directly by Event_ButtonAllDelete_Click, so the toolbar button goes through
        /// the same confirmation path as the context menu.
        /// </summary>
        private void menuItem_AllDelete_Click(object sender, EventArgs e)
        {
            Event_MenuItemAllDelete_Click(sender, e);
        }
    
        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            Event_RoadCadControl_SelectEntity(sender, e);
        }
    
        private void button_List_Click(object sender, EventArgs e)
        {
            Event_ButtonList_Click(sender, e);
        }
    
        private void button_New_Click(object sender, EventArgs e)
        {
            Event_ButtonNew_Click(sender, e);
        }
    
        private void button_Msr_Click(object sender, EventArgs e)
        {
            Event_ButtonMsr_Click(sender, e);
        }
        #endregion


        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。 
        /// </summary> 
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param> 
        protected override void Dispose(bool disposing)
        {
            // Standard designer dispose pattern: the component container is disposed only on an
            // explicit dispose, and then the base class is always called.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaForm));
            this.textBox_Mes = new System.Windows.Forms.TextBox();
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem_AllDelete = new System.Windows.Forms.MenuItem();
            this.cadButtonControl = new ObveDex.Mobile.App.CadButtonControl();
            this.roadCadControl = new ObveDex.Mobile.App.RoadCadControl();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            this.button_First.Click += new System.EventHandler(this.button_AllDelete_Click);
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            this.button_Second.Click += new System.EventHandler(this.button_List_Click);
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            this.button_Third.Click += new System.EventHandler(this.button_New_Click);
            // 
            // button_Fourth
            // 
            this.button_Fourth.Click += new System.EventHandler(this.button_Msr_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.cadButtonControl);
            this.panel_Top.Controls.Add(this.roadCadControl);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.textBox_Mes);
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            this.textBox_Mes.Name = "textBox_Mes";
            this.textBox_Mes.ReadOnly = true;
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_AllDelete});
            // 
            // menuItem_AllDelete
            // 
            this.menuItem_AllDelete.Index = 0;
            resources.ApplyResources(this.menuItem_AllDelete, "menuItem_AllDelete");
            this.menuItem_AllDelete.Click += new System.EventHandler(this.menuItem_AllDelete_Click);
            // 
            // cadButtonControl
            // 
            this.cadButtonControl.ButtonType = CadButtonControl.CadButtonType.SaveALL;
            this.cadButtonControl.CadControl = this.roadCadControl;
            this.cadButtonControl.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl, "cadButtonControl");
            this.cadButtonControl.Name = "cadButtonControl";
            this.cadButtonControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.View;
            // 
            // roadCadControl
            // 
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.roadCadControl, "roadCadControl");
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.View;
            this.roadCadControl.ShowAzimuth = true;
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.SelectEntity += new ObveDex.Mobile.Cad.CadControl.SelectEntityHandler(this.roadCadControl_SelectEntity);
            // 
            // AreaForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calic;
            this.HelpContents = "cogo_area";
            this.MenuItemEndVisible = true;
            this.Name = "AreaForm";
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Instance Variables
        /// <summary>
        /// These button fields hold no controls of their own. They are assigned in
        /// SetButtonInstance to the base form's First to Fourth buttons and its ButtonOK.
        /// </summary>
        private ObveDex.Mobile.UIParts.BaseButton button_AllDelete;
        private ObveDex.Mobile.UIParts.BaseButton button_List;
        private ObveDex.Mobile.UIParts.BaseButton button_New;
        private ObveDex.Mobile.UIParts.BaseButton button_Msr;
        private ObveDex.Mobile.UIParts.BaseButtonLap button_OK;
        private System.ComponentModel.IContainer components;
        #endregion

        private System.Windows.Forms.TextBox textBox_Mes;
        /// <summary>
        /// The map control whose SelectEntity event feeds point taps. m_CadDraw draws the figure
        /// layer on it.
        /// </summary>
        private RoadCadControl roadCadControl;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItem_AllDelete;
        private CadButtonControl cadButtonControl;
    }
}
