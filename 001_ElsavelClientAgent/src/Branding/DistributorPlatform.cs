namespace Elsavel.Client.Agent.Branding
{
  /// <summary>
  /// The distributor that sells the platform. The value is the byte that the server sends as
  /// DistPlatformId and that DistributorPlatformExtensions converts to and from text.
  /// </summary>
  public enum DistributorPlatform : byte
  {
    /// <summary>
    /// Zero, an unset field's value, is Unknown; Unspecified (255) instead marks settings not yet
    /// filled at sign-in.
    /// </summary>
    Unknown = 0,
    Bradevex = 1,
    NEC = 2,
    Ascend = 3,
    /// <summary>
    /// Not discovered yet: the initial value of the user settings, replaced at sign-in by the
    /// preferred platform from the application configuration.
    /// </summary>
    Unspecified = 255
  } // enum DistributorPlatform
} // namespace Elsavel.Client.Agent.Branding
