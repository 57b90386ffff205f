/*
 * Page that imports a DXF file as background image data. The file button opens a file dialog,
 * stores the chosen folder and full path, shows the file name and saves the folder as the import
 * path. On OK the page checks the folder, the file and free disk space, then runs the import in a
 * modal progress dialog using the two DXF checkbox options. After a successful import it raises
 * BackGroundImageLoaded, saves the checkbox states and closes. OnPageLoad clears the selection and
 * restores the checkboxes from their saved values, so a file must be chosen after every page load.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DataExchange;

namespace ObveDex.Mobile.App
{
	internal sealed class BackGroundImageImportForm : BaseFormNextPrevPicture
	{
	    #region ÉÅÉìÉoïœêî
		/// <summary>
		/// Shared page data; the OK handler reads its DataCenter for the database connection, so it
		/// must be set through the data constructor.
		/// </summary>
		BackGroundImageData m_Data;
		#endregion

		#region ÉåÉWÉXÉääÑÇËçûÇ›ÉCÉxÉìÉgê›íË
		/// <summary>
		/// This is a public delegate field, not an event. It is raised only after a successful
		/// import, and a null value means nobody is listening.
		/// </summary>
		public EventHandler BackGroundImageLoaded;
		#endregion

		#region åƒÇ—è„ÇªÇ¡ÇłÅ[Ç»ÉRÉìÉgÉçÅ[Éãïœêî
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Type;
		private ComboBoxString comboBox_SelectData;
		private BaseTextBox textBox_FileName;
		private System.Windows.Forms.Label label_FileTitle;
		private BaseButton button_FileDialog;
		private System.Windows.Forms.CheckBox checkBox_DxfExpandBlocks;
		private System.Windows.Forms.CheckBox checkBox_DxfImportText;
		#endregion

		#region ÉRÉìÉXÉgÉâÉNÉ^
		public BackGroundImageImportForm()
		{
			 InitializeComponent();
		}

		public BackGroundImageImportForm(BackGroundImageData data)
		{
			InitializeComponent();
			
			this.m_Data = data;

			((ComboBox)this.comboBox_SelectData).Items.Add(Resources.FormatDXF);
			this.comboBox_SelectData.SelectedIndex = 0;
			this.comboBox_SelectData.ReadOnly = true;

			this.button_FileDialog.Icon = AppResources.LoadIcon(IconType.Folder);
			this.textBox_FileName.ReadOnly = true;

			this.pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.DataExchange);
			this.textBox_Mes.Text = Resources.HelpMessage_Import_DXF;
		}

		#endregion

		#region ÉvÉçÉpÉeÉB
		/// <summary>
		/// FilePath holds the chosen folder, checked by OK with Directory.Exists. FullPath is that
		/// folder combined with the chosen file name.
		/// </summary>
		private string FilePath { get; set; }
		private string FullPath { get; set; }
		#endregion

		#region ÉCÉxÉìÉgÉnÉìÉhÉâ

		/// <summary>
		/// The End menu item asks for confirmation and, on Yes, closes all pages through
		/// CloseAll(true). Exceptions are shown to the user instead of being passed on.
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				if (BackGroundImageTool.AskEndModule())
				{
					this.CloseAll(true);
				}
			}
			catch (Exception se)
			{
                ExceptionMessage.Show(se); return;
			}
		}

        //******************************************************************
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // The selection is reset each time the page is shown. FullPath is not cleared, but
                // the empty FilePath already stops OK at its first check.
                this.textBox_FileName.Text = string.Empty;
                this.FilePath = string.Empty;

                // Restores the checkboxes from the values saved after the last successful import.
                // If nothing was ever saved, both start unchecked.
                BGIImportIO io = new BGIImportIO();
                io.Read();
                this.checkBox_DxfExpandBlocks.Checked = io.DxfExpandBlocks;
                this.checkBox_DxfImportText.Checked = io.DxfImportText;
            }
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
        }

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
                // An empty FilePath, meaning no file has been chosen since the page loaded, also
                // fails this check and shows the invalid-folder warning.
                if (!System.IO.Directory.Exists(this.FilePath))
                {
                    MesBox.Show(Resources.WarMes_InvalidFolderPath, MessageBoxIcon.Warning);
                    return;
                }

                // A file missing at this point ends the click silently, with no message.
                if (!System.IO.File.Exists(this.FullPath))
                {
                    return;
                }

				if (!JobManager.CheckDiskFreeSpace())
				{
					return;
				}

                // Success means only that the progress dialog closed with OK. Otherwise the form
                // stays open and the options are not saved.
                if (ImportData(this.m_Data.DataCenter, this.FullPath, 
                    this.checkBox_DxfExpandBlocks.Checked,
                    this.checkBox_DxfImportText.Checked))
                {
                    if (this.BackGroundImageLoaded != null)
                    {
                        // The wait cursor is shown only while the subscribers handle the newly
                        // imported data.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        this.BackGroundImageLoaded(this, EventArgs.Empty);
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }

                    // The options are saved only after a successful import, so the next OnPageLoad
                    // shows the choices that were last used.
                    BGIImportIO io = new BGIImportIO();
                    io.Read();
                    io.DxfExpandBlocks = this.checkBox_DxfExpandBlocks.Checked;
                    io.DxfImportText = this.checkBox_DxfImportText.Checked;
                    io.Write();

                    this.Close();
                }
            }
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
        }

        /// <summary>
        /// Builds the import parameters from the saved import settings, points them at the file
        /// with CommObject set to null, and applies the two checkbox options. It returns true only
        /// when the progress dialog ends with OK.
        /// </summary>
        private static bool ImportData(DataCenter dc, string fullPath, 
            bool dxfExpandBlocks, bool dxfImportText)
        {
            DataExchangeParam prm = new DataExchangeParam();
            prm.FilePath = fullPath;
            prm.Connection = dc.DBConnection;
            prm.CommObject = null;

            // GetRegistryInfo fills prm by ref, so the DXF options are assigned after it to make
            // the checkbox values the ones the import uses.
            ImportForm.GetRegistryInfo(ref prm);
            prm.DxfExpandBlocks = dxfExpandBlocks;
            prm.DxfImportText = dxfImportText;
            
            // The progress form is disposed when the using block ends, including on the early
            // return.
            using (ImportProgressForm importPrgForm = new ImportProgressForm(prm, StreamType.File, ImportFormat.DXF))
            {
                return importPrgForm.ShowDialog() == DialogResult.OK;
            }
        }

        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
        }

        /// <summary>
        /// Opens the file dialog at the saved import paths. When a file is picked, it records the
        /// folder and full path, shows the name and saves the folder as the new import path.
        /// Cancelling leaves the previous selection and the saved paths unchanged.
        /// </summary>
        private void Event_ButtonFileDialog_Click(object sender, EventArgs e)
		{
            try
            {
                DataExchangePrmIO prmIO = new DataExchangePrmIO();
                prmIO.Read();

                string fName = string.Empty;
                string path = BackGroundImageImportForm.FileDialog(
                    prmIO.PathImport, prmIO.PathImportUSB,
                    Resources.FileDlgFilter_DXF,
                    ref fName);

                // FileDialog returns string.Empty when cancelled, which is the signal checked
                // here.
                if (path != string.Empty)
                {
                    this.FilePath = path;
                    // Example: folder Data and file a.dxf give Data\a.dxf.
                    this.FullPath = Path.Combine(path, fName);
                    this.textBox_FileName.Text = fName;

                    prmIO.SetImportPath(path);

                    prmIO.Write();
                }
            }
            catch (Exception se)
            {
                ExceptionMessage.Show(se); return;
            }
		}

        /// <summary>
        /// Shows a FilerForm with the given filter and start folders. On OK it writes the chosen
        /// name into fileName and returns the folder the dialog ended in, read back from
        /// InitialDirectory. Otherwise it returns string.Empty and leaves fileName as passed.
        /// </summary>
        private static string FileDialog(string initialPath, string initialPathUSB, string filter, ref string fileName)
        {
            FilerForm frm = new FilerForm();
            frm.FileChoice = FilerForm.ChoceType.CF;
            frm.Filter = filter;
            frm.InitialDirectory = initialPath;
            frm.InitialDirectoryUSB = initialPathUSB;
            frm.FilterIndex = 0;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                fileName = frm.FileName;

                return frm.InitialDirectory;
            }

            return string.Empty;
        }

		#endregion
		#region ÉCÉxÉìÉgÉnÉìÉhÉâ2
		/// <summary>
		/// Designer-wired handlers that forward the base form's OK and Cancel clicks and the file
		/// button click to the Event_ handlers.
		/// </summary>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}
		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}
		private void button_FileDialog_Click(object sender, System.EventArgs e)
		{
			Event_ButtonFileDialog_Click(sender, e);
		}
		#endregion

		#region Windows Form à„ÇŻÇ≈óòópÇ≥ÇÍÇƒÇ¢ÇÈÉRÅ[Éh

        // Overrides dispose to clean up the component list.
        //****************************************************************************
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base form then
            // releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Creates the controls, applies localized layout resources, places them in panel_Top and
		/// wires the file button, OK and Cancel events.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackGroundImageImportForm));
            this.label_Type = new System.Windows.Forms.Label();
            this.comboBox_SelectData = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.textBox_FileName = new ObveDex.Mobile.UIParts.BaseTextBox(this.components);
            this.label_FileTitle = new System.Windows.Forms.Label();
            this.button_FileDialog = new ObveDex.Mobile.UIParts.BaseButton();
            this.checkBox_DxfExpandBlocks = new System.Windows.Forms.CheckBox();
            this.checkBox_DxfImportText = new System.Windows.Forms.CheckBox();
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
            this.panel_Top.Controls.Add(this.checkBox_DxfImportText);
            this.panel_Top.Controls.Add(this.checkBox_DxfExpandBlocks);
            this.panel_Top.Controls.Add(this.button_FileDialog);
            this.panel_Top.Controls.Add(this.textBox_FileName);
            this.panel_Top.Controls.Add(this.label_FileTitle);
            this.panel_Top.Controls.Add(this.label_Type);
            this.panel_Top.Controls.Add(this.comboBox_SelectData);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // label_Type
            // 
            resources.ApplyResources(this.label_Type, "label_Type");
            this.label_Type.Name = "label_Type";
            // 
            // comboBox_SelectData
            // 
            this.comboBox_SelectData.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SelectData.JobDepend = true;
            resources.ApplyResources(this.comboBox_SelectData, "comboBox_SelectData");
            this.comboBox_SelectData.Name = "comboBox_SelectData";
            this.comboBox_SelectData.TwoByte = ObveDex.Mobile.UIParts.StringType.CrLf;
            this.comboBox_SelectData.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Normal;
            // 
            // textBox_FileName
            // 
            resources.ApplyResources(this.textBox_FileName, "textBox_FileName");
            this.textBox_FileName.Name = "textBox_FileName";
            // 
            // label_FileTitle
            // 
            resources.ApplyResources(this.label_FileTitle, "label_FileTitle");
            this.label_FileTitle.Name = "label_FileTitle";
            // 
            // button_FileDialog
            // 
            this.button_FileDialog.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Picture;
            this.button_FileDialog.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.TopCenter;
            resources.ApplyResources(this.button_FileDialog, "button_FileDialog");
            this.button_FileDialog.Name = "button_FileDialog";
            this.button_FileDialog.Click += new System.EventHandler(this.button_FileDialog_Click);
            // 
            // checkBox_DxfExpandBlocks
            // 
            resources.ApplyResources(this.checkBox_DxfExpandBlocks, "checkBox_DxfExpandBlocks");
            this.checkBox_DxfExpandBlocks.Name = "checkBox_DxfExpandBlocks";
            // 
            // checkBox_DxfImportText
            // 
            resources.ApplyResources(this.checkBox_DxfImportText, "checkBox_DxfImportText");
            this.checkBox_DxfImportText.Name = "checkBox_DxfImportText";
            // 
            // BackGroundImageImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Back;
            this.MenuItemEndVisible = true;
            this.Name = "BackGroundImageImportForm";
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion
	}
}
