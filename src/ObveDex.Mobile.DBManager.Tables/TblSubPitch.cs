namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table SubPitch: sub-pitch of a centre line.
    /// </summary>
    internal class TblSubPitch : ColumnTable<TblSubPitch>
    {
        public TblSubPitch()
            : base("SubPitch", "SubPitchID", true, "HorizontalID I, Pitch D")
        {
        }
    }
}
