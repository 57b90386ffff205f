/*
 * Groups twelve public fields into one value: five ints, six nullable ints that may hold null, and
 * one bool; the constructor copies each argument into the same-named field. Being a struct,
 * default(KubunSet) has ints at 0, the nullables at null and the bool at false.
 */
namespace ObveDex.Mobile.App
{
    public struct KubunSet
    {
        public int Class;
        public int HTsuikaiNum;
        public int VTsuikaiNum;
        public int SdSetNum;
        public int SdDokuteiNum;
        public int? Baikakusa;
        public int? Kansokusa;
        public int? Josuusa;
        public int? HKakusa;
        public int? SetnaiKakusa;
        public int? SetkanKakusa;
        public bool JosusaOver60;

        public KubunSet(int ClassVal, int HTsuikaiNumVal, int VTsuikaiNumVal, int SdSetNumVal, int SdDokuteiNumVal, int? BaikakusaVal,
                        int? KansokusaVal, int? JosuusaVal, int? HKakusaVal, int? SetnaiKakusaVal, int? SetkanKakusaVal, bool JosusaOver60Val)
        {
            Class = ClassVal;
            HTsuikaiNum = HTsuikaiNumVal;
            VTsuikaiNum = VTsuikaiNumVal;
            SdSetNum = SdSetNumVal;
            SdDokuteiNum = SdDokuteiNumVal;
            Baikakusa = BaikakusaVal;
            Kansokusa = KansokusaVal;
            Josuusa = JosuusaVal;
            HKakusa = HKakusaVal;
            SetnaiKakusa = SetnaiKakusaVal;
            SetkanKakusa = SetkanKakusaVal;
            JosusaOver60 = JosusaOver60Val;
        }
    }
}
