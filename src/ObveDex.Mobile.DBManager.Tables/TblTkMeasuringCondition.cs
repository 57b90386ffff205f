/*
 * Defines the TkMeasuringCondition table, created with every new job file.
 */
namespace ObveDex.Mobile.DBManager.Tables
{
    /// <summary>
    /// Table TkMeasuringCondition: traverse measuring condition.
    /// </summary>
    internal class TblTkMeasuringCondition : ColumnTable<TblTkMeasuringCondition>
    {
        /// <summary>
        /// Links to a TkStation row through TkStationID, the same column that TkDirectionPoint
        /// uses.
        /// </summary>
        public TblTkMeasuringCondition()
            : base("TkMeasuringCondition", "TkMeasuringConditionID", true, "TkStationID I, SurveyType I, Sets I, Level I")
        {
        }
    }
}
