namespace Elsavel.Client.Agent.Services.CrmConnectors.Http
{
    /// <summary>
    /// NetshWrapper.GetUrlRegistrationStatus returns 1 when the URL is already registered.
    /// </summary>
    enum UrlRegistrationStatus : byte
    {
        AlreadyR = 1
    }
}
