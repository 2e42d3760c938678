using System.Windows.Forms;

namespace Elsavel.Client.Agent
{
    public static partial class Globals
    {
        /// <summary>
        /// The main window, from the first sign-in to the end of the program; signing out hides it
        /// and shows the login window again.
        /// </summary>
        internal static MainForm MainWindow;

        static partial void RunMainWindow()
        {
            // Application.Run returns only when MainWindow closes, so the message loop lasts as
            // long as the main window.
            MainWindow = new MainForm();
            Application.Run(MainWindow);
        }

        /// <summary>
        /// Clears what belongs to the session that just ended, so the next sign-in starts clean.
        /// </summary>
        public static void ResetSessionVariables()
        {
            CurrentAccountId = null;
            ActiveChatSessionCount = 0;
            AgentWebServiceStub?.ClearCache();
        }
    }
}
