using System.Drawing;
using System.Windows.Forms;

namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// A column of a ListViewEx. Width -1 hides the column (it is shown 0 pixels wide and reads
    /// back -1 until a width of 0 or more is set).
    /// </summary>
    public class GLColumn : ColumnHeader
    {
        /// <summary>
        /// Only Width writes this; while it is true Width reads -1 whatever base.Width holds.
        /// </summary>
        private bool hidden;
        private GLActivatedEmbeddedTypes activatedEmbeddedType;
        private Control activatedEmbeddedControlTemplate;

        /// <summary>
        /// Which editor a click on a cell of this column opens.
        /// </summary>
        public GLActivatedEmbeddedTypes ActivatedEmbeddedType
        {
            get { return activatedEmbeddedType; }
            set
            {
                activatedEmbeddedType = value;
                // Changing the type drops the cached editor, so the next read builds one of the
                // new type.
                activatedEmbeddedControlTemplate = null;
            }
        }

        /// <summary>
        /// The one editor this column shows over whichever cell is clicked: a drop-down list
        /// (ComboBox) for DDL, a TextBox for EditBox, and null for the read-only types. Owners fill
        /// the drop-down's entries before the list is shown.
        /// </summary>
        public Control ActivatedEmbeddedControlTemplate
        {
            get
            {
                // The editor is built once and the same instance is returned on every read, until
                // ActivatedEmbeddedType is set again.
                if (activatedEmbeddedControlTemplate == null)
                {
                    // Types other than DDL and EditBox leave it null, so a click on the cell opens
                    // nothing.
                    switch (activatedEmbeddedType)
                    {
                        case GLActivatedEmbeddedTypes.DDL:
                            activatedEmbeddedControlTemplate = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                            break;
                        case GLActivatedEmbeddedTypes.EditBox:
                            activatedEmbeddedControlTemplate = new TextBox();
                            break;
                    }
                }
                return activatedEmbeddedControlTemplate;
            }
        }

        /// <summary>
        /// Set to false by every designer; the list draws no check boxes.
        /// </summary>
        public bool CheckBoxes { get; set; }

        /// <summary>
        /// Space kept between the cell edges and the text, in the header and in every row.
        /// </summary>
        public Padding Margin { get; set; }

        /// <summary>
        /// Narrowest width the user can drag the column to.
        /// </summary>
        public int MinWidth { get; set; }

        /// <summary>
        /// Sorts the column by the numbers its cells hold instead of by their text.
        /// </summary>
        public bool NumericSort { get; set; }

        /// <summary>
        /// Only the horizontal part places the text; it is always centred vertically.
        /// </summary>
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>
        /// This hides base.Width, so code holding the column as a ColumnHeader reads 0 for a hidden
        /// column, not -1. Setting -1 stores 0 and reads -1; setting 50 stores and reads 50.
        /// </summary>
        public new int Width
        {
            get { return hidden ? -1 : base.Width; }
            set
            {
                // Hidden is set first, so the width change it causes is not undone by MinWidth.
                hidden = value < 0;
                base.Width = hidden ? 0 : value;
            }
        }
    }
}
