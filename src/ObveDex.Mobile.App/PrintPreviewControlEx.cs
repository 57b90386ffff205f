/*
 * Adds drag-to-pan and mouse-wheel zoom to a print preview. The constructor finds the base
 * control's non-public position field and SetPositionNoInvalidate method by reflection. Mouse
 * moves without the left button record an anchor point and scroll position, and moves with it held
 * set a new position from those. Handler exceptions go to ExceptionMessage instead of propagating.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class PrintPreviewControlEx : PrintPreviewControl
    {
        private Point m_PrevPosition;
        private Point m_CurrentPosition;
        private Type m_type;
        private MethodInfo m_SetPositionNoInvalidateMethod;
        private FieldInfo m_PositionProp;

        public PrintPreviewControlEx()
        {
            // With AutoZoom off, the page stays at the Zoom the wheel handler sets instead of
            // being fitted to the control.
            this.AutoZoom = false;
            m_type = typeof(PrintPreviewControl);
            // A lookup that finds no matching member yields null, and OnMouseMove then skips
            // panning.
            m_PositionProp = m_type.GetField("position", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.ExactBinding);
            m_SetPositionNoInvalidateMethod = m_type.GetMethod("SetPositionNoInvalidate", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.ExactBinding);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
                // Taking focus on click lets the control receive mouse wheel events.
                this.Select();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                // Mono's PrintPreviewControl has neither member: the page is not dragged there.
                if (m_PositionProp == null || m_SetPositionNoInvalidateMethod == null)
                {
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    //m_CurrentPosition パラメータの後に移動する
                    object[] parameter = { new Point( m_CurrentPosition.X + m_PrevPosition.X - e.X , m_CurrentPosition.Y + m_PrevPosition.Y - e.Y) };
                    // The page moves opposite to the mouse: anchor (100,50), stored position
                    // (200,0) and mouse at (80,50) give (220,0).
                    m_SetPositionNoInvalidateMethod.Invoke(this, parameter);
                    CursorUtility.ChangeCursor(this , CursorUtility.CursorType.Down);
                }
                else
                {
                    // This is refreshed on every move without the left button, so a drag is
                    // measured from the last hover point.
                    m_PrevPosition = new Point(e.X, e.Y);
                    m_CurrentPosition = (Point)m_PositionProp.GetValue(this);
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.UpDown);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                base.OnMouseWheel(e);
                if (e.Delta < 0)
                {
                    // Each downward notch scales by 0.9 with a floor of 0.01, so 0.5 becomes 0.45.
                    this.Zoom = this.Zoom * 0.9 < 0.01 ? 0.01 : this.Zoom * 0.9;
                }
                if (e.Delta > 0)
                {
                    // Each upward notch scales by 1.1 with a cap of 1, so 0.95 becomes 1.
                    this.Zoom = this.Zoom * 1.1 > 1 ? 1 : this.Zoom * 1.1;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
