namespace Elsavel.Client.Agent.Branding
{
  /// <summary>
  /// Extensions for BrandingPlatform enum.
  /// </summary>
  internal static class BrandingPlatformExtensions
  {
    /// <summary>
    /// Returns string representation of a BrandingPlatform enum.
    /// </summary>
    internal static string ToString(this BrandingPlatform brand)
    {
      // The text is the enum's numeric byte value, which FromString parses back.
      return ((byte)brand).ToString();
    }

    /// <summary>
    /// Create BrandingPlatform enum from a string.
    /// </summary>
    internal static BrandingPlatform FromString(this string brand)
    {
      // Non-numeric text, or a number outside 0 to 255, gives Unknown. Any byte value is cast,
      // even one that names no member.
      byte value;
      return byte.TryParse(brand, out value) ?
             (BrandingPlatform)(value) :
             BrandingPlatform.Unknown;
    }
  } // BrandingPlatformExtensions
} // namespace Elsavel.Client.Agent.Branding
