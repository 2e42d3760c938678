using System.Drawing;

namespace Elsavel.Client.Agent.Properties
{
    /// <summary>
    /// The program's images. The art is missing: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every call builds a new Bitmap from the embedded stream, so each property read returns a
        /// separate object that the caller owns and may dispose without affecting other reads.
        /// </summary>
        private static Bitmap image()
        {
            // This is the manifest resource name. If it no longer matches, the stream comes back
            // null and the Bitmap constructor throws.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Elsavel.Client.Agent.Properties.Images.blank.png"));
        }

        internal static Bitmap DistributorPlatform2 => image();
        internal static Bitmap animated_loading => image();
        internal static Bitmap phone_book_blue_hover => image();
        internal static Bitmap phone_book_blue_pressed => image();
        internal static Bitmap phone_book_blue_regular => image();
        internal static Bitmap selected => image();
        internal static Bitmap ts_action_joinchat => image();
        internal static Bitmap ts_btn_user => image();
        internal static Bitmap ts_state_available => image();
        internal static Bitmap ts_state_busy_available => image();
        internal static Bitmap ts_state_busy_break => image();
        internal static Bitmap ts_state_busy_chatting => image();
        internal static Bitmap ts_state_busy_dialing_out => image();
        internal static Bitmap ts_state_busy_email => image();
        internal static Bitmap ts_state_busy_oncall => image();
        internal static Bitmap ts_state_busy_unavailable => image();
        internal static Bitmap ts_state_busy_wrap_up => image();
        internal static Bitmap ts_state_internal_calls => image();
        internal static Bitmap ts_state_not_available => image();
        internal static Bitmap ts_state_not_ready => image();
    }
}
