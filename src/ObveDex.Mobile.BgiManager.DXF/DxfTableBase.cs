/*
 * Base class for table readers inside the tables section, handling tables the way DxfSectionBase
 * handles sections. ReadTableSignature consumes "0 TABLE" and its header pairs up to the next code
 * 0 pair, returns the last code 2 pair as the table type, and pushes that code 0 pair back. Load
 * runs the subclass's ReadAllEntries and drains anything left before ENDTAB; Skip only drains.
 * Both then call SkipENDTAB to consume ENDTAB and any non-zero pairs after it.
 */
using System;

namespace ObveDex.Mobile.BgiManager.DXF
{
    internal abstract class DxfTableBase
    {
        public DxfTableBase()
        {
        }
        public static DxfPair ReadTableSignature(DxfReader dr)
        {
            DxfPair typeName = null;
            DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
            // Null here means ENDSEC was reached, so the section has no more tables.
            if (pair == null)
                return null;

            if (pair.Code != 0 || String.Compare(pair.Data, "TABLE", true) != 0)
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.ExpectedTABLE, dr.LineNumber);
            // Remembered so that a MissingTableType error points at the TABLE line, not at the end
            // of the header.
            int signatureLine = dr.LineNumber;
            while ((pair = ReadPairInTable(dr)) != null && pair.Code != 0)
            {
                // If the header contains more than one code 2 pair, the last one is used.
                if (pair.Code == 2)
                    typeName = pair;
            }
            // Pushes back the code 0 pair that ended the header, either the first entry or ENDTAB,
            // so the table reader sees it.
            dr.UnreadPair(pair);

            if (typeName == null || typeName.Data.Length == 0)
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingTableType, signatureLine);
            return typeName;
        }
        //----------------------------------------------------------------------
        abstract protected void ReadAllEntries(DxfReader dr, DxfInfo info);
        //----------------------------------------------------------------------
        public void Load(DxfReader dr, DxfInfo info)
        {
            ReadAllEntries(dr, info);
            while (DxfTableBase.ReadPairInTable(dr) != null)
            {
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
            SkipENDTAB(dr);     // This must succeeded
        }
        public static void Skip(DxfReader dr, DxfInfo info)
        {
            while (DxfTableBase.ReadPairInTable(dr) != null)
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            SkipENDTAB(dr); // This must succeeded
        }
        public static DxfPair ReadPairInTable(DxfReader dr)
        {
            DxfPair pair = dr.ReadPair();
            // A new TABLE, SECTION or EOF, or the end of input, before ENDTAB means the current
            // table has no ENDTAB.
            if (pair == null
            || (pair.Code == 0 && String.Compare(pair.Data, "TABLE", true) == 0)
            || (pair.Code == 0 && String.Compare(pair.Data, "SECTION", true) == 0)
            || (pair.Code == 0 && String.Compare(pair.Data, "EOF", true) == 0))
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingENDTAB, dr.LineNumber);
            if (pair.Code == 0 && String.Compare(pair.Data, "ENDTAB", true) == 0)
            {
                dr.UnreadPair(pair);
                pair = null;
            }
            return pair;
        }
        private static void SkipENDTAB(DxfReader dr)
        {
            // Consumes the ENDTAB pair that ReadPairInTable pushed back.
            DxfPair pair = DxfSectionBase.ReadPairInSection(dr); // This must succeeded
            DxfPair pair2;
            // Then discards any non-zero pairs until a code 0 pair or ENDSEC appears. A code 0
            // pair is pushed back for the next ReadTableSignature. ENDSEC has already been pushed
            // back, and the null here is ignored by UnreadPair.
            do
            {
                pair2 = DxfSectionBase.ReadPairInSection(dr);
                pair = pair2;
            }
            while (pair2 != null && pair.Code != 0);
            dr.UnreadPair(pair);
        }
    }
}
