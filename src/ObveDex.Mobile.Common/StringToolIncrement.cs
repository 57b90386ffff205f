/*
 * Adds a signed step to a string of decimal digits, keeping its width and leading zeros, and puts
 * a caller-given separator in front. Strings under 10 digits are handled as one Int64, with
 * negative results clamped to 0. Longer strings are cut from the right into chunks of 10 digits
 * held in IncrementDataEx entries, lowest first. The step is applied to chunk 0, and a carry or
 * borrow of 1 moves to each next chunk while that chunk's text length shows it overflowed or
 * underflowed. Combine then joins the chunks from highest to lowest.
 */
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.Common
{
    class StringToolIncrement
    {
        /// <summary>
        /// 数字の足し算を行います。
        /// </summary>
        /// <param name="input">数値文字列</param>
        /// <param name="addNum">増減数</param>
        /// <param name="sepalater">区切り文字列</param>
        /// <returns>処理後の文字列</returns>
        internal static string AddNum(string input, int addNum, string sepalater)
        {
            // Empty or null digits return just the step as text, without the separator, so an
            // empty digit part plus 3 gives "3".
            if (input == null || input == string.Empty)
            {
                return addNum.ToString();
            }

            string retStr = string.Empty;
            // Fewer than 10 digits are handled in one Int64 pass; from 10 digits on, the chunked
            // path is used.
            if (input.Length < 10)
            {
                retStr = AddNumNormal(input, addNum, sepalater);
            }
            else
            {
                retStr = sepalater + AddNumNormalEx(input, addNum);
            }

            return retStr;
        }

        /// <summary>
        /// 数字の足し算を行います。
        /// </summary>
        /// <param name="input">入力値</param>
        /// <param name="addNum">加算値</param>
        /// <param name="sepalater">区切り文字</param>
        /// <returns>処理結果</returns>
        private static string AddNumNormal(string input, int addNum, string sepalater)
        {
            // input must hold digits only; Int64.Parse throws on other text.
            Int64 num = Int64.Parse(input);

            num += addNum;

            // Results below zero are clamped to 0, so "05" minus 7 gives "00".
            if (num < 0)
            {
                num = 0;
            }

            // The format "d" plus the input length pads back to the original width, so "007" plus
            // 1 gives "008". A carry past the width just lengthens the text: "99" plus 1 gives
            // "100".
            string lenstr = "d";
            lenstr += input.Length.ToString();

            string astr = String.Empty;
            astr += num.ToString(lenstr);

            return sepalater + astr;
        }


        /// <summary>
        /// 数字の足し算を行います。
        /// <para>文字列が１０桁以上の場合に呼び出されます。</para>
        /// </summary>
        /// <param name="input">入力値</param>
        /// <param name="addNum">加算値</param>
        /// <returns>処理結果</returns>
        private static string AddNumNormalEx(string input, int addNum)
        {
            List<IncrementDataEx> list = new List<IncrementDataEx>();

            // The list must be filled before stepping, and IncrementAddNum reads list[0]. The
            // 10-digit minimum on this path guarantees at least one chunk.
            AddToList(input, list);
            IncrementAddNum(addNum, list);

            // 組み合わせて ReturnString に
            return Combine(input, list);
        }

        /// <summary>
        /// 10桁以内の数字をIncrementDataに入れて格納します。
        /// </summary>
        /// <param name="input">入力値</param>
        /// <param name="list">構造体リスト</param>
        private static void AddToList(string input, List<IncrementDataEx> list)
        {
            // Working on the reversed string cuts chunks from the right end. For example, 23
            // digits give chunks of 10, 10 and 3, with the 3 highest digits in the last chunk.
            string inputrev = StringToolDivide.StrRev(input);

            string addstr = string.Empty;

            for (int i = 0; i < inputrev.Length; i++)
            {
                addstr += inputrev.Substring(i, 1);
                if (addstr.Length >= 10)
                {
                    AddToListMain(addstr, list);
                    addstr = string.Empty;
                }
            }

            // The leftover high digits, fewer than 10, become the last and highest chunk.
            if (addstr != string.Empty)
            {
                AddToListMain(addstr, list);
                addstr = string.Empty;
            }
        }

        /// <summary>
        /// リストへの追加メソッド
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="list">リスト</param>
        private static void AddToListMain(string str, List<IncrementDataEx> list)
        {
            // Each chunk is reversed back so its digits read in normal order.
            str = StringToolDivide.StrRev(str);
            IncrementDataEx dataEx = new IncrementDataEx();

            // InputDataのセットアップ
            SetupIncrementData(str, dataEx.InputData);
            // AddDataのセットアップ
            SetupIncrementData(str, dataEx.AddData);

            // InputData and AddData start as identical copies; IncrementMain later overwrites
            // AddData with the stepped value.
            list.Add(dataEx);
        }

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="data">格納先構造体</param>
        private static void SetupIncrementData(string str, IncrementData data)
        {
            data.DataNum = Int64.Parse(str);

            data.DataStr = str;
            data.DataNum = data.DataNum;
            data.DataStr = str;

            // Leading zeros would be lost as a number, so 10 to the chunk length is added and
            // AddFlag is set. For example, "0000000009" becomes 10000000009 with 11-character
            // text, and Combine later drops that extra leading 1.
            if (str.Substring(0, 1) == "0")
            {
                data.DataNum += (Int64)Math.Pow(10, str.Length);
                data.DataStr = data.DataNum.ToString();
                data.AddFlag = true;
            }
        }

        /// <summary>
        /// Addnumの繰り返し
        /// </summary>
        /// <param name="addNum">増減値</param>
        /// <param name="list">リスト参照</param>
        private static void IncrementAddNum(int addNum, List<IncrementDataEx> list)
        {
            // リスト0番目のインクリメント
            IncrementMain(addNum, list[0]);
            // A chunk flagged Up carried past 10 digits, so the next chunk gets plus 1. Chunks
            // that are never stepped keep IncrementFlag None, which ends the chain. Example:
            // "19999999999" plus 1 turns chunk 0 into 10000000000 (Up) and chunk 1 from "1" into
            // "2", and Combine yields "20000000000".
            if (list[0].IncrementFlag == IncrementDataEx.IncrementType.Up)
            {
                // 1以降
                for (int i = 1; i < list.Count; i++)
                {
                    // 一つ前の要素が１０以上なら
                    if (list[i - 1].IncrementFlag == IncrementDataEx.IncrementType.Up)
                    {
                        IncrementMain(1, list[i]);
                    }
                }

                // 最後の要素が１０を超えて終了した場合
                if (list[list.Count - 1].IncrementFlag == IncrementDataEx.IncrementType.Up)
                {
                    // If the top chunk still carries, a new chunk "1" is appended as the highest
                    // part, so "9999999999" plus 1 ends as "1" followed by "0000000000".
                    AddToListMain("1", list);
                    return;
                }
            }
            else if (list[0].IncrementFlag == IncrementDataEx.IncrementType.Down)
            {
                // 1以降
                for (int i = 1; i < list.Count; i++)
                {
                    // 一つ前の要素で繰り下がりが発生したなら
                    if (list[i - 1].IncrementFlag == IncrementDataEx.IncrementType.Down)
                    {
                        // Clearing AddFlag on the chunk that borrowed stops Combine from dropping
                        // its first character, since its text no longer has the extra leading 1.
                        // Example: "10000000000" minus 1 leaves chunk 0 as "9999999999", chunk 1
                        // becomes empty, and the result is "9999999999".
                        IncrementMain(-1, list[i]);
                        list[i - 1].AddData.AddFlag = false;
                    }
                }
            }
        }

        /// <summary>
        /// インクリメント処理
        /// </summary>
        /// <param name="addNum">増減値</param>
        /// <param name="data">構造体</param>
        private static void IncrementMain(int addNum, IncrementDataEx data)
        {
            // Adds to the chunk's original value, not to AddData, so each chunk is stepped once
            // from where it started.
            data.AddData.DataNum = data.InputData.DataNum + addNum;
            if (data.AddData.DataNum > 0)
            {
                data.AddData.DataStr = data.AddData.DataNum.ToString();
                // Only chunks without the extra leading 1 are padded back to their input width;
                // marked chunks keep their width through that leading 1.
                if (!data.InputData.AddFlag)
                {
                    data.AddData.DataStr = data.AddData.DataStr.PadLeft(data.InputData.DataStr.Length, '0');
                }
            }
            else
            {
                // A result of 0 or less leaves empty text, and Combine skips it. A top chunk that
                // reaches 0 therefore disappears from the result.
                data.AddData.DataStr = string.Empty;
            }
            data.CheckIncrement();
        }

        /// <summary>
        /// リストを結合する。
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <param name="list">構造体リスト</param>
        /// <returns>結合後文字列</returns>
        private static string Combine(string input, List<IncrementDataEx> list)
        {
            string retStr = string.Empty;
            // Walks from the highest chunk to the lowest so the text comes out in reading order.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                string addstr = list[i].AddData.DataStr;
                if (addstr != string.Empty)
                {
                    // Text longer than 10 characters (a carried chunk) or still marked by AddFlag
                    // has one extra leading digit, which is removed here.
                    if (addstr.Length > 10 || list[i].AddData.AddFlag)
                    {
                        // 一文字削る
                        addstr = addstr.Substring(1, addstr.Length - 1);
                    }
                    retStr += addstr;
                }
            }

            if (retStr == string.Empty)
            {
                // If every chunk ended empty, the input digits are returned unchanged.
                return input;
            }

            return retStr;
        }

        /// <summary>
        /// 文字列増減用汎用構造体(10桁対応版)
        /// </summary>
        class IncrementDataEx
        {
            /// <summary>
            /// 増減方向用フラグ
            /// </summary>
            public enum IncrementType
            {
                /// <summary>
                /// 変化なし
                /// </summary>
                None = 0,

                /// <summary>
                /// 増加
                /// </summary>
                Up = 1,

                /// <summary>
                /// 減少
                /// </summary>
                Down = 2,
            }

            /// <summary>
            /// 入力値
            /// </summary>
            public IncrementData InputData { get { return m_InputData; } }

            /// <summary>
            /// 加算値
            /// </summary>
            public IncrementData AddData { get { return m_AddData; } }

            /// <summary>
            /// インクリメント方向フラグ
            /// </summary>
            public IncrementType IncrementFlag { get; private set; }

            /// <summary>
            /// 入力・加算値のフラグから増加減少フラグを操作し
            /// </summary>
            public void CheckIncrement()
            {
                // Only a length change past 10 characters counts. A chunk that grew to 11
                // characters carried (Up), and one that shrank from 11 or more borrowed (Down). A
                // marked chunk such as 10000000009 plus 1 stays at 11 characters and gives None.
                if (AddData.DataStr.Length != InputData.DataStr.Length)
                {
                    // データ配列が追加されている場合のみ増加処理とする
                    if (AddData.DataStr.Length > InputData.DataStr.Length)
                    {
                        if (AddData.DataStr.Length > 10)
                        {
                            IncrementFlag = IncrementType.Up;
                        }
                        else
                        {
                            IncrementFlag = IncrementType.None;
                        }
                    }
                    else
                    {
                        // 長さが違えば繰り下がりが发生したものとする
                        if (InputData.DataStr.Length > 10)
                        {
                            IncrementFlag = IncrementType.Down;
                        }
                        else
                        {
                            IncrementFlag = IncrementType.None;
                        }
                    }
                }
                else
                {
                    IncrementFlag = IncrementType.None;
                }
            }

            IncrementData m_InputData = new IncrementData();
            IncrementData m_AddData = new IncrementData();
        }

        /// <summary>
        /// 文字列増減用汎用構造体(10桁対応版)
        /// </summary>
        class IncrementData
        {
            /// <summary>
            /// 文字列データ
            /// </summary>
            public string DataStr { get { return m_DataStr; } set { m_DataStr = value; } }

            /// <summary>
            /// 数値データ
            /// </summary>
            public System.Int64 DataNum { get { return m_DataNum; } set { m_DataNum = value; } }

            /// <summary>
            /// 加算フラグ
            /// </summary>
            public bool AddFlag { get { return m_AddFlag; } set { m_AddFlag = value; } }

            string m_DataStr = string.Empty;
            /// <summary>
            /// Stays -1 until SetupIncrementData parses the chunk.
            /// </summary>
            long m_DataNum = -1;
            bool m_AddFlag = false;
        }
    }
}
