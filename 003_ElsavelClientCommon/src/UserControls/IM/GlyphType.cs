namespace Elsavel.Client.Common.UserControls.IM
{
    /// <summary>
    /// The glyph DrawControlExtensions draws beside the text.
    /// </summary>
    public enum GlyphType
    {
        /// <summary>
        /// RadioButton comes first, so the default GlyphType is RadioButton.
        /// </summary>
        RadioButton,
        CheckBox
    }
}
