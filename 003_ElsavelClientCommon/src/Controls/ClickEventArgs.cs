using System;

namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// The column or row a ListViewEx event is about; the index that does not apply is -1.
    /// </summary>
    public class ClickEventArgs : EventArgs
    {
        public ClickEventArgs(int columnIndex, int itemIndex)
        {
            ColumnIndex = columnIndex;
            ItemIndex = itemIndex;
        }

        public int ColumnIndex { get; private set; }

        public int ItemIndex { get; private set; }
    }
}
