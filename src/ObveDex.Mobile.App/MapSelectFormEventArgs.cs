/*
 * Event data pairing a CAD drawing with a survey coordinate.
 */
namespace ObveDex.Mobile.App
{
    using System;

    public class MapSelectFormEventArgs : EventArgs
    {
        public CadDraw cadDraw;
        public SurveyCoordinate svyCoord;
    }
}
