/*
 * Page manager that hosts the background image pages. The DataCenter constructor wraps the
 * DataCenter in a BackGroundImageData, creates the BackGroundImageDataForm page, adds it and makes
 * it the start page. When the manager closes, form_Closing tells that page whether the dialog
 * result is OK so it can finish its module work.
 */
using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	internal sealed class BackGroundImagePageManage : ObveDex.Mobile.UIParts.BaseFormPageManage
	{
        #region メンバ変数
		BackGroundImageData m_Data;
		BackGroundImageDataForm m_BackGroundImageData;
		#endregion

		#region 呼び上げらーなコントローラー変数

		private System.ComponentModel.IContainer components;

		#endregion

		#region コンスタラクタ

        /// <summary> 
		/// コンストラクタ
		/// </summary>
		public BackGroundImagePageManage()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// コンストラクタ
		/// </summary>
		/// <param name="dc">データセンター</param>
		public BackGroundImagePageManage(DataCenter dc)
		{
			InitializeComponent();
			
			this.m_Data = new BackGroundImageData(dc);

			this.Init();
		}

		private void Init()
		{
			// The null check keeps Init from creating and adding the page a second time.
			if (this.m_BackGroundImageData == null)
			{
				this.m_BackGroundImageData = new BackGroundImageDataForm(this.m_Data);
				this.Add(this.m_BackGroundImageData);
			}
			this.MoveToTheStartPage(this.m_BackGroundImageData);
		}

		#endregion

		#region イベントハンドラ
		/// <summary>
		/// Exceptions are shown and swallowed, and e.Cancel is never set, so closing goes ahead
		/// even if ClosedModule throws.
		/// </summary>
		private void form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            try
            {
                //画面にＯＫで閉じたか判定
                bool isDrawingData = (this.DialogResult == System.Windows.Forms.DialogResult.OK);

                //このモジュールを閉じる前に各モジュールで行いたい処理を記述
                if (this.m_BackGroundImageData != null)
                {
                    this.m_BackGroundImageData.ClosedModule(isDrawingData);
                }
            }
            catch (Exception se)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(se); return;
            }
        }

		#endregion

		#region Windows Form 席で利用されているコード

        // Overrides dispose to clean up the component list.
        //****************************************************************************
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, then the base manager
            // cleans up.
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
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackGroundImagePageManage));
            this.SuspendLayout();
            // 
            // BackGroundImagePageManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Name = "BackGroundImagePageManage";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.form_Closing);
            this.ResumeLayout(false);
		}

		#endregion
	}
}
