/*
 * Reads a TEXT entity into an insertion point, height, alignment, rotation and string.
 * ReadBodyImpl collects group codes and requires the string, the height, and the first point's X
 * and Y. It then picks the base point and alignment from codes 72 and 73, deriving the rotation
 * itself for the aligned and fit cases. Finally the string passes through a regular expression
 * whose matches ACadTextEvaluator turns into characters: \U+ hex escapes, %% followed by a decimal
 * code, and %% control letters.
 */
using System;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.BgiManager.DXF
{
    /// <summary>
    /// DXF エンティティのTEXT を表すオブジェクト。
    /// </summary>
    internal class DxfEntityText : DxfEntityBase
    {
        #region ctor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DxfEntityText()
        {
            // The defaults describe left, baseline-aligned text with no rotation and an empty
            // string.
            BasePoint = Value3D.Empty;
            Height = 0;
            HAlign = DxfTextHAlign.Left;
            VAlign = DxfTextVAlign.Baseline;
            RotationAngle = 0;
            Text = "";
        }

        /// <summary>
        /// 指定された値をメンバーとして持つ <see cref="DxfEntityText"/> オブジェクトを生成。
        /// </summary>
        /// <param name="rhs"> 複製元の <see cref="DxfEntityText"/>。 </param>
        public DxfEntityText(DxfEntityText rhs) : base(rhs)
        {
            BasePoint = rhs.BasePoint;
            Height = rhs.Height;
            HAlign = rhs.HAlign;
            VAlign = rhs.VAlign;
            RotationAngle = rhs.RotationAngle;
            Text = rhs.Text;
        }

        #endregion ctor

        #region Variable

        /// <summary>
        /// テキストの基準点の取得または設定。
        /// </summary>
        public Value3D BasePoint { get; set; }

        /// <summary>
        /// テキストの高さ。
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// 文字列の水平方向の均等割り付けの取得または設定。
        /// </summary>
        public DxfTextHAlign HAlign { get; set; }

        /// <summary>
        /// 文字列の垂直方向の均等割り付けの取得または設定。
        /// </summary>
        public DxfTextVAlign VAlign { get; set; }

        /// <summary>
        /// テキストの回転角度。
        /// </summary>
        public double RotationAngle { get; set; }

        /// <summary>
        /// テキストの文字列。
        /// </summary>
        public string Text { get; set; }

        #endregion Variable

        #region Interface of DxfEntityBase

        /// <summary>
        /// このインスタンスのエンティティの種類 。<br/>
        /// プロパティ Type がshadowingされているので、dereferenceか、
        /// SourceTypeでアクセスすることとし型チェックを避ける。
        /// </summary>
        public override DxfEntityType Type => DxfEntityType.TEXT;

        /// <summary>
        /// エンティティの本体を読み取る。
        /// </summary>
        protected override void ReadBodyImpl(DxfReader dr, DxfInfo info)
        {
            // bp1 is the first point (codes 10/20/30) and bp2 the alignment point (11/21/31); both
            // stay Value3D.Empty until read.
            Value3D bp1; // グループ コード 10, 20, 30
            Value3D bp2; // グループ コード 11, 21, 31
            int halign; // グループ コード 72
            int valign; // グループ コード 73
            double rot; // グループ コード 50
            string str; // グループ コード 1
            // readFields is a bit mask of the required codes: 1 for the text, 2 for the height, 4
            // for X and 8 for Y, so all four give 15. Z, rotation, the alignment point and the
            // alignment codes are optional.
            uint readFields;

            bp1 = bp2 = Value3D.Empty;
            halign = valign = 0;
            rot = 0;
            str = "";
            readFields = 0;

            DxfPair pair;
            while ((pair = DxfEntityBase.ReadPairInEntity(dr)) != null)
            {
                switch (pair.Code)
                {
                    case 1:
                        str = pair.Data;
                        readFields |= 1;
                        break;

                    case 40:
                        Height = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        readFields |= 2;
                        break;

                    case 10:
                        bp1.X = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        readFields |= 4;
                        break;

                    case 20:
                        bp1.Y = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        readFields |= 8;
                        break;

                    case 30:
                        bp1.Z = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        break;

                    case 50:
                        rot = DxfConvertUtility.GetAngle(pair.Data, dr.LineNumber);
                        break;

                    case 11:
                        bp2.X = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        break;

                    case 21:
                        bp2.Y = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        break;

                    case 31:
                        bp2.Z = DxfConvertUtility.GetDouble(pair.Data, dr.LineNumber);
                        break;

                    case 72:
                        halign = DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
                        break;

                    case 73:
                        valign = DxfConvertUtility.GetInteger(pair.Data, dr.LineNumber);
                        break;

                    default:
                        GetCommonParams(pair, info, dr.LineNumber);
                        break;
                }
            }

            // Any missing required code or an empty layer name rejects the entity. Example:
            // readFields 11 = 1 + 2 + 8, so X was never read.
            if (readFields != 15 || string.IsNullOrEmpty(LayerName))
            {
                throw DxfErrorUtility.CreateDxfException(DxfErrorCode.MissingParamsInEntity, LineOfSignature);
            }

            // Out-of-range alignment codes fall back to 0 instead of failing.
            if (halign < 0 || halign > 5)
            {
                halign = 0;
            }

            if (valign < 0 || valign > 3)
            {
                valign = 0;
            }

            // halign と valign の設定から、このテキストの基準となる座標を求める
            if (halign == 0 && valign == 0)
            {
                BasePoint = bp1;
                HAlign = DxfTextHAlign.Left;
                VAlign = DxfTextVAlign.Baseline;
            }
            else
            {
                // Components of the alignment point that were never read (still
                // Value3D.EmptyValue) are taken from the first point.
                bp2.X = (bp2.X == Value3D.EmptyValue) ? bp1.X : bp2.X;
                bp2.Y = (bp2.Y == Value3D.EmptyValue) ? bp1.Y : bp2.Y;
                bp2.Z = (bp2.Z == Value3D.EmptyValue) ? bp1.Z : bp2.Z;

                // Code 4 centres the text both ways, whatever valign says.
                if (halign == 4) // Middle
                {
                    HAlign = DxfTextHAlign.Center;
                    VAlign = DxfTextVAlign.Middle;
                }
                else if (halign == 3 || halign == 5) // Aligned, Fit
                {
                    // Aligned and fit text is anchored at the midpoint of the two points, and its
                    // rotation follows the line between them, in radians from Math.Atan2. Example:
                    // (0, 0) and (10, 10) give base (5, 5) and π/4. Coincident points keep the
                    // rotation from code 50.
                    bp2.X = (bp2.X + bp1.X) / 2;
                    bp2.Y = (bp2.Y + bp1.Y) / 2;
                    bp2.Z = (bp2.Z + bp1.Z) / 2;
                    HAlign = DxfTextHAlign.Center;
                    VAlign = DxfTextVAlign.Baseline;
                    if (bp2.Y != bp1.Y || bp2.X != bp1.X)
                    {
                        rot = Math.Atan2(bp2.Y - bp1.Y, bp2.X - bp1.X);
                    }
                }
                else // Left, Center, Right
                {
                    // Horizontal codes 0 to 2 and vertical codes 0 to 3 are cast straight to the
                    // enums, so the enum numeric values must match these codes.
                    HAlign = (DxfTextHAlign)halign;
                    VAlign = (DxfTextVAlign)valign;
                }
                // In every non-default case, the base point is the alignment point.
                BasePoint = bp2;
            }

            RotationAngle = rot;
            // 装飾文字・制御文字の解析を行う
            // ACadでは'Unicode'文字はUTF-16・UTF-8等の文字列は取り扱わず、'\U+xxxx'形式で扱っている
            Text = Regex.Replace(str, @"\\[Uu]\+(?<unicode>[0-9A-Fa-f]{4})|%%((?<ppchar>\D)|(?<asccode>\d{1,3}))", ACadTextEvaluator);
        }

        /// <summary>
        /// 装飾文字列・制御文字の変換。<br/>
        /// 2017/11/13 制御文字は一般的に使用するものを対応。
        /// </summary>
        /// <param name="match"> 置換文字列マッチオブジェクト。</param>
        /// <returns> 整形された文字列。</returns>
        private static string ACadTextEvaluator(Match match)
        {
            // Any conversion exception turns the match into ?.
            try
            {
                // Groups are tested in the order unicode, asccode, ppchar; groups that did not
                // take part in the match give empty strings.
                if (match.Groups["unicode"].Value != "")
                {// 完全なUnicodeによる特定文字を変換
                    return Convert.ToChar(Convert.ToInt32(match.Groups["unicode"].Value, 16)).ToString();
                }
                if (match.Groups["asccode"].Value != "")
                {// ACadのos拡張ACSII文字'%%x'をUnicode文字に変換する
                    // The pattern admits decimal codes up to 999. Values above 255 and control
                    // characters become ?, e.g. %%300 or %%10.
                    var c = Convert.ToChar(Convert.ToInt32(match.Groups["asccode"].Value, 10));
                    // 表示できないASCII文字は?に変更して返す
                    return (c > 255 || char.IsControl(c)) ? "?" : c.ToString();
                }

                if (match.Groups["ppchar"].Value != "")
                {// 制御文字'%%x'を特定のUnicode文字に変換
                    // The letters are case-sensitive: %%D is not the degree sign, so it falls to
                    // the default and returns the bare letter.
                    switch (match.Groups["ppchar"].Value)
                    {
                        case "c":
                            return "∅"; // 直径。ACadは'Φ'を正式な文字としているがSJISに存在しないため'∅'に置き換えて返す

                        case "d":
                            return '°'.ToString(); // 度

                        case "p":
                            return '±'.ToString(); // プラスマイナス

                        case "k":
                        case "o":
                        case "u":
                            // k, o and u produce nothing, so the marker disappears from the text.
                            return ""; // 上記特殊記号はPDT上での利用はないため、空文字に置き換えて返す

                        default:
                            // Any other character is returned without its %% prefix, e.g. %%%
                            // yields %.
                            return match.Groups["ppchar"].Value;
                    }
                }
            }
            catch
            {
                return "?"; // コンバータが取れない場合'?'に置き換えて返す
            }
            // The match is returned unchanged if none of the groups had a value.
            return match.Value;
        }

        #endregion Interface of DxfEntityBase
    }
}
