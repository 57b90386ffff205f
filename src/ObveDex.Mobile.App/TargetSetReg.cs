/*
 * Stores measurement target settings in the registry through RegistryMgr and RegistryDistance.
 * Each target slot has its own key holding average count, target kind, prism constant, target
 * height and accuracy. The current slot index, the Target1 to Target3 selections and the
 * per-target record types sit as values under Settings\Measure. A negative average count marks a
 * slot as absent: ReadList stops at the first one, and ReadCurrent falls back to slot 0. The
 * static IsPrismDistance flag picks the prism-constant value name and rounding step for every read
 * and write.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class TargetSetReg
    {
        private const string m_RegRoot = @"Settings\Measure";
        private const string m_RegKey = "Target";

        private const string regCurrent = "CurrentTarget";
        private const string regCurrentSelected = "CurrentSelected";
        private const string regTarget1Selected = "Target1Selected";
        private const string regTarget2Selected = "Target2Selected";
        private const string regTarget3Selected = "Target3Selected";

        private const string regAverageCount = "AverageTime";
        private const string regAccuracy = "Accuracy";
        private const string regTargetKind = "Mode";
        private const string regHT = "TargetHeight";
        private const string regPrismConstInt = "PrismConstant_mm";
        private const string regPrismConstDist = "PrismConstant_submm";

        private const string regRecordType = "RecordType";

        private const string regLogoutput = "Logoutput";

        // 基本的に、データ記録の際は「-2.2」(整数)で記録。プリズム定数のみ、厳密に測定されるプリズムに対応して使用する
        private static bool m_IsPrismDistance = false;

        /// <summary>
        /// defAve is the average count returned when the slot has no stored value. ReadList passes
        /// -1 for slots from TargetSetMinCount on, so an unwritten slot reads as absent.
        /// </summary>
        private static TargetSetData Read(int index, int defAve)
        {
            TargetSetData result = new TargetSetData();
            string valueName = GetValueName(index);

            //平均
            result.AverageCount = (int)RegistryMgr.GetValue(valueName, regAverageCount, defAve);

            //種別
            int v;
            int defKind;
            // The default target kind is RefSheet (2) for slot 1 and Prism (0) for the other slots.
            defKind = index == 1 ? 2 : 0;
            v = (int)RegistryMgr.GetValue(valueName, regTargetKind, defKind);
            result.TargetKind = IntToTargetKind(v);

            //プリズム定数
            Distance con = (Distance)(m_IsPrismDistance ? 0.0001 : ConstantData.DistanceCoordinateRound);
            // The value name and rounding step follow IsPrismDistance, so a constant written under
            // one setting is not read back under the other. The step is 0.0001 when the flag is
            // set, otherwise ConstantData.DistanceCoordinateRound.
            result.PrismConst = RegistryDistance.GetValue(valueName, PrismConstDistReg, 0, con);

            //目標高
            result.HeightTarget = RegistryDistance.GetValue(valueName, regHT, 0.0);

            //精度
            int def;
            // The default accuracy is coarse for slot 0 and Normal for the other slots.
            def = AccuracyToInt(index == 0 ? MeasureAccuracy.coarse : MeasureAccuracy.Normal);
            v = (int)RegistryMgr.GetValue(valueName, regAccuracy, def);
            result.Accuracy  = IntToAccuracy(v);
            
            return result;
        }

        /// <summary>
        /// レジストリから読み込む
        /// </summary>
        public static TargetSetData Read(int index)
        {
            // A missing slot defaults to an average count of 1, so through this overload only a
            // stored negative count marks a slot absent.
            return Read(index, 1);
        }

        private static string PrismConstDistReg
        {
            get
            {
                return m_IsPrismDistance ? regPrismConstDist : regPrismConstInt;
            }
        }

        /// <summary>
        /// レジストリから現在の値を読み込む
        /// </summary>
        public static TargetSetData ReadCurrent()
        {
            TargetSetData result = new TargetSetData();
            int index = GetCurrentIndex();
            // Slot 0 goes through ReadHead, which never returns a negative average count.
            if (index == 0)
            {
                result = ReadHead();
                result.RecordType = ReadCurrentRecordType();
                return result;
            }

            result = Read(index);
            if (result.AverageCount < 0)
            {
                // A current slot stored with a negative count is treated as gone: the current
                // index is reset to 0 in the registry and slot 0 is returned.
                RegistryMgr.SetValue(m_RegRoot, regCurrent, 0);
                result = ReadHead();
                result.RecordType = ReadCurrentRecordType();
                return result;
            }
            result.RecordType = ReadCurrentRecordType();
            return result;
        }

        /// <summary>
        /// レジストリから読み込む
        /// </summary>
        public static List<TargetSetData> ReadList()
        {
            List<TargetSetData> list = new List<TargetSetData>();
            list.Add(ReadHead());
            int def;
            // Slots 1 to 19 are read, so the list has at most 20 entries. Slot 1 defaults to an
            // average of 1 and is present unless stored negative. Example: with Target01 and
            // Target02 written but no Target03, slot 3 reads -1 and the list holds slots 0, 1 and
            // 2.
            for (int i = 1; i < 20; i++)
            {
                TargetSetData data = new TargetSetData();
                def = TargetSetMinCount <= i ? -1 : 1;
                data = Read(i, def);
                if (data.AverageCount < 0)
                {
                    break;
                }
                list.Add(data);
            }
            // Reached only when slot 1 holds a negative count; a default TargetSetData is added so
            // the list still has a second entry.
            if (list.Count <= 1)
            {                
                TargetSetData data = new TargetSetData();
                list.Add(data);
            }

            int index;
            // Only Target1Selected and Target2Selected mark entries here, and only when in range.
            // If both name the same entry, Target2 wins because it is applied last.
            index = Target1Selected;
            if (index < list.Count)
            {
                list[index].TargetSelectedType = TargetSetData.TargetType.Target1; 
            }
            index = Target2Selected;
            if (index < list.Count)
            {
                list[index].TargetSelectedType = TargetSetData.TargetType.Target2;
            }
            return list;
        }

        private static int TargetSetMinCount
        {
            // Slots below this index default to an average count of 1 in ReadList; slots at or
            // above it default to -1.
            get { return 2;}
        }


        /// <summary>
        /// レジストリに現在の値を書き込む
        /// </summary>
        public static void WriteCurrent(TargetSetData data)
        {
            // The settings go to the slot at GetCurrentIndex, while the record type goes to the
            // value chosen by CurrentSelected.
            Write(GetCurrentIndex(), data);
            WriteCurrentRecordType(data);
        }

        /// <summary>
        /// レジストリに書き込む(目標高のみ)
        /// </summary>
        public static void WriteCurrent(Distance heigntTarget)
        {
            // Read-modify-write of the current slot; nothing is written when the height is
            // unchanged. ReadCurrent may first reset the current index to 0.
            TargetSetData data = ReadCurrent();
            if (data.HeightTarget != heigntTarget)
            {
                data.HeightTarget = heigntTarget;
                WriteCurrent(data);
            }
        }
        
        /// <summary>
        /// レジストリに書き込む
        /// </summary>
        public static void Write(int index, TargetSetData data)
        {
            // RecordType is not part of the slot and is stored only by WriteCurrent or
            // WriteRecordType. Writing a negative AverageCount makes the slot read back as absent.
            string valueName = GetValueName(index);

            int v;
            v = data.AverageCount;
            RegistryMgr.SetValue(valueName, regAverageCount, v);
            v = TargetKindToInt(data.TargetKind);
            RegistryMgr.SetValue(valueName, regTargetKind, v);

            // Must match the step and value name that Read uses under the same IsPrismDistance
            // setting.
            Distance con = (Distance)(m_IsPrismDistance ? 0.0001 : ConstantData.DistanceCoordinateRound);
            RegistryDistance.SetValue(valueName, PrismConstDistReg, data.PrismConst,  con); 
            RegistryDistance.SetValue(valueName, regHT, data.HeightTarget);

            v = AccuracyToInt(data.Accuracy);
            RegistryMgr.SetValue(valueName, regAccuracy, v);
        }

        /// <summary>
        /// 現在使用中地点の0オリジンインデックスを取得する
        /// </summary>
        public static int GetCurrentIndex()
        {
            // Defaults to slot 0 when nothing is stored.
            return (int)RegistryMgr.GetValue(m_RegRoot, regCurrent, 0);
        }

        /// <summary>
        /// 現在使用中地点の0オリジンインデックスを設定する
        /// </summary>
        public static void SetCurrentIndex(int index)
        {
            RegistryMgr.SetValue(m_RegRoot, regCurrent, index);
        }

        public static MeasureTarget IntToTargetKind(int input)
        {
            switch (input)
            {
                case -1:
                    return MeasureTarget.Free;
                case 1:
                    // Kind codes are -1 Free, 1 DirectReflection, 2 RefSheet, and 0 for Prism. Unknown codes read
                    // back as Prism, and TargetKindToInt must stay the inverse of this mapping.
                    return MeasureTarget.DirectReflection;
                case 2:
                    return MeasureTarget.RefSheet;
                default:
                    break;
            }
            return MeasureTarget.Prism;
        }

        /// <summary>
        /// Prism, and any other kind without a case, is stored as 0.
        /// </summary>
        public static int TargetKindToInt(MeasureTarget input)
        {
            switch (input)
            {
                case MeasureTarget.Free:
                    return -1;
                case MeasureTarget.DirectReflection:
                    return 1;
                case MeasureTarget.RefSheet:
                    return 2;
                default:
                    break;
            }
            return 0;
        }

        public static MeasureAccuracy IntToAccuracy(int input)
        {
            switch (input)
            {
                // Accuracy codes are 0 Normal, 1 coarse, 2 Accurate and -1 Less. Unknown codes read
                // back as Normal.
                case 0:
                    return MeasureAccuracy.Normal;
                case 1:
                    return MeasureAccuracy.coarse;
                case 2:
                    return MeasureAccuracy.Accurate;
                case -1:
                    return MeasureAccuracy.Less;
                default:
                    break;
            }
            return MeasureAccuracy.Normal;
        }

        /// <summary>
        /// Inverse of IntToAccuracy; values without a case are stored as 0, which reads back as
        /// Normal.
        /// </summary>
        public static int AccuracyToInt(MeasureAccuracy input)
        {
            switch (input)
            {
                case MeasureAccuracy.Normal:
                    return 0;
                case MeasureAccuracy.coarse:
                    return 1;
                case MeasureAccuracy.Accurate :
                    return 2;
                case MeasureAccuracy.Less:
                    return -1;
                default:
                    break;
            }
            return 0;
        }

        public static TargetSetData.TargetRecordType ReadRecordType(TargetSetData.TargetType type)
        {
            // Target1 and unknown types use RecordType0, Target2 uses RecordType1 and Target3 uses
            // RecordType2; WriteRecordType must build the same names.
            string valueName = regRecordType;
            switch (type)
            {
                case TargetSetData.TargetType.Target1:
                    valueName += "0";
                    break;
                case TargetSetData.TargetType.Target2:
                    valueName += "1";
                    break;
                case TargetSetData.TargetType.Target3:
                    valueName += "2";
                    break;
                default:
                    valueName += "0";
                    break;
            }

            // The stored integer is cast to the enum as is, with 0 when absent.
            return (TargetSetData.TargetRecordType)RegistryMgr.GetValue(m_RegRoot, valueName, 0);
        }

        public static void WriteRecordType(TargetSetData.TargetType type, TargetSetData.TargetRecordType data)
        {
            string valueName = regRecordType;
            switch (type)
            {
                case TargetSetData.TargetType.Target1:
                    valueName += "0";
                    break;
                case TargetSetData.TargetType.Target2:
                    valueName += "1";
                    break;
                case TargetSetData.TargetType.Target3:
                    valueName += "2";
                    break;
                default:
                    valueName += "0";
                    break;
            }
            RegistryMgr.SetValue(m_RegRoot, valueName, (int)data);
        }

        public static bool IsUseDirectReflection(int brand)
        {
            // Returns false whatever brand is passed.
            return false;
        }

        /// <summary>
        /// 現在使用中地点(TargetSetData.TargetType型の値)を取得、設定
        /// 0で初期化
        /// </summary>
        public static int CurrentSelected
        {
            get { return (int)RegistryMgr.GetValue(m_RegRoot, regCurrentSelected, 0); }
            set { RegistryMgr.SetValue(m_RegRoot, regCurrentSelected, value); }
        }
        /// <summary>
        /// 目標１選択(TargetSetData.TargetType型の値)を取得、設定
        /// 0で初期化
        /// </summary>
        public static int Target1Selected
        {
            // Defaults to 0. With Target2Selected defaulting to 1, ReadList marks slot 0 as
            // Target1 and slot 1 as Target2 when nothing is stored.
            get { return (int)RegistryMgr.GetValue(m_RegRoot, regTarget1Selected, 0); }
            set { RegistryMgr.SetValue(m_RegRoot, regTarget1Selected, value); }
        }
        /// <summary>
        /// 目標２選択(TargetSetData.TargetType型の値)を取得、設定
        /// 1で初期化
        /// </summary>
        public static int Target2Selected
        {
            get { return (int)RegistryMgr.GetValue(m_RegRoot, regTarget2Selected, 1); }
            set { RegistryMgr.SetValue(m_RegRoot, regTarget2Selected, value); }
        }
        /// <summary>
        /// 目標３選択(TargetSetData.TargetType型の値)を取得、設定
        /// 2で初期化
        /// </summary>
        public static int Target3Selected
        {
            get { return (int)RegistryMgr.GetValue(m_RegRoot, regTarget3Selected, 2); }
            set { RegistryMgr.SetValue(m_RegRoot, regTarget3Selected, value); }
        }

        // 基本的に「-2」(整数)で保持。プリズム定数のみ、厳密に測定されるプリズムとして「-2.2」(小数第一位まで)で保持する
        public static bool IsPrismDistance
        {
            get { return m_IsPrismDistance; }
            set { m_IsPrismDistance = value; }
        }

        private static TargetSetData.TargetRecordType ReadCurrentRecordType()
        {
            int index = CurrentSelected;
            TargetSetData.TargetType data = TargetSetData.TargetType.Target1;
            // CurrentSelected values 0, 1 and 2 select Target1 to Target3; any other value falls
            // back to Target1 and so to RecordType0.
            switch (index)
            {
                case 0:
                    data = TargetSetData.TargetType.Target1;
                    break;
                case 1:
                    data = TargetSetData.TargetType.Target2;
                    break;
                case 2:
                    data = TargetSetData.TargetType.Target3;
                    break;
                default:
                    break;
            }
            return ReadRecordType(data);
        }

        private static void WriteCurrentRecordType(TargetSetData data)
        {
            // Uses the same mapping as ReadCurrentRecordType, so the value written is the one read
            // back.
            int index = CurrentSelected;
            TargetSetData.TargetType type = TargetSetData.TargetType.Target1;
            switch (index)
            {
                case 0:
                    type = TargetSetData.TargetType.Target1;
                    break;
                case 1:
                    type = TargetSetData.TargetType.Target2;
                    break;
                case 2:
                    type = TargetSetData.TargetType.Target3;
                    break;
                default:
                    break;
            }
            WriteRecordType(type, data.RecordType);
        }

        /// <summary>
        /// レジストリから読み込む
        /// </summary>
        private static TargetSetData ReadHead()
        {
            TargetSetData data = new TargetSetData();

            data = Read(0);
            // A negative count in slot 0 is corrected to 1 in the returned data only; the registry
            // keeps the stored value.
            if (data.AverageCount < 0)
            {
                data.AverageCount = 1;
            }
            data.RecordType = ReadCurrentRecordType();
            return data;
        }

        private static string GetValueName(int index)
        {
            // The index is formatted with at least two digits: 3 gives Settings\Measure\Target03
            // and 12 gives Target12.
            return m_RegRoot + @"\" + m_RegKey + index.ToString("00");
        }
    }
}
