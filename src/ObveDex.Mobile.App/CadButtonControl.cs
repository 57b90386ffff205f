/*
 * Hosts a CAD button panel beside a CadControl and places a zoom-rate panel under it, both taken
 * from an internal CadButtonForm. Assigning CadControl picks the panel for ButtonType, adds it to
 * this control and hooks the CAD control's Resize, ParentChanged and Paint events. Those handlers
 * keep this control at the CAD control's top-right edge and move the rate panel into the CAD
 * control's parent. Public Size and Location assignments are ignored after construction, so size
 * follows the panel and position follows SetNewLocation. Operation mode and the rotate-button
 * click pass between the CAD control, the form and this control's users.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// CADボタンおよびCADの表示倍率表示が入ったコントロール
    /// </summary>
    public class CadButtonControl : UserControl
    {
        #region　プライベーフィールド

        /// <summary>
        /// Created once in the constructor and never replaced; it owns the button panels and the
        /// rate panel that this control borrows.
        /// </summary>
        CadButtonForm m_CadButtonForm;

        //ボタンパネル。フォーム上の表示物
        Panel m_PanelCadButton;
        //倍率表示パネル。フォーム上の表示物
        Panel m_PanelDisplayRate;

        /// <summary>
        /// Null until the CadControl property is set; most positioning code returns or does nothing
        /// until then.
        /// </summary>
        CadControl m_CadControl;

        CadButtonType m_ButtonType;
        bool m_DisplayRateVisible;

        /// <summary>
        /// False only while InitializeComponent runs, which lets the public Size setter through
        /// during construction.
        /// </summary>
        bool m_SizeInitFlag;
        /// <summary>
        /// Together with m_PaintDoneFlag, this delays positioning until the CAD control has been
        /// both resized and painted; neither flag is ever reset.
        /// </summary>
        bool m_ResizeDoneFlag;
        bool m_PaintDoneFlag;
        /// <summary>
        /// Makes the paint handler position the control only once, on the first paint after a
        /// resize.
        /// </summary>
        bool m_SetNewLocationDone;

        /// <summary>
        /// True while SetNewLocation sets base.Size, so cadButtonControl_Resize does not react to
        /// that change.
        /// </summary>
        bool m_SizeEnableFlag;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// CADボタンのタイプ
        /// </summary>
        public enum CadButtonType
        {
            /// <summary>
            /// 小さいパネル
            /// </summary>
            TinyCadButton,
            /// <summary>
            /// 小さい回転ボタン付きパネル
            /// </summary>
            TinyCadButtonRotation,
            /// <summary>
            /// 幅の広いパネル
            /// </summary>
            WideCadButton,
            /// <summary>
            /// 幅の広い回転ボタン付きパネル
            /// </summary>
            WideCadButtonRotation,
            // 画面側が使う名前(回転できる地図画面は回転ボタン付き、Cogoの小さな地図は小さいパネル)
            All = WideCadButtonRotation,
            /// <summary>
            /// Aliases share the four base values, so the panel switch treats, for example, Select
            /// exactly like WideCadButtonRotation.
            /// </summary>
            Select = WideCadButtonRotation,
            Standard = WideCadButton,
            DisPlay = WideCadButton,
            PanMode = WideCadButton,
            ExceptPan = TinyCadButton,
            LineAndPoint = TinyCadButton,
            SaveALL = TinyCadButton,
            Small = TinyCadButton,
            DispDisp = TinyCadButton,
        }

        /// <summary>
        /// 回転ボタンを押したときに発生するイベント
        /// </summary>
        public event EventHandler RotateButton_Click;

        /// <summary>
        /// The default MapMove is kept only here; it reaches the CAD control and the form only when
        /// the OperationMode setter runs.
        /// </summary>
        ObveDex.Mobile.Cad.CadControl.OpeMode m_OperationMode = ObveDex.Mobile.Cad.CadControl.OpeMode.MapMove;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CadButtonControl()
        {
            // The form is created before InitializeComponent. Its rotation-button click is routed
            // to RotationButton_Click, which raises RotateButton_Click.
            if (m_CadButtonForm == null)
            {
                m_CadButtonForm = new CadButtonForm();
                m_CadButtonForm.RotationButton_Click += new System.EventHandler(this.RotationButton_Click);
            }
            m_SizeInitFlag = false;
            InitializeComponent();
            m_SizeInitFlag = true;
        }

        /// <summary>
        /// 制御するCADコントロール
        /// </summary>
        public ObveDex.Mobile.Cad.CadControl CadControl
        {
            get
            {
                return m_CadControl;
            }
            set
            {
                // Null is ignored, leaving the current CAD control and its handlers in place.
                if (value != null)
                {
                    bool PreLoad = false;
                    // Reassigning the same control still refreshes the panel and its position.
                    if (m_CadControl == value)
                    {
                        PreLoad = true;
                    }
                    else if (m_CadControl != null)
                    {
                        // A different control replaces the old one, so the old one's handlers are
                        // removed first and it no longer moves this control.
                        m_CadControl.Resize -= new EventHandler(cadControl_Resize);
                        m_CadControl.ParentChanged -= new EventHandler(cadControl_ParentChanged);
                        m_CadControl.Paint -= new PaintEventHandler(cadControl_Paint);
                    }

                    m_CadControl = value;
                    m_CadButtonForm.CadControl = value;

                    AddToParentCadButton();
                    // Handlers are attached only when the CAD control changes, so assigning the same
                    // one again does not subscribe twice.
                    if (!PreLoad)
                    {
                        m_CadControl.Resize += new EventHandler(cadControl_Resize);
                        m_CadControl.ParentChanged += new EventHandler(cadControl_ParentChanged);
                        m_CadControl.Paint += new PaintEventHandler(cadControl_Paint);
                    }
                }
            }
        }

        /// <summary>
        /// 親の画面にCADボタンを表示する
        /// </summary>
        private void AddToParentCadButton()
        {
            // Detaches the previous panel so that only one panel sits in this control after a type
            // change.
            if (m_PanelCadButton != null)
            {
                this.Controls.Remove(m_PanelCadButton);
            }

            // Chooses one of the form's prebuilt panels; the panel objects belong to the form and
            // are reused, not created here.
            switch (ButtonType)
            {
                case CadButtonType.TinyCadButton:
                    m_PanelCadButton = m_CadButtonForm.TypeTiny;
                    break;
                case CadButtonType.TinyCadButtonRotation:
                    m_PanelCadButton = m_CadButtonForm.TypeTinyRotation;
                    break;
                case CadButtonType.WideCadButton:
                    m_PanelCadButton = m_CadButtonForm.TypeWide;
                    break;
                case CadButtonType.WideCadButtonRotation:
                    m_PanelCadButton = m_CadButtonForm.TypeWideRotation;
                    break;
            }

            if (m_PanelCadButton != null)
            {
                // The panel starts at this control's top-left corner, and SetNewLocation then
                // sizes this control to match the panel.
                m_PanelCadButton.Location = new System.Drawing.Point(0, 0);
                this.Controls.Add(m_PanelCadButton);
            }

            SetNewLocation();
        }

        /// <summary>
        /// 位置を設定する
        /// </summary>
        private void SetNewLocation()
        {
            if (m_CadControl == null)
            {
                return;
            }

            // Coordinates come from the CAD control's Location, so they are in its parent's space
            // and line up only if this control and the rate panel share that parent.
            Rectangle cadControlRectangle = new Rectangle(m_CadControl.Location.X, m_CadControl.Location.Y, m_CadControl.Width, m_CadControl.Height);

            if (m_PanelCadButton != null)
            {
                // Right - 1 overlaps the CAD control by one pixel: a CAD control at (10, 20) sized
                // 300x200 puts this control at (309, 20).
                base.Location = new Point(cadControlRectangle.Right - 1, cadControlRectangle.Top);
                m_SizeEnableFlag = true;
                // Raising m_SizeEnableFlag around this assignment keeps cadButtonControl_Resize
                // from reapplying the same size.
                base.Size = m_PanelCadButton.Size;
                m_SizeEnableFlag = false;
            }
            if (m_PanelDisplayRate != null)
            {
                // Right-aligns the rate panel with the CAD control and puts it just below: with
                // the CAD control above and an 80-pixel-wide panel, it goes to (230, 220).
                m_PanelDisplayRate.Location = new Point(cadControlRectangle.Right - m_PanelDisplayRate.Width, cadControlRectangle.Bottom);
                m_PanelDisplayRate.Visible = this.DisplayRateVisible;
            }
        }


        #region プロパティ

        /// <summary>
        /// パネルのタイプ
        /// </summary>
        public CadButtonType ButtonType
        {
            get
            {
                return m_ButtonType;
            }
            set
            {
                m_ButtonType = value;
                // Before a CAD control is assigned there is no panel, so the new type is only
                // stored and is used when CadControl is set.
                if (m_PanelCadButton != null)
                {
                    AddToParentCadButton();
                }
            }
        }

        /// <summary>
        /// 倍率表示部を入れるか
        /// </summary>
        public bool DisplayRateVisible
        {
            get
            {
                return m_DisplayRateVisible;
            }
            set
            {
                m_DisplayRateVisible = value;
                // Visibility is applied inside SetNewLocation, and only once both the CAD control
                // and the rate panel exist.
                SetNewLocation();
            }
        }


        /// <summary>
        /// 操作モード
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ObveDex.Mobile.Cad.CadControl.OpeMode OperationMode
        {
            get
            {
                return m_OperationMode;
            }
            set
            {
                // Stored first, then pushed to whichever of the CAD control and the form exist; a
                // CAD control assigned later does not receive it from here.
                m_OperationMode = value;
                if (m_CadControl != null)
                {
                    this.m_CadControl.OperationMode = value;
                }
                if (m_CadButtonForm != null)
                {
                    m_CadButtonForm.OperationMode = value;
                }
            }
        }

        /// <summary>
        /// ディスプレイの大きさ
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // After construction this setter ignores the value; size comes only from the panel
                // through base.Size.
                if (!m_SizeInitFlag)
                {
                    base.Size = value;
                }
            }
        }

        /// <summary>
        /// ディスプレイの座標
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new Point Location
        {
            get
            {
                return base.Location;
            }
            // Assignments are ignored; SetNewLocation places the control through base.Location.
            set
            {
            }
        }

        #endregion

        //縮尺数を初期化する
        public void SetInitVerticalRate()
        {
            m_CadButtonForm.SetInitVerticalRate();
        }

        #region イベント
        /// <summary>
        /// CADのサイズ変更時
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void cadControl_Resize(object sender, EventArgs e)
        {
            try
            {
                // Resizes before the first paint only set the flag; the paint handler then
                // positions the control once.
                m_ResizeDoneFlag = true;
                if (m_PaintDoneFlag)
                {
                    SetNewLocation();
                }
            }
            catch (Exception ei)
            {
                ExceptionMessage.Show(ei);
            }
        }

        /// <summary>
        /// CADの再描画時
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void cadControl_Paint(object sender, PaintEventArgs e)
        {
            m_PaintDoneFlag = true;
            if (m_ResizeDoneFlag)
            {
                if (!m_SetNewLocationDone)
                {
                    // Set before the call so later paints skip repositioning; from then on,
                    // resizes handle it.
                    m_SetNewLocationDone = true;
                    SetNewLocation();
                }
            }
            
        }

        /// <summary>
        /// CADの親変更時に呼び出される
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void cadControl_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_CadControl == null)
                {
                    return;
                }
                // A CAD control removed from its parent leaves the rate panel where it is.
                if (m_CadControl.Parent == null)
                {
                    return;
                }

                Control copyOwner = m_CadControl.Parent;

                if (m_PanelDisplayRate != null)
                {
                    // Controls.Remove does nothing if the panel is not in this parent, and adding
                    // it to a new parent moves it out of its old one.
                    copyOwner.Controls.Remove(m_PanelDisplayRate);
                }
                if (m_CadButtonForm.PanelDisplayRate != null)
                {
                    m_PanelDisplayRate = m_CadButtonForm.PanelDisplayRate;
                    copyOwner.Controls.Add(m_PanelDisplayRate);
                    // The panel takes its new parent's background color.
                    m_PanelDisplayRate.BackColor = copyOwner.BackColor;
                }

                SetNewLocation();

            }
            catch (Exception ei)
            {
                ExceptionMessage.Show(ei);
            }
        }

        /// <summary>
        /// 親コントロールがリサイズされたときにサイズを子（PanelCadButton）と同一にする
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void cadButtonControl_Resize(object sender, EventArgs e)
        {
            try
            {
                // Outside SetNewLocation, any other resize of this control is snapped back to the
                // panel's size.
                if (!m_SizeEnableFlag)
                {
                    if (m_PanelCadButton != null)
                    {
                        base.Size = m_PanelCadButton.Size; 
                    }
                }
            }
            catch (Exception ei)
            {
                ExceptionMessage.Show(ei);
            }
        }

        /// <summary>
        /// 回転ボタンが押された時
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void RotationButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Raised only when someone has subscribed; exceptions from subscribers are shown
                // by ExceptionMessage.Show instead of propagating.
                if (RotateButton_Click != null)
                {
                    this.RotateButton_Click(sender, e);
                }
            }
            catch (Exception ei)
            {
                ExceptionMessage.Show(ei);
            }
        }

        #endregion

        #region メソッド

        //CADの親変更時を感知したメソッドの呼び出し
        //リソースを捕まえた直後にこのメソッドを呼べば、CADの親変更時を感知する処理と同じ事ができます
        public void DoParentChanged()
        {
            // Runs the same logic as a real parent change, with this control as the sender.
            cadControl_ParentChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// サイズを変更する
        /// </summary>
        /// <param name="size">新しいサイズ （管理用）</param>
        public void ChangeSize(Size size)
        {
            // Needs CadControl to be set first, because m_PanelCadButton stays null until then and
            // the next line would throw.
            this.m_CadButtonForm.SetPanelSize(this.ButtonType, size);

            this.m_PanelCadButton.Size = size;

            //サイズが変わったので親画面にあるボタンを同じにする
            AddToParentCadButton();
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// リソースをクリーンアップする。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadButtonControl));
            this.SuspendLayout();
            // 
            // CadButtonControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "CadButtonControl";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.cadButtonControl_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
