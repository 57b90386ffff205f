/*
 * Reads the header section, picking out $ACADVER, $ANGDIR and $AUNITS and ignoring all other
 * variables. FindNextVariable skips ahead to the next code 9 pair whose name starts with '$'.
 * ReadValue then takes the pair after it, unless that pair is itself a code 9 name; in that case
 * it pushes the pair back, so a variable with no value does not swallow the next one.
 */
namespace ObveDex.Mobile.BgiManager.DXF
{
    internal class DxfSectionHeader : DxfSectionBase
    {
        public DxfSectionHeader()
        {
            SetDefault();
        }
        public string AutoCadVersion { get; private set; }
        public bool AngleCCW { get; private set; }
        public DxfAngleUnit AngleUnit { get; private set; }
        //----------------------------------------------------------------------
        protected override void ReadAllEntries(DxfReader dr, DxfInfo info)
        {
            // Defaults are reset before each read. A header that lacks a variable therefore yields
            // the default for it, such as degrees or counter-clockwise.
            SetDefault();
            DxfPair pair;
            while ((pair = FindNextVariable(dr)) != null)
            {
                // Substring(1) removes the '$' and ToUpper makes the match case-insensitive. For
                // example, "$acadver" becomes "ACADVER".
                switch (pair.Data.Substring(1).ToUpper())
                {
                case "ACADVER":   ReadAutoCadVersion(dr); break;
                case "ANGDIR":    ReadAngleDirection(dr); break;
                case "AUNITS":    ReadAngleUnit(dr);      break;
                default:                                  break;
                }
                info.ProgressPercentage = (int)(((double)dr.Position) / ((double)dr.Length) * 25.0);
            }
        }
        private void SetDefault()
        {
            AutoCadVersion = "";
            AngleUnit = DxfAngleUnit.Deg;
            AngleCCW  = true;
        }
        private DxfPair FindNextVariable(DxfReader dr)
        {
            DxfPair pair;
            while ((pair = DxfSectionBase.ReadPairInSection(dr)) != null)
            {
                // Length > 1 makes sure a name follows the '$', so Substring(1) never returns an
                // empty key.
                if (pair.Code == 9 && pair.Data.Length > 1 && pair.Data[0] == '$')
                    break;
            }
            return pair;
        }
        private DxfPair ReadValue(DxfReader dr)
        {
            DxfPair pair = DxfSectionBase.ReadPairInSection(dr);
            if (pair != null && pair.Code == 9)
            {
                dr.UnreadPair(pair);
                pair = null;
            }
            return pair;
        }
        private void ReadAutoCadVersion(DxfReader dr)
        {
            DxfPair pair = ReadValue(dr);
            // A value with an unexpected group code is consumed but ignored, and the default
            // stays.
            if (pair != null && pair.Code == 1)
                AutoCadVersion = pair.Data;
        }
        private void ReadAngleDirection(DxfReader dr)
        {
            DxfPair pair = ReadValue(dr);
            if (pair != null && pair.Code == 70)
            {
                int angleCCW = DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
                // An $ANGDIR value of 0 sets counter-clockwise. Any other integer, for example 1,
                // sets clockwise.
                AngleCCW = (angleCCW == 0);
            }
        }
        private void ReadAngleUnit(DxfReader dr)
        {
            DxfPair pair = ReadValue(dr);
            if (pair != null && pair.Code == 70)
            {
                switch (DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber))
                {
                case 0:         AngleUnit = DxfAngleUnit.Deg;   break;
                case 1:         AngleUnit = DxfAngleUnit.DMS;   break;
                case 2:         AngleUnit = DxfAngleUnit.Gon;   break;
                case 3:         AngleUnit = DxfAngleUnit.Rad;   break;
                // Unit codes outside 0–3 leave the current unit unchanged.
                default:                                        break;
                }
            }
        }
    }
}
