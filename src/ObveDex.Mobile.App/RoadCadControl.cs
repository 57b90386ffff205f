/*
 * Draws a road's geometry on a CAD canvas and turns taps on it back into cross-section and
 * composed-point selections. SetupRoadData rebuilds ten road layers, then fills them in a fixed
 * order: the center line, every cross-section, the control cross-sections copied from that list,
 * composed points, and intermediate and intersection points. The drawing and selection passes
 * share one walker, CallBackMain, which visits the cross-sections inside the current horizontal's
 * distance range and calls a callback on each. The field m_DrawType, set just before each pass,
 * decides what that callback draws or matches, so it must be assigned first. Other Draw methods
 * borrow layers and section lists from a RoadCadComponent and switch layer visibility, and the
 * user menu items keep visibility in step with the registry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Cad;
using DataCenter = ObveDex.Mobile.App.DataCenter;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Road-specific canvas built on BaseCadControl; the coordinate layers, point list, entity
    /// helpers and registry access it calls come from that base.
    /// </summary>
    public class RoadCadControl : BaseCadControl
    {
#region Const

        /// <summary>
        /// Created on first need by SetupRoadData, ClearRoadData or DrawFormContrlData;
        /// SelectedFormControlData and SetComposedPoint dereference it without a null check, so one
        /// of those must have run first.
        /// </summary>
        private RecordControl m_RecordControl;

        /// <summary>
        /// Layer names are compared as strings with entity.Layer during selection, so a rename must
        /// stay in step with CheckSelectedEntity and SelectedFormControlData.
        /// </summary>
        private const string Const_CenterLineLayerName = "CenterLine";
        internal const string Const_CoordinateEMLayerName = "CoordinateEM";
        internal const string Const_CoordinateMidLayerName = "CoordinateMid";
        internal const string Const_CoordinateIPLayerName = "CoordinateIP";

        private const string Const_XSectionCtrlLayerName = "XSectionCtrl";
        private const string Const_XSectionAllLayerName = "XSectionAll";
        private const string Const_ComposedPntsPointCtrlLayerName = "ComposedPntsPointCtrl";
        private const string Const_ComposedPntsIconCtrlLayerName = "ComposedPntsIconCtrl";
        private const string Const_ComposedPntsPointAllLayerName = "ComposedPntsPointAll";
        private const string Const_ComposedPntsIconAllLayerName = "ComposedPntsIconAll";

        /// <summary>
        /// Layer driven through m_CadDraw rather than through the road layer fields; it is created
        /// in the constructor and rebuilt by DrawStation.
        /// </summary>
        private const string Const_InstrumentLayerName = "StationRoadMap";

        private const string Const_ElementLayerName = "Element";

        /// <summary>
        /// Selects the branch taken by the shared callbacks and by CheckSelectedEntity;
        /// ComposedPntsIcon is used for drawing only and matches no layer during selection.
        /// </summary>
        private enum DrawType {XSectionCtrl, XSectionAll, ComposedPntsCtrl, ComposedPntsAll, ComposedPntsIcon };

        /// <summary>
        /// Per-section callback for CallBackMain; returning true stops the walk at that section.
        /// </summary>
        private delegate bool DrawXSectionMainDelegate(XSectionCallBackData input);
        #endregion

        #region Variable

        /// <summary>
        /// One entry per drawn cross-section line; entries are appended by AddToCadCtrl_XSection
        /// during the XSectionAll pass, each holding its line entity.
        /// </summary>
        private List<XSectionData> m_XSectionDataAll = new List<XSectionData>();
        /// <summary>
        /// Control-section subset, rebuilt from m_XSectionDataAll by SetXSectionCtrl; its entries
        /// get their line entities afterwards from m_XSectionEntityCtrl.
        /// </summary>
        private List<XSectionData> m_XSectionDataCtrl = new List<XSectionData>();
        /// <summary>
        /// Lines drawn during the XSectionCtrl pass, kept in drawing order so SetupXSectionCtrl can
        /// pair them by index with m_XSectionDataCtrl.
        /// </summary>
        private List<CadLineEntity> m_XSectionEntityCtrl = new List<CadLineEntity>();
        /// <summary>
        /// Cross-section lines hit by the current tap; filled and emptied within one SelectedFunc
        /// call.
        /// </summary>
        private List<CadLineEntity> m_SelectedXSectionEntity = new List<CadLineEntity>();

        private CadLayer m_LayerCenterLine;

        private CadLayer m_LayerXSectionCtrl;
        private CadLayer m_LayerXSectionAll;

        private CadLayer m_LayerComposedPntsPointCtrl;
        private CadLayer m_LayerComposedPntsIconCtrl;
        private CadLayer m_LayerComposedPntsPointAll;
        private CadLayer m_LayerComposedPntsIconAll;

        private CadLayer m_CoordinateEMLayer;
        private CadLayer m_CoordinateMidLayer;
        private CadLayer m_CoordinateIPLayer;
        private CadLayer m_ElementLayar;

        /// <summary>
        /// Links each item of the multi-section context menu to the section and build form it
        /// stands for; rebuilt each time the menu is shown.
        /// </summary>
        private List<XSectionsContextMenuData> m_ContextMenuData = new List<XSectionsContextMenuData>();

        private CadDraw m_CadDraw;
        private CadIconEntity m_CadIconEntity;
        private CadPointEntity m_CadPointEntity;

        /// <summary>
        /// Last composed-point entity hit by the current tap on the matching point layer, or null;
        /// read when a composed-point selection is reported.
        /// </summary>
        private CadPointEntity m_PointEntity;

        /// <summary>
        /// Positions of the added items in UserMenuItems; -1 means the item was never added, which
        /// also turns off the registry resync in OnPaint.
        /// </summary>
        private int m_IndexCenterLine = -1;
        private int m_IndexXSection = -1;
        private int m_IndexCoordinate = -1;

        /// <summary>
        /// Shared mode flag read by CallBack_AddEntityXSection, AddToCadCtrl_*, CheckSelectedEntity
        /// and the selection callbacks.
        /// </summary>
        private DrawType m_DrawType;

        private IContainer components;
        private RoadCadComponent roadCadComponent;
        private ContextMenu contextMenu_XSection;
        #endregion

        #region Constructor

        /// <summary>
        /// The instrument layer is created here, before any road data, so DrawStation and
        /// UnDrawStation can address it from the start.
        /// </summary>
        public RoadCadControl()
        {
            InitializeComponent();
            m_CadDraw = new CadDraw(this);
            m_CadDraw.CreateLayer(Const_InstrumentLayerName);
        }

        #endregion

        #region Component Designer

        /// <summary>
        /// Standard designer disposal: the container owns roadCadComponent, so disposing it
        /// releases that component too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.roadCadComponent = new RoadCadComponent(this.components);
            this.contextMenu_XSection = new ContextMenu();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "RoadCadControl";
            this.ResumeLayout(false);
        }

        #endregion

        #region property

        /// <summary>
        /// Write-only switch that applies one visibility value to all ten road layers; layers that
        /// do not exist yet are skipped by each setter.
        /// </summary>
        public bool VisibleRoadLayer
        {
            set
            {
                this.VisibleCenterLine = value;
                this.VisibleXSectionAll = value;
                this.VisibleComposedPntsPointAll = value;
                this.VisibleComposedPntsIconAll = value;
                this.VisibleXSectionCtrl = value;
                this.VisibleComposedPntsPointCtrl = value;
                this.VisibleComposedPntsIconCtrl = value;
                this.VisibleCoordinateEM = value;
                this.VisibleCoordinateMid = value;
                this.VisibleCoordinateIP = value;
            }
        }
    
        #endregion

        #region Member Function

        /// <summary>
        /// After the base class takes its coordinate layers, the center line, intermediate and
        /// intersection layers are shared by reference with the control held by the component.
        /// </summary>
        internal override void SetInstanceCoordinate(DataCenter instance, RoadCadComponent input)
        {
            base.SetInstanceCoordinate(instance, input);

            this.LayerCenterLine = input.RoadCadControl.LayerCenterLine;
            this.LayerCoordinateMid = input.RoadCadControl.LayerCoordinateMid;
            this.LayerCoordinateIP = input.RoadCadControl.LayerCoordinateIP;
        }

        /// <summary>
        /// Default styling: color number 0 and width 1, which leaves LineWidth untouched.
        /// </summary>
        protected void DrawElementLine(DbGmElement elem, CadLayer layer)
        {
            this.DrawElementLine(elem, 0, 1, layer);
        }

        /// <summary>
        /// Looks up both end coordinates in the database and draws by line type; a line type other
        /// than the three handled draws nothing. Width is written only when it differs from 1, so
        /// the entity default stays for plain lines.
        /// </summary>
        private void DrawElementLine(DbGmElement elem, int color, int width, CadLayer layer)
        {

            if (DataCenter == null) return;

            Coordinate coordStart = DbCoordinate.SearchDB(DataCenter.DBConnection, elem.StartPntID).CoordValue;
            Coordinate coordEnd = DbCoordinate.SearchDB(DataCenter.DBConnection, elem.EndPntID).CoordValue;

            switch (elem.LineType)
            {
                case LineElementType.Straight:
                    CadLineEntity lineStr = DrawStraightLine(coordStart, coordEnd, color, layer);
                    if (width != 1 && lineStr != null)
                    {
                        lineStr.LineWidth = width;
                    }
                    break;

                case LineElementType.CircularCurve:
                    CadLineEntity lineCurve = DrawCurveLine(elem, coordStart, coordEnd, color, layer);
                    if (width != 1 && lineCurve != null)
                    {
                        lineCurve.LineWidth = width;
                    }
                    break;

                case LineElementType.Clothoid:
                    CadClothoidEntity lineClothoid = DrawClothoidLine(elem, coordStart, coordEnd, color, layer);
                    if (width != 1 && lineClothoid != null)
                    {
                        lineClothoid.LineWidth = width;
                    }
                    break;

            }

        }



        /// <summary>
        /// Draws the element, then fetches the start and end database records again and hands them
        /// back through the ref parameters. The end point is drawn on every call, but the start
        /// only when writeStartPoint is set, so a chain of joined elements draws each shared point
        /// once.
        /// </summary>
        protected void DrawElementLineAndCoordinate(DbGmElement elem, int color, int width, bool writeStartPoint, CadLayer layer, ref DbCoordinate coordStart, ref DbCoordinate coordEnd)
        {
            if (DataCenter == null) return;

            this.DrawElementLine(elem, color, width, layer);

            DbCoordinate dbCoordStart = DbCoordinate.SearchDB(DataCenter.DBConnection, elem.StartPntID);
            DbCoordinate dbCoordEnd = DbCoordinate.SearchDB(DataCenter.DBConnection, elem.EndPntID);

            coordStart = dbCoordStart;
            coordEnd = dbCoordEnd;

            if (writeStartPoint)
            {
                DrawCoordinate(dbCoordStart, layer);
            }

            DrawCoordinate(dbCoordEnd, layer);

        }

        /// <summary>
        /// Event handler that draws the record carried by the event on the layer matching its type;
        /// a type with no case here returns null.
        /// </summary>
        public CadEntity DrawCoordinate(object sender, CoordinateControlList.CadDrawEventArgs e)
        {
            switch (e.Type)
            {
                case CoordinateControlList.Type.BM:
                    return this.DrawCoordinate(e.Data.DbBenchMark, LayerCoordinateBM);
                case CoordinateControlList.Type.CP:
                    return this.DrawCoordinate(e.Data.DbControlPoint, LayerCoordinateCP);
                case CoordinateControlList.Type.UDF:
                    return this.DrawCoordinate(e.Data.DbCoordinate, LayerCoordinateUDF);
                case CoordinateControlList.Type.EM:
                    return this.DrawCoordinate(e.Data.DbElementPnt, LayerCoordinateEM);
                case CoordinateControlList.Type.Mid:
                    return this.DrawCoordinate(e.Data.DbIntermediatePnt, LayerCoordinateMid);
            }
            return null;
        }

#endregion

#region layer manage functions

        internal List<XSectionData> XSectionDataAll
        {
            get { return this.m_XSectionDataAll; }
        }

        internal List<XSectionData> XSectionDataCtrl
        {
            get { return this.m_XSectionDataCtrl; }
        }

        /// <summary>
        /// Each delete is skipped when its layer is null, so this may run before any layer exists;
        /// the two cross-section deletes also empty the matching data lists.
        /// </summary>
        internal void DeletaLayer_Road()
        {
            this.DeleteLayer_CenterLine();
            this.DeleteLayer_XSectionCtrl();
            this.DeleteLayer_XSectionAll();
            this.DeleteLayer_ComposedPntsPointCtrl();
            this.DeleteLayer_ComposedPntsIconCtrl();
            this.DeleteLayer_ComposedPntsPointAll();
            this.DeleteLayer_ComposedPntsIconAll();
            this.DeleteLayer_CoordinateEM();
            this.DeleteLayer_CoordinateMid();
            this.DeleteLayer_CoordinateIP();
        }

        private void DeleteLayer_CenterLine()
        {
            if (LayerCenterLine != null)
            {
                DeleteLayer(LayerCenterLine.Name);
                LayerCenterLine = null;
            }
        }

        /// <summary>
        /// The control data is cleared together with the layer, because its entries point at line
        /// entities on the layer being removed.
        /// </summary>
        private void DeleteLayer_XSectionCtrl()
        {
            if (LayerXSectionCtrl != null)
            {
                DeleteLayer(LayerXSectionCtrl.Name);
                LayerXSectionCtrl = null;
                m_XSectionDataCtrl.Clear();
            }
        }

        private void DeleteLayer_XSectionAll()
        {
            if (LayerXSectionAll != null)
            {
                DeleteLayer(LayerXSectionAll.Name);
                LayerXSectionAll = null;
                m_XSectionDataAll.Clear();
            }
        }

        private void DeleteLayer_ComposedPntsPointCtrl()
        {
            if (LayerComposedPntsPointCtrl != null)
            {
                DeleteLayer(LayerComposedPntsPointCtrl.Name);
                LayerComposedPntsPointCtrl = null;
            }
        }

        private void DeleteLayer_ComposedPntsIconCtrl()
        {
            if (LayerComposedPntsIconCtrl != null)
            {
                DeleteLayer(LayerComposedPntsIconCtrl.Name);
                LayerComposedPntsIconCtrl = null;
            }
        }

        private void DeleteLayer_ComposedPntsPointAll()
        {
            if (LayerComposedPntsPointAll != null)
            {
                DeleteLayer(LayerComposedPntsPointAll.Name);
                LayerComposedPntsPointAll = null;
            }
        }

        private void DeleteLayer_ComposedPntsIconAll()
        {
            if (LayerComposedPntsIconAll != null)
            {
                DeleteLayer(LayerComposedPntsIconAll.Name);
                LayerComposedPntsIconAll = null;
            }
        }

        internal void DeleteLayer_CoordinateEM()
        {
            if (LayerCoordinateEM != null)
            {
                DeleteLayer(LayerCoordinateEM.Name);
                LayerCoordinateEM = null;
            }
        }

        internal void DeleteLayer_CoordinateMid()
        {
            if (LayerCoordinateMid != null)
            {
                DeleteLayer(LayerCoordinateMid.Name);
                LayerCoordinateMid = null;
            }
        }

        internal void DeleteLayer_CoordinateIP()
        {
            if (LayerCoordinateIP != null)
            {
                DeleteLayer(LayerCoordinateIP.Name);
                LayerCoordinateIP = null;
            }
        }

        /// <summary>
        /// Each create runs only when its layer field is null, so DeletaLayer_Road must come first
        /// to get fresh, empty layers.
        /// </summary>
        internal void CreateLayer_Road()
        {
            this.CreateLayer_CenterLine();
            this.CreateLayer_XSectionCtrl();
            this.CreateLayer_XSectionAll();
            this.CreateLayer_ComposedPntsPointCtrl();
            this.CreateLayer_ComposedPntsIconCtrl();
            this.CreateLayer_ComposedPntsPointAll();
            this.CreateLayer_ComposedPntsIconAll();
            this.CreateLayer_CoordinateEM();
            this.CreateLayer_CoordinateMid();
            this.CreateLayer_CoordinateIP();
        }

        /// <summary>
        /// Layers are created with false as the second argument and then registered with the canvas
        /// through AddLayer.
        /// </summary>
        private void CreateLayer_CenterLine()
        {
            if (LayerCenterLine == null)
            {
                LayerCenterLine = CreateCadLayer(Const_CenterLineLayerName, false);
                AddLayer(LayerCenterLine);
            }
        }

        private void CreateLayer_XSectionCtrl()
        {
            if (LayerXSectionCtrl == null)
            {
                LayerXSectionCtrl = CreateCadLayer(Const_XSectionCtrlLayerName, false);
                AddLayer(LayerXSectionCtrl);
            }
        }

        private void CreateLayer_XSectionAll()
        {
            if (LayerXSectionAll == null)
            {
                LayerXSectionAll = CreateCadLayer(Const_XSectionAllLayerName, false);
                AddLayer(LayerXSectionAll);
            }
        }

        private void CreateLayer_ComposedPntsPointCtrl()
        {
            if (LayerComposedPntsPointCtrl == null)
            {
                LayerComposedPntsPointCtrl = CreateCadLayer(Const_ComposedPntsPointCtrlLayerName, false);
                AddLayer(LayerComposedPntsPointCtrl);
            }
        }

        private void CreateLayer_ComposedPntsIconCtrl()
        {
            if (LayerComposedPntsIconCtrl == null)
            {
                LayerComposedPntsIconCtrl = CreateCadLayer(Const_ComposedPntsIconCtrlLayerName, false);
                AddLayer(LayerComposedPntsIconCtrl);
            }
        }

        private void CreateLayer_ComposedPntsPointAll()
        {
            if (LayerComposedPntsPointAll == null)
            {
                LayerComposedPntsPointAll = CreateCadLayer(Const_ComposedPntsPointAllLayerName, false);
                AddLayer(LayerComposedPntsPointAll);
            }
        }

        private void CreateLayer_ComposedPntsIconAll()
        {
            if (LayerComposedPntsIconAll == null)
            {
                LayerComposedPntsIconAll = CreateCadLayer(Const_ComposedPntsIconAllLayerName, false);
                AddLayer(LayerComposedPntsIconAll);
            }
        }

        internal void CreateLayer_CoordinateEM()
        {
            if (LayerCoordinateEM == null)
            {
                LayerCoordinateEM = CreateCadLayer(Const_CoordinateEMLayerName, false);
                AddLayer(LayerCoordinateEM);
            }
        }

        internal void CreateLayer_CoordinateMid()
        {
            if (LayerCoordinateMid == null)
            {
                LayerCoordinateMid = CreateCadLayer(Const_CoordinateMidLayerName, false);
                AddLayer(LayerCoordinateMid);
            }
        }

        internal void CreateLayer_CoordinateIP()
        {
            if (LayerCoordinateIP == null)
            {
                LayerCoordinateIP = CreateCadLayer(Const_CoordinateIPLayerName, false);
                AddLayer(LayerCoordinateIP);
            }
        }
#endregion

#region Property_Layer

        internal CadLayer LayerCenterLine
        {
            get { return this.m_LayerCenterLine; }
            set { this.m_LayerCenterLine = value; }
        }

        internal CadLayer LayerXSectionCtrl
        {
            get { return this.m_LayerXSectionCtrl; }
            set { this.m_LayerXSectionCtrl = value; }
        }

        internal CadLayer LayerXSectionAll
        {
            get { return this.m_LayerXSectionAll; }
            set { this.m_LayerXSectionAll = value; }
        }

        internal CadLayer LayerComposedPntsPointCtrl
        {
            get { return this.m_LayerComposedPntsPointCtrl; }
            set { this.m_LayerComposedPntsPointCtrl = value; }
        }

        internal CadLayer LayerComposedPntsIconCtrl
        {
            get { return this.m_LayerComposedPntsIconCtrl; }
            set { this.m_LayerComposedPntsIconCtrl = value; }
        }

        internal CadLayer LayerComposedPntsPointAll
        {
            get { return this.m_LayerComposedPntsPointAll; }
            set { this.m_LayerComposedPntsPointAll = value; }
        }

        internal CadLayer LayerComposedPntsIconAll
        {
            get { return this.m_LayerComposedPntsIconAll; }
            set { this.m_LayerComposedPntsIconAll = value; }
        }

        protected CadLayer LayerCoordinateEM
        {
            get { return this.m_CoordinateEMLayer; }
            set { this.m_CoordinateEMLayer = value; }
        }

        protected CadLayer LayerCoordinateMid
        {
            get { return this.m_CoordinateMidLayer; }
            set { this.m_CoordinateMidLayer = value; }
        }

        protected CadLayer LayerCoordinateIP
        {
            get { return this.m_CoordinateIPLayer; }
            set { this.m_CoordinateIPLayer = value; }
        }

        public bool VisibleCenterLine
        {
            set 
            {
                if (LayerCenterLine != null)
                {
                    LayerCenterLine.Visible = value;
                    EditLayer(LayerCenterLine);
                }
            }
        }

        /// <summary>
        /// Besides showing or hiding the layer, resets every line's color, which removes any
        /// highlight left by SetSelectedXSectionColor.
        /// </summary>
        public bool VisibleXSectionAll
        {
            set
            {
                if (LayerXSectionAll != null)
                {
                    LayerXSectionAll.Visible = value;
                    EditLayer(LayerXSectionAll);
                    InitXSectionColor(XSectionDataAll);
                }
            }
        }

        /// <summary>
        /// Control sections get color number 1 and the rest 0, the same colors
        /// AddToCadCtrl_XSection gives when drawing; each entry must already have its line entity.
        /// </summary>
        private void InitXSectionColor(List<XSectionData> input)
        {
            foreach (XSectionData xSectionData in input)
            {
                if (xSectionData.XSection.ControlSect)
                {
                    xSectionData.XSectionEntity.ColorNumber = 1;
                }
                else
                {
                    xSectionData.XSectionEntity.ColorNumber = 0;
                }
                EditEntity(xSectionData.XSectionEntity);
            }
        }

        public bool VisibleXSectionCtrl
        {
            set
            {
                if (LayerXSectionCtrl != null)
                {
                    LayerXSectionCtrl.Visible = value;
                    EditLayer(LayerXSectionCtrl);
                    InitXSectionColor(XSectionDataCtrl);
                }
            }
        }

        /// <summary>
        /// Same as VisibleXSectionAll, but every line gets color number 0, so control sections are
        /// no longer set apart.
        /// </summary>
        public bool VisibleXSectionAllForPrint
        {
            set
            {
                if (LayerXSectionAll != null)
                {
                    LayerXSectionAll.Visible = value;
                    EditLayer(LayerXSectionAll);
                    this.InitXSectionColorBlack(XSectionDataAll);
                }
            }
        }


        private void InitXSectionColorBlack(List<XSectionData> input)
        {
            foreach (XSectionData xSectionData in input)
            {
                xSectionData.XSectionEntity.ColorNumber = 0;
                EditEntity(xSectionData.XSectionEntity);    
            }
        }

        /// <summary>
        /// Like the other visibility setters, does nothing when the layer has not been created, and
        /// pushes the change through EditLayer.
        /// </summary>
        internal bool VisibleComposedPntsPointAll
        {
            set
            {
                if (LayerComposedPntsPointAll != null)
                {
                    LayerComposedPntsPointAll.Visible = value;
                    EditLayer(LayerComposedPntsPointAll);
                }
            }
        }

        internal bool VisibleComposedPntsIconAll
        {
            set
            {
                if (LayerComposedPntsIconAll != null)
                {
                    LayerComposedPntsIconAll.Visible = value;
                    EditLayer(LayerComposedPntsIconAll);
                }
            }
        }

        internal bool VisibleComposedPntsPointCtrl
        {
            set
            {
                if (LayerComposedPntsPointCtrl != null)
                {
                    LayerComposedPntsPointCtrl.Visible = value;
                    EditLayer(LayerComposedPntsPointCtrl);
                }
            }
        }

        public bool VisibleComposedPntsIconCtrl
        {
            set
            {
                if (LayerComposedPntsIconCtrl != null)
                {
                    LayerComposedPntsIconCtrl.Visible = value;
                    EditLayer(LayerComposedPntsIconCtrl);
                }
            }
        }

        internal bool VisibleCoordinateEM
        {
            set
            {
                if (LayerCoordinateEM != null)
                {
                    LayerCoordinateEM.Visible = value;
                    EditLayer(LayerCoordinateEM);
                }
            }
        }

        public bool VisibleCoordinateMid
        {
            set
            {
                if (LayerCoordinateMid != null)
                {
                    LayerCoordinateMid.Visible = value;
                    EditLayer(LayerCoordinateMid);
                }
            }
        }

        public bool VisibleCoordinateIP
        {
            set
            {
                if (LayerCoordinateIP != null)
                {
                    LayerCoordinateIP.Visible = value;
                    EditLayer(LayerCoordinateIP);
                }
            }
        }
#endregion
        #region API Functions

        #region for Road

        /// <summary>
        /// Full rebuild for the selected road: returns without drawing if the instance is null or
        /// no road name is stored. The order matters: the control list is copied from the
        /// all-sections list, so SetupXSectionAll must run before SetXSectionCtrl, and the control
        /// lines must exist before SetupXSectionCtrl pairs them with their data.
        /// </summary>
        public void SetupRoadData(DataCenter instance)
        {
            if (!Check(instance, true)) return;

            if (m_RecordControl == null)
            {
                m_RecordControl = new RecordControl(instance);
            }

            this.DeletaLayer_Road();
            this.CreateLayer_Road();

            this.SetupCenterLine(DataCenter.Horizontal.HorizontalID, LayerCenterLine);

            this.SetupXSectionAll();


            this.SetXSectionCtrl();

            this.SetupXSectionCtrl();

            this.SetComposedPntsAll();

            this.SetComposedPntsCtrl();

            this.SetIntermediatePnt(this.DataCenter, LayerCoordinateMid);
            this.SetInterSectionPnt(this.DataCenter, LayerCoordinateIP);
            AdjustPointSize();
        }

        /// <summary>
        /// Stores the instance as DataCenter when it is non-null; with roadChack set, also requires
        /// a selected road name. Returns false when either check fails.
        /// </summary>
        private bool Check(DataCenter instance, bool roadChack)
        {
            if (!this.CheckInstance(instance))
            {
                return false;
            }
            if (roadChack && 
                !CheckSelectRoad())
            {

                return false;
            }
            if (DataCenter == null)
            {
                DataCenter = instance;
            }
            return true;
        }

        private bool CheckInstance(DataCenter instance)
        {
            if (instance == null)
            {
                return false;
            }
            this.DataCenter = instance;
            return true;
        }

        /// <summary>
        /// A road counts as selected when RoadInfoPrmIO returns a non-empty name.
        /// </summary>
        private static bool CheckSelectRoad()
        {
            if (RoadInfoPrmIO.GetRoadName().Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sorts the elements by cumulative distance and stops at the first one that starts more
        /// than 10000 past the horizontal's start. Because the list is sorted, every later element
        /// is skipped too. For example, with a horizontal starting at 500, an element at 9800 is
        /// drawn and one at 10600 ends the loop. The element points are drawn afterwards and
        /// collected in PointEntities.
        /// </summary>
        private void SetupCenterLine(int horizontalID, CadLayer layer)
        {
            List<DbGmElement> elementList =
                DbGmElement.GetGmElementListFromDB(this.DataCenter.DBConnection, horizontalID);

            // element List sort
            elementList.Sort(DbGmElement.CompareByCumulativeDist);

            for (int i = 0; i < elementList.Count; i++)
            {
                if (elementList[i].CumulativeDist > DataCenter.Horizontal.CumulativeDist + (Distance)10000d)
                {
                    break;
                }
                this.DrawElementLine(elementList[i], layer);
            }

            List<DbElementPnt> listElementPnt =
                DbElementPnt.GetElementPntListFromDB(this.DataCenter.DBConnection, horizontalID);

            for (int i = 0; i < listElementPnt.Count; i++)
            {
                CadPointEntity pointEntity = this.DrawPoint(listElementPnt[i], layer);
                if (pointEntity != null)
                {
                    PointEntities.Add(pointEntity);
                }
            }
        }

        /// <summary>
        /// Builds a temporary list of sections without build forms and walks it, so the callback
        /// can append the drawn sections to m_XSectionDataAll, emptied above, while a different
        /// list is being walked. An empty or null query leaves m_XSectionDataAll empty.
        /// </summary>
        public void SetupXSectionAll()
        {
            m_XSectionDataAll.Clear();

            List<XSection> listXSections = XSectionControlEx.GetXSectionListWithoutCoordinate(
                this.DataCenter, DataCenter.XSectType);

            if (listXSections == null || listXSections.Count == 0)
            {
                return;
            }

            List<XSectionData> xSectionAll = new List<XSectionData>();
            foreach (XSection xSec in listXSections)
            {
                XSectionData xSectionData = new XSectionData(xSec, null);
                xSectionAll.Add(xSectionData);
            }

            this.m_DrawType = DrawType.XSectionAll;
            this.CallBackMain(xSectionAll,null, CallBack_AddEntityXSection);
        }

        /// <summary>
        /// Copies the control sections, with the build forms cached during the all-sections pass,
        /// into new entries without line entities; SetupXSectionCtrl attaches those afterwards.
        /// </summary>
        private void SetXSectionCtrl()
        {
            m_XSectionDataCtrl.Clear();
            m_XSectionEntityCtrl.Clear();

            foreach(XSectionData xSectionData in m_XSectionDataAll)
            {
                if (xSectionData.XSection.ControlSect)
                {
                    XSectionData xSectionDataN = new XSectionData(
                      xSectionData.XSection, xSectionData.BuildForm);
                    m_XSectionDataCtrl.Add(xSectionDataN);
                }
            }
        }

        /// <summary>
        /// Pairs entries with lines by index, so it depends on the pass above adding exactly one
        /// line per control entry, in list order.
        /// </summary>
        private void SetupXSectionCtrl()
        {
            if (m_XSectionDataCtrl == null || m_XSectionDataCtrl.Count == 0)
            {
                return;
            }

            m_DrawType = DrawType.XSectionCtrl;
            CallBackMain(m_XSectionDataCtrl, null, CallBack_AddEntityXSection);

            for (int i = 0; i < XSectionDataCtrl.Count; i++)
            {
                XSectionDataCtrl[i].XSectionEntity = m_XSectionEntityCtrl[i];
            }
        }

        /// <summary>
        /// Draws every composed point of every section in range, labelled with its code, on the
        /// all-points layer.
        /// </summary>
        private void SetComposedPntsAll()
        {
            if (m_XSectionDataAll == null || m_XSectionDataAll.Count == 0)
            {
                return;
            }

            m_DrawType = DrawType.ComposedPntsAll;
            CallBackMain(m_XSectionDataAll, null, CallBack_AddEntityXSection);

        }

        /// <summary>
        /// Draws the composed points of the control sections, without labels, on the control-points
        /// layer.
        /// </summary>
        private void SetComposedPntsCtrl()
        {
            if (m_XSectionDataCtrl == null || m_XSectionDataCtrl.Count == 0)
            {
                return;
            }

            m_DrawType = DrawType.ComposedPntsCtrl;
            CallBackMain(m_XSectionDataCtrl, null, CallBack_AddEntityXSection);

        }

        /// <summary>
        /// Each drawn point is also added to PointEntities, the same collection SetupCenterLine
        /// fills; a null result is skipped.
        /// </summary>
        private void SetInterSectionPnt(DataCenter instance, CadLayer layer)
        {
            foreach (DbPI pI in instance.CoordinateControlList.ListIP)
            {
                CadPointEntity cadPointEntity = DrawCoordinate(pI, layer);
                if (cadPointEntity != null)
                {
                    this.PointEntities.Add(cadPointEntity);
                }
            }
        }

        private void SetIntermediatePnt(DataCenter instance, CadLayer layer)
        {
            foreach (DbIntermediatePnt listMid in instance.CoordinateControlList.ListMid)
            {
                CadPointEntity cadPointEntity = DrawCoordinate(listMid, layer);
                if (cadPointEntity != null)
                {
                    this.PointEntities.Add(cadPointEntity);
                }
            }
        }

        /// <summary>
        /// Walks the sections whose rounded cumulative distance lies within the current horizontal,
        /// both ends included, and calls the callback on each. Example: a horizontal at 100 with
        /// length 250 gives the range 100 to 350, so a section at 360 is skipped. One
        /// XSectionCallBackData is reused and refilled per section, and a callback returning true
        /// ends the walk early.
        /// </summary>
        private void
            CallBackMain(
              List<XSectionData> xSections,
              CadControl.SelectEntityEventArgs e,
              DrawXSectionMainDelegate callBack)
        {
            Distance cumuDistStart = RoundCalc.Round(DataCenter.Horizontal.CumulativeDist);
            Distance cumuDistEnd =
              RoundCalc.Round(DataCenter.Horizontal.CumulativeDist + DataCenter.Horizontal.Length);
            XSectionCallBackData callBackParam = new XSectionCallBackData();

            for (int i = 0; i < xSections.Count; i++)
            {
                Distance dist = RoundCalc.Round(xSections[i].XSection.DbXSection.CumulativeDist);

                if (cumuDistStart <= dist && dist <= cumuDistEnd && callBack != null)
                {
                    // The build form is filled in before Set, so the callback sees the form cached
                    // on the entry, or the section's own form on first use.
                    SetBuildForm(xSections[i], callBackParam);
                    callBackParam.Set(xSections[i].XSection, e);

                    if (callBack(callBackParam))
                    {
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// On first use, caches the section's own build form on the entry; afterwards the cached
        /// form is passed on, so later passes use the same forms as the first.
        /// </summary>
        private void SetBuildForm(
                    XSectionData xSectionData, 
                    XSectionCallBackData input)
        {
            if (xSectionData.BuildForm == null)
            {
                xSectionData.BuildForm = xSectionData.XSection.BuildForm;
                input.BuildForm = xSectionData.XSection.BuildForm;
            }
            else
            {
                input.BuildForm = xSectionData.BuildForm;
            }

        }

        /// <summary>
        /// Draw callback for every draw pass; m_DrawType picks what gets drawn. It returns false in
        /// every case, so CallBackMain visits all sections in range.
        /// </summary>
        private bool CallBack_AddEntityXSection(XSectionCallBackData input)
        {
            if (IsUseTheBuildForm(input))
            {
                switch (m_DrawType)
                {
                    case DrawType.XSectionAll:
                        // Selection data is prepared before drawing so the section carries its
                        // composed points and coordinates when the line and name are placed.
                        SetSelectedXSectionData(input, input.XSection);
                        AddToCadCtrl_XSection(input);
                        AddToCadCtrl_XSectionName(input.XSection);
                        break;
                    case DrawType.XSectionCtrl:
                        AddToCadCtrl_XSection(input);
                        AddToCadCtrl_XSectionName(input.XSection);
                        break;
                    case DrawType.ComposedPntsAll:
                        AddToCadCtrl_ControlPoint(input.XSection);
                        break;
                    case DrawType.ComposedPntsCtrl:
                        AddToCadCtrl_ControlPoint(input.XSection);
                        break;
                    case DrawType.ComposedPntsIcon:
                        this.AddToCadCtrl_ControlPntIcon(input.XSection);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws a line between the composed points with the smallest and largest CLLength. For
        /// CLLength values -5, 0 and 5, it runs from the -5 point to the 5 point. On ties the later
        /// point wins, because the equality test also holds when both values are equal. A section
        /// with no composed points draws nothing.
        /// </summary>
        private void AddToCadCtrl_XSection(XSectionCallBackData input)
        {
            if (input.XSection.ComposedPoints.Count > 0)
            {
                ComposedPoint minComposePoint, maxComposePoint;
                minComposePoint = maxComposePoint = input.XSection.ComposedPoints[0];

                foreach (ComposedPoint composePoint in input.XSection.ComposedPoints)
                {
                    if ((Distance)Math.Min(composePoint.CLLength, minComposePoint.CLLength) == composePoint.CLLength)
                    {
                        minComposePoint = composePoint;
                    }
                    if ((Distance)Math.Max(composePoint.CLLength, maxComposePoint.CLLength) == composePoint.CLLength)
                    {
                        maxComposePoint = composePoint;
                    }
                }

                CadLineEntity xSec = new CadLineEntity(
                    minComposePoint.Coordinate,
                    maxComposePoint.Coordinate);

                // Control sections get color number 1 here, the same scheme that InitXSectionColor
                // restores later.
                if (input.XSection.ControlSect)
                {
                    xSec.ColorNumber = 1;
                }

                // The BuildFormID in DataHandle is the key that selection and
                // SetSelectedXSectionColor use to find a section's line.
                if (m_DrawType == DrawType.XSectionAll)
                {
                    xSec.Layer = LayerXSectionAll.Name;
                    xSec.DataHandle = input.XSection.BuildFormID;
                    AddEntity(xSec);
                    XSectionData xSectionData = new XSectionData(input.XSection, input.BuildForm);
                    xSectionData.XSectionEntity = xSec;
                    m_XSectionDataAll.Add(xSectionData);
                }
                else
                {
                    // In the control pass the line is not wrapped in a new entry; it is queued in
                    // m_XSectionEntityCtrl for SetupXSectionCtrl to attach.
                    xSec.Layer = LayerXSectionCtrl.Name;
                    xSec.DataHandle = input.XSection.BuildFormID;
                    AddEntity(xSec);

                    m_XSectionEntityCtrl.Add(xSec);
                }

            }
        }

        /// <summary>
        /// The section name is placed at its first composed point. A section with no composed
        /// points gets no name.
        /// </summary>
        private void AddToCadCtrl_XSectionName(XSection xSec)
        {
            if (xSec.ComposedPoints.Count == 0)
            {
                return;
            }
            CadPointEntity pointEntity = new CadPointEntity(
                xSec.ComposedPoints[0].Coordinate, xSec.Name);

            // Any draw type other than XSectionAll places the name on the control layer.
            if (m_DrawType == DrawType.XSectionAll)
            {
                pointEntity.Layer = LayerXSectionAll.Name;
            }
            else
            {
                pointEntity.Layer = LayerXSectionCtrl.Name;
            }
            // The label sits 5 right and 18 up from the point, and DataHandle 0 marks it as a name
            // and not a composed point.
            pointEntity.Symbol = new PointSymbol();
            pointEntity.DataHandle = 0;
            pointEntity.NameOffset = new Point(5, -18);
            AddEntity(pointEntity);
        }

        /// <summary>
        /// DataHandle holds the point's position in the section's composed point list. Control
        /// points carry no label, while the all-points layer shows each point's code.
        /// </summary>
        private void AddToCadCtrl_ControlPoint(XSection xSec)
        {
            for (int i = 0; i < xSec.ComposedPoints.Count; i++)
            {
                CadPointEntity pointEntity = null;

                if (m_DrawType == DrawType.ComposedPntsCtrl)
                {
                    pointEntity = new CadPointEntity(
                           xSec.ComposedPoints[i].Coordinate, string.Empty);
                    pointEntity.Layer = LayerComposedPntsPointCtrl.Name;

                }
                else
                {
                    pointEntity = new CadPointEntity(
                      xSec.ComposedPoints[i].Coordinate, xSec.ComposedPoints[i].Code);
                    pointEntity.Layer = LayerComposedPntsPointAll.Name;
                }

                pointEntity.DataHandle = i;
                AddEntity(pointEntity);


            }
        }

        /// <summary>
        /// Control points get an icon chosen by whether they have been measured, with DataHandle
        /// set to the composed point ID. Other points become unlabelled points with DataHandle set
        /// to their index. If no icon is loaded, that control point is not drawn.
        /// </summary>
        private void AddToCadCtrl_ControlPntIcon(XSection xSec)
        {
            Icon icon = null;
            for (int i = 0; i < xSec.ComposedPoints.Count; i++)
            {
                if (xSec.ComposedPoints[i].Control)
                {
                    if (xSec.ComposedPoints[i].MeasuredFormCtrl)
                    {
                        icon = AppResources.LoadIcon(IconType.FormCtrlInMeasure);
                    }
                    else
                    {
                        icon = AppResources.LoadIcon(IconType.FormCtrlNotMeasure);
                    }
                    if (icon != null)
                    {
                        CadIconEntity cadIconEntity = new CadIconEntity(icon);
                        cadIconEntity.Location = xSec.ComposedPoints[i].Coordinate;
                        cadIconEntity.DataHandle = xSec.ComposedPoints[i].ComposedPntID;
                        cadIconEntity.Layer = LayerComposedPntsIconCtrl.Name;
                        AddEntity(cadIconEntity);
                    }
                }
                else
                {
                    CadPointEntity point = new CadPointEntity(
                      xSec.ComposedPoints[i].Coordinate, string.Empty);
                    point.DataHandle = i;
                    point.Layer = LayerComposedPntsIconCtrl.Name;
                    AddEntity(point);
                }
            }
        }



        /// <summary>
        /// Passes the callback's section record and build form to XSectionControlEx, which fills
        /// xSec, without the measured check.
        /// </summary>
        private void SetSelectedXSectionData(XSectionCallBackData input, XSection xSec)
        {
            XSectionControlEx.SetSelectedXSectionData_WithoutMeasuredCheck(DataCenter, xSec,
                input.XSection.DbXSection, input.BuildForm);
        }

        /// <summary>
        /// Returns false only when the first build form's attributes have their low three bits
        /// clear and the section's attributes have those bits equal to 4. For example, form
        /// attributes 8 and section attributes 12 give 0 and 4, so the section is skipped. A null
        /// or empty build form list always passes.
        /// </summary>
        private bool IsUseTheBuildForm(XSectionCallBackData input)
        {
            int XSTypeMagic = 7;

            if ((input.BuildForm == null) || (input.BuildForm.Count == 0)) return true;

            if (((input.BuildForm[0].Attributes & XSTypeMagic) == 0) 
                && ((input.XSection.DbXSection.Attributes & XSTypeMagic) == 4))
                return false;

            return true;
        }

        /// <summary>
        /// Audible feedback played whenever a selection is reported to the user callback.
        /// </summary>
        private void Sound_Pic()
        {
            Sound se = new Sound(Sound.CommonSound.Pic);
            se.Play();
        }

#endregion

#region Draw


        /// <summary>
        /// Unlike SetupRoadData, does not need a selected road, and leaves the ten layers empty.
        /// The lists are cleared here too because DeletaLayer_Road clears them only when their
        /// layers existed.
        /// </summary>
        public void ClearRoadData(DataCenter instance)
        {
            if (!Check(instance, false)) return;

            if (m_RecordControl == null)
            {
                m_RecordControl = new RecordControl(instance);
            }

            this.DeletaLayer_Road();
            this.CreateLayer_Road();
            m_XSectionDataAll.Clear();
            m_XSectionDataCtrl.Clear();
        }


        /// <summary>
        /// Runs the base coordinate drawing, then also shows the intermediate and intersection
        /// point layers.
        /// </summary>
        public void DrawCoordinate(DataCenter instance)
        {
            base.DrawCoordinate(instance);
            this.VisibleCoordinateMid = true;
            this.VisibleCoordinateIP = true;
        }

        /// <summary>
        /// Takes the coordinate layers from the component's control without redrawing, then shows
        /// them.
        /// </summary>
        public void DrawCoordinate(DataCenter instance, RoadCadComponent roadCadComp)
        {
            this.SetInstanceCoordinate(instance, roadCadComp);
            this.VisibleCoorinateLayer = true;
            this.VisibleCoordinateMid = true;
            this.VisibleCoordinateIP = true;
        }

        /// <summary>
        /// Shows only the center line and all cross-sections, using layers and section data taken
        /// from this control's own component.
        /// </summary>
        public void DrawXSectionAll(DataCenter instance)
        {
            this.SetInstance(instance, this.roadCadComponent);
            this.DoInvisibleAllLayer();
            this.VisibleCenterLine = true;
            this.VisibleXSectionAll = true;
        }

        public void DrawXSectionAll(DataCenter instance, RoadCadComponent roadCadComp)
        {
            this.SetInstance(instance, roadCadComp);
            this.DoInvisibleAllLayer();
            this.VisibleCenterLine = true;
            this.VisibleXSectionAll = true;
        }

        /// <summary>
        /// The section lists are shared by reference with the component, so later changes through
        /// either side affect both. Layers are taken through CopyLayer from the component's control
        /// after Duplicate.
        /// </summary>
        private void SetInstance(DataCenter instance, RoadCadComponent input)
        {
            this.DataCenter = instance;

            this.Duplicate(input.RoadCadControl);
            this.m_XSectionDataAll = input.XSectionDataAll;
            this.m_XSectionDataCtrl = input.XSectionDataCtrl;

            this.LayerCenterLine = this.CopyLayer(input.RoadCadControl.LayerCenterLine);
            this.LayerXSectionAll = this.CopyLayer(input.RoadCadControl.LayerXSectionAll);
            this.LayerXSectionCtrl = this.CopyLayer(input.RoadCadControl.LayerXSectionCtrl);
            this.LayerComposedPntsPointAll =
              this.CopyLayer(input.RoadCadControl.LayerComposedPntsPointAll);
            this.LayerComposedPntsIconAll =
              this.CopyLayer(input.RoadCadControl.LayerComposedPntsIconAll);
            this.LayerComposedPntsPointCtrl =
              this.CopyLayer(input.RoadCadControl.LayerComposedPntsPointCtrl);
            this.LayerComposedPntsIconCtrl =
              this.CopyLayer(input.RoadCadControl.LayerComposedPntsIconCtrl);
            this.LayerCoordinateMid = this.CopyLayer(input.RoadCadControl.LayerCoordinateMid);
        }

        /// <summary>
        /// Hides all ten road layers; used before a Draw method shows just the layers it needs.
        /// </summary>
        private void DoInvisibleAllLayer()
        {
            this.VisibleCenterLine = false;
            this.VisibleXSectionAll = false;
            this.VisibleComposedPntsPointAll = false;
            this.VisibleComposedPntsIconAll = false;
            this.VisibleXSectionCtrl = false;
            this.VisibleComposedPntsPointCtrl = false;
            this.VisibleComposedPntsIconCtrl = false;
            this.VisibleCoordinateEM = false;
            this.VisibleCoordinateMid = false;
            this.VisibleCoordinateIP = false;
        }


        /// <summary>
        /// Draws a yellow line over the stored endpoints of each entry in the component's
        /// all-sections list, with a new CadDraw; every entry must have its line entity.
        /// </summary>
        public void DrawXSectionAllEx(DataCenter instance)
        {
            CadDraw cadDraw = new CadDraw(this);
            foreach (XSectionData xSectionData in roadCadComponent.XSectionDataAll)
            {
                CadDraw.CadDrawColor drawColor = CadDraw.CadDrawColor.Yellow;
                cadDraw.DrawLine(xSectionData.XSectionEntity.LocationStart, xSectionData.XSectionEntity.LocationEnd, drawColor);
            }
        }

        /// <summary>
        /// Shows the center line, all cross-sections and their composed points, and hides the rest.
        /// </summary>
        public void DrawComposedPntAll(DataCenter instance)
        {
            this.SetInstance(instance, this.roadCadComponent);
            this.DoInvisibleAllLayer();
            this.VisibleCenterLine = true;
            this.VisibleXSectionAll = true;
            this.VisibleComposedPntsPointAll = true;

        }

        /// <summary>
        /// After showing the control sections, rebuilds the control icons so they reflect the
        /// current measurement records.
        /// </summary>
        public void DrawXSectionCtrl(DataCenter instance)
        {
            this.SetInstance(instance, this.roadCadComponent);
            this.DoInvisibleAllLayer();
            this.VisibleCenterLine = true;
            this.VisibleXSectionCtrl = true;
            this.DrawFormContrlData();
        }

        /// <summary>
        /// Does nothing without control sections. The icon layer is rebuilt empty, every control
        /// section is marked from the recorded measure points, and then the ComposedPntsIcon pass
        /// draws one icon or point per composed point. The icon layer is shown at the end.
        /// </summary>
        private void DrawFormContrlData()
        {
            if (m_XSectionDataCtrl == null || m_XSectionDataCtrl.Count == 0)
            {
                return;
            }

            this.DeleteLayer_ComposedPntsIconCtrl();
            this.CreateLayer_ComposedPntsIconCtrl();

            if (m_RecordControl == null)
            {
                m_RecordControl = new RecordControl(this.DataCenter);
            }
            List<FormControlMeasurePoint> listMeasurePoint =
              m_RecordControl.GetRecordMeasurePointListEx();

            for (int i = 0; i < m_XSectionDataCtrl.Count; i++)
            {
                XSectionControlEx.SetSelectedXSectionMeasuredEx(m_XSectionDataCtrl[i].XSection, listMeasurePoint);
            }

            this.m_DrawType = DrawType.ComposedPntsIcon;
            CallBackMain(m_XSectionDataCtrl, null, CallBack_AddEntityXSection);
            this.VisibleComposedPntsIconCtrl = true;
        }

        /// <summary>
        /// Same as DrawXSectionCtrl, but also shows the control composed-point layer.
        /// </summary>
        public void DrawComposedPntCtrl(DataCenter instance)
        {
            this.SetInstance(instance, this.roadCadComponent);
            this.DoInvisibleAllLayer();
            this.VisibleCenterLine = true;
            this.VisibleXSectionCtrl = true;
            this.VisibleComposedPntsPointCtrl = true;
            this.DrawFormContrlData();
        }

        /// <summary>
        /// Any failure while reading or drawing sets the horizontal's length to 0, which narrows
        /// later CallBackMain ranges to sections at its start distance.
        /// </summary>
        public void DrawCenterLine(DataCenter instance)
        {
            try
            {
                this.DataCenter = instance;
                this.DeleteLayer_CenterLine();
                this.CreateLayer_CenterLine();
                this.SetupCenterLine(DataCenter.Horizontal.HorizontalID, LayerCenterLine);
                this.VisibleCenterLine = true;
            }
            catch
            {
                DataCenter.Horizontal.Length = 0;
            }
        }

        public void DrawIntermediatePnt(DataCenter instance, CadLayer layer)
        {
            this.SetIntermediatePnt(instance, layer);
        }

        /// <summary>
        /// Rebuilds the element layer and draws the element at index together with its neighbours;
        /// the ref coordinates come back as the start and end of the drawn span.
        /// </summary>
        public void DrawElement(DataCenter instance, int index, ref Coordinate coordStart, ref Coordinate coordEnd)
        {
            DataCenter = instance;

            DeleteLayer_Element();
            this.CreateLayer_Element();

            LayerElement.Visible = true;
            this.SetupElementData(instance, index, this.LayerElement, ref coordStart, ref coordEnd);
        }

        private CadLayer LayerElement
        {
            get { return this.m_ElementLayar; }
            set { this.m_ElementLayar = value; }
        }

        private void CreateLayer_Element()
        {
            if (LayerElement == null)
            {
                LayerElement = CreateCadLayer(Const_ElementLayerName, false);
                AddLayer(LayerElement);
            }
        }

        public void DeleteLayer_Element()
        {
            if (LayerElement != null)
            {
                DeleteLayer(LayerElement.Name);
                LayerElement = null;
            }
        }

        private bool VisibleElement
        {
            set
            {
                if (LayerElement != null)
                {
                    LayerElement.Visible = value;
                    EditLayer(LayerElement);
                }
            }
        }

        /// <summary>
        /// Drops elements whose length is under 0.0000001 in size, walking backwards so removals do
        /// not shift unvisited items. The window then runs from index-1 to index+1, clamped to the
        /// list. With 5 elements, index 0 draws 0 to 1 and index 4 draws 3 to 4. The index refers
        /// to the filtered list and must fall within it.
        /// </summary>
        private void SetupElementData(
            DataCenter dc, 
            int index, 
            CadLayer layer,
            ref Coordinate coordStart,
            ref Coordinate coordEnd)
        {
            List<DbGmElement> elementList =
                DbGmElement.GetGmElementListFromDB(
                DataCenter.DBConnection, DataCenter.Horizontal.HorizontalID);

            for (int i = elementList.Count - 1; i >= 0; i--)
            {
                if (Math.Abs(elementList[i].Length) < 0.0000001)
                {
                    elementList.RemoveAt(i);
                }
            }
            
            int indexMin = 0;
            int indexMax = 0;

            if (index == 0)
            {
                indexMin = index;
            }
            else
            {
                indexMin = index - 1;
            }

            if (index == (elementList.Count - 1))
            {
                indexMax = index;
            }
            else
            {
                indexMax = index + 1;
            }

            for (int i = indexMin; i <= indexMax; i++)
            {
                DbGmElement elem = elementList[i];

                bool isStartPointDraw = false;
                if (i == indexMin)
                {
                    isStartPointDraw = true;
                }

                int color = 0;
                int width = 1;

                // The chosen element gets color number 1 and width 4. Its start point is drawn as
                // well when it does not join the previous element's end point, so a gap still
                // shows both ends.
                if (i == index)
                {
                    color = 1;
                    width = 4;
                    if (elem.StartPntID != elementList[indexMin].EndPntID)
                    {
                        isStartPointDraw = true;
                    }
                }

                DbCoordinate start = new DbCoordinate();
                DbCoordinate end = new DbCoordinate();
                this.DrawElementLineAndCoordinate(elem, color, width,
                  isStartPointDraw, layer, ref start, ref end);

                // Both outputs start at the first element's start, so a window of one element
                // still returns both ends once the end is written below.
                if (i == indexMin)
                {
                    if (start != null)
                    {
                        coordStart = coordEnd = start.CoordValue;
                    }
                }
                if (i == indexMax)
                {
                    if (end != null)
                    {
                        coordEnd = end.CoordValue;
                    }
                }
            }
        }

#endregion
        #region pick up

        /// <summary>
        /// Reports a tapped control cross-section to callBack, raised with the new XSection as
        /// sender.
        /// </summary>
        public void SelectedXSectionCtrl(
          CadControl.SelectEntityEventArgs e, EventHandler callBack)
        {
            SelectedFunc(DrawType.XSectionCtrl, e, callBack);
        }

        public void SelectedXSectionAll(
          CadControl.SelectEntityEventArgs e, EventHandler callBack)
        {
            SelectedFunc(DrawType.XSectionAll, e, callBack);
        }

        /// <summary>
        /// User callback for the current selection; it is cleared after it fires once. SelectedFunc
        /// does not clear it, so a context menu shown during selection can still report to it
        /// later.
        /// </summary>
        event EventHandler m_CallBack_SelectedXSection;

        /// <summary>
        /// Clears the selection state, sets the mode and callback, collects the hit entities and
        /// runs the walk, then clears the state again. The mode must be set before
        /// CheckSelectedEntity, which switches on the field and not on its parameter.
        /// </summary>
        private void SelectedFunc(
          DrawType type, CadControl.SelectEntityEventArgs e, EventHandler callBackUser)
        {
            this.ReleaseSelection();

            m_SelectedXSectionEntity.Clear();
            m_PointEntity = null;

            m_DrawType = type;
            m_CallBack_SelectedXSection = callBackUser;
            this.CheckSelectedEntity(type, e);
            bool flg = this.LoadSelectedEntityCallBackMain(e, CallBack_SelectedEntity);

            m_SelectedXSectionEntity.Clear();
            m_PointEntity = null;
        }

        /// <summary>
        /// Keeps every hit line on the cross-section layer of the current mode, and the last hit
        /// point on its composed-point layer. ComposedPntsIcon sets no layer names, so in that mode
        /// nothing is kept.
        /// </summary>
        private void CheckSelectedEntity(DrawType type, CadControl.SelectEntityEventArgs e)
        {
            string layer_1 = string.Empty;
            string layer_2 = string.Empty;

            switch (m_DrawType)
            {
                case DrawType.XSectionAll:
                case DrawType.ComposedPntsAll:
                    layer_1 = Const_XSectionAllLayerName;
                    layer_2 = Const_ComposedPntsPointAllLayerName;
                    break;
                case DrawType.XSectionCtrl:
                case DrawType.ComposedPntsCtrl:
                    layer_1 = Const_XSectionCtrlLayerName;
                    layer_2 = Const_ComposedPntsPointCtrlLayerName;
                    break;
            }

            foreach (CadEntity entity in e.EntityList)
            {
                if (entity.Type == CadEntity.EntityType.CadLine && entity.Layer == layer_1)
                {
                    CadLineEntity entityN = (CadLineEntity)entity;
                    m_SelectedXSectionEntity.Add(entityN);
                }
                else if (entity.Type == CadEntity.EntityType.CadPoint && entity.Layer == layer_2)
                {
                    m_PointEntity = (CadPointEntity)entity;
                }
            }
        }

        /// <summary>
        /// Returns true and does nothing when no line was hit. It returns false when the mode's
        /// section list is empty, and otherwise walks that list with the selection callback.
        /// </summary>
        private bool LoadSelectedEntityCallBackMain(
          CadControl.SelectEntityEventArgs e, DrawXSectionMainDelegate callBack)
        {
            if (m_SelectedXSectionEntity.Count > 0)
            {
                List<XSectionData> xSectionData = null;

                switch (m_DrawType)
                {
                    case DrawType.XSectionAll:
                    case DrawType.ComposedPntsAll:
                        xSectionData = m_XSectionDataAll;
                        break;
                    case DrawType.XSectionCtrl:
                    case DrawType.ComposedPntsCtrl:
                        xSectionData = m_XSectionDataCtrl;
                        break;
                }

                if (xSectionData == null || xSectionData.Count == 0)
                {
                    return false;
                }
                this.CallBackMain(xSectionData, e, callBack);
            }
            return true;
        }

        /// <summary>
        /// Accepts only sections whose build form ID matches a hit line and whose forms pass
        /// IsUseTheBuildForm. Returning true stops the walk once a selection has been reported or a
        /// menu has been shown.
        /// </summary>
        private bool CallBack_SelectedEntity(XSectionCallBackData input)
        {
            if (!this.CheckSelectedBuildFormID(input))
            {
                return false;
            }

            if (IsUseTheBuildForm(input) == false)
            {
                return false;
            }

            switch (m_DrawType)
            {
                case DrawType.XSectionCtrl:
                case DrawType.XSectionAll:
                    if (this.SelectedEntity_XSectionModule(input))
                    {
                        return true;
                    }
                    break;
                case DrawType.ComposedPntsCtrl:
                case DrawType.ComposedPntsAll:
                case DrawType.ComposedPntsIcon:
                    for (int i = 0; i < this.m_SelectedXSectionEntity.Count; i++)
                    {
                        if (this.SelectEntity_XSectionComposedPnt(
                            this.m_SelectedXSectionEntity[i].DataHandle, input))
                        {
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Matches against DataHandle, which AddToCadCtrl_XSection set to the section's
        /// BuildFormID.
        /// </summary>
        private bool CheckSelectedBuildFormID(XSectionCallBackData input)
        {
            foreach (CadLineEntity entity in m_SelectedXSectionEntity)
            {
                if (entity.DataHandle == input.XSection.BuildFormID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// On a match, plays the sound and reports the selection; a true result ends the
        /// CallBackMain walk.
        /// </summary>
        private bool SelectEntity_XSectionComposedPnt(int dataHandle, XSectionCallBackData input)
        {
            if (dataHandle == input.XSection.BuildFormID)
            {
                this.Sound_Pic();
                this.SelectEntity_XSectionComposedPntMain(input);
                return true;
            }
            return false;
        }

        /// <summary>
        /// In a cross-section mode, raises the callback with a new XSection filled from the
        /// database. In a composed-point mode it needs a hit point, and sends a RoadComposedPntData
        /// built from that point's DataHandle. Each branch clears the callback after raising it,
        /// but with no hit point the callback is kept.
        /// </summary>
        private void SelectEntity_XSectionComposedPntMain(XSectionCallBackData input)
        {
            if (this.m_CallBack_SelectedXSection != null)
            {
                if (m_DrawType == DrawType.XSectionCtrl || m_DrawType == DrawType.XSectionAll)
                {
                    XSection event_args = new XSection();
                    SetSelectedXSectionData(input, event_args);
                    m_CallBack_SelectedXSection(event_args, EventArgs.Empty);
                    m_CallBack_SelectedXSection = null;
                }
                else
                {
                    if (m_PointEntity != null)
                    {
                        int composedPntID = m_PointEntity.DataHandle;
                        XSection event_args = new XSection();
                        SetSelectedXSectionData(input, event_args);

                        RoadComposedPntData composedPnt =
                          new RoadComposedPntData(event_args, composedPntID);

                        m_CallBack_SelectedXSection(composedPnt, EventArgs.Empty);
                        m_CallBack_SelectedXSection = null;
                    }
                }
            }
        }

        /// <summary>
        /// Several overlapping lines go to the context-menu path, and one line is reported
        /// directly; with no hit lines, nothing happens.
        /// </summary>
        private bool SelectedEntity_XSectionModule(XSectionCallBackData input)
        {
            if (this.m_SelectedXSectionEntity.Count > 1)
            {
                return SelectedEntity_XSections(input);
            }
            else if (this.m_SelectedXSectionEntity.Count == 1)
            {
                if (SelectEntity_XSectionComposedPnt(this.m_SelectedXSectionEntity[0].DataHandle, input))
                {
                    return true;
                }
            }
            return false;
        }
#region context Menu on selected xsection

        /// <summary>
        /// Finds the entry for the clicked item by reference, loads that section with the chosen
        /// build form from the database, and reports it once.
        /// </summary>
        private void contextMenu_item_Click(object sender, EventArgs e)
        {
            MenuItem item = (MenuItem)sender;

            foreach (XSectionsContextMenuData data in m_ContextMenuData)
            {
                if (data.MenuItem == item)
                {
                    XSection xSec = new XSection();

                    XSectionControlEx.SetSelectedXSectionData(this.DataCenter, xSec,
                      data.XSection.DbXSection.XSectionID, data.BuildFormID);
                    Sound_Pic();

                    if (m_CallBack_SelectedXSection != null)
                    {
                        m_CallBack_SelectedXSection(xSec, EventArgs.Empty);
                        m_CallBack_SelectedXSection = null;
                    }
                    break;
                }
            }
        }

#endregion

        /// <summary>
        /// Reports a tapped control composed point together with its section.
        /// </summary>
        public void SelectedComposedPntCtrl(
          CadControl.SelectEntityEventArgs e, EventHandler callBack)
        {
            SelectedFunc(DrawType.ComposedPntsCtrl, e, callBack);
        }

        public void SelectedComposedPntAll(
          CadControl.SelectEntityEventArgs e, EventHandler callBack)
        {
            SelectedFunc(DrawType.ComposedPntsAll, e, callBack);
        }

        /// <summary>
        /// Scans hits on the control composed-point layer and skips unnamed points. A non-negative
        /// DataHandle, when xSec is given, is looked up as a composed point ID. A negative handle
        /// -k picks item k-1 of the recorded point list, so -3 selects index 2. The first match
        /// found is returned, or null.
        /// </summary>
        public FormControlMeasurePoint SelectedFormControlData(
          CadControl.SelectEntityEventArgs e, XSection xSec)
        {
            CadPointEntity pointEntity =
              new CadPointEntity(new Coordinate(), string.Empty);

            FormControlMeasurePoint formControlMeasurePoint = null;

            foreach (CadEntity entity in e.EntityList)
            {
                if (entity.Type == CadEntity.EntityType.CadPoint &&
                  entity.Layer == Const_ComposedPntsPointCtrlLayerName)
                {
                    pointEntity = (CadPointEntity)entity;
                    if (pointEntity.Name == string.Empty)
                    {
                        continue;
                    }
                    if (0 <= pointEntity.DataHandle && xSec != null)
                    {
                        formControlMeasurePoint =
                        m_RecordControl.FindMeasurePointByComposedPointID(
                          pointEntity.DataHandle,
                          FormControlMeasurePoint.MeasureSectionType.ComposedPoint);
                        if (formControlMeasurePoint != null)
                        {
                            Sound_Pic();
                            break;
                        }
                        else
                        {
                            pointEntity = null;
                        }
                    }
                    else if (pointEntity.DataHandle < 0)
                    {
                        List<FormControlMeasurePoint> listMeasurePoint =
                          m_RecordControl.GetRecordMeasurePointList(
                          FormControlMeasurePoint.MeasureSectionType.Poins);

                        int index = Math.Abs(pointEntity.DataHandle) - 1;

                        if (listMeasurePoint != null && listMeasurePoint.Count > index)
                        {
                            formControlMeasurePoint = listMeasurePoint[index];

                        }
                        if (formControlMeasurePoint != null)
                        {
                            Sound_Pic();
                            break;
                        }
                        else
                        {
                            pointEntity = null;
                        }

                    }
                }
            }
            return formControlMeasurePoint;
        }

        /// <summary>
        /// Sections without build forms, or with BuildFormID 0, are left unchanged. Otherwise the
        /// first line with that build form ID in each of the two lists is recolored.
        /// </summary>
        public void SetSelectedXSectionColor(XSection xSection, int color)
        {
            if (xSection.BuildForm.Count == 0)
            {
                return;
            }
            if (xSection.BuildFormID == 0)
            {
                return;
            }

            SetSelectedXSectionColor(XSectionDataAll, xSection, color);
            SetSelectedXSectionColor(XSectionDataCtrl, xSection, color);
        }

        /// <summary>
        /// Stops at the first matching entry; every entry scanned must have its line entity.
        /// </summary>
        private void SetSelectedXSectionColor(List<XSectionData> input, XSection xSection, int color)
        {
            foreach (XSectionData xSectionData in input)
            {
                if (xSectionData.XSectionEntity.DataHandle == xSection.BuildFormID)
                {
                    xSectionData.XSectionEntity.ColorNumber = color;
                    EditEntity(xSectionData.XSectionEntity);
                    break;
                }
            }
        }

        /// <summary>
        /// Needs a saved section (ID not 0) with at least two composed points, and zooms to the
        /// span between the first and last of them.
        /// </summary>
        public void SetSelectedZoomWindow(XSection xSection)
        {
            if (xSection.DbXSection.XSectionID == 0)
            {
                return;
            }
            if (xSection.ComposedPoints == null || xSection.ComposedPoints.Count < 2)
            {
                return;
            }

            Coordinate[] coords = new Coordinate[2];
            coords[0] = xSection.ComposedPoints[0].Coordinate;
            coords[1] = xSection.ComposedPoints[xSection.ComposedPoints.Count - 1].Coordinate;

            CadDraw cadDraw = new CadDraw(this);
            cadDraw.ZoomWindow(coords);
        }

#endregion

        public enum LayerType
        {
            CoordinateCC,
            CoordinateSS,
            CoordinateUDF,
            CoordinateBM,
            CoordinateCP,
            CoordinateEM,
            CoordinateMid,
            CoordinateIP,
        }

        /// <summary>
        /// Maps a layer name to its LayerType by exact string match; any name not listed falls back
        /// to CoordinateUDF.
        /// </summary>
        public static LayerType GetLayerTypeFromString(string input)
        {
            if (input == Const_CoordinateCCLayerName)
            {
                return LayerType.CoordinateCC;
            }
            if (input == Const_CoordinateSSLayerName)
            {
                return LayerType.CoordinateSS;
            }
            if (input == Const_CoordinateUDFLayerName)
            {
                return LayerType.CoordinateUDF;
            }
            if (input == Const_CoordinateBMLayerName)
            {
                return LayerType.CoordinateBM;
            }
            if (input == Const_CoordinateCPLayerName)
            {
                return LayerType.CoordinateCP;
            }
            if (input == Const_CoordinateEMLayerName)
            {
                return LayerType.CoordinateEM;
            }
            if (input == Const_CenterLineLayerName)
            {
                return LayerType.CoordinateEM;
            }
            if (input == Const_CoordinateMidLayerName)
            {
                return LayerType.CoordinateMid;
            }
            if (input == Const_CoordinateIPLayerName)
            {
                return LayerType.CoordinateIP;
            }
            return LayerType.CoordinateUDF;
        }

        private void SetComposedPoint(XSection xSec, DbBuildForm buildform)
        {
            List<DbComposedPnt> listComposedPnt = DbComposedPnt.GetComposedPntListFromDB(
              DataCenter.DBConnection, buildform.BuildFormID);

            List<DbFormCtrlTarget> listTarget =
              DbFormCtrlTarget.GetFormCtrlTargetListFromDB(DataCenter.DBConnection, buildform.BuildFormID);

            for (int i = 0; i < listComposedPnt.Count; i++)
            {
                ComposedPoint composedPoint = new ComposedPoint(listComposedPnt[i]);
                if (m_RecordControl.CheckMeasurePointControlByComposedPoint(composedPoint))
                {
                    composedPoint.MeasuredFormCtrl = true;
                }
                else
                {
                    composedPoint.MeasuredFormCtrl = false;
                }
            }
        }

        /// <summary>
        /// Draws the instrument only when station setup is done and both N and E are present. It
        /// rebuilds the instrument layer and places a named point and an aiming icon at the
        /// instrument coordinate. In every other case the layer is only hidden, so a station drawn
        /// earlier keeps its entities.
        /// </summary>
        public void DrawStation(DataCenter instance)
        {
            if (!this.Check(instance, false)) return;

            if (this.DataCenter.CurrentStation.SetupDone == true)
            {
                if (this.DataCenter.CurrentStation.InstrumentCoordinate.N.HasValue)
                {
                    if (this.DataCenter.CurrentStation.InstrumentCoordinate.E.HasValue)
                    {
                        this.m_CadDraw.DeleteLayer(Const_InstrumentLayerName);
                        this.m_CadDraw.CreateLayer(Const_InstrumentLayerName);

                        this.m_CadPointEntity = this.m_CadDraw.DrawPoint(
                            this.DataCenter.CurrentStation.InstrumentName,
                            this.DataCenter.CurrentStation.InstrumentCoordinate);

                        this.m_CadIconEntity = this.m_CadDraw.DrawIcon(
                            IconType.AimingPoint, this.DataCenter.CurrentStation.InstrumentCoordinate);

                        this.m_CadDraw.VisibleLayer(Const_InstrumentLayerName, true);
                    }
                    else
                    {
                        this.UnDrawStation();
                    }
                }
                else
                {
                    this.UnDrawStation();
                }
            }
            else
            {
                this.UnDrawStation();
            }
        }

        public void UnDrawCenterLine()
        {
            this.VisibleCenterLine = false;
        }

        public void UnDrawStation()
        {
            this.m_CadDraw.VisibleLayer(Const_InstrumentLayerName, false);
        }

#region menu check set

        /// <summary>
        /// The stored registry value overrides the passed default, and the resulting state is
        /// applied to the layer right away. The item's position is recorded so the Enabled methods
        /// and OnPaint can find it.
        /// </summary>
        public void AddUserMenuItems_CenterLine(bool cHecked)
        {
            MenuItem menuItem = new MenuItem();

            cHecked = GetRegistry(DisplayItem.CenterLine, cHecked);

            menuItem.Checked = cHecked;
            menuItem.Text = Resources.menuItem_CenterLine;
            menuItem.Click += new EventHandler(menuItem_CenterLine_Click);

            m_IndexCenterLine = this.UserMenuItems.Count;
            this.UserMenuItems.Add(menuItem);
            VisibleCenterLine = cHecked;
        }

        public void AddUserMenuItems_XSection(bool cHecked)
        {
            MenuItem menuItem = new MenuItem();

            cHecked = GetRegistry(DisplayItem.XSection, cHecked);

            menuItem.Checked = cHecked;
            menuItem.Text = Resources.MenuItem_XSection;
            menuItem.Click += new EventHandler(menuItem_XSection_Click);

            m_IndexXSection = this.UserMenuItems.Count;
            this.UserMenuItems.Add(menuItem);
            VisibleXSectionAll = cHecked;
        }

        public void AddUserMenuItems_Coordinate(bool cHecked)
        {
            MenuItem menuItem = new MenuItem();

            cHecked = GetRegistry(DisplayItem.Coord, cHecked);

            menuItem.Checked = cHecked;
            menuItem.Text = Resources.MenuItem_Coord;
            menuItem.Click += new EventHandler(menuItem_Coord_Click);

            m_IndexCoordinate = this.UserMenuItems.Count;
            this.UserMenuItems.Add(menuItem);
            VisibleCoorinateLayer = cHecked;
        }

        public void AddUserMenuItems_MaxCircle(bool cHecked)
        {
            MenuItem menuItem = new MenuItem();

            cHecked = GetRegistry(DisplayItem.MaxCircle, cHecked);

            menuItem.Checked = cHecked;
            menuItem.Text = Resources.MenuItem_MaxCircl;
            menuItem.Click += new EventHandler(menuItem_Coord_MaxCircle);

            m_IndexCoordinate = this.UserMenuItems.Count;
            this.UserMenuItems.Add(menuItem);
        }

        /// <summary>
        /// Reapplies the checked state of the center line item to its layer; an item never added or
        /// an index out of range is ignored.
        /// </summary>
        public void EnabledCenterLineLayer_FromUserMenuItems()
        {
            if (m_IndexCenterLine == -1)
            {
                return;
            }
            if (0 <= m_IndexCenterLine && m_IndexCenterLine < this.UserMenuItems.Count)
            {
                VisibleCenterLine = this.UserMenuItems[m_IndexCenterLine].Checked;
            }
        }

        public void EnabledXSectionLayer_FromUserMenuItems()
        {
            if (m_IndexXSection == -1)
            {
                return;
            }
            if (0 <= m_IndexXSection && m_IndexXSection < this.UserMenuItems.Count)
            {
                VisibleXSectionAll = this.UserMenuItems[m_IndexXSection].Checked;
            }
        }

        public void EnabledCoordinateLayer_FromUserMenuItems()
        {
            if (m_IndexCoordinate == -1)
            {
                return;
            }
            if (0 <= m_IndexCoordinate && m_IndexCoordinate < this.UserMenuItems.Count)
            {
                VisibleCoorinateLayer = this.UserMenuItems[m_IndexCoordinate].Checked;
            }
        }

        /// <summary>
        /// Toggles the item, applies it to the layer and saves it to the registry; any exception is
        /// shown to the user instead of propagating.
        /// </summary>
        private void menuItem_CenterLine_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;

                item.Checked = !item.Checked;

                VisibleCenterLine = item.Checked;
                SetRegistry(DisplayItem.CenterLine, item.Checked);
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        private void menuItem_XSection_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;

                item.Checked = !item.Checked;

                VisibleXSectionAll = item.Checked;
                SetRegistry(DisplayItem.XSection, item.Checked);
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        private void menuItem_Coord_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;

                item.Checked = !item.Checked;

                VisibleCoorinateLayer = item.Checked;
                SetRegistry(DisplayItem.Coord, item.Checked);
            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        /// The registry is written before the event fires, so GetMaxCircleStatus already returns
        /// the new state inside the handler; the checked state is passed as the sender.
        /// </summary>
        private void menuItem_Coord_MaxCircle(object sender, EventArgs e)
        {
            try
            {
                MenuItem item = (MenuItem)sender;
                item.Checked = !item.Checked;

                SetRegistry(DisplayItem.MaxCircle, item.Checked);
                if (MenuItemMaxCircleClic != null)
                {
                    this.MenuItemMaxCircleClic(item.Checked, e);
                }

            }
            catch (Exception error)
            {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        /// Before painting, brings the cross-section and coordinate layers back in line with the
        /// registry, but only for menu items that were added. The comparison avoids editing a layer
        /// that already matches.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            bool registried;
            if (this.m_IndexXSection != -1 && this.LayerXSectionAll != null)
            {
                registried = GetRegistry(DisplayItem.XSection, LayerXSectionAll.Visible);
                if (LayerXSectionAll.Visible != registried)
                {
                    VisibleXSectionAll = registried;
                }
            }
            if (this.m_IndexCoordinate != -1 && this.LayerCoordinateCC != null)
            {
                registried = GetRegistry(DisplayItem.Coord, LayerCoordinateCC.Visible);
                if (LayerCoordinateCC.Visible != registried)
                {
                    VisibleCoorinateLayer = registried;
                }
            }

            base.OnPaint(e);
        }

        public event EventHandler MenuItemMaxCircleClic;

        /// <summary>
        /// Reads the saved state of the max-circle item, with false when nothing is stored.
        /// </summary>
        public bool GetMaxCircleStatus()
        {
            return GetRegistry(DisplayItem.MaxCircle, false);
        }
#endregion

#endregion

#region Inner Class XSectionCallBackData

        /// <summary>
        /// Parameter block that CallBackMain reuses for every section, so callbacks must not keep a
        /// reference to it after returning.
        /// </summary>
        internal class XSectionCallBackData
        {
            private XSection m_XSection;
            private List<DbBuildForm> m_BuildForm;
            private CadControl.SelectEntityEventArgs m_SelectEventArgs;

            public XSection XSection
            {
                get { return this.m_XSection; }
            }

            public List<DbBuildForm> BuildForm
            {
                get { return this.m_BuildForm; }
                set { this.m_BuildForm = value; }
            }

            public CadControl.SelectEntityEventArgs SelectEventArgs
            {
                get { return this.m_SelectEventArgs; }
            }

            /// <summary>
            /// Replaces both the section and the tap arguments each iteration; the build form is
            /// set separately, before this call.
            /// </summary>
            public void Set(XSection xSec, CadControl.SelectEntityEventArgs e)
            {
                this.m_XSection = xSec;
                this.m_SelectEventArgs = e;
            }
        }
#endregion
        #region Context Menu

        /// <summary>
        /// Row of the context menu: the menu item plus the section and build form ID that a click
        /// on it selects.
        /// </summary>
        private class XSectionsContextMenuData
        {
            private MenuItem m_MenuItem;
            private int m_BuildFormID;

            public XSection m_XSection;

            public MenuItem MenuItem
            {
                get { return this.m_MenuItem; }
                set { m_MenuItem = value; }
            }

            public int BuildFormID
            {
                get { return this.m_BuildFormID; }
                set { m_BuildFormID = value; }
            }

            public XSection XSection
            {
                get { return this.m_XSection; }
                set { m_XSection = value; }
            }
        }

        /// <summary>
        /// When the section has alternative build forms (XSectChg), lists them in the context menu
        /// at the tap position, or at 0,0 without tap arguments, and returns true. The click then
        /// reports the choice. Otherwise the first hit line with this build form ID is reported
        /// directly.
        /// </summary>
        private bool SelectedEntity_XSections(XSectionCallBackData input)
        {
            this.contextMenu_XSection.MenuItems.Clear();
            m_ContextMenuData.Clear();

            if (input.XSection.XSectChg == true)
            {
                List<XSection> xSections = XSectionControlEx.DbXSectionToXSections(
                   DataCenter, input.XSection.DbXSection, true, DataCenter.XSectType);

                for (int i = 0; i < xSections.Count; i++)
                {
                    MenuItem menuItem = new MenuItem();
                    menuItem.Text = XSectionControlEx.GetBuildFormName(xSections[i]);
                    menuItem.Click += new EventHandler(contextMenu_item_Click);

                    contextMenu_XSection.MenuItems.Add(menuItem);

                    XSectionsContextMenuData data = new XSectionsContextMenuData();
                    data.XSection = xSections[i];
                    data.BuildFormID = xSections[i].BuildFormID;
                    data.MenuItem = menuItem;

                    m_ContextMenuData.Add(data);
                }
                Point mousePoint = new Point();
                if (input.SelectEventArgs != null)
                {
                    mousePoint = new Point(input.SelectEventArgs.mea.X, input.SelectEventArgs.mea.Y);
                }
                else
                {
                    mousePoint = new Point(0, 0);
                }
                contextMenu_XSection.Show(this, mousePoint);
                return true;
            }
            else
            {
                for (int i = 0; i < this.m_SelectedXSectionEntity.Count; i++)
                {
                    if (this.SelectEntity_XSectionComposedPnt(
                        this.m_SelectedXSectionEntity[i].DataHandle, input))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

#endregion
    }
}
