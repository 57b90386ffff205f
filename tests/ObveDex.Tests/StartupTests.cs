/*
 * Checks three start-up pieces against stored settings in turn: WindowPrmIO's position round trip,
 * AuthorizationForm refusing a wrong code, and what AboutForm shows. Each test writes or reads
 * settings through RegistryMgr or the PrmIO classes, and AppPackageTool is reset around every test
 * so a package set in one does not reach the next.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The office program's start-up pieces that need no WPF (S4/S12, S6, S11): the window
	/// position of WindowPrmIO, the licence check of AuthorizationForm, the About box.
	/// </summary>
	[Collection("WinForms")]
	public class StartupTests : TestBase
	{
		public StartupTests()
			: base(null, key: "StartupTests")
		{
			AppPackageTool.Reset();
		}

		public override void Dispose()
		{
			base.Dispose();
			AppPackageTool.Reset();
		}

		[Fact]
		public void WindowPrmIO_ReadsDefaultsUntilWrittenThenTheSavedPosition()
		{
			WindowPrmIO prm = new WindowPrmIO();
			prm.Read();
			// Before anything is written, Read yields the defaults: 900 by 600 at 20,20.
			Assert.Equal(new[] { 900, 600, 20, 20 }, new[] { prm.Width, prm.Height, prm.Left, prm.Top });

			prm.Width = 812;
			prm.Left = -8;
			prm.Write();

			WindowPrmIO back = new WindowPrmIO();
			back.Read();
			// Only Width and Left were changed, so Height and Top come back as the defaults, and
			// the negative Left of -8 survives the round trip.
			Assert.Equal(new[] { 812, 600, -8, 20 }, new[] { back.Width, back.Height, back.Left, back.Top });
		}

		[Fact]
		public void Authorization_AWrongCodeIsRefusedAndThePackageStays()
		{
			RegistryMgr.SetValue(AppMainData.RegKey_Security, "Package", 1);
			using (AuthorizationForm form = new AuthorizationForm(AuthorizationForm.Mode.NewInput))
			{
				Assert.False(form.AuthorizationCheck);
				form.Show();
				for (int i = 1; i <= 5; i++)
				{
					// The five pass code boxes are found by name, textBox_PassCode1 to 5, and each
					// gets "1234".
					form.Controls.Find("textBox_PassCode" + i, true)[0].Text = "1234";
				}
				form.ButtonOK.PerformClick();
				// DoEvents lets the click's handling run before the form is checked.
				Application.DoEvents();

				// A refused code leaves the form open, without an OK result.
				Assert.True(form.Visible);
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
			}
			AuthCodePrmIO stored = new AuthCodePrmIO();
			stored.Read();
			Assert.Equal(string.Empty, stored.AuthorizationCode);
			Assert.Equal(1u, AppPackageTool.Package);
		}

		[Fact]
		public void About_ShowsTheVersionAndThePackage()
		{
			// Only the low 16 bits name the package: 0x00030001 is the basic package.
			RegistryMgr.SetValue(AppMainData.RegKey_Security, "Package", 0x00030001);
			using (AboutForm form = new AboutForm())
			{
				form.Show();
				Version version = typeof(AboutForm).Assembly.GetName().Version;
				// The label shows Major.Minor.Build of the assembly's version, without the
				// revision.
				Assert.Equal(version.Major + "." + version.Minor + "." + version.Build, form.Controls.Find("label_Version", true)[0].Text);
				Assert.Equal(ObveDex.Mobile.App.Properties.Resources.PackageBasic, form.Controls.Find("label_Package", true)[0].Text);
			}
		}
	}
}
