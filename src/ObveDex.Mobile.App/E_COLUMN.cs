namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ジョブファイル一覧の列番号 (BaseRemoteJobForm.AddColumn の列の並び)
    /// </summary>
    internal enum E_COLUMN
    {
        EditTime = 1,   // 更新日時
    }
}
