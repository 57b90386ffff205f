using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Authorization Form
	/// </summary>
	internal sealed partial class AuthorizationForm : BaseSmallForm
	{
		#region "Private Class Members"
		/// <summary>
		/// Set only by CheckModule, and only when the stored code has 20 characters. It stays false
		/// for a missing or shorter code.
		/// </summary>
		private bool m_AuthorizationCheck;
		/// <summary>
		/// Mode
		/// </summary>
		public enum Mode
		{
			/// <summary>New Input Mode</summary>
			NewInput,
			/// <summary>Confirmation Mode</summary>
			Confirmation,
		}

		/// <summary>
		/// Fixed at construction. In Confirmation mode the stored code is split back into the five
		/// boxes.
		/// </summary>
		private Mode m_Mode;
		#endregion
		/// <summary>
		/// Get Authorization Check
		/// </summary>
		public bool AuthorizationCheck { get { return m_AuthorizationCheck; } }
		#region "Constructor"
		/// <summary>
		/// Default Constructor
		/// </summary>
        private AuthorizationForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// <para>Constructor</para>
		/// </summary>
		/// <param name="mode">Mode</param>
		public AuthorizationForm( Mode mode )
		{
			InitializeComponent();

            m_Mode = mode;
			// The stored code is checked here, before the dialog is shown. If it passes,
			// CheckPassCode can already rewrite the package setting in the registry, even if the
			// user then cancels.
			string passCode = CheckModule(mode);

			// confirm Mode is show default pass code.
			if (m_Mode == Mode.Confirmation)
			{
				// Each box holds four characters of the 20-character code, in order: characters
				// 0-3, 4-7, 8-11, 12-15 and 16-19.
				textBox_PassCode1.Text = passCode.Substring(0, 4);
				textBox_PassCode2.Text = passCode.Substring(4, 4);
				textBox_PassCode3.Text = passCode.Substring(8, 4);
				textBox_PassCode4.Text = passCode.Substring(12, 4);
				textBox_PassCode5.Text = passCode.Substring(16, 4);
			}

			// set SerialNo to title
			label_SerialNo.Text += Common.DeviceInfo.GetSerialNumber();

			this.SetSmallForm(this);
		}
		#endregion

		/// <summary>
		/// Check Module
		/// </summary>
		/// <param name="mode">Check mode</param>
		/// <returns>Pass code string</returns>
		private string CheckModule( Mode mode )
		{
			AuthCodePrmIO prmIO = new AuthCodePrmIO();
			prmIO.Read();
			string passCode = prmIO.AuthorizationCode;

            // Only a full 20-character code is verified. Any other length skips the check, so
            // AuthorizationCheck stays false, and the default code is returned for display.
            if (passCode.Length == 20)
			{
				m_AuthorizationCheck = AuthCheck.CheckPassCode( passCode ) ? true : false;
				return passCode;
			}
			else
			{
				return AuthCheck.GetDefaultAuthCode();				// Return Default PassCode
			}
		}
		#region "Event Handlers"
		/// <summary>
		/// <para>OK Button Click Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click( object sender, EventArgs e )
		{
			try
			{
				// The boxes are joined in order 1 to 5. Only five boxes of four characters each
				// reach the 20 characters the check needs, and any shorter box fails the length
				// test below.
				string passCode = textBox_PassCode1.Text + textBox_PassCode2.Text + textBox_PassCode3.Text + textBox_PassCode4.Text + textBox_PassCode5.Text;

				// A 20-character code is verified. An empty code gets the "no pass code" message,
				// and any other length gets the same failure message as a rejected code.
				if (passCode.Length == 20)
				{
					if (AuthCheck.CheckPassCode(passCode))
					{
						// The code is stored only after CheckPassCode accepted it. By then the
						// package setting has already been updated, so the registry keeps the code
						// that unlocked the current package.
						AuthCodePrmIO.Write(passCode);

						this.CloseOK();
					}
					else
					{
						MesBox.Show( Properties.Resources.ErrorAuthorizationFailure, MessageBoxIcon.Error );
					}
				}
				else if (passCode.Length == 0)
				{
					MesBox.Show( Properties.Resources.ErrorAuthorizationNoPassCode, MessageBoxIcon.Error );
				}
				else
				{
					MesBox.Show( Properties.Resources.ErrorAuthorizationFailure, MessageBoxIcon.Error );
				}
			}
			catch (SystemException)
			{
				MesBox.Show( Properties.Resources.ErrorAuthorizationFailure, MessageBoxIcon.Error );
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>Cancel Button Click Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click( object sender, EventArgs e )
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>TextBox PassCode1 TextChanged Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_TextBoxPassCode1_TextChanged( object sender, EventArgs e )
		{
			try
			{
				// Focus moves on as soon as four characters are entered, so the code can be typed
				// straight through. Box 5 has no such handler, so the cursor stays in the last
				// box.
				if (textBox_PassCode1.Text.Length == 4)
				{
					textBox_PassCode2.Focus();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>TextBox PassCode2 TextChanged Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_TextBoxPassCode2_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if (textBox_PassCode2.Text.Length == 4)
				{
					textBox_PassCode3.Focus();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>TextBox PassCode3 TextChanged Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_TextBoxPassCode3_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if (textBox_PassCode3.Text.Length == 4)
				{
					textBox_PassCode4.Focus();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>TextBox PassCode4 TextChanged Event Handle</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_TextBoxPassCode4_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if (textBox_PassCode4.Text.Length == 4)
				{
					textBox_PassCode5.Focus();
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		/// <summary>
		/// <para>TextBox PassCode GotFocus Event Handle</para>
		/// </summary>
		/// <param name="textBox"></param>
		private void Event_TextBoxPassCode_GotFocus( System.Windows.Forms.TextBox textBox )
		{
			try
			{
				InputPanelTool.SetNTKeyPad();
				// Selecting everything on focus lets new typing replace the box's previous four
				// digits instead of adding to them. This includes the automatic focus moves from
				// the TextChanged handlers.
				textBox.SelectAll();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show( ex );
			}
		}
		#endregion
		/// <summary>
		///  Event_ButtonOK_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_buttonOK_Click( object sender, EventArgs e )
		{
			this.Event_ButtonOK_Click( sender, e );
		}
		/// <summary>
		/// Event_ButtonCancel_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void form_ButtonCancel_Click( object sender, EventArgs e )
		{
			this.Event_ButtonCancel_Click( sender, e );
		}
		/// <summary>
		/// Event_TextBoxPassCode1_TextChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode1_TextChanged( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode1_TextChanged( sender, e );
		}
		/// <summary>
		/// Event_TextBoxPassCode2_TextChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode2_TextChanged( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode2_TextChanged( sender, e );
		}
		/// <summary>
		/// Event_TextBoxPassCode3_TextChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode3_TextChanged( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode3_TextChanged( sender, e );
		}
		/// <summary>
		/// Event_TextBoxPassCode4_TextChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode4_TextChanged( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode4_TextChanged( sender, e );
		}
		/// <summary>
		/// Event_TextBoxPassCode_GotFocus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode1_GotFocus( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode_GotFocus( textBox_PassCode1 );
		}
		/// <summary>
		/// Event_TextBoxPassCode2_GotFocus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode2_GotFocus( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode_GotFocus( textBox_PassCode2 );
		}
		/// <summary>
		/// Event_TextBoxPassCode3_GotFocus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode3_GotFocus( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode_GotFocus( textBox_PassCode3 );
		}
		/// <summary>
		/// Event_TextBoxPassCode4_GotFocus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode4_GotFocus( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode_GotFocus( textBox_PassCode4 );
		}
		/// <summary>
		/// Event_TextBoxPassCode5_GotFocus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_PassCode5_GotFocus( object sender, EventArgs e )
		{
			this.Event_TextBoxPassCode_GotFocus( textBox_PassCode5 );
		}
	}
}
