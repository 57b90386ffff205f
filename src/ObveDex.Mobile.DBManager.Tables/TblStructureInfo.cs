namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table StructureInfo: structure of a cross-section.
    /// </summary>
    internal class TblStructureInfo : ColumnTable<TblStructureInfo>
    {
        public TblStructureInfo()
            : base("StructureInfo", "StructureInfoID", true, "XSectionID I, StructureType I, Name S")
        {
        }
    }
}
