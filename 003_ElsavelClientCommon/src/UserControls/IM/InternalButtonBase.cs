/*
 * Abstract base for small child button controls: subclasses report which state to paint and paint
 * it, normally with an image picked from the shared ControlSettings image list by the four state
 * index constants. The button takes its background from its parent, cannot take focus, repaints on
 * each enable change, and on mouse-down moves focus to the parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// This class supports the funcionality of the <see cref="ImList"/>.
    /// </summary>
    internal abstract class InternalButtonBase<TState> : Control
    {
        /// <summary>
        /// Positions in the shared image list for each visual state; subclasses pick one of these
        /// when painting.
        /// </summary>
        protected const int DisabledIndex = 0;
        protected const int HoverIndex = 1;
        protected const int PressedIndex = 2;
        protected const int RegularIndex = 3;

        protected abstract void PaintCurrentState(PaintEventArgs e, TState state);
        protected abstract TState GetPaintedState();

        /// <summary>
        /// The base constructor with a parent adds this control to the parent; Opaque skips
        /// background erasing, so PaintCurrentState must cover the whole area.
        /// </summary>
        internal InternalButtonBase(Control parent) : base(parent, null)
        {
            SetStyle(
                 ControlStyles.Opaque | ControlStyles.FixedWidth | ControlStyles.FixedHeight,
                 true);
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Follows the parent's color whenever there is a parent, and the setter discards its value
        /// so the button cannot be given its own background.
        /// </summary>
        public override Color BackColor
        {
            get { return Parent?.BackColor ?? base.BackColor; }
            set { }
        }

        protected TState PaintedState { get; set; }

        protected ImageList.ImageCollection Images
        {
            get { return ControlSettings.ImageList.Images; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Focus goes to the parent instead of this unselectable button; the base handler is not
        /// called, so the MouseDown event is not raised for this control.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Parent.Focus();
        }
    }
}
