/*
 * Turns an XSectionLineInfo result into display strings. The constructor copies each numeric value
 * into the inherited properties and formats it through AppResources: length, height and width with
 * ToString, slope with ToString_rVp, and slope ratio with ToString_rGdEx. The string setters are
 * internal, so callers outside the assembly can only read the strings. GetXSectionLineInfoList
 * returns a new empty list whatever its arguments are.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 区間長,高低差,区間幅,勾配率,勾勾率(縦断)
    /// </summary>
    public class XSectionLineInfoEx : XSectionLineInfo
    {
        /// <summary>
        /// 区間長
        /// </summary>
        private string m_LengthStr = string.Empty;

        /// <summary>
        /// 高低差
        /// </summary>
        private string m_HeightStr = string.Empty;

        /// <summary>
        /// 区間幅
        /// </summary>
        private string m_LineWidthStr = string.Empty;

        /// <summary>
        /// 勾配率
        /// </summary>
        private string m_SlopeStr = string.Empty;

        /// <summary>
        /// 勾配率
        /// </summary>
        private string m_SlopeRatioStr = string.Empty;

        /// <summary>
        /// 横断編集固有の勾配率の文字列を計算する
        /// </summary>
        /// <param name="input"></param>
        public XSectionLineInfoEx(XSectionLineInfo input)
        {
            //勾配率の計算
            Length = input.Length;
            // Each string is formatted from the input's value, not from the copied property.
            LengthStr = AppResources.ToString(input.Length);

            Height = input.Height;
            HeightStr = AppResources.ToString(input.Height);

            LineWidth = input.LineWidth;
            LineWidthStr = AppResources.ToString(input.LineWidth);

            Slope = input.Slope;
            // The slope uses a different formatter from the slope ratio below, so the two strings
            // can differ even for equal numbers.
            SlopeStr = AppResources.ToString_rVp(input.Slope);

            SlopeRatio = input.SlopeRatio;
            SlopeRatioStr = AppResources.ToString_rGdEx(input.SlopeRatio);
        }

        /// <summary>
        /// 文字列の区間長を取得・設定する
        /// </summary>
        public string LengthStr
        {
            get
            {
                return m_LengthStr;
            }
            // Only code in the same assembly can replace the formatted text after construction.
            internal set
            {
                m_LengthStr = value;
            }
        }

        /// <summary>
        /// 文字列の高低差を取得・設定する
        /// </summary>
        public string HeightStr
        {
            get
            {
                return m_HeightStr;
            }
            internal set
            {
                m_HeightStr = value;
            }
        }

        /// <summary>
        /// 文字列の区間幅を取得・設定する
        /// </summary>
        public string LineWidthStr
        {
            get
            {
                return m_LineWidthStr;
            }
            internal set
            {
                m_LineWidthStr = value;
            }
        }

        /// <summary>
        /// 文字列の勾配率を取得・設定する
        /// </summary>
        public string SlopeStr
        {
            get
            {
                return m_SlopeStr;
            }
            internal set
            {
                m_SlopeStr = value;
            }
        }

        /// <summary>
        /// 文字列の勾配率を取得・設定する
        /// </summary>
        public string SlopeRatioStr
        {
            get
            {
                return m_SlopeRatioStr;
            }
            internal set
            {
                m_SlopeRatioStr = value;
            }
        }

        /// <summary>
        /// 各パーツの線分の計算結果を取得する
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="xsec"></param>
        /// <returns></returns>
        public static List<XSectionLineInfoEx> GetXSectionLineInfoList(
            BaseDataCenter instance, XSection xsec)
        {
            // Neither argument is read; every call returns a new, empty list.
            return new List<XSectionLineInfoEx>();
        }
    }
}
