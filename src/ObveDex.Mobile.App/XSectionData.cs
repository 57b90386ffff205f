using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// classes having cross section information and building form information
    /// </summary>
    public class XSectionData
    {
        /// <summary>
        /// building form information list
        /// </summary>
        List<DbBuildForm> m_BuildForm;

        CadLineEntity m_XSectionEntity;

        /// <summary>
        /// Cross section information
        /// </summary>
        XSection m_XSection = new XSection();

        /// <summary>
        /// name of BuildForm
        /// </summary>
        string m_buildFormName = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="xSec">cross section information</param>
        /// <param name="buildFom">building form information</param>
        internal XSectionData(XSection xSec, List<DbBuildForm> buildFom)
        {
            m_XSection = xSec;
            m_BuildForm = buildFom;
            // Starts with a line from one default coordinate to another so XSectionEntity is never
            // null before a caller assigns one.
            m_XSectionEntity = new CadLineEntity(new Coordinate(), new Coordinate());
        }
        /// <summary>
        /// Cross section information
        /// </summary>
        public XSection XSection
        {
            get
            {
                return m_XSection;
            }
        }

        /// <summary>
        /// building form information list
        /// </summary>
        public List<DbBuildForm> BuildForm
        {
            get
            {
                return m_BuildForm;
            }
            set
            {
                m_BuildForm = value;
            }
        }


        /// <summary>
        /// get/set Entity
        /// </summary>
        public CadLineEntity XSectionEntity
        {
            get
            {
                return m_XSectionEntity;
            }
            set
            {
                m_XSectionEntity = value;
            }
        }

        /// <summary>
        /// get cross section name
        /// </summary>
        public string XSectionName
        {
            get
            {
                return m_XSection.Name;
            }
        }

        /// <summary>
        /// building form name
        /// </summary>
        public string BuildFormName
        {
            get
            {
                // The name is looked up once and cached; an empty result is looked up again on the
                // next read, and nothing is looked up while BuildForm is null.
                if ((m_buildFormName == string.Empty) && (BuildForm != null))
                {
                    m_buildFormName = XSectionControlEx.GetBuildFormName(m_XSection);
                }
                return m_buildFormName;
            }
        }

        /// <summary>
        /// get cumulative distance
        /// </summary>
        public Distance CumulativeDist
        {
            get
            {
                return m_XSection.CumulativDist;
            }
        }
    }
}
