namespace ObveDex.Mobile.App
{
    partial class AngleDistance_AngleForm
    {
        /// <summary> 
        /// 必要なデザイナ変数でした。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AngleDistance_AngleForm));
            this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
            this.radioButton_dHA = new System.Windows.Forms.RadioButton();
            this.radioButton_HA = new System.Windows.Forms.RadioButton();
            this.label_P1 = new System.Windows.Forms.Label();
            this.label_P2 = new System.Windows.Forms.Label();
            this.label_P3 = new System.Windows.Forms.Label();
            this.comboBox_P1 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P2 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.comboBox_P3 = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.button_List1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map1 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map2 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_List3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Map3 = new ObveDex.Mobile.UIParts.BaseButton();
            this.menuItem_StationSetup = new System.Windows.Forms.MenuItem();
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
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.button_Map3);
            this.panel_Top.Controls.Add(this.button_List3);
            this.panel_Top.Controls.Add(this.button_Map2);
            this.panel_Top.Controls.Add(this.button_List2);
            this.panel_Top.Controls.Add(this.button_Map1);
            this.panel_Top.Controls.Add(this.button_List1);
            this.panel_Top.Controls.Add(this.comboBox_P3);
            this.panel_Top.Controls.Add(this.comboBox_P2);
            this.panel_Top.Controls.Add(this.comboBox_P1);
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
            // groupBox
            // 
            this.groupBox.Controls.Add(this.radioButton_dHA);
            this.groupBox.Controls.Add(this.radioButton_HA);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            this.groupBox.Title = "角度計算";
            // 
            // radioButton_dHA
            // 
            resources.ApplyResources(this.radioButton_dHA, "radioButton_dHA");
            this.radioButton_dHA.Name = "radioButton_dHA";
            this.radioButton_dHA.CheckedChanged += new System.EventHandler(this.radioButton_dHA_CheckedChanged);
            // 
            // radioButton_HA
            // 
            resources.ApplyResources(this.radioButton_HA, "radioButton_HA");
            this.radioButton_HA.Name = "radioButton_HA";
            this.radioButton_HA.CheckedChanged += new System.EventHandler(this.radioButton_HA_CheckedChanged);
            // 
            // label_P1
            // 
            resources.ApplyResources(this.label_P1, "label_P1");
            this.label_P1.Name = "label_P1";
            // 
            // label_P2
            // 
            resources.ApplyResources(this.label_P2, "label_P2");
            this.label_P2.Name = "label_P2";
            // 
            // label_P3
            // 
            resources.ApplyResources(this.label_P3, "label_P3");
            this.label_P3.Name = "label_P3";
            // 
            // comboBox_P1
            // 
            this.comboBox_P1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P1.JobDepend = true;
            resources.ApplyResources(this.comboBox_P1, "comboBox_P1");
            this.comboBox_P1.Name = "comboBox_P1";
            this.comboBox_P1.SelectedIndexChanged += new System.EventHandler(this.comboBox_P1_SelectedIndexChanged);
            // 
            // comboBox_P2
            // 
            this.comboBox_P2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P2.JobDepend = true;
            resources.ApplyResources(this.comboBox_P2, "comboBox_P2");
            this.comboBox_P2.Name = "comboBox_P2";
            this.comboBox_P2.SelectedIndexChanged += new System.EventHandler(this.comboBox_P2_SelectedIndexChanged);
            // 
            // comboBox_P3
            // 
            this.comboBox_P3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_P3.JobDepend = true;
            resources.ApplyResources(this.comboBox_P3, "comboBox_P3");
            this.comboBox_P3.Name = "comboBox_P3";
            this.comboBox_P3.SelectedIndexChanged += new System.EventHandler(this.comboBox_P3_SelectedIndexChanged);
            // 
            // button_List1
            // 
            resources.ApplyResources(this.button_List1, "button_List1");
            this.button_List1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.IconOnly;
            this.button_List1.Name = "button_List1";
            this.button_List1.Click += new System.EventHandler(this.button_ListP1_Click);
            // 
            // button_Map1
            // 
            resources.ApplyResources(this.button_Map1, "button_Map1");
            this.button_Map1.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.IconOnly;
            this.button_Map1.Name = "button_Map1";
            this.button_Map1.Click += new System.EventHandler(this.button_MapP1_Click);
            // 
            // button_List2
            // 
            resources.ApplyResources(this.button_List2, "button_List2");
            this.button_List2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.IconOnly;
            this.button_List2.Name = "button_List2";
            this.button_List2.Click += new System.EventHandler(this.button_ListP2_Click);
            // 
            // button_Map2
            // 
            resources.ApplyResources(this.button_Map2, "button_Map2");
            this.button_Map2.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.IconOnly;
            this.button_Map2.Name = "button_Map2";
            this.button_Map2.Click += new System.EventHandler(this.button_MapP2_Click);
            // 
            // button_List3
            // 
            resources.ApplyResources(this.button_List3, "button_List3");
            this.button_List3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.IconOnly;
            this.button_List3.Name = "button_List3";
            this.button_List3.Click += new System.EventHandler(this.button_ListP3_Click);
            // 
            // button_Map3
            // 
            resources.ApplyResources(this.button_Map3, "button_Map3");
            this.button_Map3.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.IconOnly;
            this.button_Map3.Name = "button_Map3";
            this.button_Map3.Click += new System.EventHandler(this.button_MapP3_Click);
            // 
            // menuItem_StationSetup
            // 
            this.menuItem_StationSetup.Index = 8;
            resources.ApplyResources(this.menuItem_StationSetup, "menuItem_StationSetup");
            this.menuItem_StationSetup.Click += new System.EventHandler(this.menuItem_StationSetup_Click);
            // 
            // AngleDistance_AngleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Return;
            this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Calc;
            this.HelpContents = "cogo_exchg_coord2raw";
            this.MenuItemEndVisible = true;
            this.Name = "AngleDistance_AngleForm";
            this.ButtonOKClick += new System.EventHandler(this.button_Calc_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObveDex.Mobile.UIParts.BaseButton button_Map3;
        private ObveDex.Mobile.UIParts.BaseButton button_List3;
        private ObveDex.Mobile.UIParts.BaseButton button_Map2;
        private ObveDex.Mobile.UIParts.BaseButton button_List2;
        private ObveDex.Mobile.UIParts.BaseButton button_Map1;
        private ObveDex.Mobile.UIParts.BaseButton button_List1;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P3;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P2;
        private ObveDex.Mobile.UIParts.ComboBoxString comboBox_P1;
        private System.Windows.Forms.Label label_P3;
        private System.Windows.Forms.Label label_P2;
        private System.Windows.Forms.Label label_P1;
        private System.Windows.Forms.RadioButton radioButton_HA;
        private System.Windows.Forms.RadioButton radioButton_dHA;
        private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
        private System.Windows.Forms.MenuItem menuItem_StationSetup;
    }
}
