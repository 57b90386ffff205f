using System;
using System.Windows.Forms;
using System.ComponentModel;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App;

namespace ObveDex.Mobile.App
{
	public partial class BaseInputCoordinateForm
	{
		protected System.Windows.Forms.Label label_Name;
		protected System.Windows.Forms.Label label_CoordN;
		protected System.Windows.Forms.Label label_CoordE;
		protected System.Windows.Forms.Label label_CoordZ;
		protected ComboBoxString comboBox_Name;
		protected ComboBoxDistance comboBox_N;
		protected ComboBoxDistance comboBox_E;
		protected ComboBoxDistance comboBox_Z;
		protected System.Windows.Forms.Label label_Code;
		protected System.Windows.Forms.Label label_Note;
		protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Note;
		protected ObveDex.Mobile.UIParts.ComboBoxString comboBox_Code;
		protected BaseButton button_CodeList;
		protected ComboBoxString comboBox_Class;
		protected System.Windows.Forms.Label label_Class;

		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseInputCoordinateForm));
			this.comboBox_Class = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.comboBox_Note = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.button_CodeList = new ObveDex.Mobile.UIParts.BaseButton();
			this.comboBox_Code = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_Class = new System.Windows.Forms.Label();
			this.label_Note = new System.Windows.Forms.Label();
			this.label_Code = new System.Windows.Forms.Label();
			this.comboBox_Z = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_E = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_N = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.comboBox_Name = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.label_CoordZ = new System.Windows.Forms.Label();
			this.label_CoordE = new System.Windows.Forms.Label();
			this.label_CoordN = new System.Windows.Forms.Label();
			this.label_Name = new System.Windows.Forms.Label();

            this.panel_Top.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.panel_Button.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.comboBox_Class);
			this.panel_Top.Controls.Add(this.button_CodeList);
			this.panel_Top.Controls.Add(this.comboBox_Note);
			this.panel_Top.Controls.Add(this.comboBox_Code);
			this.panel_Top.Controls.Add(this.label_Class);
			this.panel_Top.Controls.Add(this.label_Note);
			this.panel_Top.Controls.Add(this.label_Code);
			this.panel_Top.Controls.Add(this.comboBox_Z);
			this.panel_Top.Controls.Add(this.comboBox_E);
			this.panel_Top.Controls.Add(this.comboBox_N);
			this.panel_Top.Controls.Add(this.comboBox_Name);
			this.panel_Top.Controls.Add(this.label_CoordZ);
			this.panel_Top.Controls.Add(this.label_CoordE);
			this.panel_Top.Controls.Add(this.label_CoordN);
			this.panel_Top.Controls.Add(this.label_Name);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Bottom
			// 
			resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
			// 
			// comboBox_Class
			// 
			this.comboBox_Class.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_Class, "comboBox_Class");
			this.comboBox_Class.Name = "comboBox_Class";
			this.comboBox_Class.Null = true;
			this.comboBox_Class.TwoByte = ObveDex.Mobile.UIParts.StringType.Null;
			// 
			// comboBox_Note
			// 
			this.comboBox_Note.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Note.JobDepend = true;
			resources.ApplyResources(this.comboBox_Note, "comboBox_Note");
			this.comboBox_Note.Name = "comboBox_Note";
			this.comboBox_Note.Null = true;
			// 
			// button_CodeList
			// 
			resources.ApplyResources(this.button_CodeList, "button_CodeList");
			this.button_CodeList.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.NoText;
			this.button_CodeList.Name = "button_CodeList";
			this.button_CodeList.TabStop = false;
			this.button_CodeList.Click += new System.EventHandler(this.button_CodeList_Click);
			// 
			// comboBox_Code
			// 
			this.comboBox_Code.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Code.JobDepend = true;
			resources.ApplyResources(this.comboBox_Code, "comboBox_Code");
			this.comboBox_Code.Name = "comboBox_Code";
			this.comboBox_Code.Null = true;
			this.comboBox_Code.Validated += new System.EventHandler(this.comboBox_Code_Validated);
			// 
			// label_Class
			// 
			resources.ApplyResources(this.label_Class, "label_Class");
			this.label_Class.Name = "label_Class";
            // 
            // label_Note
            // 
            resources.ApplyResources(this.label_Note, "label_Note");
            this.label_Note.Name = "label_Note";
            // 
            // label_Code
            // 
            resources.ApplyResources(this.label_Code, "label_Code");
            this.label_Code.Name = "label_Code";
			// 
			// comboBox_Z
			// 
			this.comboBox_Z.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Z.JobDepend = true;
			resources.ApplyResources(this.comboBox_Z, "comboBox_Z");
			this.comboBox_Z.Max = 9999.99;
			this.comboBox_Z.Min = -999.99;
			this.comboBox_Z.Name = "comboBox_Z";
			this.comboBox_Z.Null = true;
			// 
			// comboBox_E
			// 
			this.comboBox_E.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_E.JobDepend = true;
			resources.ApplyResources(this.comboBox_E, "comboBox_E");
			this.comboBox_E.Max = 9999999.99;
			this.comboBox_E.Min = -9999999.99;
			this.comboBox_E.Name = "comboBox_E";
			this.comboBox_E.Null = true;
			// 
			// comboBox_N
			// 
			this.comboBox_N.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_N.JobDepend = true;
			resources.ApplyResources(this.comboBox_N, "comboBox_N");
			this.comboBox_N.Max = 9999999.99;
			this.comboBox_N.Min = -9999999.99;
			this.comboBox_N.Name = "comboBox_N";
			this.comboBox_N.Null = true;
			// 
			// comboBox_Name
			// 
			this.comboBox_Name.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Name.JobDepend = true;
			resources.ApplyResources(this.comboBox_Name, "comboBox_Name");
			this.comboBox_Name.Name = "comboBox_Name";
			this.comboBox_Name.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
			this.comboBox_Name.Validated += new System.EventHandler(this.comboBox_Name_Validated);
			// 
			// label_CoordZ
			// 
			resources.ApplyResources(this.label_CoordZ, "label_CoordZ");
			this.label_CoordZ.Name = "label_CoordZ";
			// 
			// label_CoordE
			// 
			resources.ApplyResources(this.label_CoordE, "label_CoordE");
			this.label_CoordE.Name = "label_CoordE";
			// 
			// label_CoordN
			// 
			resources.ApplyResources(this.label_CoordN, "label_CoordN");
			this.label_CoordN.Name = "label_CoordN";
			// 
			// label_Name
			// 
			resources.ApplyResources(this.label_Name, "label_Name");
			this.label_Name.Name = "label_Name";
			// 
			// BaseInputCoordinateForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.NoneVisible;
			this.Name = "BaseInputCoordinateForm";
			this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.KeyBoard;
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void button_CodeList_Click(object sender, EventArgs e)
		{
			Event_ButtonCodeList_Click(sender, e);
		}

		private void comboBox_Name_Validated(object sender, EventArgs e)
		{
			try
			{
				if (Visible)
				{
					DrawFace2Main();
				}
			}
			catch (System.Exception except)
			{
				ExceptionMessage.Show(except);
			}
		}

		private void comboBox_Code_Validated(object sender, EventArgs e)
		{
			try
			{
				if (Visible)
				{
					DrawFace2Main();
				}
			}
			catch (System.Exception except)
			{
				ExceptionMessage.Show(except);
			}
		}
	}
}
