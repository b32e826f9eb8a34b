/*
 * Re-raises a child control's input, focus, drag and validation events as if they came from this
 * control, so code subscribed to this control hears what happens inside a hosted child.
 * MapControlEvents and UnmapControlEvents attach and detach the same set of handlers. Each handler
 * only calls the matching protected On method of this control with the child's event arguments.
 * The subscriptions live in the child's own event lists, so this control keeps no record of which
 * children are mapped.
 */
using L2.CommonControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace L2.CommonControls
{
    public class ReflectingBaseControl : BaseControl
    {
        /// <summary>
        /// Each call adds one more delegate per event, so mapping the same child twice raises every
        /// event twice on this control. Through these delegates the child keeps a reference to this
        /// control until UnmapControlEvents runs.
        /// </summary>
        public void MapControlEvents(Control C)
        {
            C.Enter                   += new EventHandler        (this.RaiseEnter);
            C.Leave                   += new EventHandler        (this.RaiseLeave);
            C.GotFocus                += new EventHandler        (this.RaiseGotFocus);
            C.LostFocus               += new EventHandler        (this.RaiseLostFocus);
            C.MouseEnter              += new EventHandler        (this.RaiseMouseEnter);
            C.MouseHover              += new EventHandler        (this.RaiseMouseHover);
            C.MouseDown               += new MouseEventHandler   (this.RaiseMouseDown);
            C.Click                   += new EventHandler        (this.RaiseClick);
            C.MouseUp                 += new MouseEventHandler   (this.RaiseMouseUp);
            C.DoubleClick             += new EventHandler        (this.RaiseDoubleClick);
            C.MouseWheel              += new MouseEventHandler   (this.RaiseMouseWheel);
            C.MouseMove               += new MouseEventHandler   (this.RaiseMouseMove);
            C.MouseLeave              += new EventHandler        (this.RaiseMouseLeave);
            C.KeyDown                 += new KeyEventHandler     (this.RaiseKeyDown);
            C.KeyPress                += new KeyPressEventHandler(this.RaiseKeyPress);
            C.KeyUp                   += new KeyEventHandler     (this.RaiseKeyUp);
            C.DragDrop                += new DragEventHandler    (this.RaiseDragDrop);
            C.DragEnter               += new DragEventHandler    (this.RaiseDragEnter);
            C.DragLeave               += new EventHandler        (this.RaiseDragLeave);
            C.DragOver                += new DragEventHandler    (this.RaiseDragOver);
            C.GiveFeedback            += new GiveFeedbackEventHandler (this.RaiseGiveFeedback);
            C.Validating              += new CancelEventHandler  (this.RaiseValidating);
            C.Validated               += new EventHandler        (this.RaiseValidated);
        }

        /// <summary>
        /// Removal works with fresh delegate instances because delegates compare equal when they
        /// share target and method. Each call removes one subscription per event. Unmapping a child
        /// that was never mapped changes nothing.
        /// </summary>
        public void UnmapControlEvents(Control C)
        {
            C.Enter                   -= new EventHandler        (this.RaiseEnter);
            C.Leave                   -= new EventHandler        (this.RaiseLeave);
            C.GotFocus                -= new EventHandler        (this.RaiseGotFocus);
            C.LostFocus               -= new EventHandler        (this.RaiseLostFocus);
            C.MouseEnter              -= new EventHandler        (this.RaiseMouseEnter);
            C.MouseHover              -= new EventHandler        (this.RaiseMouseHover);
            C.MouseDown               -= new MouseEventHandler   (this.RaiseMouseDown);
            C.Click                   -= new EventHandler        (this.RaiseClick);
            C.MouseUp                 -= new MouseEventHandler   (this.RaiseMouseUp);
            C.DoubleClick             -= new EventHandler        (this.RaiseDoubleClick);
            C.MouseWheel              -= new MouseEventHandler   (this.RaiseMouseWheel);
            C.MouseMove               -= new MouseEventHandler   (this.RaiseMouseMove);
            C.MouseLeave              -= new EventHandler        (this.RaiseMouseLeave);
            C.KeyDown                 -= new KeyEventHandler     (this.RaiseKeyDown);
            C.KeyPress                -= new KeyPressEventHandler(this.RaiseKeyPress);
            C.KeyUp                   -= new KeyEventHandler     (this.RaiseKeyUp);
            C.DragDrop                -= new DragEventHandler    (this.RaiseDragDrop);
            C.DragEnter               -= new DragEventHandler    (this.RaiseDragEnter);
            C.DragLeave               -= new EventHandler        (this.RaiseDragLeave);
            C.DragOver                -= new DragEventHandler    (this.RaiseDragOver);
            C.GiveFeedback            -= new GiveFeedbackEventHandler (this.RaiseGiveFeedback);
            C.Validating              -= new CancelEventHandler  (this.RaiseValidating);
            C.Validated               -= new EventHandler        (this.RaiseValidated);
        }

        /// <summary>
        /// The sender is dropped and the same args object is handed on. Mouse coordinates therefore
        /// stay relative to the child, not to this control. A handler here that sets Handled on
        /// KeyEventArgs or Effect on DragEventArgs writes to the same object the child's event
        /// carries.
        /// </summary>
        private void RaiseEnter          (object sender, System.EventArgs e)      { this.OnEnter(e);         }
        private void RaiseLeave          (object sender, System.EventArgs e)      { this.OnLeave(e);         }
        /// <summary>
        /// Forwarded focus events fire this control's GotFocus and LostFocus while focus actually
        /// sits on the child.
        /// </summary>
        private void RaiseGotFocus       (object sender, System.EventArgs e)      { this.OnGotFocus(e);      }
        private void RaiseLostFocus      (object sender, System.EventArgs e)      { this.OnLostFocus(e);     }
        private void RaiseMouseEnter     (object sender, System.EventArgs e)      { this.OnMouseEnter(e);    }
        private void RaiseMouseHover     (object sender, System.EventArgs e)      { this.OnMouseHover(e);    }
        private void RaiseMouseDown      (object sender, MouseEventArgs e)        { this.OnMouseDown(e);     }
        private void RaiseClick          (object sender, EventArgs e)             { this.OnClick(e);         }
        private void RaiseMouseUp        (object sender, MouseEventArgs e)        { this.OnMouseUp(e);       }
        /// <summary>
        /// Passes EventArgs.Empty rather than the child's args, so a handler on this control cannot
        /// cast them to MouseEventArgs to learn the button or position.
        /// </summary>
        private void RaiseDoubleClick    (object sender, EventArgs e)             { this.OnDoubleClick(EventArgs.Empty);   }
        private void RaiseMouseWheel     (object sender, MouseEventArgs e)        { this.OnMouseWheel(e);    }
        private void RaiseMouseMove      (object sender, MouseEventArgs e)        { this.OnMouseMove(e);     }
        private void RaiseMouseLeave     (object sender, System.EventArgs e)      { this.OnMouseLeave(e);    }
        private void RaiseKeyDown        (object sender, KeyEventArgs e)          { this.OnKeyDown(e);       }
        private void RaiseKeyPress       (object sender, KeyPressEventArgs e)     { this.OnKeyPress(e);      }
        private void RaiseKeyUp          (object sender, KeyEventArgs e)          { this.OnKeyUp(e);         }
        private void RaiseDragDrop       (object sender, DragEventArgs e)         { this.OnDragDrop(e);      }
        private void RaiseDragEnter      (object sender, DragEventArgs e)         { this.OnDragEnter(e);     }
        private void RaiseDragLeave      (object sender, System.EventArgs e)      { this.OnDragLeave(e);     }
        private void RaiseDragOver       (object sender, DragEventArgs e)         { this.OnDragOver(e);      }
        /// <summary>
        /// A handler here that changes UseDefaultCursors changes the same args the child's drag
        /// feedback uses.
        /// </summary>
        private void RaiseGiveFeedback   (object sender, System.Windows.Forms.GiveFeedbackEventArgs e) { this.OnGiveFeedback(e); }
        /// <summary>
        /// Setting Cancel in a handler on this control cancels the child's validation, since the
        /// CancelEventArgs instance is shared.
        /// </summary>
        private void RaiseValidating     (object sender, CancelEventArgs e)       { this.OnValidating(e);    }
        private void RaiseValidated      (object sender, System.EventArgs e)      { this.OnValidated(e);     }
    }
}
