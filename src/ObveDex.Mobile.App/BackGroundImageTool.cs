/*
 * Asks the user whether to end the background image module. AskEndModule returns true only when
 * the answer is Yes; the import and layer pages then call CloseAll.
 */
using ObveDex.Mobile.BgiManager;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	class BackGroundImageTool
	{
		#region 背景図記録データの編集および取得

		#region 終了解認証

        internal static bool AskEndModule()
        {
            //終了するか確認する
            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndBackGroundImage, MessageBoxIcon.Question))
            {
                return true;
            }
            return false;
        }
		#endregion 終了解認証

		#endregion 背景図記録データの編集および取得
	}
}
