using System;
using System.Drawing;
using ObveDex.Mobile.App;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Cad;
using Xunit;

namespace ObveDex.Tests
{
	/// <summary>
	/// The program's resources: Properties.Resources (one class of eight designers with its .resx),
	/// AppResources.LoadIcon, and a Localizable control's own .resx.
	/// </summary>
	public class ResourcesTests
	{
		[Fact]
		public void MenuTitleKeyResolvesToText()
		{
			Assert.Equal("Job manager", Resources.TitleJobManager);
		}

		[Fact]
		public void FormattedMessageKeepsItsPlaceholders()
		{
			string message = string.Format(Resources.QueMes_VersionUpFindSTN, "NST", "123", "LANDRiV", "2.0");

			Assert.Contains("NST", message);
			Assert.Contains("123", message);
			Assert.Contains("LANDRiV", message);
			Assert.Contains("2.0", message);
		}

		[Fact]
		public void LoadIconReturnsAnIconForEveryIconType()
		{
			Assert.IsType<Icon>(AppResources.LoadIcon(IconType.MenuJobManage));
			foreach (IconType type in Enum.GetValues(typeof(IconType)))
			{
				Assert.NotNull(AppResources.LoadIcon(type).ToBitmap());
			}
		}

		[Fact]
		public void LocalizableControlFindsItsResx()
		{
			using (var list = new BaseVirtualListView())
			{
				Assert.Equal(System.Windows.Forms.View.Details, list.View);
			}
		}
	}
}
