/*
 * Defines the FormCtrlTarget table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table FormCtrlTarget: form-control target.
    /// </summary>
    internal class TblFormCtrlTarget : ColumnTable<TblFormCtrlTarget>
    {
        /// <summary>
        /// Holds two ComposedPnt IDs per row; FormCtrlTargetPnt rows carry its key.
        /// </summary>
        public TblFormCtrlTarget()
            : base("FormCtrlTarget", "FormCtrlTargetID", true, "XSectionsID I, ComposedPntID1 I, ComposedPntID2 I")
        {
        }
    }
}
