namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// The editor a GLColumn shows over a cell when the cell is clicked: EditBox a text box, DDL a
    /// drop-down list; None and Default leave the cells read-only.
    /// </summary>
    public enum GLActivatedEmbeddedTypes
    {
        None,
        Default,
        EditBox,
        DDL
    }
}
