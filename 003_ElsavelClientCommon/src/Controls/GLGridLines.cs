namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// The lines ListViewEx draws between its cells, in GridColor and GridLineStyle.
    /// </summary>
    public enum GLGridLines
    {
        None,
        Horizontal,
        Vertical,
        /// <summary>
        /// gridBoth draws both the bottom and the right line of each cell.
        /// </summary>
        gridBoth
    }
}
