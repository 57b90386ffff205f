/*
 * Holds the result of a two-point angle and distance calculation: one angle difference and two
 * distances measured from P1, each starting as a DataEmpty value.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    //----------------------------------------------------------------------
    // 2点間角・距離計算
    //----------------------------------------------------------------------
    class AngleDistResult_dHa
    {
        public Angle dHa;   // P1→P２視準方位ー（P1→P3視準方位）
        public Distance HdP1ToP2;
        public Distance HdP1ToP3;

        // ｺﾝｽﾄﾗｸﾀ
        public AngleDistResult_dHa()
        {
            // Each field stays DataEmpty until a calculation fills it in.
            dHa = Angle.DataEmpty;
            HdP1ToP2 = Distance.DataEmpty;
            HdP1ToP3 = Distance.DataEmpty;
        }
    }
}
