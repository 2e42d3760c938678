namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// How a ListViewEx sorts. SortOnClick sorts by a column when its header is clicked, and a
    /// second click on the same header reverses the order; with the others the list sorts only
    /// when its owner calls SortByColumn, usually from ColumnClickedEvent.
    /// </summary>
    public enum SortTypes
    {
        Text,
        SortOnClick,
        /// <summary>
        /// InsertionSort and the values after it behave like Text; ListViewEx tests only for
        /// SortOnClick.
        /// </summary>
        InsertionSort,
        PrimaryColumnOnly,
        Client,
        ConstantlySorted,
        OwnerDrawEvent
    }
}
