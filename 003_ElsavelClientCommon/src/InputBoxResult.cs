using System.Linq;
using System.Windows.Forms;

namespace Elsavel.Client.Common
{
    /// <summary>
    /// Represents the data returned from an inputbox.
    /// </summary>
    public class InputBoxResult
    {
        /// <summary>
        /// The Return code from the inputbox.
        /// </summary>
        public DialogResult ReturnCode;

        /// <summary>
        /// The text that was suppiled in the inputbox.
        /// </summary>
        public string Text;

        /// <summary>
        /// Prevents a default instance of the <see cref="InputBoxResult" /> class from being created outside this assembly.
        /// </summary>
        internal InputBoxResult()
        {

        }
    }
}
