/*
 * Lets the user pick one road position from several candidates, either from a two-column list or
 * from points drawn on a CAD map, and hands the chosen one back. The static
 * CalcRoadPositionForDupulicate gathers the candidates for a center line name. It skips the dialog
 * when there is exactly one candidate; otherwise it shows this form modally and recomputes the
 * final position from the chosen cumulative distance. Inside the form, m_RoadPositionList fixes
 * the order: list rows, drawn points in m_ListMapData and the selected index all refer to it by
 * position or by reference. Selecting a row or a map point moves one marker icon and updates the
 * labels, and OK stores the selection in RoadPosition. Each close path first hides layers and
 * deletes the form's own CAD layer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using SurveyCoordinate = ObveDex.Mobile.App.SurveyCoordinate;

namespace ObveDex.Mobile.App
{
    public sealed partial class ListMapSelectRoadForm : BaseFormNextPrev
    {
        #region ■[ResultRoadPositionData]
        /// <summary>
        /// Pairs each drawn point entity with the candidate it stands for, so that FindRoadPosition
        /// can trace a map click back to its RoadPosition by reference comparison.
        /// </summary>
        private class MapData
        {
            public CadPointEntity CadPointEntity { get; set; }

            public RoadPosition RoadPosition { get; set; }
        }

        #endregion

        #region ■[TypeSelect]

        /// <summary>
        /// Chooses the caption of the first list column and which title label is shown; in Name
        /// mode it also sets the window title from the hidden label_NameText.
        /// </summary>
        public enum TypeSelect
        {
            XSection = 0,
            Name     = 1,
        }

        #endregion

        #region ■[Field]

        /// <summary>
        /// Drawing helper bound to roadCadControl. It is created only in the public constructor, so
        /// it stays null when the parameterless constructor is used, and UnVisibleLayer checks for
        /// that.
        /// </summary>
        private CadDraw m_CadDraw;
        /// <summary>
        /// Name of the layer holding this form's candidate points. DrawPoints recreates it,
        /// FindRoadPosition accepts only clicks on it, and UnVisibleLayer deletes it.
        /// </summary>
        private const string m_LayerName = "ListMapSelect";
        private Coordinate[] m_ViewPort;
        /// <summary>
        /// Single marker for the current selection. DrawPoints resets it to null so that the next
        /// DrawModule draws a fresh icon rather than moving the old entity.
        /// </summary>
        private CadIconEntity m_Icon = null;

        private TabButton m_TabButton;
        /// <summary>
        /// Filled by DrawPoints in the same order as m_RoadPositionList.
        /// </summary>
        private List<MapData> m_ListMapData = new List<MapData>();
        private List<RoadPosition> m_RoadPositionList = new List<RoadPosition>();

        #endregion

        #region ■[Constructor]
        ///=========================================================================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        ///=========================================================================
        private ListMapSelectRoadForm() {
            InitializeComponent();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListMapSelectRoadForm(DataCenter instance, TypeSelect type, List<RoadPosition> listRoadPosition)
        {
            InitializeComponent();

            // Must come after InitializeComponent, because roadCadControl is created there.
            m_CadDraw = new CadDraw(this.roadCadControl);

            this.DataCenter = instance;
            m_RoadPositionList = listRoadPosition;
            this.Type_Select = type;

            // The tab buttons are placed on panel_Button, which the designer hides at zero size.
            this.CreateTabButton();

            // In Name mode the title is copied from label_NameText, whose text is set in the
            // designer while the label itself stays hidden.
            if(this.Type_Select == TypeSelect.Name) {
                this.Text = this.label_NameText.Text;
            }
        }

        #endregion

        #region ■[Properties]

        /// <summary>
        /// Set only when OK is accepted with a valid row. CalcRoadPositionForDupulicate reads its
        /// CumulativeDist after the dialog returns OK.
        /// </summary>
        public RoadPosition RoadPosition
        {
            get;
            private set;
        }

        /// <summary>
        /// When true, OK stores the selection and raises ButtonOK_Click but leaves the form open.
        /// </summary>
        public bool BlockClose_AfterRecorded
        {
            get;
            set;
        }

        /// <summary>
        /// Acts as an opt-in. OnActivated zooms to it, and OnDeactivate refreshes it only while it
        /// is non-null, so a caller must assign an initial viewport for the map view to be kept
        /// between activations.
        /// </summary>
        public Coordinate[] ViewPort
        {
            get { return m_ViewPort; }
            set { m_ViewPort = value; }
        }

        // 現場
        DataCenter DataCenter
        {
            get;
            set;
        }

        // 中心線入力（座標計算後）データ一覧
        List<RoadPosition> RoadPositionList
        {
            get { return m_RoadPositionList; }
            set { m_RoadPositionList = value; }
        }

        // 最初の表示形態
        TypeSelect Type_Select
        {
            get;
            set;
        }

        #endregion

        #region ■[Event Handler]

        ///=========================================================================
        /// <summary>
        /// ＯＫボタンｸﾘｯｸｲﾍﾞﾝﾄ
        /// </summary>
        ///=========================================================================
        public event EventHandler ButtonOK_Click;
        /// <summary>
        /// Order matters here: RoadPosition is assigned before ButtonOK_Click subscribers run so
        /// that they can read it, and the form closes only after they return.
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                RoadPosition roadPositionSelected = this.GetRoadPositionListSelected();
                if(roadPositionSelected != null) {
                    this.RoadPosition = roadPositionSelected;

                    // 外部からの処理をコールする
                    if(ButtonOK_Click != null) {
                        ButtonOK_Click(sender, e);
                    }

                    // フォームの終了
                    if(!BlockClose_AfterRecorded) {
                        // ShowFlag comes from the base form and decides between CloseOK and a
                        // plain Close. Both go through the new-declared methods below, which
                        // remove the layer first.
                        if(this.ShowFlag)  //表示ｷｬﾝｾﾙ後は、結果表示に戻す処理と、CloseOKの処理とを行う
                        {
                            this.CloseOK();
                        }
                        else
                        {
                            Close();
                        }
                    }
                } else {
                    // With no valid row selected, nothing is stored and the form stays open.
                    MesBox.Show(Resources.WarMes_SelectData, MessageBoxIcon.Warning);
                }
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Relies on list rows being added in the same order as m_RoadPositionList in OnPageLoad.
        /// With three candidates, row 2 maps to the third RoadPosition, while any index outside
        /// 0..2, such as -1, gives null.
        /// </summary>
        private RoadPosition GetRoadPositionListSelected()
        {
            int index = listView.GetSelectedIndex();
            if(0 <= index && index < m_RoadPositionList.Count) {
                return m_RoadPositionList[index];
            }
            return null;
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        ///=========================================================================
        /// <summary>
        /// ＣＡＤオブジェクトを選択した場合の処理
        /// </summary>
        ///=========================================================================
        private void Event_RoadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            try
            {
                // FindRoadPosition rewrites this flag on each call, so after the loop it reflects
                // only the last point entity examined. A match leaves it false, so the warning
                // appears only when no candidate was hit and that last point lay on another layer.
                bool flag_NoSelectPoint = false;

                foreach(CadEntity entity in e.EntityList) {
                    // Nulls and non-point entities are skipped. The first point that maps to a
                    // candidate wins and stops the loop.
                    if(entity != null && entity.Type == CadEntity.EntityType.POINT) {
                        CadPointEntity pt = (CadPointEntity)entity;

                        RoadPosition roadPosition = this.FindRoadPosition(pt, ref flag_NoSelectPoint);
                        if(roadPosition != null) {
                            this.DrawModule(roadPosition);
                            this.ListSelected(roadPosition);
                            Sound_Pic();
                            break;
                        }
                    }
                }
                if(flag_NoSelectPoint) {
                    MesBox.Show(Resources.WarMes_NoSelectPoint, MessageBoxIcon.Warning);
                }
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Matches by reference against the entities stored in m_ListMapData, not by coordinates. A
        /// point on this form's layer that is not in the list yields null with onOtherLayer left
        /// false.
        /// </summary>
        private RoadPosition FindRoadPosition(CadPointEntity pt, ref bool onOtherLayer)
        {
            onOtherLayer = false;
            if(pt.Layer == m_LayerName) {
                foreach(MapData map in m_ListMapData) {
                    if(map.CadPointEntity == pt) {
                        return map.RoadPosition;
                    }
                }
                return null;
            } else {
                onOtherLayer = true;
                return null;
            }
        }

        #region ■[private function] 対象のRoadPositionをListViewで選択状態にする

        /// <summary>
        /// Finds the candidate's row by reference and scrolls the list to it. A candidate not in
        /// the list (index -1) is ignored.
        /// </summary>
        private void ListSelected(RoadPosition roadPosition)
        {
            int index = this.FindIndex(roadPosition);
            if(0 <= index && index < m_RoadPositionList.Count) {
                listView.ScrollToSelectedItems(index);
            }
        }

        private int FindIndex(RoadPosition roadPosition)
        {
            for(int i = 0; i < m_RoadPositionList.Count; i++) {
                if(m_RoadPositionList[i] == roadPosition) {
                    return i;
                }
            }
            return -1;
        }

        private static void Sound_Pic()
        {
            Sound sound = new Sound(Sound.CommonSound.Pic);
            sound.Play();
        }
        private static void Sound_Fail()
        {
            Sound sound = new Sound(Sound.CommonSound.Fail);
            sound.Play();
        }
        #endregion

        ///=========================================================================
        /// <summary>
        /// モジュールの描画
        /// </summary>
        /// <param name="roadPosition">位置</param>
        ///=========================================================================
        private void DrawModule(RoadPosition roadPosition)
        {
            //画面上のモジュール
            if(m_Icon == null) {
                // The first selection after DrawPoints draws a new MODULE7 icon at the candidate's
                // center coordinate.
                m_Icon = m_CadDraw.DrawIcon(IconType.MODULE7, roadPosition.CenterCoord);
            } else {
                // Later selections move the same icon and push the change through EditEntity, so
                // repeated selections reuse one entity.
                m_Icon.Location = roadPosition.CenterCoord;
                m_CadDraw.EditEntity(m_Icon);
            }
            this.label_XSec.Text = roadPosition.Name;
            // The label shows the candidate's cumulative distance, formatted by
            // AppResources.ToString.
            this.label_Culum.Text = AppResources.ToString(roadPosition.CumulativeDist);
        }

        ///=========================================================================
        /// <summary>
        /// リストビューの項目が選択された時の処理
        /// </summary>
        ///=========================================================================
        private void EventListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //指定した場所にモジュールを描画する
                RoadPosition roadPosition = this.GetRoadPositionListSelected();
                if(roadPosition != null) {
                    this.DrawModule(roadPosition);
                } 
            }
            catch(Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// Order matters: the columns are created before the rows, and the map and the point data
        /// are drawn before the list is filled, so the preselection below finds both a row and its
        /// drawn point.
        /// </summary>
        protected override void OnPageLoad()
        {
            try {
                base.OnPageLoad();

                this.InitListView();
                this.InitialView();
                this.DrawPoints();
                this.listView.Items.Clear();
                foreach(RoadPosition roadPosition in this.RoadPositionList) {
                    this.listView.AddList(roadPosition.Name, roadPosition.CumulativeDist);
                }

                // Preselects the last candidate; the range check fails only when the list is
                // empty. With four candidates, index 3 is scrolled to and the handler is called
                // directly, so the marker and labels show it at once.
                int index = this.RoadPositionList.Count - 1;
                if(0 <= index && index < this.RoadPositionList.Count) {
                    this.listView.ScrollToSelectedItems(index);
                    this.listView_SelectedIndexChanged(this, EventArgs.Empty);
                }

                // Resets the wait cursor set in ShowDialog, both on success and in the catch
                // block.
                Cursor.Current = Cursors.Default;
            } catch(Exception ex) {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ex);
            }
        }

        private void InitListView()
        {
            // The first column's caption depends on the mode and its width is 100; the second
            // column takes ColumnsWidthMax.
            string name = this.Type_Select == TypeSelect.XSection ? Resources.ListView_XSecName : Resources.PointName;
            this.listView.AddColumns(name, 100, HorizontalAlignment.Left, true);
            this.listView.AddColumns(Resources.ListView_Cumulative, this.listView.ColumnsWidthMax, HorizontalAlignment.Right, true);
        }

        private void InitialView()
        {
            this.roadCadControl.DrawCoordinate(this.DataCenter);
            this.roadCadControl.DrawStation(this.DataCenter);
            this.roadCadControl.DrawXSectionAll(this.DataCenter);
            // All cross sections are drawn and then hidden.
            this.roadCadControl.VisibleXSectionAll = false;
            this.roadCadControl.AddUserMenuItems_XSection(false);
            this.roadCadControl.AddUserMenuItems_Coordinate(true);

            // Both title labels sit at the same spot, so only the one for the current mode is
            // shown.
            bool enabled = this.Type_Select == TypeSelect.XSection;
            this.label_NameTitle.Visible = !enabled;
            this.label_XSecTitle.Visible = enabled;
        }

        /// <summary>
        /// 候補の位置に点を描画する
        /// </summary>
        private void DrawPoints()
        {
            // 最初に消しておく
            this.m_CadDraw.DeleteLayer(m_LayerName);
            // Deleting and then recreating the layer lets this method run again without leaving
            // points from an earlier run. m_Icon and m_ListMapData are reset with it, so stale
            // references are dropped.
            this.m_CadDraw.CreateLayer(m_LayerName);
            this.m_Icon = null;
            this.m_ListMapData.Clear();

            // ポイントを描画
            foreach(RoadPosition roadPosition in this.RoadPositionList) {
                // Each candidate becomes a named survey point at its center coordinate plus a
                // MODULE1 icon. Only the point entity is stored, so only clicks on points are
                // resolved.
                SurveyCoordinate pt = new SurveyCoordinate(roadPosition.CenterCoord);
                pt.PointName = roadPosition.Name;

                MapData mapData = new MapData();
                mapData.CadPointEntity = m_CadDraw.DrawPoint(pt);
                mapData.RoadPosition = roadPosition;

                this.m_ListMapData.Add(mapData);
                m_CadDraw.DrawIcon(IconType.MODULE1, pt);
            }
        }

        protected override void OnActivated()
        {
            try {
                base.OnActivated();
                this.InitializeTabPage();
                this.roadCadControl.EnabledXSectionLayer_FromUserMenuItems();
                this.roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();
                this.roadCadControl.VisibleCenterLine = true;
                if(this.ViewPort != null) {
                    this.roadCadControl.ZoomWindow(this.ViewPort);
                }
                listView.Focus();  //初期のフォーカスを「リスト表示」⇒ボタン押下時の反応をよくするた
            } catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnDeactivate()
        {
            try {
                base.OnDeactivate();
                if(this.ViewPort != null) {
                    // Saves the current view so that the next OnActivated zooms back to it.
                    this.ViewPort = this.roadCadControl.GetCurrentViewport();
                }
            } catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Declared new rather than override, so this cleanup runs only when the call is made
        /// through a ListMapSelectRoadForm reference. The same holds for CloseOK, CloseAll and
        /// MoveToThePage.
        /// </summary>
        public new void Close()
        {
            this.UnVisibleLayer();
            base.Close();
        }

        /// <summary>
        /// Hides the road and coordinate layers of the control and removes this form's point layer.
        /// </summary>
        private void UnVisibleLayer()
        {
            this.roadCadControl.VisibleRoadLayer = false;
            this.roadCadControl.VisibleCoorinateLayer = false;
            if(this.m_CadDraw != null) {
                this.m_CadDraw.DeleteLayer(m_LayerName);
            }
        }

        public new void CloseOK()
        {
            this.UnVisibleLayer();
            base.CloseOK();
        }

        public new void CloseAll(bool mode)
        {
            this.UnVisibleLayer();
            base.CloseAll(mode);
        }

        public new void MoveToThePage(int page)
        {
            this.UnVisibleLayer();
            base.MoveToThePage(page);
        }

        #region ■[public function]

        /// <summary>
        /// Shows the wait cursor while the form loads; OnPageLoad sets it back to the default.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Cursor.Current = Cursors.WaitCursor;
            return base.ShowDialog();
        }

        ///=========================================================================
        /// <summary>
        /// 中心線上の位置を算出します(候補が複数ある場合は選択画面を表示)
        /// </summary>
        ///=========================================================================
        public static bool CalcRoadPosition(DataCenter dc, TypeSelect type, string centerName, string message, out RoadPosition point)
        {
            // Returns true only for DialogResult.OK. Abort and Cancel both map to false, so
            // callers of this overload cannot tell a failed calculation from a user cancel.
            DialogResult result = ListMapSelectRoadForm.CalcRoadPositionForDupulicate(dc, type, centerName, message, out point);
            if(DialogResult.OK == result) {
                return true;
            } else {
                return false;
            }
        }

        public static DialogResult CalcRoadPositionForDupulicate(DataCenter dc, TypeSelect type, string centerName, string message, out RoadPosition point)
        {
            point = null;
            // No candidates for centerName leads to Abort, with a warning shown only when message
            // is not empty.
            List<RoadPosition> listPoint = RoadUtility.GetNumberPointOnCenterLineDuplicate(dc, centerName);
            if(listPoint == null || listPoint.Count == 0) {
                if(!string.IsNullOrEmpty(message)) {
                    Cursor.Current = Cursors.Default;
                    MesBox.Show(message, MessageBoxIcon.Warning);
                }
                return DialogResult.Abort;
            }

            // A single candidate needs no choice, so no dialog is shown.
            if(listPoint.Count == 1) {
                ListMapSelectRoadForm.CalcRoadPosition(dc, listPoint[0].CumulativeDist, message, out point);
            } else {
                using(ListMapSelectRoadForm form = new ListMapSelectRoadForm(dc, type, listPoint)) {
                    if(DialogResult.OK == form.ShowDialog()) {
                        // The result is recomputed from the chosen cumulative distance rather than
                        // returned as the listed object.
                        ListMapSelectRoadForm.CalcRoadPosition(dc, form.RoadPosition.CumulativeDist, message, out point);
                    } else {
                        return DialogResult.Cancel;
                    }
                }
            }

            // Reached when CalcRoadPosition could not compute a position; this case is also
            // reported as Abort.
            if(point == null) {
                return DialogResult.Abort;
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Computes the position at the given cumulative distance, passing zero as the second
        /// distance. On a null result it shows message if one is given and returns false with
        /// position left null.
        /// </summary>
        private static bool CalcRoadPosition(DataCenter dc, Distance cumulativeDist, string message, out RoadPosition position)
        {
            position = RoadCalc.CalcCoordinate(dc, cumulativeDist, (Distance)0.0);
            if(position == null) {
                if(!string.IsNullOrEmpty(message)) {
                    Cursor.Current = Cursors.Default;
                    MesBox.Show(message, MessageBoxIcon.Warning);
                }
                return false;
            }
            return true;
        }
        #endregion

        #region ■[Tab]
        private void CreateTabButton()
        {
            // The list tab hides the map panel, and the map tab shows it again.
            m_TabButton = new TabButton(this.panel_Button);
            m_TabButton.Location = this.NewLocation(0, 0);

            TabButtonItem item1 = new TabButtonItem();
            item1.Icon = AppResources.LoadIcon(IconType.TOOL_REC_LIST);
            item1.Text = TabButton.TabList;
            item1.ButtonClick += new EventHandler(this.tabButton_List_Click);
            m_TabButton.Add(item1);

            TabButtonItem item2 = new TabButtonItem();
            item2.Icon = AppResources.LoadIcon(IconType.TOOL_MAP);
            item2.Text = TabButton.TabMap;
            item2.ButtonClick += new EventHandler(this.tabButton_Map_Click);
            m_TabButton.Add(item2);
        }

        private void InitializeTabPage()
        {
            m_TabButton.InitialzePage();
        }

        private void tabButton_List_Click(object sender, EventArgs e)
        {
            try {
                this.panel_Bottom.Visible = false;
            } catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }

        private void tabButton_Map_Click(object sender, EventArgs e)
        {
            try {
                this.panel_Bottom.Visible = true;
                // BringToFront keeps the map panel above the list area while it is shown.
                this.panel_Bottom.BringToFront();
            } catch(Exception ex) {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region [Event]

        /// <summary>
        /// These are the handler names the designer wires up; each one only forwards to its Event_
        /// counterpart.
        /// </summary>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            this.Event_ButtonOK_Click(sender, e);
        }

        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        private void roadCadControl_SelectEntity(object sender, CadControl.SelectEntityEventArgs e)
        {
            this.Event_RoadCadControl_SelectEntity(sender, e);
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EventListView_SelectedIndexChanged(sender, e);
        }

        #endregion
    }
}
