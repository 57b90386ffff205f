using static ObveDex.Mobile.Cad.CadControl;

namespace ObveDex.Mobile.App
{
    partial class MapAllForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage tabPage_Coord;
        private System.Windows.Forms.TabPage tabPage_Vertical;
        private System.Windows.Forms.TabPage tabPage_Develop;
        private CadButtonControl cadButtonControl_Coord;
        private CadButtonControl cadButtonControl_Vertical;
        private CadButtonControl cadButtonControl_Develop;
        protected RoadCadControl roadCadControl_Coord;
        protected VerticalCadControl verticalCadControl;
        protected DevelopmentCadControl developmentCadControl;
        protected System.Windows.Forms.Panel panel_Vertical;
        private System.Windows.Forms.Label label_Coord;
        private System.Windows.Forms.Timer timer;
        private ObveDex.Mobile.Communications.TSControl tsControl;
        protected System.Windows.Forms.TabControl tabControl;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapAllForm));
            this.panel_Vertical = new System.Windows.Forms.Panel();
            this.verticalCadControl = new VerticalCadControl();
            this.tabPage_Develop = new System.Windows.Forms.TabPage();
            this.developmentCadControl = new DevelopmentCadControl();
            this.cadButtonControl_Develop = new CadButtonControl();
            this.tabPage_Vertical = new System.Windows.Forms.TabPage();
            this.cadButtonControl_Vertical = new CadButtonControl();
            this.tabPage_Coord = new System.Windows.Forms.TabPage();
            this.label_Coord = new System.Windows.Forms.Label();
            this.cadButtonControl_Coord = new CadButtonControl();
            this.roadCadControl_Coord = new RoadCadControl();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.panel_Vertical.SuspendLayout();
            this.tabPage_Develop.SuspendLayout();
            this.tabPage_Vertical.SuspendLayout();
            this.tabPage_Coord.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            resources.ApplyResources(this.panel_Top, "panel_Top");
            this.panel_Top.Controls.Add(this.tabControl);
            this.panel_Top.SizeChanged += new System.EventHandler(this.panel_Top_SizeChanged);
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // panel_Vertical
            // 
            this.panel_Vertical.Controls.Add(this.verticalCadControl);
            resources.ApplyResources(this.panel_Vertical, "panel_Vertical");
            this.panel_Vertical.Name = "panel_Vertical";
            // 
            // verticalCadControl
            // 
            this.verticalCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.verticalCadControl, "verticalCadControl");
            this.verticalCadControl.Name = "verticalCadControl";
            this.verticalCadControl.OperationMode = OpeMode.Select;
            this.verticalCadControl.ShowScale = true;
            // 
            // tabPage_Develop
            // 
            this.tabPage_Develop.Controls.Add(this.developmentCadControl);
            this.tabPage_Develop.Controls.Add(this.cadButtonControl_Develop);
            resources.ApplyResources(this.tabPage_Develop, "tabPage_Develop");
            this.tabPage_Develop.Name = "tabPage_Develop";
            // 
            // developmentCadControl
            // 
            this.developmentCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.developmentCadControl, "developmentCadControl");
            this.developmentCadControl.Name = "developmentCadControl";
            this.developmentCadControl.OperationMode = OpeMode.Select;
            this.developmentCadControl.ShowScale = true;
            // 
            // cadButtonControl_Develop
            // 
            this.cadButtonControl_Develop.ButtonType = CadButtonControl.CadButtonType.All;
            this.cadButtonControl_Develop.CadControl = this.developmentCadControl;
            this.cadButtonControl_Develop.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl_Develop, "cadButtonControl_Develop");
            this.cadButtonControl_Develop.Name = "cadButtonControl_Develop";
            this.cadButtonControl_Develop.OperationMode = OpeMode.Select;
            // 
            // tabPage_Vertical
            // 
            this.tabPage_Vertical.Controls.Add(this.cadButtonControl_Vertical);
            this.tabPage_Vertical.Controls.Add(this.panel_Vertical);
            resources.ApplyResources(this.tabPage_Vertical, "tabPage_Vertical");
            this.tabPage_Vertical.Name = "tabPage_Vertical";
            // 
            // cadButtonControl_Vertical
            // 
            this.cadButtonControl_Vertical.ButtonType = CadButtonControl.CadButtonType.All;
            this.cadButtonControl_Vertical.CadControl = this.verticalCadControl;
            this.cadButtonControl_Vertical.DisplayRateVisible = true;
            resources.ApplyResources(this.cadButtonControl_Vertical, "cadButtonControl_Vertical");
            this.cadButtonControl_Vertical.Name = "cadButtonControl_Vertical";
            this.cadButtonControl_Vertical.OperationMode = OpeMode.Select;
            // 
            // tabPage_Coord
            // 
            this.tabPage_Coord.Controls.Add(this.label_Coord);
            this.tabPage_Coord.Controls.Add(this.cadButtonControl_Coord);
            this.tabPage_Coord.Controls.Add(this.roadCadControl_Coord);
            resources.ApplyResources(this.tabPage_Coord, "tabPage_Coord");
            this.tabPage_Coord.Name = "tabPage_Coord";
            // 
            // label_Coord
            // 
            this.label_Coord.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label_Coord, "label_Coord");
            this.label_Coord.Name = "label_Coord";
            // 
            // cadButtonControl_Coord
            // 
            this.cadButtonControl_Coord.ButtonType = CadButtonControl.CadButtonType.All;
            this.cadButtonControl_Coord.CadControl = this.roadCadControl_Coord;
            this.cadButtonControl_Coord.DisplayRateVisible = false;
            resources.ApplyResources(this.cadButtonControl_Coord, "cadButtonControl_Coord");
            this.cadButtonControl_Coord.Name = "cadButtonControl_Coord";
            this.cadButtonControl_Coord.OperationMode = OpeMode.Select;
            // 
            // roadCadControl_Coord
            // 
            this.roadCadControl_Coord.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.roadCadControl_Coord, "roadCadControl_Coord");
            this.roadCadControl_Coord.Name = "roadCadControl_Coord";
            this.roadCadControl_Coord.OperationMode = OpeMode.Select;
            this.roadCadControl_Coord.ShowAzimuth = true;
            this.roadCadControl_Coord.ShowScale = true;
            this.roadCadControl_Coord.MenuItemMaxCircleClic += new System.EventHandler(this.roadCadControl_Coord_MenuItemMaxCircleClick);
            this.roadCadControl_Coord.SelectEntity += new SelectEntityHandler(this.roadCadControl_Coord_SelectEntity);
            this.roadCadControl_Coord.Paint += new System.Windows.Forms.PaintEventHandler(this.roadCadControl_Coord_Paint);
            this.roadCadControl_Coord.LostFocus += new System.EventHandler(this.roadCadControl_Coord_LostFocus);
            this.roadCadControl_Coord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.roadCadControl_Coord_MouseUp);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_Coord);
            this.tabControl.Controls.Add(this.tabPage_Vertical);
            this.tabControl.Controls.Add(this.tabPage_Develop);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // tsControl
            // 
            this.tsControl.VA0Direction = ObveDex.Mobile.Common.AngleV0Direction.Horizontal;
            // 
            // MapAllForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Back;
            this.HelpContents = "tool_map";
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.None;
            this.Name = "MapAllForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.Load += new System.EventHandler(this.form_Load);
            this.Resize += new System.EventHandler(this.form_Resize);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.panel_Vertical.ResumeLayout(false);
            this.tabPage_Develop.ResumeLayout(false);
            this.tabPage_Vertical.ResumeLayout(false);
            this.tabPage_Coord.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
