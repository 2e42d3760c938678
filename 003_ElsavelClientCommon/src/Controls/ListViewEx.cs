using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// Details list view that draws its own header and rows: a flat header in
    /// SuperFlatHeaderColor, rows in the selection, hot-tracking or alternating colours, grid lines
    /// and per-column text margins. Columns are GLColumn and rows GLItem. Clicking a header raises
    /// ColumnClickedEvent, and clicking a cell of a column with an activated editor opens that
    /// editor over the cell.
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// Gap between the cell edge (after the column margin) and the text.
        /// </summary>
        private const int CellTextInset = 3;

        private ImageList imageList;
        /// <summary>
        /// Owned by the list: replaced when the height changes and disposed with the list. A
        /// caller's ImageList is never disposed here.
        /// </summary>
        private ImageList rowHeightImages;
        private bool autoHeight = true;
        private int itemHeight = 20;
        /// <summary>
        /// The row under the mouse while HotItemTracking is on; it can stay set after the row
        /// leaves the list.
        /// </summary>
        private ListViewItem hotItem;
        /// <summary>
        /// -1 until the first sort, so the first header click always sorts ascending.
        /// </summary>
        private int sortColumn = -1;
        private SortDirections sortDirection;
        /// <summary>
        /// Set together with editedSubItem while an editor is open, and cleared together in
        /// EndEmbeddedEdit.
        /// </summary>
        private Control activeEditor;
        private ListViewItem.ListViewSubItem editedSubItem;

        public delegate void ClickedEventHandler(object source, ClickEventArgs e);

        /// <summary>
        /// Raised when a column header is clicked, with the column's index.
        /// </summary>
        public event ClickedEventHandler ColumnClickedEvent;

        /// <summary>
        /// Raised when the selection changes, with the index of the first selected row, or -1 when
        /// none is selected.
        /// </summary>
        public new event ClickedEventHandler SelectedIndexChanged;

        public ListViewEx()
        {
            View = View.Details;
            // OwnerDraw sends header and row painting to the overrides below, which draw the
            // Details layout only.
            OwnerDraw = true;
            DoubleBuffered = true;
            HideSelection = false;
            MultiSelect = false;
            // The wrapper hands columns back as GLColumn. Its indexer casts, so every column in
            // the list has to be a GLColumn.
            Columns = new GLColumnCollection(base.Columns);

            SelectionColor = SystemColors.Highlight;
            SelectedTextColor = SystemColors.HighlightText;
            HotTrackingColor = SystemColors.ControlLight;
            AlternateBackground = SystemColors.Window;
            GridColor = SystemColors.ControlLight;
            HeaderForeColor = SystemColors.ControlText;
            // Color is a struct, so this copies the shared setting's value now; later changes to
            // the setting do not reach lists already built.
            SuperFlatHeaderColor = UserControls.IM.ControlSettings.SuperFlatHeaderColor;
            HeaderHeight = 22;
            AllowColumnResize = true;
            Selectable = true;
        }

        #region Columns

        public new GLColumnCollection Columns { get; private set; }

        public class GLColumnCollection
        {
            private readonly ColumnHeaderCollection columns;

            internal GLColumnCollection(ColumnHeaderCollection columns)
            {
                this.columns = columns;
            }

            public GLColumn this[int index]
            {
                // Throws InvalidCastException when the column at this index is not a GLColumn.
                get { return (GLColumn)columns[index]; }
            }

            /// <summary>
            /// Looks a column up by its Name; null when none has it.
            /// </summary>
            public GLColumn this[string name]
            {
                // The as cast also gives null for a column of another type with that name.
                get { return columns[name] as GLColumn; }
            }

            public void Add(GLColumn column)
            {
                columns.Add(column);
            }

            public void AddRange(GLColumn[] newColumns)
            {
                columns.AddRange(newColumns);
            }

            public void Clear()
            {
                columns.Clear();
            }
        }

        #endregion

        #region Behaviour

        [DefaultValue(true)]
        public bool AllowColumnResize { get; set; }

        [DefaultValue(false)]
        public bool AllowMultiselect
        {
            get { return MultiSelect; }
            set { MultiSelect = value; }
        }

        /// <summary>
        /// When false, selected rows are drawn like the others.
        /// </summary>
        [DefaultValue(true)]
        public bool Selectable { get; set; }

        [DefaultValue(SortTypes.Text)]
        public SortTypes SortType { get; set; }

        [DefaultValue(true)]
        public bool HeaderVisible
        {
            get { return HeaderStyle != ColumnHeaderStyle.None; }
            // Visible means Clickable, so header clicks reach OnColumnClick. A Nonclickable style
            // set elsewhere still reads as visible.
            set { HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None; }
        }

        /// <summary>
        /// Header height in pixels, as the designers and the callers' header hit tests take it.
        /// </summary>
        [DefaultValue(22)]
        public int HeaderHeight { get; set; }

        /// <summary>
        /// Small images of the rows; while it is null, the row height follows AutoHeight and
        /// ItemHeight.
        /// </summary>
        [DefaultValue(null)]
        public ImageList ImageList
        {
            get { return imageList; }
            set
            {
                imageList = value;
                ApplyRowHeight();
            }
        }

        /// <summary>
        /// True makes rows as tall as the font needs; false makes them at least ItemHeight.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoHeight
        {
            get { return autoHeight; }
            set
            {
                autoHeight = value;
                ApplyRowHeight();
            }
        }

        [DefaultValue(20)]
        public int ItemHeight
        {
            get { return itemHeight; }
            set
            {
                itemHeight = value;
                ApplyRowHeight();
            }
        }

        /// <summary>
        /// False removes the list's own border.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBorder
        {
            get { return BorderStyle != BorderStyle.None; }
            // Any style other than None reads true, including Fixed3D set elsewhere.
            set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        /// <summary>
        /// Kept for the designers; the list does not use them.
        /// </summary>
        public GLControlStyles ControlStyle { get; set; }
        public GLGridTypes GridTypes { get; set; }
        public bool BackgroundStretchToFit { get; set; }
        public bool HotColumnTracking { get; set; }
        public bool HoverEvents { get; set; }
        public int HoverTime { get; set; }

        #endregion

        #region Appearance

        public bool AlternatingColors { get; set; }
        public Color AlternateBackground { get; set; }
        public bool HotItemTracking { get; set; }
        public Color HotTrackingColor { get; set; }
        public Color SelectionColor { get; set; }
        public Color SelectedTextColor { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ItemWordWrap { get; set; }
        public bool HeaderWordWrap { get; set; }

        public new GLGridLines GridLines { get; set; }
        public Color GridColor { get; set; }
        public DashStyle GridLineStyle { get; set; }

        public Color SuperFlatHeaderColor { get; set; }

        /// <summary>
        /// Header text colour; when empty, HeaderForeColor is used.
        /// </summary>
        public Color SuperFlatHeaderForeColor { get; set; }
        public Color HeaderForeColor { get; set; }

        #endregion

        #region Sorting

        /// <summary>
        /// Sorts the rows by the text of one column, as numbers when the column has NumericSort.
        /// Rows added later are put in place by the same order.
        /// </summary>
        public void SortByColumn(int columnIndex, SortDirections direction)
        {
            sortColumn = columnIndex;
            sortDirection = direction;
            // An index outside the columns is accepted; it always sorts as text, never as numbers.
            bool numeric = columnIndex >= 0 && columnIndex < base.Columns.Count && Columns[columnIndex].NumericSort;
            // The list keeps this comparer, so rows added later are put in place by the same
            // column and order.
            ListViewItemSorter = new CellComparer(columnIndex, direction, numeric);
            Sort();
        }

        private sealed class CellComparer : IComparer
        {
            private readonly int column;
            private readonly SortDirections direction;
            private readonly bool numeric;

            public CellComparer(int column, SortDirections direction, bool numeric)
            {
                this.column = column;
                this.direction = direction;
                this.numeric = numeric;
            }

            public int Compare(object x, object y)
            {
                string a = CellText((ListViewItem)x, column);
                string b = CellText((ListViewItem)y, column);
                double numberA, numberB;
                // Numbers compare as numbers only when both cells parse. If either fails, that
                // pair compares as text. In a culture with comma grouping, "1,200" against "950"
                // gives 1200 > 950, but "1,200" against "n/a" compares as text. NumberStyles.Any
                // also accepts currency symbols and grouping.
                int result = numeric
                    && double.TryParse(a, NumberStyles.Any, CultureInfo.CurrentCulture, out numberA)
                    && double.TryParse(b, NumberStyles.Any, CultureInfo.CurrentCulture, out numberB)
                    ? numberA.CompareTo(numberB)
                    : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
                // Descending only negates the result, so rows that compare equal stay equal either
                // way.
                return direction == SortDirections.Descending ? -result : result;
            }
        }

        private static string CellText(ListViewItem item, int column)
        {
            // A row without a cell at this column sorts by empty text.
            return column >= 0 && column < item.SubItems.Count ? item.SubItems[column].Text : string.Empty;
        }

        #endregion

        #region Events

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // The base ColumnClick handlers run first, then ColumnClickedEvent, then the built-in
            // sort.
            base.OnColumnClick(e);

            if (ColumnClickedEvent != null)
            {
                // Row -1 marks a header click rather than a cell.
                ColumnClickedEvent(this, new ClickEventArgs(e.Column, -1));
            }

            if (SortType == SortTypes.SortOnClick)
            {
                // A new column starts ascending; the same column again flips the order.
                var direction = e.Column == sortColumn && sortDirection == SortDirections.Ascending
                    ? SortDirections.Descending
                    : SortDirections.Ascending;
                // Clicking one header three times gives Ascending, Descending, Ascending. A click
                // on another header starts again at Ascending. An owner's SortByColumn call
                // changes the state these clicks continue from.
                SortByColumn(e.Column, direction);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            if (SelectedIndexChanged != null)
            {
                // Column -1 marks a selection change. With several rows selected only the first
                // selected index is passed; -1 when the change left nothing selected.
                SelectedIndexChanged(this, new ClickEventArgs(-1, SelectedIndices.Count > 0 ? SelectedIndices[0] : -1));
            }
        }

        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            // This Width is the GLColumn one, so it reads -1 for a hidden column.
            var column = Columns[e.ColumnIndex];
            // A hidden column stays hidden until its owner sets a width again.
            if ((!AllowColumnResize || column.Width < 0) && e.NewWidth > 0)
            {
                // Cancelling and restoring the current width keeps a hidden column at 0 and a
                // fixed one at its width. A drag to 0 is not cancelled.
                e.Cancel = true;
                e.NewWidth = base.Columns[e.ColumnIndex].Width;
            }
            else if (column.Width >= 0 && e.NewWidth < column.MinWidth)
            {
                // For example, MinWidth 40 and a drag to 25 leave the column 40 wide.
                e.NewWidth = column.MinWidth;
            }
            // The base runs last, so ColumnWidthChanging handlers see the adjusted width.
            base.OnColumnWidthChanging(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (HotItemTracking)
            {
                // Over empty space HitTest gives no item, which clears the hot row.
                SetHotItem(HitTest(e.Location).Item);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the list clears the hot row, so no row stays highlighted after the mouse is
            // gone.
            SetHotItem(null);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only left clicks open an editor, and the base click handlers run first.
                BeginEmbeddedEdit(e.Location);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // With AutoHeight the row height follows the font, so it is applied again.
            ApplyRowHeight();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && rowHeightImages != null)
            {
                // Only the list's own row-height images are disposed here; ImageList belongs to
                // the caller.
                rowHeightImages.Dispose();
                rowHeightImages = null;
            }
            base.Dispose(disposing);
        }

        private void SetHotItem(ListViewItem item)
        {
            // Moving within one row repaints nothing.
            if (item == hotItem)
            {
                return;
            }
            // Both the row left and the row entered are repainted.
            if (hotItem != null && hotItem.ListView == this)
            {
                // A row no longer in this list is not repainted.
                Invalidate(hotItem.Bounds);
            }
            hotItem = item;
            if (hotItem != null)
            {
                Invalidate(hotItem.Bounds);
            }
        }

        private void ApplyRowHeight()
        {
            if (imageList != null)
            {
                // A caller's ImageList wins over AutoHeight and ItemHeight. The row-height images
                // are kept for when it is removed.
                SmallImageList = imageList;
                return;
            }
            if (autoHeight)
            {
                // Without small images the font sets the row height.
                SmallImageList = null;
                return;
            }
            // Rows are as tall as their small images, so a list without images gets empty
            // one-pixel-wide ones as tall as ItemHeight.
            int height = Math.Max(1, Math.Min(256, itemHeight));
            var old = rowHeightImages;
            // A new ImageList is made only when the height changes. The old one is disposed only
            // after the list has switched to the new one.
            if (old == null || old.ImageSize.Height != height)
            {
                rowHeightImages = new ImageList { ImageSize = new Size(1, height) };
            }
            SmallImageList = rowHeightImages;
            if (old != null && old != rowHeightImages)
            {
                old.Dispose();
            }
        }

        #endregion

        #region Embedded editors

        private void BeginEmbeddedEdit(Point location)
        {
            var item = HitTest(location).Item;
            if (item == null)
            {
                return;
            }

            // The column is found from the row's left edge and the column widths.
            Rectangle row = item.Bounds;
            int left = row.X;
            for (int i = 0; i < base.Columns.Count; i++)
            {
                int width = base.Columns[i].Width;
                // Hidden columns are 0 wide, so a click can never land in one.
                if (location.X >= left && location.X < left + width)
                {
                    var editor = Columns[i].ActivatedEmbeddedControlTemplate;
                    // Read-only columns have no editor, and a row with fewer cells than the column
                    // opens none.
                    if (editor == null || i >= item.SubItems.Count)
                    {
                        return;
                    }
                    ShowEditor(editor, item.SubItems[i], new Rectangle(left, row.Y, width, row.Height));
                    return;
                }
                left += width;
            }
        }

        private void ShowEditor(Control editor, ListViewItem.ListViewSubItem subItem, Rectangle cell)
        {
            // An editor already open is committed first, so its text reaches its own cell before
            // the fields are reassigned.
            EndEmbeddedEdit(true, false);

            // Each column reuses one editor, so its handlers are attached only when it first joins
            // the list; reopening it adds none.
            if (editor.Parent != this)
            {
                Controls.Add(editor);
                // Leaving keeps the focus where it went; the other ways back give it to the list.
                editor.Leave += (sender, e) => EndEmbeddedEdit(true, false);
                editor.KeyDown += Editor_KeyDown;
                var comboBox = editor as ComboBox;
                if (comboBox != null)
                {
                    // Picking an entry commits at once and gives the focus back to the list.
                    comboBox.SelectionChangeCommitted += (sender, e) => EndEmbeddedEdit(true, true);
                }
            }

            // Set before the editor is shown and focused, because its handlers end the edit
            // through these fields.
            activeEditor = editor;
            editedSubItem = subItem;
            editor.Bounds = cell;
            editor.Text = subItem.Text;
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                // Neither key is passed on to the editor.
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Enter commits and Escape discards; both give the focus back to the list.
                EndEmbeddedEdit(e.KeyCode == Keys.Enter, true);
            }
        }

        /// <summary>
        /// Closes the open editor, writing its text back to the cell when committing. Safe to call
        /// again from the Leave it causes.
        /// </summary>
        private void EndEmbeddedEdit(bool commit, bool focusList)
        {
            var editor = activeEditor;
            if (editor == null)
            {
                return;
            }
            // Cleared before anything that can move the focus, so the Leave raised by Focus or by
            // hiding the editor finds no open edit and returns.
            activeEditor = null;

            if (commit)
            {
                editedSubItem.Text = editor.Text;
            }
            editedSubItem = null;

            if (focusList)
            {
                // The list takes the focus before the editor is hidden, so the focus does not pass
                // to the next control on the form.
                Focus();
            }
            editor.Visible = false;
            // The whole list is repainted so the cell shows its new text.
            Invalidate();
        }

        #endregion

        #region Drawing

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Every style fills the header with SuperFlatHeaderColor.
            using (var brush = new SolidBrush(SuperFlatHeaderColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            var column = Columns[e.ColumnIndex];
            // Only Color.Empty falls back; Transparent or any other set colour is used as is.
            var foreColor = SuperFlatHeaderForeColor.IsEmpty ? HeaderForeColor : SuperFlatHeaderForeColor;
            TextRenderer.DrawText(e.Graphics, column.Text, Font, TextBounds(e.Bounds, column), foreColor, TextFlags(column, HeaderWordWrap));
        }

        /// <summary>
        /// The whole row is drawn here, cell by cell, so no cell is left out when only the row is
        /// repainted.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            var item = e.Item;
            int left = e.Bounds.X;
            // Every column is drawn, including hidden ones at 0 pixels.
            for (int i = 0; i < base.Columns.Count; i++)
            {
                int width = base.Columns[i].Width;
                DrawCell(e.Graphics, item, i, new Rectangle(left, e.Bounds.Y, width, e.Bounds.Height));
                left += width;
            }

            if (ShowFocusRect && item.Focused && Focused)
            {
                // The width is the sum of the column widths: columns of 80 and 120 give a
                // 200-pixel rectangle whatever the row bounds are.
                ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(e.Bounds.X, e.Bounds.Y, left - e.Bounds.X, e.Bounds.Height));
            }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            // Drawn with the whole row in OnDrawItem.
        }

        private void DrawCell(Graphics graphics, ListViewItem item, int columnIndex, Rectangle cell)
        {
            var column = Columns[columnIndex];
            // Without FullRowSelect only the first cell shows the selection.
            bool selected = Selectable && item.Selected && (FullRowSelect || columnIndex == 0);

            Color backColor;
            // Selection wins over the hot row, which wins over alternating shading, so a hot odd
            // row shows HotTrackingColor.
            if (selected)
            {
                backColor = SelectionColor;
            }
            else if (HotItemTracking && item == hotItem)
            {
                backColor = HotTrackingColor;
            }
            else if (AlternatingColors && item.Index % 2 == 1)
            {
                backColor = AlternateBackground;
            }
            else
            {
                backColor = BackColor;
            }

            using (var brush = new SolidBrush(backColor))
            {
                graphics.FillRectangle(brush, cell);
            }

            // A row with fewer cells still gets background and grid lines in the remaining
            // columns.
            if (columnIndex < item.SubItems.Count)
            {
                // Column 0 always takes the row's colour. A cell whose ForeColor equals the list's
                // counts as having no colour of its own.
                var subItem = item.SubItems[columnIndex];
                // A cell keeps a colour of its own; the others show the row's colour.
                Color foreColor = selected
                    ? SelectedTextColor
                    : columnIndex > 0 && subItem.ForeColor != ForeColor ? subItem.ForeColor : item.ForeColor;
                TextRenderer.DrawText(graphics, subItem.Text, Font, TextBounds(cell, column), foreColor, TextFlags(column, ItemWordWrap));
            }

            if (GridLines != GLGridLines.None)
            {
                using (var pen = new Pen(GridColor) { DashStyle = GridLineStyle })
                {
                    if (GridLines == GLGridLines.Horizontal || GridLines == GLGridLines.gridBoth)
                    {
                        // Right and Bottom lie just outside the cell, hence the -1 that keeps the
                        // lines inside it.
                        graphics.DrawLine(pen, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
                    }
                    if (GridLines == GLGridLines.Vertical || GridLines == GLGridLines.gridBoth)
                    {
                        graphics.DrawLine(pen, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                    }
                }
            }
        }

        /// <summary>
        /// A 100-pixel cell with margins 4 left and 6 right gives text at X + 7, 100 - 10 - 6 = 84
        /// pixels wide. Max(0, ...) keeps narrow cells from going negative.
        /// </summary>
        private static Rectangle TextBounds(Rectangle cell, GLColumn column)
        {
            var margin = column.Margin;
            return new Rectangle(
                cell.X + margin.Left + CellTextInset,
                cell.Y + margin.Top,
                Math.Max(0, cell.Width - margin.Horizontal - 2 * CellTextInset),
                Math.Max(0, cell.Height - margin.Vertical));
        }

        private static TextFormatFlags TextFlags(GLColumn column, bool wordWrap)
        {
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;
            // Without word wrap, text stays on one line and is cut with an ellipsis.
            flags |= wordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            // TextAlignment, not TextAlign, because the list view keeps its first column's
            // TextAlign left.
            var alignment = column.TextAlignment;
            // Each test covers all three vertical positions, so BottomRight and TopRight both
            // align right.
            if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                return flags | TextFormatFlags.Right;
            }
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                return flags | TextFormatFlags.HorizontalCenter;
            }
            return flags | TextFormatFlags.Left;
        }

        #endregion
    }
}
