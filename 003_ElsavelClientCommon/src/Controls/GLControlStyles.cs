namespace Elsavel.Client.Common.Controls
{
    /// <summary>
    /// The look a ListViewEx designer picks. Every style draws the flat header from
    /// SuperFlatHeaderColor and the rows from the list's colours.
    /// </summary>
    public enum GLControlStyles
    {
        /// <summary>
        /// The list draws all five alike; the value is only kept in ControlStyle.
        /// </summary>
        Flat,
        SuperFlat,
        ColStyling,
        Lista,
        MetroCheck
    }
}
