/*
 * A numeric up-down box that swaps the built-in spin buttons for an owner-drawn pair and paints
 * its own window border in a color that depends on focus and enabled state. The constructor
 * creates the component container before `FlatButtons` runs, because the new button strip is
 * registered there for disposal. A left press on the strip raises its `UpDown` event, and the
 * outer control turns that into `UpButton` or `DownButton`. Every mouse event on the strip is
 * translated to the outer control's coordinates and raised there too. `WM_NCPAINT` is routed to
 * `DrawBorder`, and focus or enabled changes ask `ControlSettings` to refresh the border.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion

namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// Exposes its enabled state and border colors through `IBorderControl`, which is the form
    /// `ControlSettings` receives in the calls below.
    /// </summary>
    public class BorderNumericUpDown : NumericUpDown, IBorderControl
    {
        /// <summary>
        /// The owner-drawn button strip that takes the place of the native one; it is set once in
        /// `FlatButtons` and read later by `DrawBorder` and the accessibility object.
        /// </summary>
        private UpDownButtons innerButtons;

        private IContainer components;

        #region Constructor

        public BorderNumericUpDown()
            : base()
        {
            // This must run before `FlatButtons`, which adds the strip to `components`; without it
            // that call would hit a null container.
            InitializeComponent();

            // The native border is switched off because the border is painted during `WM_NCPAINT`
            // instead.
            BorderStyle = BorderStyle.None;
            ControlSettings.AdjustDefaultAppearance(this);

            FlatButtons();

            // This matches the `DefaultValue(true)` declared on the `AutoSize` override below.
            AutoSize = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The `DefaultValue` attributes on these properties only tell the designer which value
        /// counts as default for serialization and reset; they do not assign that value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "#2d313a")]
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#ffffff")]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#babbbd")]
        public Color DefaultBorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#0098db")]
        public Color FocusedBorderColor { get; set; }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "#dddddd")]
        public Color DisabledBorderColor { get; set; }

        /// <summary>
        /// Hidden from the property grid, but `DrawBorder` passes it to both paint calls and adds
        /// it to the inner edge position.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(1.0f)]
        public float BorderWidth { get; set; }

        /// <summary>
        /// The override exists only to attach designer attributes; it passes straight through to
        /// the base property.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        #endregion

        #region Methods

        protected override void WndProc(ref Message m)
        {
            // The base handler is skipped for this message, so the default non-client painting
            // does not run; every other message goes through normally.
            if (m.Msg == UnsafeWinNativeMethods.WM_NCPAINT)
            {
                DrawBorder(m);
            }
            else
                base.WndProc(ref m);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The base call runs first so the focus state has already changed when the border
            // color is chosen again.
            ControlSettings.InvalidateBorder(this);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            ControlSettings.InvalidateBorder(this);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Colors are adjusted before the base call, so by the time the base raises
            // `EnabledChanged` the adjustment has already run.
            ControlSettings.AdjustColorAppearance(this);
            base.OnEnabledChanged(e);
        }

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            // Accessibility tools see the whole control as the spinner object built on the button
            // strip, with an up child and a down child.
            return new UpDownButtons.UpDownButtonsAccessibleObject(innerButtons);
        }

        private void DrawBorder(Message message)
        {
            // One color is used for both calls, so the outer border and the inner edge always
            // match.
            Color color = ControlSettings.GetBorderColor(this);

            UnsafeWinNativeMethods.NcPaint(message, color, BorderWidth, Width, Height);
            // The second call uses a narrower width, namely where the button strip begins plus the
            // border width. For example, a Width of 120, a strip 16 wide and a BorderWidth of 1
            // give 105.
            UnsafeWinNativeMethods.NcPaint(message, color, BorderWidth, Width - innerButtons.Width + (int)BorderWidth, Height);
        }

        private void OnUpDown(object source, UpDownEventArgs e)
        {
            // The IDs arrive as ints cast from `ButtonID`, and `None` (0) matches neither branch.
            // `UpButton` and `DownButton` are the `NumericUpDown` methods that step `Value` by
            // `Increment` within `Minimum` and `Maximum`.
            if (e.ButtonID == (int)ButtonID.Up)
            {
                UpButton();
            }
            else if (e.ButtonID == (int)ButtonID.Down)
            {
                DownButton();
            }
        }

        private void FlatButtons()
        {
            // `NumericUpDown` holds its native buttons at index 0 and its text box at index 1; the
            // old buttons are kept here so their size can be copied.
            Control old = Controls[0];

            innerButtons = new UpDownButtons(this)
            {
                TabStop = false,
                Size = old.Size,
                Dock = DockStyle.Right
            };

            innerButtons.UpDown += OnUpDown;

            // Registering the strip here lets `Dispose` release it through `components`.
            components.Add(innerButtons);

            Controls.Add(innerButtons);
            // Traced child order: [native buttons, edit] becomes [native buttons, edit, strip]
            // after `Add`, then [edit, strip] after `RemoveAt(0)`.
            Controls.RemoveAt(0);

            old.Visible = false;
            old.Enabled = false;

            // Moving the strip to index 0 gives [strip, edit], so `Controls[1]` on the next line
            // is the text box again.
            Controls.SetChildIndex(innerButtons, 0);

            // When the inner text box gets focus, focus is forwarded to this control, so the focus
            // overrides above run and the border is repainted.
            Controls[1].GotFocus += (sender, args) => Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // `components` is created in the constructor, so at this point it holds the button
                // strip.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

        #region IBorderControl

        bool IBorderControl.Enabled
        {
            get
            {
                return Enabled;
            }
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Keeps three button states. `captured` is the half where the press began, `pushed` is the
        /// half drawn as pressed (cleared while a drag is outside `captured`), and `mouseOver` is
        /// the half under the pointer.
        /// </summary>
        private class UpDownButtons : InternalButtonBase<PaintedState>
        {
            #region Fields

            private readonly BorderNumericUpDown parent;

            private ButtonID pushed = ButtonID.None;
            private ButtonID captured = ButtonID.None;
            private ButtonID mouseOver = ButtonID.None;

            private UpDownEventHandler buttonPressedEventHandler;
            /// <summary>
            /// Set by the second press of a double click so that the following mouse-up raises the
            /// double-click events instead of `Click`.
            /// </summary>
            private bool doubleClickFired;

            #endregion

            #region Constructor

            internal UpDownButtons(BorderNumericUpDown parent)
                : base(parent)
            {
                this.parent = parent;
            }

            #endregion

            #region Properties

            public event UpDownEventHandler UpDown
            {
                add { buttonPressedEventHandler += value; }
                remove { buttonPressedEventHandler -= value; }
            }

            #endregion

            #region Methods

            protected override AccessibleObject CreateAccessibilityInstance()
            {
                return new UpDownButtonsAccessibleObject(this);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);

                // A press is started on every left button down, including the second press of a
                // double click, so a double click steps the value twice.
                if (e.Button == MouseButtons.Left)
                {
                    BeginButtonPress(e);
                }

                if (e.Clicks == 2 && e.Button == MouseButtons.Left)
                {
                    doubleClickFired = true;
                }

                // The parent receives every mouse-down, translated to its coordinates, whichever
                // button was used.
                parent.OnMouseDown(UnsafeWinNativeMethods.TranslateMouseEvent(parent, this, e));
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                // Drawing logic
                if (Capture)
                {
                    // While captured, only the half where the press began is tested. With a height
                    // of 20 that is rows 0–9 for Up, or rows 10–19 when `topRect.Y` moves down for
                    // Down.
                    Rectangle topRect = ClientRectangle;
                    topRect.Height /= 2;
                    if (captured == ButtonID.Down)
                    {
                        topRect.Y += topRect.Height;
                    }

                    if (topRect.Contains(e.X, e.Y))
                    {
                        // Dragging back into the captured half restores the pressed look, and
                        // leaving it clears that look without ending the capture.
                        if (pushed != captured)
                        {
                            pushed = captured;
                            Invalidate();
                        }
                    }
                    else if (pushed != ButtonID.None)
                    {
                        pushed = ButtonID.None;
                        Invalidate();
                    }
                }

                Rectangle top = ClientRectangle;
                Rectangle bottom = ClientRectangle;
                top.Height /= 2;
                // Only Y is moved, so the bottom rectangle reaches past the client area. A point
                // in neither half leaves `mouseOver` unchanged.
                bottom.Y += bottom.Height / 2;
                if (top.Contains(e.X, e.Y))
                {
                    mouseOver = ButtonID.Up;
                    Invalidate();
                }
                else if (bottom.Contains(e.X, e.Y))
                {
                    mouseOver = ButtonID.Down;
                    Invalidate();
                }

                parent.OnMouseMove(UnsafeWinNativeMethods.TranslateMouseEvent(parent, this, e));

            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Capture is released before the hit test below, so the click is judged by
                    // where the button was let go.
                    EndButtonPress();
                }

                MouseEventArgs translated = UnsafeWinNativeMethods.TranslateMouseEvent(parent, this, e);

                if (e.Button == MouseButtons.Left)
                {
                    Point screenPoint = PointToScreen(new Point(e.X, e.Y));

                    // A click or double click is raised only if the release point lies over this
                    // strip's own window; releasing elsewhere cancels it.
                    if (UnsafeWinNativeMethods.WindowFromPoint(screenPoint.X, screenPoint.Y) == Handle)
                    {
                        // don't fire the click on a double click
                        if (!doubleClickFired)
                        { parent.OnClick(translated); }
                        else
                        {
                            doubleClickFired = false;
                            parent.OnDoubleClick(translated);
                            parent.OnMouseDoubleClick(translated);
                        }
                    }

                    // The flag is cleared whether or not the release was over the strip, so a
                    // later single click is not treated as a double click.
                    doubleClickFired = false;

                }

                // The parent receives every mouse-up, for any button and wherever it was released.
                parent.OnMouseUp(translated);
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                mouseOver = ButtonID.None;
                Invalidate();
                parent.OnMouseLeave(e);
            }

            protected override void PaintCurrentState(PaintEventArgs e, PaintedState state)
            {
                Rectangle bounds = ClientRectangle;
                // Shrinking the bounds by one pixel on each side keeps the fill off the outer
                // columns. For example, a width of 16 becomes X 1, width 14.
                bounds.Inflate(-1, 0);

                using (var brush = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }

                // Image Draw Block
                Rectangle imgRect = bounds;
                // This centers a 7×4 glyph. With bounds X 1, width 14, height 20, it gives X
                // 1+7−3=5 and Y 10−3=7.
                imgRect.X += bounds.Width / 2 - 3;
                imgRect.Y += bounds.Height / 2 - 3;
                imgRect.Width = 7;
                imgRect.Height = 4;
                // The image is chosen by the state number from `GetPaintedState`. The up glyph is
                // taken from source rows 0–3, and the down glyph from rows 4–7 of the selected
                // image.
                e.Graphics.DrawImage(
                    Images[state.Up],
                    imgRect,
                    new Rectangle(0, 0, 7, 4),
                    GraphicsUnit.Pixel
                );
                // The down glyph sits 5 pixels below the up glyph, which leaves one blank row
                // between the two 4-pixel-high glyphs.
                imgRect.Y += 5;
                e.Graphics.DrawImage(
                    Images[state.Down],
                    imgRect,
                    new Rectangle(0, 4, 7, 4),
                    GraphicsUnit.Pixel
                );
            }

            /// <summary>
            /// The state numbers are 0 when disabled, 3 at rest, 2 for the pushed half and 1 for
            /// the hovered half; at most one half differs from 3. A pushed half is only shown while
            /// `mouseOver` is set, and pushed Down is checked before pushed Up.
            /// </summary>
            protected override PaintedState GetPaintedState()
            {
                if (!Enabled)
                {
                    return new PaintedState { Up = 0, Down = 0 };
                }

                var paintedState = new PaintedState { Up = 3, Down = 3 };

                if (mouseOver == ButtonID.None)
                {
                    return paintedState;
                }

                if (pushed == ButtonID.Down)
                {
                    paintedState.Down = 2;
                    return paintedState;
                }

                if (pushed == ButtonID.Up)
                {
                    paintedState.Up = 2;
                    return paintedState;
                }

                // This is reached only when nothing is pushed; any `mouseOver` other than Up is
                // treated as Down.
                if (mouseOver == ButtonID.Up)
                {
                    paintedState.Up = 1;
                }
                else
                {
                    paintedState.Down = 1;
                }

                return paintedState;
            }

            private void BeginButtonPress(MouseEventArgs e)
            {
                int height = Size.Height;
                // Integer halving puts the middle row in the lower half. For example, a height of
                // 21 gives 10, so Y 0–9 is Up and Y 10–20 is Down.
                int buttonHeight = height / 2;
                if (e.Y < buttonHeight)
                {
                    pushed = captured = ButtonID.Up;
                    Invalidate();
                }
                else
                {
                    pushed = captured = ButtonID.Down;
                    Invalidate();
                }

                // Capture keeps move and up events coming to the strip even after the pointer
                // leaves it, which the drag tracking in `OnMouseMove` depends on.
                Capture = true;
                // The event fires on the press itself, not on release, so the value steps as soon
                // as the button goes down.
                OnUpDown(new UpDownEventArgs((int)pushed));
            }

            private void EndButtonPress()
            {
                pushed = ButtonID.None;
                captured = ButtonID.None;
                Capture = false;
                Invalidate();
            }

            private void OnUpDown(UpDownEventArgs evt)
            {
                // Nothing happens if no handler has been attached.
                if (buttonPressedEventHandler != null)
                    buttonPressedEventHandler(this, evt);
            }

            #endregion

            #region Nested Types

            internal class UpDownButtonsAccessibleObject : ControlAccessibleObject
            {
                #region Fields

                private DirectionButtonAccessibleObject buttonUp;
                private DirectionButtonAccessibleObject buttonDown;

                #endregion

                #region Constructor

                public UpDownButtonsAccessibleObject(Control owner)
                    : base(owner)
                {
                }

                #endregion

                #region Properties

                public override string Name
                {
                    get
                    {
                        string name = base.Name;
                        if (string.IsNullOrEmpty(name))
                        {
                            // Used when the owner has no accessible name of its own.
                            return "SpinnerAccessibleName";
                        }
                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }

                public override AccessibleRole Role
                {
                    get
                    {
                        // A role set explicitly on the owner wins; otherwise the object reports
                        // itself as a spin button.
                        AccessibleRole role = Owner.AccessibleRole;
                        if (role != AccessibleRole.Default)
                        {
                            return role;
                        }
                        return AccessibleRole.SpinButton;
                    }
                }

                private DirectionButtonAccessibleObject UpButton
                {
                    get
                    {
                        // Each child object is created on first request and reused afterwards, so
                        // repeated `GetChild` calls return the same instance.
                        return buttonUp ?? (buttonUp = new DirectionButtonAccessibleObject(this, true));
                    }
                }

                private DirectionButtonAccessibleObject DownButton
                {
                    get
                    {
                        return buttonDown ?? (buttonDown = new DirectionButtonAccessibleObject(this, false));
                    }
                }

                #endregion

                #region Methods

                public override AccessibleObject GetChild(int index)
                {
                    switch (index)
                    {
                        case 0:
                            return UpButton;
                        case 1:
                            return DownButton;
                    }

                    // Any index other than 0 or 1 has no child, which matches the count of two
                    // below.
                    return null;
                }

                public override int GetChildCount()
                {
                    return 2;
                }

                #endregion

                #region DirectionButtonAccessibleObject Class

                private class DirectionButtonAccessibleObject : AccessibleObject
                {

                    #region Fields

                    private readonly bool up;
                    private readonly ControlAccessibleObject parent;

                    #endregion

                    #region Constructor

                    public DirectionButtonAccessibleObject(ControlAccessibleObject parent, bool up)
                    {
                        this.parent = parent;
                        this.up = up;
                    }

                    #endregion

                    #region Properties

                    public override Rectangle Bounds
                    {
                        get
                        {
                            // The owner's `Bounds` are in its parent's client coordinates, so
                            // after the top or bottom half is chosen they are converted to screen
                            // coordinates through that parent.
                            Rectangle rect = parent.Owner.Bounds;
                            rect.Height /= 2;
                            if (!up)
                            {
                                rect.Y += rect.Height;
                            }

                            return parent.Owner.Parent.RectangleToScreen(rect);
                        }
                    }

                    public override string Name
                    {
                        get
                        {
                            // The name is fixed by direction; the setter below ignores any
                            // assigned value.
                            return up ? "UpDownBaseUpButtonAccName" : "UpDownBaseDownButtonAccName";
                        }
                        set
                        {
                        }
                    }

                    public override AccessibleObject Parent
                    {
                        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
                        get
                        {
                            return parent;
                        }
                    }

                    public override AccessibleRole Role
                    {
                        get
                        {
                            return AccessibleRole.PushButton;
                        }
                    }

                    #endregion
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Holds the two state numbers that `GetPaintedState` produces and `PaintCurrentState` uses
        /// as image indexes. Equality compares both numbers.
        /// </summary>
        private sealed class PaintedState
        {
            public int Up { get; set; }
            public int Down { get; set; }

            public override bool Equals(object other)
            {
                PaintedState friend = other as PaintedState;
                return friend != null && Equals(friend);
            }

            private bool Equals(PaintedState other)
            {
                return (Up == other.Up) && (Down == other.Down);
            }
        }

        /// <summary>
        /// `None`, `Up` and `Down` take the values 0, 1 and 2, which are the ints carried by
        /// `UpDownEventArgs` and compared in the outer `OnUpDown`.
        /// </summary>
        private enum ButtonID
        {
            None,
            Up,
            Down
        }
        #endregion
    }
}
