/*
 * Starts a copy drag of the stored symbol string when the left button, pressed on any control
 * registered through add_control, moves out of a drag-size box centred on the press point.
 * MouseDown sets the box, MouseUp clears it and MouseMove tests it; all registered controls share
 * this one box, and the drag is always started from the control given to the constructor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace L2.CommonControls
{
    public class DragDropSupport
    {
        /// <summary>
        /// Half the system drag size, used to centre the box in start_drag on the press point.
        /// </summary>
        private static Point DRAG_OFFSET = new Point(
            SystemInformation.DragSize.Width / 2,
            SystemInformation.DragSize.Height / 2);
        private Control _ctrl = null;
        private string _symbol = String.Empty;
        public string Symbol
        {
            set { _symbol = value; }
        }
        private Rectangle _drag_box = Rectangle.Empty;

        public DragDropSupport(Control ctrl, string symbol)
        {
            _ctrl = ctrl;
            _symbol = symbol;
        }

        private void start_drag(Point start_point)
        {
            Point start_drag_point = start_point;
            // Example: with a 4x4 drag size, a press at (10,10) gives a 4x4 box starting at (8,8).
            start_drag_point.Offset(-DRAG_OFFSET.X, -DRAG_OFFSET.Y);
            _drag_box = new Rectangle(start_drag_point, SystemInformation.DragSize);
        }
        private void drop()
        {
            _drag_box = Rectangle.Empty;
        }

        private void move(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == 0) return;        // only for left button move

            // An empty box means no press since the last release, so those moves are ignored.
            if (_drag_box != Rectangle.Empty && !_drag_box.Contains(e.Location))
            {
                copy_symbol();
            }
        }

        private void copy_symbol()
        {
            _ctrl.DoDragDrop(_symbol, DragDropEffects.Copy);
        }
        public void add_control(Control control,bool recursively)
        {
            // Each call adds the handlers again, so a control registered twice handles every event
            // twice.
            control.MouseDown += new MouseEventHandler(control_MouseDown);
            control.MouseUp += new MouseEventHandler(control_MouseUp);
            control.MouseMove += new MouseEventHandler(control_MouseMove);
            // add child controls just in case any get changed
            if(recursively) foreach (Control c in control.Controls) add_control(c,recursively);
        }

        private void control_MouseMove(object sender, MouseEventArgs e)
        {
            move(e);
        }

        private void control_MouseUp(object sender, MouseEventArgs e)
        {
            drop();
        }

        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            start_drag(e.Location);
        }
    }
}
