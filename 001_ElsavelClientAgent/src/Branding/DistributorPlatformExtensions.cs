namespace Elsavel.Client.Agent.Branding
{
  /// <summary>
  /// Extensions for DistributorPlatform enum.
  /// </summary>
  internal static class DistributorPlatformExtensions
  {
    /// <summary>
    /// Returns string representation of a DistributorPlatform enum.
    /// </summary>
    internal static string ToString(this DistributorPlatform distributor)
    {
      // The text is the enum's numeric byte value, which FromString parses back.
      return ((byte)distributor).ToString();
    }

    /// <summary>
    /// Create DistributorPlatform enum from a string.
    /// </summary>
    internal static DistributorPlatform FromString(this string distributor)
    {
      // Non-numeric text, or a number outside 0 to 255, gives Unknown. Any byte value is cast to
      // the enum, even one with no matching member.
      byte value;
      return byte.TryParse(distributor, out value) ?
             (DistributorPlatform)(value) :
             DistributorPlatform.Unknown;
    }
  } // class DistributorPlatformExtensions
} // namespace Elsavel.Client.Agent.Branding
