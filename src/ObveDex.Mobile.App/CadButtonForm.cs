/*
 * Hosts four prebuilt map-button panels (tiny, tiny with rotation, wide, wide with rotation) and a
 * display-rate combo panel, which callers take out through properties and place elsewhere. Reading
 * a panel property points the shared button_Map* fields at that panel's buttons and gives them
 * icons, so the click handlers, sizing and unpush helpers all act on whichever panel was fetched
 * last. The handlers drive a CadControl assigned from outside. Select-zoom and pan work as
 * exclusive toggles: pushing one saves the control's operation mode, and releasing it restores
 * that mode. Zoom extent, zoom in/out and rotation release both toggles before acting. The combo's
 * index is mapped to a display rate, and the loaded icons are disposed with the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 地図表示用ボタンクラス
    /// </summary>
    internal sealed class CadButtonForm : Form
    {
        #region Private Fields

        // アイコン番号
        private enum IconArrNo
        {
            /// <summary>
            /// Each value is an index into m_ListIcon, so the order here must match the order of
            /// the Add calls in SetIconArray.
            /// </summary>
            MapZoomIn = 0,
            MapZoomOut = 1,
            MapPan = 2,
            MapZoomExt = 3,
            MapZoomWnd = 4,
            MapZoomRotation = 5
        }

        /// <summary>
        /// These six fields hold no buttons of their own: the panel properties point them at the
        /// buttons of the panel being returned. Sizing and the handlers read them, so a panel
        /// property must be read before SetPanelSize or any click is handled.
        /// </summary>
        private BaseButton button_MapZoomIn;
        private BaseButton button_MapZoomOut;
        private BaseButton button_MapPan;
        private BaseButton button_MapZoomExt;
        private BaseButton button_MapZoomWnd;
        private BaseButton button_MapRotation;

        /// <summary>
        /// Filled by SetIconArray in IconArrNo order, and owned by this form, which disposes every
        /// icon in Dispose.
        /// </summary>
        private List<Icon> m_ListIcon = new List<Icon>();

        /// <summary>
        /// Passed unchanged to CadControl.ZoomIn and ZoomOut; what the number means is defined by
        /// that control.
        /// </summary>
        private const int m_InRate = 20;
        private const int m_OutRate = 20;

        private Cad.CadControl m_CadControl = null;
        /// <summary>
        /// Holds the CAD operation mode saved when select-zoom or pan is pushed, and restored when
        /// that button is released; it starts as NORMAL.
        /// </summary>
        private Cad.CadControl.OpeMode m_OperationMode = Cad.CadControl.OpeMode.NORMAL;

        private IContainer components;
        private Panel panel_Tiny;
        private BaseButton button_ZoomExtTiny;
        private BaseButton button_PanTiny;
        private BaseButton button_ZoomWndTiny;
        private Panel panel_Wide;
        private BaseButton button_ZoomOutWide;
        private BaseButton button_ZoomInWide;
        private BaseButton button_ZoomExtWide;
        private BaseButton button_PanWide;
        private BaseButton button_ZoomWndWide;
        private Panel panel_TinyR;
        private BaseButton button_RotationTiny;
        private BaseButton button_ZoomExtTinyR;
        private BaseButton button_PanTinyR;
        private BaseButton button_ZoomWndTinyR;
        private Panel panel_WideR;
        private BaseButton button_RotationWide;
        private BaseButton button_ZoomOutWideR;
        private BaseButton button_ZoomInWideR;
        private BaseButton button_ZoomExtWideR;
        private BaseButton button_PanWideR;
        private BaseButton button_ZoomWndWideR;
        /// <summary>
        /// Its four items, loaded from resources in InitializeComponent, correspond by index to
        /// display rates 100, 200, 500 and 1000 in comboBox_DisplayRate_SelectedIndexChanged.
        /// </summary>
        private ComboBoxString comboBox_DisplayRate;
        private Label label_DisplayRate;
        private Panel panel_DisplayRate;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CadButtonForm()
        {
            InitializeComponent();
            SetIconArray();

            // This raises SelectedIndexChanged, but m_CadControl is still null here, so only the
            // combo's shown entry changes and nothing reaches a CAD control.
            comboBox_DisplayRate.SelectedIndex = 2;
        }

        private void SetIconArray()
        {
            // Clearing first keeps the list at exactly six entries, so the IconArrNo indexes stay
            // valid if this is run again.
            m_ListIcon.Clear();
            m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomIn));
            m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomOut));
            m_ListIcon.Add(AppResources.LoadIcon(IconType.MapPan));
            m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomExt));
            m_ListIcon.Add(AppResources.LoadIcon(IconType.MapZoomWnd));
            m_ListIcon.Add(AppResources.LoadIcon(IconType.Rotation));
        }

        private void form_Closed(object sender, EventArgs e)
        {
            Font = null;
        }
        #endregion // Constructor

        #region Properties

        /// <summary>
        /// CADコントロール
        /// </summary>
        public CadControl CadControl
        {
            // May stay null; every handler then does nothing to the map, though the rotation
            // handler still raises RotationButton_Click.
            get { return m_CadControl; }
            set { m_CadControl = value; }
        }

        public CadControl.OpeMode OperationMode
        {
            // Setting this changes only the saved mode that a later release restores, not the CAD
            // control's current mode.
            get { return m_OperationMode; }
            set { m_OperationMode = value; }
        }

        // 極小地図画面タイプボタンのパネル
        public Panel TypeTiny
        {
            get
            {
                // The getter has side effects: it rebinds the select-zoom, pan and extent aliases
                // and sets their icons. The zoom in/out and rotation aliases keep whatever an
                // earlier property assigned.
                button_MapZoomWnd = button_ZoomWndTiny;
                button_MapPan = button_PanTiny;
                button_MapZoomExt = button_ZoomExtTiny;

                SetButtonIconNormal();

                return panel_Tiny;
            }
        }        

        // 極小地図画面タイプ - 方位付きボタンパネル
        public Panel TypeTinyRotation
        {
            get
            {
                // Same as TypeTiny, plus the rotation alias, which gets the rotation icon.
                button_MapZoomWnd = button_ZoomWndTinyR;
                button_MapPan = button_PanTinyR;
                button_MapZoomExt = button_ZoomExtTinyR;
                button_MapRotation = button_RotationTiny;

                SetButtonIconNormal();
                SetButtonIconRotation();

                return panel_TinyR;
            }
        }        

        // やや大きな地図画面タイプボタンのパネル
        public Panel TypeWide
        {
            get
            {
                // Binds the three base buttons plus zoom in and zoom out, and sets icons on all
                // five.
                button_MapZoomWnd = button_ZoomWndWide;
                button_MapPan = button_PanWide;
                button_MapZoomExt = button_ZoomExtWide;
                button_MapZoomIn = button_ZoomInWide;
                button_MapZoomOut = button_ZoomOutWide;

                SetButtonIconNormal();
                SetButtonIconInOut();

                return panel_Wide;
            }
        }        

        // やや大きな地図画面タイプ - 方位付きボタンパネル
        public Panel TypeWideRotation
        {
            get
            {
                // Binds all six aliases to the wide rotation panel's buttons and sets every icon.
                button_MapZoomWnd = button_ZoomWndWideR;
                button_MapPan = button_PanWideR;
                button_MapZoomExt = button_ZoomExtWideR;
                button_MapZoomIn = button_ZoomInWideR;
                button_MapZoomOut = button_ZoomOutWideR;
                button_MapRotation = button_RotationWide;

                SetButtonIconNormal();
                SetButtonIconInOut();
                SetButtonIconRotation();

                return panel_WideR;
            }
        }       

        // 表示率設定ボタンのパネル
        public Panel PanelDisplayRate
        {
            // Unlike the other panel properties, this one rebinds nothing.
            get { return panel_DisplayRate; }
        }
        #endregion

        #region Method

        /// <summary>
        /// ボタンにアイコンを設定
        /// </summary>
        private void SetButtonIconNormal()
        {
            // Also switches select-zoom and pan from the designer's Normal button type to
            // LongPush. Zoom extent keeps Normal, and the handlers read Pushed only on those two
            // buttons.
            button_MapZoomWnd.Icon = m_ListIcon[(int)IconArrNo.MapZoomWnd];
            button_MapZoomWnd.ButtonType = ButtonType.LongPush;
            button_MapPan.Icon = m_ListIcon[(int)IconArrNo.MapPan];
            button_MapPan.ButtonType = ButtonType.LongPush;
            button_MapZoomExt.Icon = m_ListIcon[(int)IconArrNo.MapZoomExt];
        }

        /// <summary>
        /// ボタンにアイコンを設定
        /// </summary>
        private void SetButtonIconInOut()
        {
            button_MapZoomIn.Icon = m_ListIcon[(int)IconArrNo.MapZoomIn];
            button_MapZoomOut.Icon = m_ListIcon[(int)IconArrNo.MapZoomOut];
        }

        /// <summary>
        /// ボタンにアイコンを設定
        /// </summary>
        private void SetButtonIconRotation()
        {
            button_MapRotation.Icon = m_ListIcon[(int)IconArrNo.MapZoomRotation];
        }

        /// <summary>
        /// 初期表示拡大率に設定
        /// </summary>
        internal void SetInitVerticalRate()
        {
            // The handler is also called directly, because SelectedIndexChanged is not raised when
            // the index is already 2. It pushes 500 to the CAD control if it differs.
            comboBox_DisplayRate.SelectedIndex = 2;
            comboBox_DisplayRate_SelectedIndexChanged(comboBox_DisplayRate, EventArgs.Empty);
        }

        /// <summary>
        ///  パネルのサイズを設定
        /// </summary>
        /// <param name="type"></param>
        /// <param name="size"></param>
        public void SetPanelSize( CadButtonControl.CadButtonType type, Size size)
        {
            // Sizes the buttons through the alias fields, so the matching panel property must have
            // been read first. An unlisted type changes nothing, and the 32 is then unused.
            int bH = 32;

            switch (type)
            {
                case CadButtonControl.CadButtonType.TinyCadButton:
                    
                    // Stacked buttons overlap by one pixel, so n buttons of height h span
                    // n*h-(n-1); solving for h gives (H+n-1)/n, truncated. With H=100 and n=3:
                    // 102/3 = 34, giving tops at 0, 33 and 66, and the last button ends exactly at
                    // 100.
                    bH = (int)Math.Truncate((double)(size.Height + 2) / 3);                                        
                    panel_Tiny.Size = size;

                    SetButtonSizeNormal(size.Width, bH);
                    break;

                case CadButtonControl.CadButtonType.TinyCadButtonRotation:
                    // Four buttons: with H=100, 103/4 truncates to 25, and the stack spans 4*25-3
                    // = 97 pixels. Truncation keeps the span within the panel height.
                    bH = (int)Math.Truncate((double)(size.Height + 3) / 4);
                    panel_TinyR.Size = size;

                    SetButtonSizeNormal(size.Width, bH);
                    SetButtonSizeRotation(size.Width, bH, true);
                    break;

                case CadButtonControl.CadButtonType.WideCadButton:
                    // Five buttons: the base three plus zoom in and zoom out.
                    bH = (int)Math.Truncate((double)(size.Height + 4) / 5);                    
                    panel_Wide.Size = size;

                    SetButtonSizeNormal(size.Width, bH);
                    SetButtonSizeInOut(size.Width, bH);
                    break;

                case CadButtonControl.CadButtonType.WideCadButtonRotation:
                    // Six buttons: the base three, zoom in/out, and rotation in the last slot.
                    bH = (int)Math.Truncate((double)(size.Height + 5) / 6);
                    panel_WideR.Size = size;

                    SetButtonSizeNormal(size.Width, bH);
                    SetButtonSizeInOut(size.Width, bH);
                    SetButtonSizeRotation(size.Width, bH, false);
                    break;

                default:
                    break;                    
            }                
        }

        /// <summary>
        /// ボタンサイズ設定（ノーマル）
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void SetButtonSizeNormal(int width, int height)
        {
            // Select-zoom's Location is not set here, so it keeps its designer position. Each
            // later button starts height-1 lower, sharing a border row: with height 34, pan sits
            // at 33 and extent at 66.
            button_MapZoomWnd.Size = new Size(width, height);
            button_MapPan.Size = new Size(width, height);
            button_MapZoomExt.Size = new Size(width, height);

            button_MapPan.Location = new Point(0, (height - 1));
            button_MapZoomExt.Location = new Point(0, ((height - 1) * 2));
        }

        /// <summary>
        /// ボタンサイズ設定（拡大・縮小ボタン）
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void SetButtonSizeInOut(int width, int height)
        {
            button_MapZoomIn.Size = new Size(width, height);
            button_MapZoomOut.Size = new Size(width, height);

            // Slots 3 and 4 follow the three base buttons, using the same one-pixel overlap.
            button_MapZoomIn.Location = new Point(0, ((height - 1) * 3));
            button_MapZoomOut.Location = new Point(0, ((height - 1) * 4));
        }

        /// <summary>
        /// ボタンサイズ設定（方位機能付きのみ）
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        private void SetButtonSizeRotation(int width, int height, bool isTiny)
        {
            // Rotation takes the slot after the last button above it: slot 3 on the tiny panel,
            // which has no zoom in/out, and slot 5 on the wide panel.
            int num = isTiny ? 3 : 5;
            button_MapRotation.Size = new Size(width, height);
            button_MapRotation.Location = new Point(0, ((height - 1) * num));
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// 選択ズーム
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ZoomWnd_Click(object sender, EventArgs e)
        {
            try
            {
                // The handler treats button_MapZoomWnd.Pushed as the button's state after this
                // click. It checks the alias field, not sender.
                if (m_CadControl != null)
                {
                    UnSetButtonPan();

                    if (button_MapZoomWnd.Pushed)
                    {
                        m_OperationMode = m_CadControl.OperationMode;
                        m_CadControl.OperationMode = Cad.CadControl.OpeMode.SELECT;
                    }
                    else
                    {
                        m_CadControl.OperationMode = m_OperationMode;
                        button_MapPan.Pushed = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Pan_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CadControl != null)
                {
                    // Same ordering as the select-zoom handler: release select-zoom first, so its
                    // restore happens before the current mode is saved.
                    UnSetButtonZoomWnd();

                    if (button_MapPan.Pushed)
                    {
                        m_OperationMode = m_CadControl.OperationMode;
                        m_CadControl.OperationMode = Cad.CadControl.OpeMode.PAN;
                    }
                    else
                    {
                        m_CadControl.OperationMode = m_OperationMode;
                        button_MapPan.Pushed = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 全体表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ZoomExt_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CadControl != null)
                {
                    // Releases any pushed toggle, restoring the saved mode, before fitting the
                    // whole drawing.
                    UnSetAll();
                    m_CadControl.ZoomExtent();
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 方位表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Rotation_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CadControl != null)
                {
                    // Advances the rotation one quarter turn: 0→90→180→270→0. A value outside
                    // these four goes to 90.
                    CadControl.Rotation r = m_CadControl.CurrentRotation;
                    switch (r)
                    {
                        case CadControl.Rotation.ROTATION_ZERO:
                            r = CadControl.Rotation.ROTATION_90;
                            break;
                        case CadControl.Rotation.ROTATION_90:
                            r = CadControl.Rotation.ROTATION_180;
                            break;
                        case CadControl.Rotation.ROTATION_180:
                            r = CadControl.Rotation.ROTATION_270;
                            break;
                        case CadControl.Rotation.ROTATION_270:
                            r = CadControl.Rotation.ROTATION_ZERO;
                            break;
                        default:
                            r = CadControl.Rotation.ROTATION_90;
                            break;
                    }
                    m_CadControl.SetRotation(r);
                    // Toggles are released after the rotation, which restores the saved operation
                    // mode.
                    UnSetAll();
                }

                // Raised even when no CAD control is assigned, so subscribers are told of every
                // rotation click.
                if (RotationButton_Click != null)
                {
                    RotationButton_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// Lets the owner react after the rotation button has been handled.
        /// </summary>
        internal event EventHandler RotationButton_Click;

        /// <summary>
        /// 拡大
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CadControl != null)
                {
                    // Ends any select-zoom or pan mode before the view is changed.
                    UnSetAll();
                    m_CadControl.ZoomIn(m_InRate);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 縮小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_CadControl != null)
                {
                    // Ends any active toggle first, as zoom-in does.
                    UnSetAll();
                    m_CadControl.ZoomOut(m_OutRate);
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 上下表示拡大率が変更された時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_DisplayRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int displayRate = 100;

                // Maps the selected index to a rate. For example, index 3 gives 1000, while -1 (no
                // selection) or any other index falls back to 100.
                switch (comboBox_DisplayRate.SelectedIndex)
                {
                    case 0:
                        displayRate = 100;
                        break;
                    case 1:
                        displayRate = 200;
                        break;
                    case 2:
                        displayRate = 500;
                        break;
                    case 3:
                        displayRate = 1000;
                        break;
                    default:
                        displayRate = 100;
                        break;
                }

                // The rate is pushed only when a control exists and the value differs, so
                // selecting the current rate again sends nothing.
                if (m_CadControl != null && m_CadControl.DisplayRate != displayRate)
                {
                    m_CadControl.SetDisplayRate(displayRate);
                }


            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
        }
        #endregion

        #region Others

        /// <summary>
        /// 全てのボタンプッシュを解除
        /// </summary>
        private void UnSetAll()
        {
            // Each helper restores m_OperationMode only if its own button was pushed, so when
            // neither is pushed the CAD mode is untouched.
            UnSetButtonZoomWnd();
            UnSetButtonPan();
        }

        /// <summary>
        /// ボタン（範囲ズーム）プッシュを解除
        /// </summary>
        private void UnSetButtonZoomWnd()
        {
            // m_CadControl is dereferenced without a check; every caller in this form calls this
            // only inside its own null check.
            if (button_MapZoomWnd.Pushed)
            {
                button_MapZoomWnd.Pushed = false;
                m_CadControl.OperationMode = m_OperationMode;
            }
        }

        /// <summary>
        /// ボタン（パン）プッシュを解除
        /// </summary>
        private void UnSetButtonPan()
        {
            if (button_MapPan.Pushed)
            {
                button_MapPan.Pushed = false;
                m_CadControl.OperationMode = m_OperationMode;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Icons are disposed on both dispose paths, before the designer container and the base
            // form.
            foreach (Icon icon in m_ListIcon)
            {
                icon.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds all four panels up front. Buttons with the same role on different panels share
        /// one click handler, and those handlers consult the alias fields, so the panel fetched
        /// last decides which button's Pushed state is read. The combo items come from resources in
        /// the order that the index mapping expects.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CadButtonForm));
            panel_Tiny = new Panel();
            button_ZoomExtTiny = new BaseButton();
            button_PanTiny = new BaseButton();
            button_ZoomWndTiny = new BaseButton();
            panel_Wide = new Panel();
            button_ZoomOutWide = new BaseButton();
            button_ZoomInWide = new BaseButton();
            button_ZoomExtWide = new BaseButton();
            button_PanWide = new BaseButton();
            button_ZoomWndWide = new BaseButton();
            panel_TinyR = new Panel();
            button_RotationTiny = new BaseButton();
            button_ZoomExtTinyR = new BaseButton();
            button_PanTinyR = new BaseButton();
            button_ZoomWndTinyR = new BaseButton();
            panel_WideR = new Panel();
            button_RotationWide = new BaseButton();
            button_ZoomOutWideR = new BaseButton();
            button_ZoomInWideR = new BaseButton();
            button_ZoomExtWideR = new BaseButton();
            button_PanWideR = new BaseButton();
            button_ZoomWndWideR = new BaseButton();
            comboBox_DisplayRate = new ComboBoxString(components);
            label_DisplayRate = new Label();
            panel_DisplayRate = new Panel();
            panel_Tiny.SuspendLayout();
            panel_Wide.SuspendLayout();
            panel_TinyR.SuspendLayout();
            panel_WideR.SuspendLayout();
            panel_DisplayRate.SuspendLayout();
            SuspendLayout();
            // 
            // panel_Tiny
            // 
            panel_Tiny.Controls.Add(button_ZoomExtTiny);
            panel_Tiny.Controls.Add(button_PanTiny);
            panel_Tiny.Controls.Add(button_ZoomWndTiny);
            resources.ApplyResources(panel_Tiny, "panel_Tiny");
            panel_Tiny.Name = "panel_Tiny";
            // 
            // button_ZoomExtTiny
            // 
            button_ZoomExtTiny.ButtonType = ButtonType.Normal;
            button_ZoomExtTiny.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomExtTiny, "button_ZoomExtTiny");
            button_ZoomExtTiny.Name = "button_ZoomExtTiny";
            button_ZoomExtTiny.Click += new EventHandler(button_ZoomExt_Click);
            // 
            // button_PanTiny
            // 
            button_PanTiny.ButtonType = ButtonType.Normal;
            button_PanTiny.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_PanTiny, "button_PanTiny");
            button_PanTiny.Name = "button_PanTiny";
            button_PanTiny.Click += new EventHandler(button_Pan_Click);
            // 
            // button_ZoomWndTiny
            // 
            button_ZoomWndTiny.ButtonType = ButtonType.Normal;
            button_ZoomWndTiny.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomWndTiny, "button_ZoomWndTiny");
            button_ZoomWndTiny.Name = "button_ZoomWndTiny";
            button_ZoomWndTiny.Click += new EventHandler(button_ZoomWnd_Click);
            // 
            // panel_Wide
            // 
            panel_Wide.Controls.Add(button_ZoomOutWide);
            panel_Wide.Controls.Add(button_ZoomInWide);
            panel_Wide.Controls.Add(button_ZoomExtWide);
            panel_Wide.Controls.Add(button_PanWide);
            panel_Wide.Controls.Add(button_ZoomWndWide);
            resources.ApplyResources(panel_Wide, "panel_Wide");
            panel_Wide.Name = "panel_Wide";
            // 
            // button_ZoomOutWide
            // 
            button_ZoomOutWide.ButtonType = ButtonType.Normal;
            button_ZoomOutWide.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomOutWide, "button_ZoomOutWide");
            button_ZoomOutWide.Name = "button_ZoomOutWide";
            button_ZoomOutWide.Click += new EventHandler(button_ZoomOut_Click);
            // 
            // button_ZoomInWide
            // 
            button_ZoomInWide.ButtonType = ButtonType.Normal;
            button_ZoomInWide.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomInWide, "button_ZoomInWide");
            button_ZoomInWide.Name = "button_ZoomInWide";
            button_ZoomInWide.Click += new EventHandler(button_ZoomIn_Click);
            // 
            // button_ZoomExtWide
            // 
            button_ZoomExtWide.ButtonType = ButtonType.Normal;
            button_ZoomExtWide.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomExtWide, "button_ZoomExtWide");
            button_ZoomExtWide.Name = "button_ZoomExtWide";
            button_ZoomExtWide.Click += new EventHandler(button_ZoomExt_Click);
            // 
            // button_PanWide
            // 
            button_PanWide.ButtonType = ButtonType.Normal;
            button_PanWide.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_PanWide, "button_PanWide");
            button_PanWide.Name = "button_PanWide";
            button_PanWide.Click += new EventHandler(button_Pan_Click);
            // 
            // button_ZoomWndWide
            // 
            button_ZoomWndWide.ButtonType = ButtonType.Normal;
            button_ZoomWndWide.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomWndWide, "button_ZoomWndWide");
            button_ZoomWndWide.Name = "button_ZoomWndWide";
            button_ZoomWndWide.Click += new EventHandler(button_ZoomWnd_Click);
            // 
            // panel_TinyR
            // 
            panel_TinyR.Controls.Add(button_RotationTiny);
            panel_TinyR.Controls.Add(button_ZoomExtTinyR);
            panel_TinyR.Controls.Add(button_PanTinyR);
            panel_TinyR.Controls.Add(button_ZoomWndTinyR);
            resources.ApplyResources(panel_TinyR, "panel_TinyR");
            panel_TinyR.Name = "panel_TinyR";
            // 
            // button_RotationTiny
            // 
            button_RotationTiny.ButtonType = ButtonType.Normal;
            button_RotationTiny.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_RotationTiny, "button_RotationTiny");
            button_RotationTiny.Name = "button_RotationTiny";
            button_RotationTiny.Click += new EventHandler(button_Rotation_Click);
            // 
            // button_ZoomExtTinyR
            // 
            button_ZoomExtTinyR.ButtonType = ButtonType.Normal;
            button_ZoomExtTinyR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomExtTinyR, "button_ZoomExtTinyR");
            button_ZoomExtTinyR.Name = "button_ZoomExtTinyR";
            button_ZoomExtTinyR.Click += new EventHandler(button_ZoomExt_Click);
            // 
            // button_PanTinyR
            // 
            button_PanTinyR.ButtonType = ButtonType.Normal;
            button_PanTinyR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_PanTinyR, "button_PanTinyR");
            button_PanTinyR.Name = "button_PanTinyR";
            button_PanTinyR.Click += new EventHandler(button_Pan_Click);
            // 
            // button_ZoomWndTinyR
            // 
            button_ZoomWndTinyR.ButtonType = ButtonType.Normal;
            button_ZoomWndTinyR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomWndTinyR, "button_ZoomWndTinyR");
            button_ZoomWndTinyR.Name = "button_ZoomWndTinyR";
            button_ZoomWndTinyR.Click += new EventHandler(button_ZoomWnd_Click);
            // 
            // panel_WideR
            // 
            panel_WideR.Controls.Add(button_RotationWide);
            panel_WideR.Controls.Add(button_ZoomOutWideR);
            panel_WideR.Controls.Add(button_ZoomInWideR);
            panel_WideR.Controls.Add(button_ZoomExtWideR);
            panel_WideR.Controls.Add(button_PanWideR);
            panel_WideR.Controls.Add(button_ZoomWndWideR);
            resources.ApplyResources(panel_WideR, "panel_WideR");
            panel_WideR.Name = "panel_WideR";
            // 
            // button_RotationWide
            // 
            button_RotationWide.ButtonType = ButtonType.Normal;
            button_RotationWide.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_RotationWide, "button_RotationWide");
            button_RotationWide.Name = "button_RotationWide";
            button_RotationWide.Click += new EventHandler(button_Rotation_Click);
            // 
            // button_ZoomOutWideR
            // 
            button_ZoomOutWideR.ButtonType = ButtonType.Normal;
            button_ZoomOutWideR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomOutWideR, "button_ZoomOutWideR");
            button_ZoomOutWideR.Name = "button_ZoomOutWideR";
            button_ZoomOutWideR.Click += new EventHandler(button_ZoomOut_Click);
            // 
            // button_ZoomInWideR
            // 
            button_ZoomInWideR.ButtonType = ButtonType.Normal;
            button_ZoomInWideR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomInWideR, "button_ZoomInWideR");
            button_ZoomInWideR.Name = "button_ZoomInWideR";
            button_ZoomInWideR.Click += new EventHandler(button_ZoomIn_Click);
            // 
            // button_ZoomExtWideR
            // 
            button_ZoomExtWideR.ButtonType = ButtonType.Normal;
            button_ZoomExtWideR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomExtWideR, "button_ZoomExtWideR");
            button_ZoomExtWideR.Name = "button_ZoomExtWideR";
            button_ZoomExtWideR.Click += new EventHandler(button_ZoomExt_Click);
            // 
            // button_PanWideR
            // 
            button_PanWideR.ButtonType = ButtonType.Normal;
            button_PanWideR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_PanWideR, "button_PanWideR");
            button_PanWideR.Name = "button_PanWideR";
            button_PanWideR.Click += new EventHandler(button_Pan_Click);
            // 
            // button_ZoomWndWideR
            // 
            button_ZoomWndWideR.ButtonType = ButtonType.Normal;
            button_ZoomWndWideR.ImagePosition = ImagePosition.Center;
            resources.ApplyResources(button_ZoomWndWideR, "button_ZoomWndWideR");
            button_ZoomWndWideR.Name = "button_ZoomWndWideR";
            button_ZoomWndWideR.Click += new EventHandler(button_ZoomWnd_Click);
            // 
            // comboBox_DisplayRate
            // 
            comboBox_DisplayRate.DropDownStyleEx = ComboBoxStyle.DropDownList;
            comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items"));
            comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items1"));
            comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items2"));
            comboBox_DisplayRate.Items.Add(resources.GetString("comboBox_DisplayRate.Items3"));
            resources.ApplyResources(comboBox_DisplayRate, "comboBox_DisplayRate");
            comboBox_DisplayRate.Name = "comboBox_DisplayRate";
            comboBox_DisplayRate.TwoByte = StringType.TwoByte;
            comboBox_DisplayRate.Type = ComboBoxStringType.Normal;
            comboBox_DisplayRate.SelectedIndexChanged += new EventHandler(comboBox_DisplayRate_SelectedIndexChanged);
            // 
            // label_DisplayRate
            // 
            resources.ApplyResources(label_DisplayRate, "label_DisplayRate");
            label_DisplayRate.Name = "label_DisplayRate";
            // 
            // panel_DisplayRate
            // 
            panel_DisplayRate.Controls.Add(label_DisplayRate);
            panel_DisplayRate.Controls.Add(comboBox_DisplayRate);
            resources.ApplyResources(panel_DisplayRate, "panel_DisplayRate");
            panel_DisplayRate.Name = "panel_DisplayRate";
            // 
            // CadButtonForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            Controls.Add(panel_DisplayRate);
            Controls.Add(panel_WideR);
            Controls.Add(panel_TinyR);
            Controls.Add(panel_Wide);
            Controls.Add(panel_Tiny);
            Name = "CadButtonForm";
            Closed += new EventHandler(form_Closed);
            panel_Tiny.ResumeLayout(false);
            panel_Wide.ResumeLayout(false);
            panel_TinyR.ResumeLayout(false);
            panel_WideR.ResumeLayout(false);
            panel_DisplayRate.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
