namespace Elsavel.Client.Agent.Branding
{
  /// <summary>
  /// The legal documents whose URL depends on the distributor and the brand.
  /// </summary>
  public enum BrandedDocumentName
  {
    /// <summary>
    /// No values are given, so these are 0 to 3 in declaration order.
    /// </summary>
    Eula,
    PrivacyNotice,
    OpenSourceNotice,
    LegalInfoUrl
  } // enum BrandedDocumentName
} // namespace Elsavel.Client.Agent.Branding
