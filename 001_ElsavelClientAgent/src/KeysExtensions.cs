using System.Windows.Forms;

namespace Elsavel.Client.Agent
{
    internal static class KeysExtensions
    {
        /// <summary>
        /// The character of a key code without its modifiers, e.g. Keys.S gives 'S'.
        /// </summary>
        public static char AsChar(this Keys keys)
        {
            // The mask drops the modifier bits, e.g. Keys.Control | Keys.S gives 'S'.
            return (char)(keys & Keys.KeyCode);
        }
    }
}
