/*
 * Base class for the DXF section readers. ReadSectionSignature consumes "0 SECTION" and the "2
 * name" pair after it, returns the name pair, and returns null at "0 EOF". Load runs the
 * subclass's ReadAllEntries, drains any pairs left before ENDSEC, and then consumes ENDSEC; Skip
 * does the same for sections that have no reader. ReadPairInSection returns null at ENDSEC and
 * pushes it back, so ENDSEC stays in the reader until Load or Skip consumes it.
 */
using System;

namespace ObveDex.Mobile.BgiManager.DXF
{
    internal abstract class DxfSectionBase
    {
        public DxfSectionBase()
        {
        }
        public static DxfPair ReadSectionSignature(DxfReader dr)
        {
            DxfPair pair = dr.ReadPair();
            // Running out of input before "0 EOF" is an error.
            if (pair == null)
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingEOF, dr.LineNumber);
            if (pair.Code == 0 && String.Compare(pair.Data, "EOF", true) == 0)
                return null;
            else if (pair.Code != 0 || String.Compare(pair.Data, "SECTION", true) != 0)
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.ExpectedSECTION, dr.LineNumber);
            else
            {
                pair = DxfSectionBase.ReadPairInSection(dr);
                // The pair right after SECTION must be code 2, which carries the section name.
                if (pair == null || pair.Code != 2)
                    throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingSectionName, dr.LineNumber);
                else
                    return pair;
            }
        }
        //----------------------------------------------------------------------
        abstract protected void ReadAllEntries(DxfReader dr, DxfInfo info);
        //----------------------------------------------------------------------
        public void Load(DxfReader dr, DxfInfo info)
        {
            ReadAllEntries(dr, info);
            while (DxfSectionBase.ReadPairInSection(dr) != null)
            {
                // Progress is scaled to the range 0–25. For example, at byte 400 of 1600 the value
                // is (int)(0.25 × 25) = 6.
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
            dr.ReadPair();  // セクション終了サインの読み捨て.
        }
        public static void Skip(DxfReader dr, DxfInfo info)
        {
            while (DxfSectionBase.ReadPairInSection(dr) != null)
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            dr.ReadPair();  // セクション終了サインの読み捨て.
        }
        public static DxfPair ReadPairInSection(DxfReader dr)
        {
            DxfPair pair = dr.ReadPair();
            // Reaching another SECTION, EOF or the end of input means the current section has no
            // ENDSEC.
            if (pair == null
            || (pair.Code == 0 && String.Compare(pair.Data, "SECTION", true) == 0)
            || (pair.Code == 0 && String.Compare(pair.Data, "EOF", true) == 0))
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingENDSEC, dr.LineNumber);
            if (pair.Code == 0 && String.Compare(pair.Data, "ENDSEC", true) == 0)
            {
                dr.UnreadPair(pair);
                pair = null;
            }
            return pair;
        }
    }
}
