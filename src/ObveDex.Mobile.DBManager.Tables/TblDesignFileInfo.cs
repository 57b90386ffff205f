namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table DesignFileInfo: imported design file.
    /// </summary>
    internal class TblDesignFileInfo : ColumnTable<TblDesignFileInfo>
    {
        public TblDesignFileInfo()
            : base("DesignFileInfo", "DesignFileInfoID", true, "FileName S, FileType I, ImportDate T")
        {
        }
    }
}
