/*
 * Pairs a cross section with the index of one of its composed points and exposes that point's
 * coordinate, falling back to a new default Coordinate whenever the section is null or the index
 * is out of range.
 */
using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// RoadComposedPoint data class
    /// </summary>
    public class RoadComposedPntData
    {
        /// <summary>
        /// Initialised so a default-constructed instance holds a section rather than null; its
        /// index is -1, so Coordinate still returns the fallback.
        /// </summary>
        private XSection m_XSection = new XSection();
        /// <summary>
        ///ComposedPoint 
        /// </summary>
        public int m_SelectedIndex = -1;

        /// <summary>
        /// constructor
        /// </summary>
        public RoadComposedPntData()
        {
            m_SelectedIndex = -1;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="xSection">cross section</param>
        /// <param name="selectedIndex">ComposedPoint index</param>
        public RoadComposedPntData(XSection xSection, int selectedIndex)
        {
            // Both values are stored without checks; a null section or an out-of-range index is
            // only handled when Coordinate is read.
            this.m_XSection = xSection;
            this.m_SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// get/set XSection
        /// </summary>
        public XSection XSection
        {
            get
            {
                return m_XSection;
            }
            set
            {
                m_XSection = value;
            }
        }
        /// <summary>
        /// get/set ComposedPoint
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                m_SelectedIndex = value;
            }
        }
        /// <summary>
        /// get coordinate
        /// </summary>
        public Common.Coordinate Coordinate
        {
            get
            {
                if (m_XSection != null)
                {
                    // Valid indices run from 0 to Count - 1. With three composed points, 0 to 2
                    // return a real coordinate, while -1 or 3 give a new default Coordinate.
                    if (0 <= this.m_SelectedIndex && this.m_SelectedIndex < m_XSection.ComposedPoints.Count)
                        return m_XSection.ComposedPoints[m_SelectedIndex].Coordinate;
                    else
                        return new Common.Coordinate();
                }
                else
                    return new Common.Coordinate();
            }
        }

        /// <summary>
        /// copy
        /// </summary>
        /// <param name="input">RoadComposedPoint data</param>
        public void Copy(RoadComposedPntData input)
        {
            // Takes the input's index and section as its property getters return them; a null
            // input throws before either field changes.
            this.m_SelectedIndex = input.SelectedIndex;
            this.m_XSection = input.XSection;
        }
    }


}
