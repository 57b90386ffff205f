using System;
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.Printer
{
	/// <summary>
	/// 印刷画面
	/// 印刷データの表題を印刷対象に出し、開いたときと印刷の向きを変えたときにページを割り付け
	/// 直してプレビューする。
	/// </summary>
	public class PrintForm : BasePrintForm
	{
		private readonly BasePrintData m_Data;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">印刷データ</param>
		public PrintForm(BasePrintData data)
			: base(data)
		{
			m_Data = data;
			// the print form uses none of the function buttons: their panel would cover the page buttons and the zoom bar
			this.PanelButton = false;
			this.ComboBox_PrintItem.Items.Add(data.Title);
			this.ComboBox_PrintItem.SelectedIndex = 0;
			this.radioBtnLandscape.Checked = this.printDocument.DefaultPageSettings.Landscape;
			this.radioBtnLandscape.CheckedChanged += new EventHandler(this.radioBtnLandscape_CheckedChanged);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				m_Data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);
				this.UpdateControl();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		private void radioBtnLandscape_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				this.printDocument.DefaultPageSettings.Landscape = this.radioBtnLandscape.Checked;
				m_Data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);
				this.UpdateControl();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
