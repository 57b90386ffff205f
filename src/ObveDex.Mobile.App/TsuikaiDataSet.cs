/*
 * Wraps a list; the constructor stores the given reference, not a copy.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    public struct TsuikaiDataSet
    {
        public List<TsuikaiTSRawData> m_RawDataList;

        public TsuikaiDataSet(List<TsuikaiTSRawData> TsuikaiTSRawDataData)
        {
            m_RawDataList = TsuikaiTSRawDataData;
        }
    }

}
