using System.Windows.Forms;

namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// A row of a ListViewEx. Its cells are filled in one of two ways: either Text fills the first
    /// column and each SubItems.Add the next one, or, when Text is never set, the first
    /// SubItems.Add fills the first column. Either way SubItems[0] is the first column and Text
    /// reads it.
    /// </summary>
    public class GLItem : ListViewItem
    {
        /// <summary>
        /// Set once Text or a first sub-item has filled the first column.
        /// </summary>
        private bool firstColumnFilled;

        /// <summary>
        /// The list is the one the caller adds the item to; the item does not add itself.
        /// </summary>
        public GLItem(ListViewEx listView)
        {
            // The base collection is hidden behind this wrapper. Code holding the item as a
            // ListViewItem reaches base.SubItems directly and skips the first-column rule.
            SubItems = new GLSubItemCollection(this);
        }

        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Once Text is set, a later first SubItems.Add appends a second column instead of
                // replacing the first.
                firstColumnFilled = true;
            }
        }

        public new GLSubItemCollection SubItems { get; private set; }

        public class GLSubItemCollection
        {
            private readonly GLItem owner;

            internal GLSubItemCollection(GLItem owner)
            {
                this.owner = owner;
            }

            public ListViewSubItem this[int index]
            {
                // Index 0 is the first column whichever way it was filled.
                get { return owner.CellItems[index]; }
            }

            public void Add(GLSubItem subItem)
            {
                var cells = owner.CellItems;
                if (!owner.firstColumnFilled)
                {
                    // The empty first cell every item starts with gives way to this one, so the
                    // same object the caller keeps is the one shown and later updated.
                    cells.Clear();
                    owner.firstColumnFilled = true;
                }
                cells.Add(subItem);
            }
        }

        /// <summary>
        /// Reaches the base collection that the new SubItems hides, so the wrapper can fill it.
        /// </summary>
        private ListViewSubItemCollection CellItems
        {
            get { return base.SubItems; }
        }
    }
}
