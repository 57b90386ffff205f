namespace ObveDex.Mobile.App
{
    partial class DefinitionLineForm
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionLineForm));
            this.button_Map3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_P2Angle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
            this.comboBox_P3 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_P2Angle = new System.Windows.Forms.Label();
            this.label_P3 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_P1 = new System.Windows.Forms.Label();
            this.radioButton_Angle = new System.Windows.Forms.RadioButton();
            this.radioButton_Coord = new System.Windows.Forms.RadioButton();
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
            this.label_OffsetLine = new System.Windows.Forms.Label();
            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_Mes
            // 
            resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
            // 
            // textBox_Mes
            // 
            resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Click += new System.EventHandler(this.button_Offset_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_OffsetLine);
            this.panel_Top.Controls.Add(this.button_List3);
            this.panel_Top.Controls.Add(this.button_Map3);
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_P2Angle);
            this.panel_Top.Controls.Add(this.comboBox_P3);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
            this.panel_Top.Controls.Add(this.label_P2Angle);
            this.panel_Top.Controls.Add(this.label_P3);
            this.panel_Top.Controls.Add(this.label_P2);
            this.panel_Top.Controls.Add(this.label_P1);
            this.panel_Top.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_StationSetup});
            // 
            // button_Map3
            // 
            resources.ApplyResources(this.button_Map3, "button_Map3");
            this.button_Map3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Map3.Name = "button_Map3";
            this.button_Map3.Click += new System.EventHandler(this.button_MapP3_Click);
            // 
            // button_List3
            // 
            resources.ApplyResources(this.button_List3, "button_List3");
            this.button_List3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_List3.Name = "button_List3";
            this.button_List3.Click += new System.EventHandler(this.button_ListP3_Click);
            // 
            // button_Map2
            // 
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // button_List2
            // 
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // button_Map1
            // 
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_List1
            // 
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // comboBox_P2Angle
            // 
            this.comboBox_P2Angle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            resources.ApplyResources(this.comboBox_P2Angle, "comboBox_P2Angle");
            this.comboBox_P2Angle.Name = "comboBox_P2Angle";
            // 
            // comboBox_P3
            // 
            this.comboBox_P3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P3.JobDepend = true;
            resources.ApplyResources(this.comboBox_P3, "comboBox_P3");
            this.comboBox_P3.Name = "comboBox_P3";
            this.comboBox_P3.SelectedIndexChanged += new System.EventHandler(this.comboBox_P3_SelectedIndexChanged);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // label_P2Angle
            // 
            resources.ApplyResources(this.label_P2Angle, "label_P2Angle");
            this.label_P2Angle.Name = "label_P2Angle";
            // 
            // label_P3
            // 
            resources.ApplyResources(this.label_P3, "label_P3");
            this.label_P3.Name = "label_P3";
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // radioButton_Angle
            // 
            resources.ApplyResources(this.radioButton_Angle, "radioButton_Angle");
            this.radioButton_Angle.Name = "radioButton_Angle";
            this.radioButton_Angle.CheckedChanged += new System.EventHandler(this.radioButton_Angle_CheckedChanged);
            // 
            // radioButton_Coord
            // 
            resources.ApplyResources(this.radioButton_Coord, "radioButton_Coord");
            this.radioButton_Coord.Name = "radioButton_Coord";
            this.radioButton_Coord.CheckedChanged += new System.EventHandler(this.radioButton_Coord_CheckedChanged);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_Coord);
            this.groupBox.Controls.Add(this.radioButton_Angle);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            this.groupBox.Title = "直線の定義方法";
            // 
            // menuItem_StationSetup
            // 
            this.menuItem_StationSetup.Index = 8;
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // label_OffsetLine
            // 
            resources.ApplyResources(this.label_OffsetLine, "label_OffsetLine");
            this.label_OffsetLine.Name = "label_OffsetLine";
            // 
            // DefinitionLineForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
            this.HelpContents = "cogo_int_2ln";
            this.MenuItemEndVisible = true;
            this.Name = "DefinitionLineForm";
            this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.RadioButton radioButton_Coord;
        private System.Windows.Forms.RadioButton radioButton_Angle;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P3;
        private System.Windows.Forms.Label label_P2Angle;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P3;
        private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_P2Angle;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        private ObveDex.Mobile.UIParts.BaseButton button_List3;
        private ObveDex.Mobile.UIParts.BaseButton button_Map3;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;
        private System.Windows.Forms.Label label_OffsetLine;
    }
}
