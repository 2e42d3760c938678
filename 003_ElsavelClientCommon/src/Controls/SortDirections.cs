namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// The order ListViewEx.SortByColumn puts the rows in.
    /// </summary>
    public enum SortDirections
    {
        /// <summary>
        /// Ascending is the default value, so a list that has never sorted holds Ascending.
        /// </summary>
        Ascending,
        Descending
    }
}
