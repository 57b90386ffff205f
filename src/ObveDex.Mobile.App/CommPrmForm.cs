/*
 * A small settings form for the communication type, port, baud rate and instrument link, backed by
 * CommPrmIO in the registry. It also opens and closes the shared serial port held by the data
 * center singleton. The constructor loads the stored values into the controls. OK writes them back
 * and then tries to open the port with them, and the form closes only if that succeeds.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 通信設定（種類・ポート・速度・測器との通信）の画面と、データ入出力の通信ポートの開閉
	/// </summary>
	public partial class CommPrmForm : BaseSmallForm
	{
		private readonly CommPrmIO m_Prm = new CommPrmIO();

		public CommPrmForm()
		{
			InitializeComponent();
			m_Prm.Read();
			comboBox_CommType.Items.AddRange(new object[] { "Cable", "Bluetooth" });
			// Any stored type other than 1 is shown as index 0.
			comboBox_CommType.SelectedIndex = m_Prm.CommType == 1 ? 1 : 0;
			comboBox_Port.Items.AddRange(SerialPort.GetPortNames());
			// Setting Text rather than SelectedIndex keeps a stored port name even when it is not
			// among the ports found now.
			comboBox_Port.Text = m_Prm.PortName;
			comboBox_BaudRate.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200" });
			comboBox_BaudRate.Text = m_Prm.BaudRate.ToString();
			checkBox_UseTSComm.Checked = m_Prm.UseTSComm != 0;
			this.SetSmallForm(this);
		}

		/// <summary>データ入出力の通信ポート</summary>
		private static BaseSerialPort Port
		{
			get { return DataCenterStaticInstance.GetInstance().CommObject; }
		}

		/// <summary>通信ポートが開いているか</summary>
		public bool IsCommOpen
		{
			get { return Port != null && Port.IsOpen; }
		}

		/// <summary>設定のポート・速度で通信ポートを開き直す（開けなければ false）</summary>
		public bool CommOpen()
		{
			try
			{
				// The settings are read again from the registry, so the port uses what was last
				// saved, not what the controls show. Any open port is closed before its name and
				// speed are changed.
				m_Prm.Read();
				CommClose();
				Port.PortName = m_Prm.PortName;
				Port.BaudRate = m_Prm.BaudRate;
				Port.Open();
				return true;
			}
			catch (Exception)
			{
				// Any exception, including one from a null Port, is reported only as false.
				return false;
			}
		}

		/// <summary>通信ポートを閉じる</summary>
		public void CommClose()
		{
			if (IsCommOpen)
			{
				Port.Close();
			}
		}

		/// <summary>OK：設定を保存し、その設定で通信ポートを開いて閉じる</summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				int baudRate;
				m_Prm.CommType = comboBox_CommType.SelectedIndex;
				m_Prm.PortName = comboBox_Port.Text;
				// A speed that cannot be parsed keeps the previous value.
				m_Prm.BaudRate = int.TryParse(comboBox_BaudRate.Text, out baudRate) ? baudRate : m_Prm.BaudRate;
				m_Prm.UseTSComm = checkBox_UseTSComm.Checked ? 1 : 0;
				m_Prm.Write();
				// The settings are already saved here, so a failed open leaves them stored and
				// keeps the form open.
				if (!CommOpen())
				{
					MesBox.Show(Properties.Resources.ErrorCommOpen, MessageBoxIcon.Error);
					return;
				}
				CloseOK();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
	}
}
