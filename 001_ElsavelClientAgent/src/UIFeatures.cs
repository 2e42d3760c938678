namespace Elsavel.Client.Agent
{
    /// <summary>
    /// The form ids that ConfigurableForm looks up (FormId) in the server's forms configuration.
    /// </summary>
    public enum UIFeatures
    {
        dialout = 1020
    }
}
