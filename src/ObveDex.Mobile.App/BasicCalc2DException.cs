/*
 * Carries an error from the 2D calculation or polygon-area routines, either turning a status code
 * into a message from the resources or taking a message directly. Each constructor records through
 * a flag which kind of status it received. As a result, Status and PolygonAreaStatus return the
 * stored code only for the matching constructor, and a neutral value otherwise. Message is
 * overridden to return the stored text, which the status constructors never pass to the base
 * class.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Derives from ApplicationException, so handlers that catch ApplicationException or Exception
    /// also catch it.
    /// </summary>
    public class BasicCalc2DException : ApplicationException
    {
        /// <summary>
        /// Set by every constructor, so ToString always returns base.Message.
        /// </summary>
        private bool m_MessageFlag;
        private string m_Message;

        /// <summary>
        /// Set only by the BasicCalc2D.Status constructor; it tells Status whether m_Status holds a
        /// real code.
        /// </summary>
        private bool m_StatusFlag;
        private BasicCalc2D.Status m_Status;

        /// <summary>
        /// Set only by the PolygonAreaStatus constructor, and plays the same role for the
        /// PolygonAreaStatus property.
        /// </summary>
        private bool m_PolygonAreaStatusFlag;
        private PolygonAreaStatus m_PolygonAreaStatus;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="status">詳細エラー</param>
        public BasicCalc2DException(BasicCalc2D.Status status)
        {
            m_StatusFlag = true;
            m_Status = status;

            m_MessageFlag = true;
            // Statuses without a case below, including EStatus_Succcess, keep this default text.
            m_Message = Resources.ErrMes_Dfault;
            switch (status)
            {
                case BasicCalc2D.Status.EStatus_ErrorBadGeometry:
                    m_Message = Resources.ErrMes_ErrorBadGeometry;
                    break;
                case BasicCalc2D.Status.EStatus_ErrorInvalidCoord:
                    m_Message = Resources.ErrMes_ErrorInvalidCoord;
                    break;
                case BasicCalc2D.Status.EStatus_ErrorParalleLism:
                    m_Message = Resources.ErrMes_ErrorParaLine;
                    break;
                case BasicCalc2D.Status.EStatus_ErrorParameter:
                    m_Message = Resources.ErrMes_ErrorParameter;
                    break;
                case BasicCalc2D.Status.EStatus_ErrorSameCoord:
                    m_Message = Resources.ErrMes_ErrorSameCoord;
                    break;
                case BasicCalc2D.Status.EStatus_Failure:
                    // A general failure is reported with the no-cross-point message.
                    m_Message = Resources.ErrMes_NotCrossPt;
                    break;
                case BasicCalc2D.Status.EStatus_InvalidObservedPoint:
                    m_Message = Resources.ErrMes_ErrorInvalidObservedPt;
                    break;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="status">詳細エラー</param>
        public BasicCalc2DException(PolygonAreaStatus status)
        {
            m_PolygonAreaStatusFlag = true;
            m_PolygonAreaStatus = status;

            m_MessageFlag = true;
            // Statuses without a case below, such as General, keep this default text.
            m_Message = Resources.ErrMes_Dfault;
            switch (status)
            {
                case PolygonAreaStatus.ErrorInvalidCoord:
                    m_Message = Resources.ErrMes_ErrorInvalidCoord;
                    break;
                case PolygonAreaStatus.ErrorZHasNotValue:
                    m_Message = Resources.ErrMes_ErrorZHasNotValue;
                    break;
                case PolygonAreaStatus.ErrorSameCoord:
                    m_Message = Resources.ErrMes_ErrorSameCoord;
                    break;
                case PolygonAreaStatus.ErrorInvalidCoordNum:
                    m_Message = Resources.ErrMes_ErrorInvalidCoordNum;
                    break;
                case PolygonAreaStatus.ErrorInvalidCrossLine:
                    m_Message = Resources.ErrMes_ErrorInvalidCrossLine;
                    break;
                case PolygonAreaStatus.ErrorLineIsOverBorder:
                    m_Message = Resources.ErrMes_ErrorLineIsOverBorder;
                    break;
                case PolygonAreaStatus.ErrorOverMaximamCrossLine:
                    m_Message = Resources.ErrMes_ErrorOverMaximamCrossLine;
                    break;
                case PolygonAreaStatus.ErrorPtIsOverBorder:
                    m_Message = Resources.ErrMes_ErrorPtIsOverBorder;
                    break;
                case PolygonAreaStatus.ErrorTriangleIsnotFull:
                    // This status maps to a warning resource rather than an error one, though it
                    // still travels in this exception type.
                    m_Message = Resources.WarMes_TriangleIsNotFull;
                    break;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        public BasicCalc2DException(string message) : base(message)
        {
            // The text goes to base.Message and to m_Message.
            m_MessageFlag = true;
            m_Message = message;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="innerException"></param>
        public BasicCalc2DException(string message, Exception innerException)
            : base(message, innerException)
        {
            m_MessageFlag = true;
            m_Message = message;
        }

        /// <summary>
        /// [プロパティ]エラーメッセージ
        /// </summary>
        public override string Message
        {
            // Overrides Exception.Message, so an Exception reference also returns this text.
            get
            {
                // For the status constructors this is the resource text chosen in the switch.
                // Exception's own Message stays at its default there, because no text reached the
                // base constructor.
                return m_Message;
            }
        }

        /// <summary>
        /// [プロパティ]詳細エラー
        /// </summary>
        public BasicCalc2D.Status Status
        {
            get
            {
                if (m_StatusFlag)
                {
                    return m_Status;
                }
                else
                {
                    // Returned when the exception came from another constructor, so callers see a
                    // success code rather than an unset value.
                    return BasicCalc2D.Status.EStatus_Succcess;
                }
            }
        }

        public PolygonAreaStatus PolygonAreaStatus
        {
            get
            {
                if (m_PolygonAreaStatusFlag)
                {
                    return m_PolygonAreaStatus;
                }
                else
                {
                    // Likewise, General is returned when no polygon-area status was given.
                    return PolygonAreaStatus.General;
                }
            }
        }

        public override string ToString()
        {
            if (m_MessageFlag)
            {
                // base.Message is the text given to the base constructor: the message for the
                // string constructors, and Exception's default text for the status ones.
                return base.Message;
            }
            else
            {
                return this.StackTrace + "\n" + Message;
            }
        }
    }
}
