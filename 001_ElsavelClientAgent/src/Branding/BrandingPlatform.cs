namespace Elsavel.Client.Agent.Branding
{
  /// <summary>
  /// The brand shown to the agent. The value is the byte that the server sends as PlatformId and
  /// that BrandingPlatformExtensions converts to and from text.
  /// </summary>
  public enum BrandingPlatform : byte
  {
    /// <summary>
    /// Zero, so an unset field of this type reads as Unknown.
    /// </summary>
    Unknown = 0,
    Direct = 1,
    Graylabel = 2
  } // enum BrandingPlatform
} // namespace Elsavel.Client.Agent.Branding
