namespace ObveDex.Mobile.App
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.Common;
    partial class ToolCheckOverWriteForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_CopyReplace = new System.Windows.Forms.Label();
            this.label_expCopyReplace = new System.Windows.Forms.Label();
            this.label_FileNameTitleCopyReplace = new System.Windows.Forms.Label();
            this.label_DateTitleCopyReplace = new System.Windows.Forms.Label();
            this.label_DoNothing = new System.Windows.Forms.Label();
            this.label_expDoNothing = new System.Windows.Forms.Label();
            this.label_DateTitleDoNothing = new System.Windows.Forms.Label();
            this.label_FileNameTitleDoNothing = new System.Windows.Forms.Label();
            this.checkBox_All = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_FileNameCopyReplace = new System.Windows.Forms.Label();
            this.label_DateCopyReplace = new System.Windows.Forms.Label();
            this.label_FileNameDoNothing = new System.Windows.Forms.Label();
            this.label_DateDoNothing = new System.Windows.Forms.Label();
            this.button_DoNothing = new System.Windows.Forms.Button();
            this.button_CopyReplace = new System.Windows.Forms.Button();
            this.pictureBox_CopyReplace = new System.Windows.Forms.PictureBox();
            this.pictureBox_DoNothing = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CopyReplace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DoNothing)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label1.Location = new System.Drawing.Point(9, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(289, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "この場所には同じ名前のファイルが既にあります。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(14, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(182, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "保持するファイルをクリックしてください。";
            // 
            // label_CopyReplace
            // 
            this.label_CopyReplace.AutoSize = true;
            this.label_CopyReplace.BackColor = System.Drawing.Color.Transparent;
            this.label_CopyReplace.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_CopyReplace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label_CopyReplace.Location = new System.Drawing.Point(50, 76);
            this.label_CopyReplace.Name = "label_CopyReplace";
            this.label_CopyReplace.Size = new System.Drawing.Size(128, 18);
            this.label_CopyReplace.TabIndex = 2;
            this.label_CopyReplace.Text = "コピーして置き換える";
            this.label_CopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.label_CopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.label_CopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.label_CopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.label_CopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // label_expCopyReplace
            // 
            this.label_expCopyReplace.AutoSize = true;
            this.label_expCopyReplace.BackColor = System.Drawing.Color.Transparent;
            this.label_expCopyReplace.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label_expCopyReplace.Location = new System.Drawing.Point(50, 103);
            this.label_expCopyReplace.Name = "label_expCopyReplace";
            this.label_expCopyReplace.Size = new System.Drawing.Size(309, 13);
            this.label_expCopyReplace.TabIndex = 3;
            this.label_expCopyReplace.Text = "宛先のフォルダにあるファイルをコピー元のファイルで置き換えます。";
            this.label_expCopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.label_expCopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.label_expCopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.label_expCopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.label_expCopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // label_FileNameTitleCopyReplace
            // 
            this.label_FileNameTitleCopyReplace.AutoSize = true;
            this.label_FileNameTitleCopyReplace.BackColor = System.Drawing.Color.Transparent;
            this.label_FileNameTitleCopyReplace.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_FileNameTitleCopyReplace.Location = new System.Drawing.Point(148, 125);
            this.label_FileNameTitleCopyReplace.Name = "label_FileNameTitleCopyReplace";
            this.label_FileNameTitleCopyReplace.Size = new System.Drawing.Size(57, 14);
            this.label_FileNameTitleCopyReplace.TabIndex = 4;
            this.label_FileNameTitleCopyReplace.Text = "ファイル名:";
            this.label_FileNameTitleCopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.label_FileNameTitleCopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.label_FileNameTitleCopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.label_FileNameTitleCopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.label_FileNameTitleCopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // label_DateTitleCopyReplace
            // 
            this.label_DateTitleCopyReplace.AutoSize = true;
            this.label_DateTitleCopyReplace.BackColor = System.Drawing.Color.Transparent;
            this.label_DateTitleCopyReplace.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_DateTitleCopyReplace.Location = new System.Drawing.Point(148, 145);
            this.label_DateTitleCopyReplace.Name = "label_DateTitleCopyReplace";
            this.label_DateTitleCopyReplace.Size = new System.Drawing.Size(59, 14);
            this.label_DateTitleCopyReplace.TabIndex = 5;
            this.label_DateTitleCopyReplace.Text = "更新日時:";
            this.label_DateTitleCopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.label_DateTitleCopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.label_DateTitleCopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.label_DateTitleCopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.label_DateTitleCopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // label_DoNothing
            // 
            this.label_DoNothing.AutoSize = true;
            this.label_DoNothing.BackColor = System.Drawing.Color.Transparent;
            this.label_DoNothing.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label_DoNothing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label_DoNothing.Location = new System.Drawing.Point(50, 208);
            this.label_DoNothing.Name = "label_DoNothing";
            this.label_DoNothing.Size = new System.Drawing.Size(77, 18);
            this.label_DoNothing.TabIndex = 6;
            this.label_DoNothing.Text = "コピーしない";
            this.label_DoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.label_DoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.label_DoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.label_DoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.label_DoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // label_expDoNothing
            // 
            this.label_expDoNothing.AutoSize = true;
            this.label_expDoNothing.BackColor = System.Drawing.Color.Transparent;
            this.label_expDoNothing.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label_expDoNothing.Location = new System.Drawing.Point(50, 235);
            this.label_expDoNothing.Name = "label_expDoNothing";
            this.label_expDoNothing.Size = new System.Drawing.Size(402, 13);
            this.label_expDoNothing.TabIndex = 7;
            this.label_expDoNothing.Text = "どのファイルも更新されません。宛先のフォルダーにある次のファイルは更新されません。";
            this.label_expDoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.label_expDoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.label_expDoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.label_expDoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.label_expDoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // label_DateTitleDoNothing
            // 
            this.label_DateTitleDoNothing.AutoSize = true;
            this.label_DateTitleDoNothing.BackColor = System.Drawing.Color.Transparent;
            this.label_DateTitleDoNothing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_DateTitleDoNothing.Location = new System.Drawing.Point(148, 282);
            this.label_DateTitleDoNothing.Name = "label_DateTitleDoNothing";
            this.label_DateTitleDoNothing.Size = new System.Drawing.Size(59, 14);
            this.label_DateTitleDoNothing.TabIndex = 9;
            this.label_DateTitleDoNothing.Text = "更新日時:";
            this.label_DateTitleDoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.label_DateTitleDoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.label_DateTitleDoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.label_DateTitleDoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.label_DateTitleDoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // label_FileNameTitleDoNothing
            // 
            this.label_FileNameTitleDoNothing.AutoSize = true;
            this.label_FileNameTitleDoNothing.BackColor = System.Drawing.Color.Transparent;
            this.label_FileNameTitleDoNothing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_FileNameTitleDoNothing.Location = new System.Drawing.Point(148, 262);
            this.label_FileNameTitleDoNothing.Name = "label_FileNameTitleDoNothing";
            this.label_FileNameTitleDoNothing.Size = new System.Drawing.Size(57, 14);
            this.label_FileNameTitleDoNothing.TabIndex = 8;
            this.label_FileNameTitleDoNothing.Text = "ファイル名:";
            this.label_FileNameTitleDoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.label_FileNameTitleDoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.label_FileNameTitleDoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.label_FileNameTitleDoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.label_FileNameTitleDoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // checkBox_All
            // 
            this.checkBox_All.AutoSize = true;
            this.checkBox_All.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.checkBox_All.Location = new System.Drawing.Point(53, 356);
            this.checkBox_All.Name = "checkBox_All";
            this.checkBox_All.Size = new System.Drawing.Size(193, 21);
            this.checkBox_All.TabIndex = 10;
            this.checkBox_All.Text = "同じ処理を全ての競合に適用";
            this.checkBox_All.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(464, 356);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 11;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_DoNothing_Click);
            // 
            // label_FileNameCopyReplace
            // 
            this.label_FileNameCopyReplace.AutoSize = true;
            this.label_FileNameCopyReplace.BackColor = System.Drawing.Color.Transparent;
            this.label_FileNameCopyReplace.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_FileNameCopyReplace.Location = new System.Drawing.Point(207, 125);
            this.label_FileNameCopyReplace.MaximumSize = new System.Drawing.Size(283, 14);
            this.label_FileNameCopyReplace.Name = "label_FileNameCopyReplace";
            this.label_FileNameCopyReplace.Size = new System.Drawing.Size(57, 14);
            this.label_FileNameCopyReplace.TabIndex = 13;
            this.label_FileNameCopyReplace.Text = "ファイル名:";
            this.label_FileNameCopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.label_FileNameCopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.label_FileNameCopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.label_FileNameCopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.label_FileNameCopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // label_DateCopyReplace
            // 
            this.label_DateCopyReplace.AutoSize = true;
            this.label_DateCopyReplace.BackColor = System.Drawing.Color.Transparent;
            this.label_DateCopyReplace.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_DateCopyReplace.Location = new System.Drawing.Point(207, 145);
            this.label_DateCopyReplace.Name = "label_DateCopyReplace";
            this.label_DateCopyReplace.Size = new System.Drawing.Size(59, 14);
            this.label_DateCopyReplace.TabIndex = 14;
            this.label_DateCopyReplace.Text = "更新日時:";
            this.label_DateCopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.label_DateCopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.label_DateCopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.label_DateCopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.label_DateCopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // label_FileNameDoNothing
            // 
            this.label_FileNameDoNothing.AutoSize = true;
            this.label_FileNameDoNothing.BackColor = System.Drawing.Color.Transparent;
            this.label_FileNameDoNothing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_FileNameDoNothing.Location = new System.Drawing.Point(207, 262);
            this.label_FileNameDoNothing.MaximumSize = new System.Drawing.Size(283, 14);
            this.label_FileNameDoNothing.Name = "label_FileNameDoNothing";
            this.label_FileNameDoNothing.Size = new System.Drawing.Size(57, 14);
            this.label_FileNameDoNothing.TabIndex = 15;
            this.label_FileNameDoNothing.Text = "ファイル名:";
            this.label_FileNameDoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.label_FileNameDoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.label_FileNameDoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.label_FileNameDoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.label_FileNameDoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // label_DateDoNothing
            // 
            this.label_DateDoNothing.AutoSize = true;
            this.label_DateDoNothing.BackColor = System.Drawing.Color.Transparent;
            this.label_DateDoNothing.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label_DateDoNothing.Location = new System.Drawing.Point(207, 282);
            this.label_DateDoNothing.Name = "label_DateDoNothing";
            this.label_DateDoNothing.Size = new System.Drawing.Size(59, 14);
            this.label_DateDoNothing.TabIndex = 16;
            this.label_DateDoNothing.Text = "更新日時:";
            this.label_DateDoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.label_DateDoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.label_DateDoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.label_DateDoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.label_DateDoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // button_DoNothing
            // 
            this.button_DoNothing.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button_DoNothing.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button_DoNothing.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.button_DoNothing.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_DoNothing.Location = new System.Drawing.Point(35, 202);
            this.button_DoNothing.Name = "button_DoNothing";
            this.button_DoNothing.Size = new System.Drawing.Size(474, 138);
            this.button_DoNothing.TabIndex = 17;
            this.button_DoNothing.TabStop = false;
            this.button_DoNothing.UseVisualStyleBackColor = true;
            this.button_DoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.button_DoNothing.MouseLeave += new System.EventHandler(this.button_DoNothing_MouseLeave);
            this.button_DoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.button_DoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.button_DoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // button_CopyReplace
            // 
            this.button_CopyReplace.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.button_CopyReplace.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button_CopyReplace.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.button_CopyReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_CopyReplace.Location = new System.Drawing.Point(35, 65);
            this.button_CopyReplace.Name = "button_CopyReplace";
            this.button_CopyReplace.Size = new System.Drawing.Size(474, 138);
            this.button_CopyReplace.TabIndex = 19;
            this.button_CopyReplace.UseVisualStyleBackColor = true;
            this.button_CopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.button_CopyReplace.MouseLeave += new System.EventHandler(this.button_CopyReplace_MouseLeave);
            this.button_CopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.button_CopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.button_CopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // pictureBox_CopyReplace
            // 
            this.pictureBox_CopyReplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_CopyReplace.Image = global::ObveDex.Mobile.App.Properties.Resources.LANDRiVOffice;
            this.pictureBox_CopyReplace.Location = new System.Drawing.Point(52, 125);
            this.pictureBox_CopyReplace.Name = "pictureBox_CopyReplace";
            this.pictureBox_CopyReplace.Size = new System.Drawing.Size(75, 70);
            this.pictureBox_CopyReplace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_CopyReplace.TabIndex = 20;
            this.pictureBox_CopyReplace.TabStop = false;
            this.pictureBox_CopyReplace.Click += new System.EventHandler(this.button_CopyReplace_Click);
            this.pictureBox_CopyReplace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseDown);
            this.pictureBox_CopyReplace.MouseLeave += new System.EventHandler(this.label_CopyReplace_MouseLeave);
            this.pictureBox_CopyReplace.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_CopyReplace_MouseUp);
            this.pictureBox_CopyReplace.MouseEnter += new System.EventHandler(this.button_CopyReplace_MouseEnter);
            // 
            // pictureBox_DoNothing
            // 
            this.pictureBox_DoNothing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_DoNothing.Image = global::ObveDex.Mobile.App.Properties.Resources.LANDRiVOffice;
            this.pictureBox_DoNothing.Location = new System.Drawing.Point(52, 262);
            this.pictureBox_DoNothing.Name = "pictureBox_DoNothing";
            this.pictureBox_DoNothing.Size = new System.Drawing.Size(75, 70);
            this.pictureBox_DoNothing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_DoNothing.TabIndex = 21;
            this.pictureBox_DoNothing.TabStop = false;
            this.pictureBox_DoNothing.Click += new System.EventHandler(this.button_DoNothing_Click);
            this.pictureBox_DoNothing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseDown);
            this.pictureBox_DoNothing.MouseLeave += new System.EventHandler(this.label_DoNothing_MouseLeave);
            this.pictureBox_DoNothing.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_DoNothing_MouseUp);
            this.pictureBox_DoNothing.MouseEnter += new System.EventHandler(this.button_DoNothing_MouseEnter);
            // 
            // ToolCheckOverWriteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(577, 391);
            this.Controls.Add(this.pictureBox_DoNothing);
            this.Controls.Add(this.pictureBox_CopyReplace);
            this.Controls.Add(this.label_DateDoNothing);
            this.Controls.Add(this.label_FileNameDoNothing);
            this.Controls.Add(this.label_DateCopyReplace);
            this.Controls.Add(this.label_FileNameCopyReplace);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.checkBox_All);
            this.Controls.Add(this.label_DateTitleDoNothing);
            this.Controls.Add(this.label_FileNameTitleDoNothing);
            this.Controls.Add(this.label_expDoNothing);
            this.Controls.Add(this.label_DoNothing);
            this.Controls.Add(this.label_DateTitleCopyReplace);
            this.Controls.Add(this.label_FileNameTitleCopyReplace);
            this.Controls.Add(this.label_expCopyReplace);
            this.Controls.Add(this.label_CopyReplace);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_DoNothing);
            this.Controls.Add(this.button_CopyReplace);
            this.HelpContents = "tscomm_OverWrite";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ToolCheckOverWriteForm";
            this.ShowIcon = false;
            this.Text = "ファイルのコピー";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.form_Load);
            this.Controls.SetChildIndex(this.button_CopyReplace, 0);
            this.Controls.SetChildIndex(this.button_DoNothing, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label_CopyReplace, 0);
            this.Controls.SetChildIndex(this.label_expCopyReplace, 0);
            this.Controls.SetChildIndex(this.label_FileNameTitleCopyReplace, 0);
            this.Controls.SetChildIndex(this.label_DateTitleCopyReplace, 0);
            this.Controls.SetChildIndex(this.label_DoNothing, 0);
            this.Controls.SetChildIndex(this.label_expDoNothing, 0);
            this.Controls.SetChildIndex(this.label_FileNameTitleDoNothing, 0);
            this.Controls.SetChildIndex(this.label_DateTitleDoNothing, 0);
            this.Controls.SetChildIndex(this.checkBox_All, 0);
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.label_FileNameCopyReplace, 0);
            this.Controls.SetChildIndex(this.label_DateCopyReplace, 0);
            this.Controls.SetChildIndex(this.label_FileNameDoNothing, 0);
            this.Controls.SetChildIndex(this.label_DateDoNothing, 0);
            this.Controls.SetChildIndex(this.pictureBox_CopyReplace, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.pictureBox_DoNothing, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CopyReplace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DoNothing)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private Label label2;
        private Label label_CopyReplace;
        private Label label_expCopyReplace;
        private Label label_FileNameTitleCopyReplace;
        private Label label_DateTitleCopyReplace;
        private Label label_DoNothing;
        private Label label_expDoNothing;
        private Label label_DateTitleDoNothing;
        private Label label_FileNameTitleDoNothing;
        private CheckBox checkBox_All;
        private Button button_Cancel;
        private Label label_FileNameCopyReplace;
        private Label label_DateCopyReplace;
        private Label label_FileNameDoNothing;
        private Label label_DateDoNothing;
        private Button button_DoNothing;
        private Button button_CopyReplace;
        private PictureBox pictureBox_CopyReplace;
        private PictureBox pictureBox_DoNothing;
        private Color White = Color.White;
        private Color LightBlue = Color.LightBlue;
        private Color Gradient = SystemColors.GradientInactiveCaption;
    }
}
