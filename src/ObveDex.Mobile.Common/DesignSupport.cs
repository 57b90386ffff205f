/*
 * Answers whether code runs inside a designer, reading LicenseManager.UsageMode once on first use
 * and caching the result in two static fields for every later read.
 */
using System;

namespace ObveDex.Mobile.Common
{
	public static class DesignSupport
	{
		private static bool checkedField;
		private static bool designModeField;
		
		public static bool IsDesignMode
		{
			get
			{
				if (checkedField == false)
				{
					CheckDesignMode();
				}
				return designModeField;
			}
		}
		
		private static void CheckDesignMode()
		{
			// デザイナが読み込んだときだけデザイン時(事務所版は Windows CE 以外でも実行時)
			designModeField = (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime);
			checkedField = true;
		}
	}
}
