namespace Elsavel.Client.Agent.HotKeys
{
    /// <summary>
    /// The values of HotKeyCommand.CommandId, as MainForm's executeHotKeyCommand handles them.
    /// </summary>
    public enum HotKeyCommandId
    {
        /// <summary>
        /// These numbers are the CommandId values themselves. Changing one changes which command a
        /// key runs.
        /// </summary>
        SwitchToAvailable = 10,
        SwitchToOnBreak = 20,
        EnterTrackingInfo = 30,
        ShowPhoneBook = 40,
        TransferCall = 50,
        Dialout = 60,
        InitiateInternalChat = 70
    }
}
