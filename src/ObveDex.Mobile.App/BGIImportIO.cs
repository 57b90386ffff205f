/*
 * Stores two DXF import options as integer entries under one registry key. Read fetches each entry
 * with a default of 0 and converts it to a bool. Write converts each bool back to 0 or 1 and
 * stores it. Callers set the two properties between Read and Write.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class BGIImportIO
    {
        //レジストリ情報（同一アプリケーション内で使用すれば問題なし）レジストリのParameterとは別物。
        private const string RegKey = @"Settings\BGIImport";
        private const string RegDxfExpandBlocksEnt = "DxfExpandBlocks";
        private const string RegDxfImportTextEnt = "DxfImportText";

        //View Parameter
        public bool DxfExpandBlocks { get; set; }
        public bool DxfImportText { get; set; }

        public void Read()
        {
            // A missing entry yields the default 0, so both options read as false until Write has
            // stored them once.
            int wk = (int)RegistryMgr.GetValue(RegKey, RegDxfExpandBlocksEnt, 0);
            this.DxfExpandBlocks = IntToBool(wk);
            wk = (int)RegistryMgr.GetValue(RegKey, RegDxfImportTextEnt, 0);
            this.DxfImportText = IntToBool(wk);
        }

        private static bool IntToBool(int input)
        {
            // Any non-zero value reads as true, not just the 1 that BoolToInt writes.
            return input == 0 ? false : true;
        }

        private static int BoolToInt(bool input)
        {
            return input == false ? 0 : 1;
        }

        public void Write()
        {
            int wk = BoolToInt(this.DxfExpandBlocks);
            RegistryMgr.SetValue(RegKey, RegDxfExpandBlocksEnt, wk);
            wk = BoolToInt(this.DxfImportText);
            RegistryMgr.SetValue(RegKey, RegDxfImportTextEnt, wk);
        }
    }
}
