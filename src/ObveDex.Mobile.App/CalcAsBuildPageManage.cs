/*
 * Page manager for the section setting screen, holding a single CalcAsBuildSectionForm page that
 * works on the caller's shared BP/EP data. The constructor stores that data, builds the layout,
 * creates and adds the page once, and moves to the first page while a wait cursor is shown.
 * Exceptions are reported in a message instead of being thrown to the caller.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Measure;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// As盛文章設定共有クラスのページ管理
	/// </summary>
	public sealed class CalcAsBuildPageManage : BaseFormPageManage
	{
		/// <summary>
		/// 区間設定フォーム
		/// </summary>
		private CalcAsBuildSectionForm m_CalcAsBuildSection = null;

		/// <summary>
		/// 座標設定共有クラスのデータ
		/// </summary>
		private BaseCalcAsBuiltData m_Data = new BaseCalcAsBuiltData();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">BaseCalcAsBuiltData</param>
		public CalcAsBuildPageManage(BaseCalcAsBuiltData data)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// The passed object replaces the default one, so the page edits the caller's data
				// and the caller sees the result after closing.
				m_Data = data;

				InitializeComponent();
				Init();
			}
			catch (Exception exp)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(exp);
			}
			finally
			{
				// Runs on both paths, so the wait cursor is always cleared.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void Init()
		{
			// 区間設定フォームの初期化
			if (m_CalcAsBuildSection == null)
			{
				// The null check keeps a repeated Init from adding a second section page.
				m_CalcAsBuildSection = new CalcAsBuildSectionForm(m_Data);
				this.Add(m_CalcAsBuildSection);
			}

			// Standard Start Position
			MoveToTheStartPage(0);
		}

		#region ウィンドウデザイナで生成されたコード

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CalcAsBuildPageManage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Name = "CalcAsBuildPageManage";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
