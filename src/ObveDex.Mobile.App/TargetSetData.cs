/*
 * Holds one set of target-measurement settings: average count, target kind, prism constant, target
 * height, accuracy, selected target slot and record type. Average count, target kind, accuracy and
 * record type each keep a display string beside the value, and their property setters refresh it
 * from resource text. The constructor calls SetDefault, which goes through those setters so the
 * strings are filled from the start. Copy takes another instance's values, and static getters
 * expose the same resource texts used for the display strings.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    public class TargetSetData
    {
        public enum TargetRecordType { Manual, Check, Record };
        public enum TargetType { None, Target1, Target2, Target3 };

        private MeasureTarget m_TargetKind;
        private TargetType m_TargetSelectedType;
        private TargetRecordType m_RecordType;

        /// <summary>
        /// These initialisers match the SetDefault values. The empty string fields are overwritten
        /// when the constructor runs SetDefault through the setters.
        /// </summary>
        private int m_AverageCount = 1;
        private Distance m_PrismConst = 0.0;
        private Distance m_HeightTarget = 0.0;
        private MeasureAccuracy m_Accuracy = MeasureAccuracy.Normal;
        private string m_AverageCountStr = "1";
        private string m_TargetKindStr = string.Empty;
        private string m_AccuracyStr = string.Empty;
        private string m_RecordTypeStr = string.Empty;

        public TargetSetData()
        {
            SetDefault();
        }

        public int AverageCount
        {
            get
            {
                return m_AverageCount;
            }
            set
            {
                m_AverageCount = value;

                // Zero is shown with the TargetSet_Contious resource text instead of "0". Any
                // other value, negative included, becomes its ToString form, so 3 becomes "3".
                if (value == 0)
                {
                    m_AverageCountStr = Resources.TargetSet_Contious;
                }
                else
                {
                    m_AverageCountStr = m_AverageCount.ToString();
                }


            }
        }

        public MeasureTarget TargetKind
        {
            get
            {
                return m_TargetKind;
            }
            set
            {
                m_TargetKind = value;
                // The setter keeps TargetKindStr in step with the value. A kind without a case in
                // TargetKindToString leaves the string empty.
                m_TargetKindStr = TargetKindToString(m_TargetKind);
            }
        }

        public Distance PrismConst
        {
            get
            {
                return m_PrismConst;
            }
            set
            {
                // PrismConst, HeightTarget and TargetSelectedType have no display string, so their
                // setters only store the value.
                m_PrismConst = value;
            }
        }

        public Distance HeightTarget
        {
            get
            {
                return m_HeightTarget;
            }
            set
            {
                m_HeightTarget = value;
            }
        }
        public MeasureAccuracy Accuracy
        {
            get
            {
                return m_Accuracy;
            }
            set
            {
                m_Accuracy = value;
                m_AccuracyStr = AccuracyToString(m_Accuracy);
            }
        }
        public TargetType TargetSelectedType
        {
            get
            {
                return m_TargetSelectedType;
            }
            set
            {
                m_TargetSelectedType = value;
            }
        }
        public TargetRecordType RecordType
        {
            get
            {
                return m_RecordType;
            }
            set
            {
                m_RecordType = value;
                m_RecordTypeStr = RecordTypeToString(value);
            }
        }

        //for setting show
        static public string Accuracy_Accurate
        {
            // These static getters return the same resource texts that the ToString mappings below
            // produce, so lists of choices match the stored display strings.
            get
            {
                return Resources.TargetSet_AccuracyAccurate;
            }
        }
        static public string Accuracy_Coarse
        {
            get
            {
                return Resources.TargetSet_AccuracyCoarse;
            }
        }
        static public string Accuracy_Normal
        {
            get
            {
                return Resources.TargetSet_AccuracyNormal;
            }
        }
        static public string RecordType_Check
        {
            get
            {
                return Resources.TargetSet_RecordTypeCheck;
            }
        }
        static public string RecordType_Manual
        {
            get
            {
                return Resources.TargetSet_RecordTypeManual;
            }
        }
        static public string RecordType_Record
        {
            get
            {
                return Resources.TargetSet_RecordTypeRecord;
            }
        }
        static public string Target_NonePrism
        {
            get
            {
                return Resources.TargetSet_NonePrism;
            }
        }
        static public string Target_Prism
        {
            get
            {
                return Resources.TargetSet_Prism;
            }
        }
        static public string Target_Prism360
        {
            get
            {
                return Resources.TargetSet_Prism360;
            }
        }
        static public string Target_RefSheet
        {
            get
            {
                return Resources.TargetSet_RefSheet;
            }
        }
        static public string Contious
        {
            get
            {
                return Resources.TargetSet_Contious;
            }
        }

        public string AverageCountStr
        {
            get
            {
                // The string properties are read-only and change only through the matching value
                // setters.
                return m_AverageCountStr;
            }
        }
        public string TargetKindStr
        {
            get
            {
                return m_TargetKindStr;
            }
        }
        public string AccuracyStr
        {
            get
            {
                return m_AccuracyStr;
            }
        }
        public string RecordTypeStr
        {
            get
            {
                return m_RecordTypeStr;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void SetDefault()
        {
            // Each assignment goes through its property, so every display string is refreshed
            // together with its value.
            AverageCount = 1;
            TargetKind = MeasureTarget.Prism;
            PrismConst = 0.0;
            HeightTarget = 0.0;
            Accuracy = MeasureAccuracy.Normal;
            TargetSelectedType = TargetType.None;
            RecordType = TargetRecordType.Manual;
        }

        public void Copy(TargetSetData input)
        {
            // Members with a display string are copied through their setters so the string
            // follows. The rest are written straight to the fields, with the same result. A null
            // input throws NullReferenceException on this first access.
            AverageCount = input.AverageCount;
            TargetKind = input.TargetKind;
            m_PrismConst = input.PrismConst;
            m_HeightTarget = input.HeightTarget;
            // Reading input.m_Accuracy directly is allowed inside the same class and gives the
            // same value as input.Accuracy.
            Accuracy = input.m_Accuracy;
            m_TargetSelectedType = input.TargetSelectedType;
            RecordType = input.RecordType;
        }

        /// <summary>
        /// MeasureTarget[enum]→MeasureTarget[string]
        /// </summary>
        /// <param name="input">入力値</param>
        /// <returns></returns>
        private string TargetKindToString(MeasureTarget input)
        {
            // DirectReflection maps to the TargetSet_NonePrism text. Any kind other than Prism,
            // RefSheet or DirectReflection maps to an empty string.
            switch (input)
            {
                case MeasureTarget.Prism:
                    return Resources.TargetSet_Prism;
                case MeasureTarget.RefSheet:
                    return Resources.TargetSet_RefSheet;
                case MeasureTarget.DirectReflection:
                    return Resources.TargetSet_NonePrism;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// MeasureAccuracy[enum]→MeasureAccuracy[string]
        /// </summary>
        /// <param name="input">入力値</param>
        /// <returns></returns>
        private static string AccuracyToString(MeasureAccuracy input)
        {
            // MeasureAccuracy values other than Normal, Accurate and coarse map to an empty
            // string.
            switch (input)
            {
                case MeasureAccuracy.Normal:
                    return Resources.TargetSet_AccuracyNormal;
                case MeasureAccuracy.Accurate:
                    return Resources.TargetSet_AccuracyAccurate;
                case MeasureAccuracy.coarse:
                    return Resources.TargetSet_AccuracyCoarse;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// RecordType[enum]→RecordType[string]
        /// </summary>
        /// <param name="input">入力値</param>
        /// <returns></returns>
        private static string RecordTypeToString(TargetRecordType input)
        {
            // All three declared TargetRecordType values have a case, so the default branch is
            // reached only by an out-of-range value cast to the enum.
            switch (input)
            {
                case TargetRecordType.Manual:
                    return Resources.TargetSet_RecordTypeManual;
                case TargetRecordType.Check:
                    return Resources.TargetSet_RecordTypeCheck;
                case TargetRecordType.Record:
                    return Resources.TargetSet_RecordTypeRecord;
                default:
                    return string.Empty;
            }
        }




    }
}
