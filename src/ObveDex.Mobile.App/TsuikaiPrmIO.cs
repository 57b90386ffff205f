/*
 * Holds the additional-observation settings for one survey record type and moves them between the
 * instance and RegistryMgr. ReadKubun and WriteKubun persist the record type, ReadLevel and
 * WriteLevel persist the class chosen for each type, and ReadParam and WriteParam load or save the
 * tolerance set for a type and class. The static constructor builds one default table keyed by
 * Level, shared by all instances, that every parameter read falls back to. Apart from the
 * JosusaOver60 flag, Class1 to Class4 come straight from that table, while User1 and User2 are
 * read from the registry with the table as fallback. Nullable tolerances travel through the
 * registry as 0.
 */
using System.Collections.Generic;
using System.IO;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///  入力パラメータクラス
    /// </summary>
    public class TsuikaiPrmIO
    {
        /// <summary>
        /// 項目保存クラス
        /// </summary>
        private struct KubunDef
        {
            /// <summary>
            /// One default set per Level, filled by the static constructor; ReadParam copies every
            /// field except SvyKubun out of the matching entry.
            /// </summary>
            public Level SvyKubun;            //  ExD:基準のあるなし
            public int HTsuikaiNum;           //  ExD:【トータルステーション】出目追加数
            public int VTsuikaiNum;           //  ExD:【レベル】出目追加数
            public int SdSetNum;              //  ExD:【セオドライト】出目数(観測回数)
            public int SdDokuteiNum;          //  ExD:【セオドライト】読定数
            /// <summary>
            /// Nullable limits: a null is saved to the registry as 0 and a 0 is read back as null,
            /// so the table may hold null but a limit of exactly 0 on a User level comes back as
            /// null after a save and reload.
            /// </summary>
            public int? Baikakusa;            //  ExD:【倍角差】
            public int? Kansokusa;            //  ExD:【観測差】
            public int? Josuusa;              //  ExD:【観測差】基準はいかに:定数
            public int? HKakusa;              //  ExD:【方向値較差】
            public int? SetnaiKakusa;         //  ExD:【器械高都内較差】
            public int? SetkanKakusa;         //  ExD:【器械高都間較差】
            /// <summary>
            /// Only a default: ReadParam uses it as the registry fallback, and only when
            /// VTsuikaiNum is nonzero.
            /// </summary>
            public bool JosusaOver60;         //  ExD:60以下でも、定数60より大きい場合は双方の大きさのが合格するゾ
        };
        /// <summary>
        /// Registry key for the record type; it lies outside the Settings\App\Tsuikai tree that
        /// holds the levels and parameters.
        /// </summary>
        private const string m_KubunKey = @"App\Tsuikai";
        private const string m_KubunSec = @"Kansokukubun";                      //  レベル or トータルステーション・出目追加
        private const string m_Settings = @"Settings\App\Tsuikai";
        /// <summary>
        /// ReadLevel and WriteLevel keep one Level per record type under this key, using m_Takaku,
        /// m_Kyokai or m_Housya as the value name.
        /// </summary>
        private const string m_LevelKey = @"Settings\App\Tsuikai\Level";
        private const string m_Takaku = "Takaku";                            //  多角点観測
        private const string m_Kyokai = "Kyokai";                               //  境界点観測
        private const string m_Housya = "Hosha";                             //  放射状観測
        /// <summary>
        /// Roots of the per-type parameter trees; GetRootKey appends a class or user subkey such as
        /// Class2 or User1 to one of these.
        /// </summary>
        private const string m_TakakuKey = @"Settings\App\Tsuikai\Takaku";
        private const string m_KyokaiKey = @"Settings\App\Tsuikai\Kyokai";
        private const string m_HousyaKey = @"Settings\App\Tsuikai\Hosha";
        //
        //  クラス１・２・３・４レジストリ登録文字列
        //
        private const string m_strClass1 = "Class1";
        /// <summary>
        /// GetRootKey maps both Class2 and Class22 to this subkey, so the two share one registry
        /// location.
        /// </summary>
        private const string m_strClass2 = "Class2";
        private const string m_strClass3 = "Class3";
        private const string m_strClass4 = "Class4";
        //
        //  ユーザレジストリ登録文字列
        //
        private const string m_strUser1 = "User1";
        /// <summary>
        /// Only the User subkeys receive parameter values from WriteParam; the class subkeys
        /// receive only the JosusaOver60 flag.
        /// </summary>
        private const string m_strUser2 = "User2";
        //
        //  共通パラメータ項目名
        //
        private const string m_strHTsuikaiNum = "HTsuikaiNum";       //  出目追加数(TS)
        private const string m_strVTsuikaiNum = "VTsuikaiNum";       //  出目追加数(レベル)
        private const string m_strSdSetNum      = "SdSetNum";        //  観測回数
        private const string m_strSdDokuteiNum  = "SdDokuteiNum";    //  読定数
        private const string m_strBaikakusa     = "Baikakusa";       //  倍角差【秒】
        private const string m_strKansokusa     = "Kansokusa";       //  観測差【秒】
        private const string m_strJosuusa       = "Josuusa";         //  較差     【秒】
        private const string m_strHKakusa       = "HKakusa";         //  方向値較差【秒】
        private const string m_strSetnaiKakusa  = "SetnaiKakusa";    //  器械高都内較差
        private const string m_strSetkanKakusa  = "SetkanKakusa";    //  器械高都間較差
        /// <summary>
        /// Stored as the integer 1 or 0 rather than as a bool; ReadParam treats only 1 as true.
        /// </summary>
        private const string m_strJosuu60       = "JosusaOver60";    //  60秒より大きくても較差が合格？
        /// <summary>
        /// Shared by all instances and filled once by the static constructor; looking up a Level
        /// that was not added there throws KeyNotFoundException in ReadParam.
        /// </summary>
        private static Dictionary<Level, KubunDef> m_DefData;        //  区分別項目

        /// <summary>
        /// Record type; WriteLevel takes its value name from this field rather than from its
        /// argument.
        /// </summary>
        private ObveDex.Mobile.DBManager.TkSurveyType m_KanKubun;    //  ExD:観測手簿の種類（択一）
        private Level m_SvyKubun;                                 //  観測区分
        private int m_HTsuikaiNum;                                //  ExD:【トータルステーション】出目追加数
        private int m_VTsuikaiNum;                                //  ExD:【レベル】出目追加数
        private int m_SdSetNum;                                   //  ExD:【セオドライト】出目数(観測回数)
        private int m_SdDokuteiNum;                               //  ExD:【セオドライト】読定数
        private int? m_Baikakusa;                                 //  ExD:【倍角差】
        private int? m_Kansokusa;                                 //  ExD:【観測差】
        private int? m_Josuusa;                                   //  ExD:【観測差】基準はいかに:定数
        private int? m_HKakusa;                                   //  ExD:【方向値較差】
        private int? m_SetnaiKakusa;                              //  ExD:【器械高都内較差】
        private int? m_SetkanKakusa;                              //  ExD:【器械高都間較差】
        private bool m_JosusaOver60;                              //  ExD:60以下でも、定数60より大きい場合は双方の大きさのが合格するゾ
        /// <summary>
        /// These initial values hold until ReadLevel runs; ReadLevel replaces all three with
        /// registry values whose fallbacks are the integers 4, 5 and 6 cast to Level.
        /// </summary>
        private Level m_TakakuLevel = Level.Class4;                 //  多角点観測の級別
        private Level m_KyokaiLevel = Level.User1;                  //  境界点観測の級別
        private Level m_HousyaLevel = Level.User2;                  //  放射状観測の級別

        /// <summary>
        /// 観測手簿種
        /// </summary>
        public ObveDex.Mobile.DBManager.TkSurveyType KanKubun
        {
            get { return m_KanKubun; }
            set { m_KanKubun = value; }
        }
        /// <summary>
        /// 多角点の級別
        /// </summary>
        public Level TakakuLevel
        {
            get { return m_TakakuLevel; }
            set { m_TakakuLevel = value; }
        }
        /// <summary>
        /// 境界点の級別
        /// </summary>
        public Level KyokaiLevel
        {
            get { return m_KyokaiLevel; }
            set { m_KyokaiLevel = value; }
        }
        /// <summary>
        /// 放射状の級別
        /// </summary>
        public Level HousyaLevel
        {
            get { return m_HousyaLevel; }
            set { m_HousyaLevel = value; }
        }
        /// <summary>
        /// 観測区分値
        /// </summary>
        public Level SvyKubun
        {
            // ReadParam and WriteParam take the level as an argument and neither set nor read this
            // property; Copy is the only shown member that moves it.
            get { return m_SvyKubun; }
            set { m_SvyKubun = value; }
        }
        /// <summary>
        /// 【トータルステーション】出目追加数
        /// </summary>
        public int HTsuikaiNum 
        {
            get { return m_HTsuikaiNum; }
            set { m_HTsuikaiNum = value; }
        }
        /// <summary>
        /// 【レベル】出目追加数
        /// </summary>
        public int VTsuikaiNum
        {
            get { return m_VTsuikaiNum; }
            set { m_VTsuikaiNum = value; }
        }
        /// <summary>
        /// 【セオドライト】出目数(観測回数)
        /// </summary>
        public int SdSetNum
        {
            get { return m_SdSetNum; }
            set { m_SdSetNum = value; }
        }
        /// <summary>
        /// 【セオドライト】読定数
        /// </summary>
        public int SdDokuteiNum
        {
            get { return m_SdDokuteiNum; }
            set { m_SdDokuteiNum = value; }
        }
        /// <summary>
        /// 【セオドライト】倍角差
        /// </summary>
        public int? Baikakusa
        {
            get { return m_Baikakusa; }
            set { m_Baikakusa = value; }
        }
        /// <summary>
        /// 【セオドライト】観測差
        /// </summary>
        public int? Kansokusa
        {
            get { return m_Kansokusa; }
            set { m_Kansokusa = value; }
        }
        /// <summary>
        /// 【セオドライト】較差
        /// </summary>
        public int? Josuusa
        {
            get { return m_Josuusa; }
            set { m_Josuusa = value; }
        }
        /// <summary>
        /// 【セオドライト】方向値較差
        /// </summary>
        public int? HKakusa
        {
            get { return m_HKakusa; }
            set { m_HKakusa = value; }
        }
        /// <summary>
        /// 【TS】器械高較差　セット内
        /// </summary>
        public int? SetnaiKakusa
        {
            get { return m_SetnaiKakusa; }
            set { m_SetnaiKakusa = value; }
        }
        /// <summary>
        /// 【TS】器械高較差　セット間
        /// </summary>
        public int? SetkanKakusa
        {
            get { return m_SetkanKakusa; }
            set { m_SetkanKakusa = value; }
        }
        /// <summary>
        /// 【TS】倍角差容認保存フラグ
        /// </summary>
        public bool JosusaOver60
        {
            // ReadParam sets this to false without consulting the registry whenever VTsuikaiNum
            // ends up 0.
            get { return m_JosusaOver60; }
            set { m_JosusaOver60 = value; }
        }
        /// <summary>
        /// 観測種類の読込
        /// </summary>
        public void ReadKubun()
        {
            // Reads the type as an integer and casts it to TkSurveyType, with Traverse as the
            // fallback when nothing is stored.
            KanKubun = (ObveDex.Mobile.DBManager.TkSurveyType)RegistryMgr.GetValue(m_KubunKey, m_KubunSec, (int)ObveDex.Mobile.DBManager.TkSurveyType.Traverse);
        }
        /// <summary>
        /// 観測種類の保存
        /// </summary>
        public void WriteKubun()
        {
            // Stores the enum as its integer value, the form ReadKubun casts back.
            RegistryMgr.SetValue(m_KubunKey, m_KubunSec, (int)KanKubun);
        }
        /// <summary>
        /// 級別の読込
        /// </summary>
        public void ReadLevel()
        {
            // Each level is read as an integer under m_LevelKey with its own value name, and the
            // integer result is cast straight to Level.
            TakakuLevel = (Level)RegistryMgr.GetValue(m_LevelKey, m_Takaku, 4);
            CheckJPClassAndSetLevel();
            KyokaiLevel = (Level)RegistryMgr.GetValue(m_LevelKey, m_Kyokai, 5);
            HousyaLevel = (Level)RegistryMgr.GetValue(m_LevelKey, m_Housya, 6);
        }
        /// <summary>
        /// 級別が存在するかどうかで自動設定値を変える
        /// </summary>
        private void CheckJPClassAndSetLevel()
        {
        }
        /// <summary>
        /// 級別の保存
        /// </summary>
        public void WriteLevel(Level svyKubun)
        {
            // The value name comes from KanKubun, not from svyKubun, so KanKubun must be set first
            // (for example by ReadKubun) for the level to be stored under the intended type; a
            // type other than the three cases leaves the name as the initial empty string.
            string keyEx = "";
            switch (KanKubun)
            {
                case TkSurveyType.Traverse:
                    keyEx = m_Takaku;
                    break;
                case TkSurveyType.Brder:
                    keyEx = m_Kyokai;
                    break;
                case TkSurveyType.Radial:
                    keyEx = m_Housya;
                    break;
            }
            RegistryMgr.SetValue(m_LevelKey, keyEx, (int)svyKubun);
        }
        /// <summary>
        /// 設定パラメータの読込
        /// </summary>
        /// <param name="kanKubun">観測区分</param>
        /// <param name="svyKubun">随意区分：基準がいらない時</param>
        public void ReadParam(ObveDex.Mobile.DBManager.TkSurveyType kanKubun, Level svyKubun)
        {
            // temp is always Class2, so the test reduces to svyKubun == Class2. A Class2 request
            // therefore always takes its defaults from the Class22 entry, e.g. HTsuikaiNum 3 and
            // Baikakusa 30 instead of 2 and 20. GetRootKey maps Class22 back to the Class2 subkey,
            // so the registry location does not change.
            Level temp = Level.Class2;
            if (svyKubun == Level.Class2 && temp == Level.Class2)
                svyKubun = Level.Class22;

            // Computed after the remap; Class2 and Class22 yield the same key.
            string rootKey = GetRootKey(kanKubun, svyKubun);
            // User levels take each value from the registry with the table entry as fallback;
            // every other level takes the table values as they are.
            if (svyKubun == Level.User1 || svyKubun == Level.User2)
            {   //  ユーザパラメータの読込
                HTsuikaiNum = (int)RegistryMgr.GetValue(rootKey, m_strHTsuikaiNum, m_DefData[svyKubun].HTsuikaiNum);
                VTsuikaiNum = (int)RegistryMgr.GetValue(rootKey, m_strVTsuikaiNum, m_DefData[svyKubun].VTsuikaiNum);
                SdSetNum = (int)RegistryMgr.GetValue(rootKey, m_strSdSetNum, m_DefData[svyKubun].SdSetNum);
                SdDokuteiNum = (int)RegistryMgr.GetValue(rootKey, m_strSdDokuteiNum, m_DefData[svyKubun].SdDokuteiNum);
                // The nullable fields go through GetValueNull, so a stored or default 0 comes back
                // as null, and a null default is passed on as a null object.
                Baikakusa = (int?)(GetValueNull(rootKey, m_strBaikakusa, m_DefData[svyKubun].Baikakusa));
                Kansokusa = (int?)(GetValueNull(rootKey, m_strKansokusa, m_DefData[svyKubun].Kansokusa));
                Josuusa = (int?)(GetValueNull(rootKey, m_strJosuusa, m_DefData[svyKubun].Josuusa));
                HKakusa = (int?)(GetValueNull(rootKey, m_strHKakusa, m_DefData[svyKubun].HKakusa));
                SetnaiKakusa = (int?)(GetValueNull(rootKey, m_strSetnaiKakusa, m_DefData[svyKubun].SetnaiKakusa));
                SetkanKakusa = (int?)(GetValueNull(rootKey, m_strSetkanKakusa, m_DefData[svyKubun].SetkanKakusa));
            }
            else
            {   //  固定パラメータの読込
                // Fixed levels copy the table entry unchanged; parameter values stored under a
                // class subkey are not read here.
                HTsuikaiNum = m_DefData[svyKubun].HTsuikaiNum;
                VTsuikaiNum = m_DefData[svyKubun].VTsuikaiNum;
                SdSetNum = m_DefData[svyKubun].SdSetNum;
                SdDokuteiNum = m_DefData[svyKubun].SdDokuteiNum;
                Baikakusa = m_DefData[svyKubun].Baikakusa;
                Kansokusa = m_DefData[svyKubun].Kansokusa;
                Josuusa = m_DefData[svyKubun].Josuusa;
                HKakusa = m_DefData[svyKubun].HKakusa;
                SetnaiKakusa = m_DefData[svyKubun].SetnaiKakusa;
                SetkanKakusa = m_DefData[svyKubun].SetkanKakusa;
            }

            // Without level-instrument repeats, the flag is forced false and the registry is not
            // read. For example, User2's default VTsuikaiNum of 0 returns here unless the registry
            // holds a nonzero count for User2.
            if (VTsuikaiNum == 0)
            {   //  レベル観測する時のみ
                JosusaOver60 = false;
                return;
            }

            // The table default is turned into 1 or 0 because the registry holds the flag as an
            // integer; any stored value other than 1 reads as false.
            int josu60 = m_DefData[svyKubun].JosusaOver60 ? 1 : 0;
            int reg = (int)RegistryMgr.GetValue(rootKey, m_strJosuu60, josu60);
            JosusaOver60 = (reg == 1);
        }
        /// <summary>
        /// 設定パラメータの保存
        /// </summary>
        /// <param name="kanKubun">観測区分</param>
        /// <param name="svyKubun">随意区分：基準がいらない時</param>
        public void WriteParam(ObveDex.Mobile.DBManager.TkSurveyType kanKubun, Level svyKubun)
        {
            // No Class2-to-Class22 remap is needed here because GetRootKey gives both levels the
            // same subkey.
            string rootKey = GetRootKey(kanKubun, svyKubun);
            // Only User levels save parameter values, which matches ReadParam reading them only
            // for User levels.
            if (svyKubun == Level.User1 || svyKubun == Level.User2)
            {
                RegistryMgr.SetValue(rootKey, m_strHTsuikaiNum, HTsuikaiNum);
                RegistryMgr.SetValue(rootKey, m_strVTsuikaiNum, VTsuikaiNum);
                RegistryMgr.SetValue(rootKey, m_strSdSetNum, SdSetNum);
                RegistryMgr.SetValue(rootKey, m_strSdDokuteiNum, SdDokuteiNum);
                // Null limits are saved as 0 by SetValueNull, and ReadParam turns that 0 back into
                // null.
                SetValueNull(rootKey, m_strBaikakusa, Baikakusa);
                SetValueNull(rootKey, m_strKansokusa, Kansokusa);
                SetValueNull(rootKey, m_strJosuusa, Josuusa);
                SetValueNull(rootKey, m_strHKakusa, HKakusa);
                SetValueNull(rootKey, m_strSetnaiKakusa, SetnaiKakusa);
                SetValueNull(rootKey, m_strSetkanKakusa, SetkanKakusa);
            }
            // The flag is written for every level, while ReadParam skips reading it whenever
            // VTsuikaiNum is 0.
            int josu60 = JosusaOver60 ? 1 : 0;
            RegistryMgr.SetValue(rootKey, m_strJosuu60, josu60);
        }
        /// <summary>
        /// レジストリからの項目キーを取得する
        /// </summary>
        /// <param name="kanKubun"></param>
        /// <param name="svyKubun"></param>
        /// <returns></returns>
        private string GetRootKey(ObveDex.Mobile.DBManager.TkSurveyType kanKubun, Level svyKubun)
        {
            string root = "";
            string sub = "";
            // The record type chooses the root of the parameter tree; a type other than the three
            // cases leaves root at its initial value.
            switch (kanKubun)
            {
                case TkSurveyType.Traverse:
                    root = m_TakakuKey;
                    break;
                case TkSurveyType.Brder:
                    root = m_KyokaiKey;
                    break;
                case TkSurveyType.Radial:
                    root = m_HousyaKey;
                    break;
            }
            // Class2 and Class22 share the Class2 subkey, so the remapped read in ReadParam and
            // the unmapped write in WriteParam reach the same location.
            switch (svyKubun)
            {
                case Level.Class1:
                    sub = m_strClass1;
                    break;
                case Level.Class2:
                case Level.Class22:
                    sub = m_strClass2;
                    break;
                case Level.Class3:
                    sub = m_strClass3;
                    break;
                case Level.Class4:
                    sub = m_strClass4;
                    break;
                case Level.User1:
                    sub = m_strUser1;
                    break;
                case Level.User2:
                    sub = m_strUser2;
                    break;
            }
            // Example: Traverse with Class22 combines m_TakakuKey with Class2, and Radial with
            // User1 combines m_HousyaKey with User1.
            return Path.Combine(root, sub);
        }
        /// <summary>
        /// NULL値の取得を変換する
        /// </summary>
        /// <param name="defaultdata"></param>
        /// <returns></returns>
        private object GetValueNull(string localKey, string name, object defaultData)
        {
            // The default is handed over as an object, so a null int? default arrives as a null
            // reference.
            object readdata = RegistryMgr.GetValue(localKey, name, defaultData);
            // A non-null result is unboxed as int, so it has to be a boxed int; 0 becomes null,
            // which undoes the encoding used by SetValueNull.
            if (readdata != null)
                if ((int)readdata == 0)
                    readdata = null;
            return readdata;
        }
        /// <summary>
        /// NULL値の保存を変換する
        /// </summary>
        /// <param name="locakKey"></param>
        /// <param name="name"></param>
        /// <param name="data"></param>
        private void SetValueNull(string locakKey, string name, object data)
        {
            // A null becomes 0, and a non-null value has to be a boxed int for the cast to
            // succeed.
            int value = (data == null) ? 0 : (int)data;
            RegistryMgr.SetValue(locakKey, name, value);
        }
        /// <summary>
        /// 指定データをコピーする
        /// </summary>
        /// <param name="input"></param>
        public void Copy(TsuikaiPrmIO input)
        {
            // Copies the record type, the level, every tolerance value and the flag; TakakuLevel,
            // KyokaiLevel and HousyaLevel are not copied and keep the target's own values.
            KanKubun = input.KanKubun;
            SvyKubun = input.SvyKubun;
            HTsuikaiNum = input.HTsuikaiNum;
            VTsuikaiNum = input.VTsuikaiNum;
            SdSetNum = input.SdSetNum;
            SdDokuteiNum = input.SdDokuteiNum;
            Baikakusa = input.Baikakusa;
            Kansokusa = input.Kansokusa;
            Josuusa = input.Josuusa;
            HKakusa = input.HKakusa;
            SetnaiKakusa = input.SetnaiKakusa;
            SetkanKakusa = input.SetkanKakusa;
            JosusaOver60 = input.JosusaOver60;
        }


        //-------------------------------------------------------------------------
        //
        //  C o n s t r u c t o r
        //
        //-------------------------------------------------------------------------
        static TsuikaiPrmIO()
        {
            // Runs once, before the class is first used. Dictionary.Add throws on a repeated key,
            // so each Level can be added only once. The seven entries cover Class1 to Class4,
            // User1, User2 and Class22.
            Dictionary<Level, KubunDef> defDatas = new Dictionary<Level, KubunDef>();
            //
            //  追加観測UIに定義しているクラスは使わない
            //  別の基準定義が適用される
            //
            //  クラス１データ
            defDatas.Add(Level.Class1, new KubunDef
            {
                SvyKubun = Level.Class1,         //  ExD:基準のあるなし
                HTsuikaiNum = 2,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 1,                //  ExD:【レベル】出目追加数
                SdSetNum = 2,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = 15,               //  ExD:【倍角差】
                Kansokusa = 8,                //  ExD:【観測差】
                Josuusa = 10,                 //  ExD:【観測差】基準はいかに:定数
                HKakusa = null,               //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = 20,            //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            //  クラス２データ
            defDatas.Add(Level.Class2, new KubunDef
            {
                SvyKubun = Level.Class2,         //  ExD:基準のあるなし
                HTsuikaiNum = 2,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 1,                //  ExD:【レベル】出目追加数
                SdSetNum = 2,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = 20,               //  ExD:【倍角差】
                Kansokusa = 10,               //  ExD:【観測差】
                Josuusa = 15,                 //  ExD:【観測差】基準はいかに:定数
                HKakusa = null,               //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = 20,            //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            //  クラス３データ
            defDatas.Add(Level.Class3, new KubunDef
            {
                SvyKubun = Level.Class3,         //  ExD:基準のあるなし
                HTsuikaiNum = 2,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 1,                //  ExD:【レベル】出目追加数
                SdSetNum = 2,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = 30,               //  ExD:【倍角差】
                Kansokusa = 20,               //  ExD:【観測差】
                Josuusa = 30,                 //  ExD:【観測差】基準はいかに:定数
                HKakusa = null,               //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = 20,            //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            //  クラス４データ
            defDatas.Add(Level.Class4, new KubunDef
            {
                SvyKubun = Level.Class4,         //  ExD:基準のあるなし
                HTsuikaiNum = 2,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 1,                //  ExD:【レベル】出目追加数
                SdSetNum = 2,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = 60,               //  ExD:【倍角差】
                Kansokusa = 40,               //  ExD:【観測差】
                Josuusa = 60,                 //  ExD:【観測差】基準はいかに:定数
                HKakusa = null,               //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = 20,            //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            //  ユーザ１データ
            defDatas.Add(Level.User1, new KubunDef
            {
                SvyKubun = Level.User1,          //  ExD:基準のあるなし
                HTsuikaiNum = 1,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 1,                //  ExD:【レベル】出目追加数
                SdSetNum = 2,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = null,             //  ExD:【倍角差】
                Kansokusa = null,             //  ExD:【観測差】
                Josuusa = 60,                 //  ExD:【観測差】基準はいかに:定数
                HKakusa = 60,                 //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = 20,            //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            //  ユーザ２データ
            defDatas.Add(Level.User2, new KubunDef
            {
                SvyKubun = Level.User2,          //  ExD:基準のあるなし
                HTsuikaiNum = 0,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 0,                //  ExD:【レベル】出目追加数
                SdSetNum = 1,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = null,             //  ExD:【倍角差】
                Kansokusa = null,             //  ExD:【観測差】
                Josuusa = null,               //  ExD:【観測差】基準はいかに:定数
                HKakusa = null,               //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = null,          //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            //
            //  追加観測UIに定義しているクラスを使う（サンコウ２００９）
            //  
            //  クラス２＞データ
            defDatas.Add(Level.Class22, new KubunDef
            {
                SvyKubun = Level.Class2,         //  ExD:基準のあるなし
                HTsuikaiNum = 3,                //  ExD:【トータルステーション】出目追加数
                VTsuikaiNum = 1,                //  ExD:【レベル】出目追加数
                SdSetNum = 2,                   //  ExD:【セオドライト】出目数(観測回数)
                SdDokuteiNum = 2,               //  ExD:【セオドライト】読定数
                Baikakusa = 30,               //  ExD:【倍角差】
                Kansokusa = 20,               //  ExD:【観測差】
                Josuusa = 30,                 //  ExD:【観測差】基準はいかに:定数
                HKakusa = null,               //  ExD:【方向値較差】
                SetnaiKakusa = 20,            //  ExD:【器械高都内較差】
                SetkanKakusa = 20,            //  ExD:【器械高都間較差】
                JosusaOver60 = true,          //  ExD:初期表示は"基準より大きいほうも合格"
            });
            
            // Assigned only after every entry has been added.
            m_DefData = defDatas;
        }
    }
}
