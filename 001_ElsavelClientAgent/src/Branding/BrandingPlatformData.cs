using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace Elsavel.Client.Agent.Branding
{
  /// <summary>
  /// Static helper class for getting common branding platform data for each BrandingPlatform enum.
  /// </summary>
  internal static class BrandingPlatformData
  {
    #region Private fields
    /// <summary>
    /// A relative path with a backslash separator, joined to the current working directory in
    /// GetDialogBoxIcon. Changing it changes where a replacement icon file must be placed.
    /// </summary>
    private const string ConfigurableAppIcoPath = @"images\app.ico";
    /// <summary>
    /// Owner returned for the Direct brand when the distributor is not NEC.
    /// </summary>
    private const string BradevexCopyrightOwner = "Example Vendor, Inc";
    /// <summary>
    /// Owner returned for the Graylabel brand, and for NEC whatever the brand.
    /// </summary>
    private const string GraylabelCopyrightOwner = "Example Hosting, Inc";
    /// <summary>
    /// Empty rather than null, so callers can display or concatenate it without a null check when
    /// the brand is Unknown or any unlisted value.
    /// </summary>
    private const string UnsupportedCopyrightOwner = "";
    private static readonly Color GraylabelLoginFormBackColor = Color.FromArgb(119, 122, 130);
    /// <summary>
    /// Used for the Direct brand and for every NEC distributor, whatever the brand.
    /// </summary>
    private static readonly Color BradevexLoginFormBackColor = Color.FromArgb(0, 152, 219);
    /// <summary>
    /// Static field initializers run in textual order, so this alias works only while
    /// GraylabelLoginFormBackColor is declared above it. Moving that field below would leave this
    /// one as default(Color), an empty color.
    /// </summary>
    private static readonly Color UnsupportedLoginFormBackColor = GraylabelLoginFormBackColor;
    /// <summary>
    /// Returned only by GetPreferredAppTitle, and only for NEC.
    /// </summary>
    private const string AppTitleForNEC = "Partner Cloud™ Agent";

    /// <summary>
    /// Keyed by (document, distributor, brand), with 48 entries: four documents times four
    /// distributors times three brands. Tuple compares by value, so a freshly created tuple in
    /// GetBrandedDocumentUrl finds the matching entry. In this table only the Bradevex plus
    /// Graylabel rows differ from the Unknown-distributor rows, and the NEC and Ascend rows repeat
    /// one link per document for all three brands. A new enum value needs its own rows here, or its
    /// lookups return an empty string.
    /// </summary>
    private static readonly Dictionary<Tuple<BrandedDocumentName, DistributorPlatform, BrandingPlatform>, string>
    BrandedDocumentUrls = new Dictionary<Tuple<BrandedDocumentName, DistributorPlatform, BrandingPlatform>, string>
     {
       // EULA.
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Unknown,    BrandingPlatform.Direct),
           "https://hosting.example/legal/eula-company-products.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Unknown,    BrandingPlatform.Graylabel),
           "https://hosting.example/legal/eula-company-products.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Unknown,    BrandingPlatform.Unknown),
           "https://hosting.example/legal/eula-company-products.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Bradevex, BrandingPlatform.Direct),
           "https://hosting.example/legal/eula-company-products.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Bradevex, BrandingPlatform.Graylabel),
           "https://www.vendor.example/assets/pdf/legal/eula-vendor.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Bradevex, BrandingPlatform.Unknown),
           "https://hosting.example/legal/eula-company-products.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.NEC,        BrandingPlatform.Direct),
           "https://www.partner.example/pdf/EULA.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.NEC,        BrandingPlatform.Graylabel),
           "https://www.partner.example/pdf/EULA.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.NEC,        BrandingPlatform.Unknown),
           "https://www.partner.example/pdf/EULA.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Ascend,     BrandingPlatform.Direct),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Ascend,     BrandingPlatform.Graylabel),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.Eula, DistributorPlatform.Ascend,     BrandingPlatform.Unknown),
           "https://hosting.example/legal/legal.asp"
       },

       // PRIVACY NOTICE.
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Unknown,    BrandingPlatform.Direct),
           "https://hosting.example/legal/PrivacyPolicy-EndUser.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Unknown,    BrandingPlatform.Graylabel),
           "https://hosting.example/legal/PrivacyPolicy-EndUser.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Unknown,    BrandingPlatform.Unknown),
           "https://hosting.example/legal/PrivacyPolicy-EndUser.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Bradevex, BrandingPlatform.Direct),
           "https://hosting.example/legal/PrivacyPolicy-EndUser.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Bradevex, BrandingPlatform.Graylabel),
           "https://www.vendor.example/assets/pdf/legal/privacypolicy.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Bradevex, BrandingPlatform.Unknown),
           "https://hosting.example/legal/PrivacyPolicy-EndUser.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.NEC,        BrandingPlatform.Direct),
           "https://www.partner.example/pdf/PrivacyPolicy.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.NEC,        BrandingPlatform.Graylabel),
           "https://www.partner.example/pdf/PrivacyPolicy.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.NEC,        BrandingPlatform.Unknown),
           "https://www.partner.example/pdf/PrivacyPolicy.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Ascend,     BrandingPlatform.Direct),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Ascend,     BrandingPlatform.Graylabel),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.PrivacyNotice, DistributorPlatform.Ascend,     BrandingPlatform.Unknown),
           "https://hosting.example/legal/legal.asp"
       },

       // OPEN SOURCE NOTICE.
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Unknown,    BrandingPlatform.Direct),
           "https://www.hosting.example/legal/OpenSourceNotice-HostedContactCenter.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Unknown,    BrandingPlatform.Graylabel),
           "https://www.hosting.example/legal/OpenSourceNotice-HostedContactCenter.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Unknown,    BrandingPlatform.Unknown),
           "https://www.hosting.example/legal/OpenSourceNotice-HostedContactCenter.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Bradevex, BrandingPlatform.Direct),
           "https://www.hosting.example/legal/OpenSourceNotice-HostedContactCenter.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Bradevex, BrandingPlatform.Graylabel),
           "https://www.vendor.example/assets/pdf/legal/opensourcenotice-vendorcontactcenter.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Bradevex, BrandingPlatform.Unknown),
           "https://www.hosting.example/legal/OpenSourceNotice-HostedContactCenter.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.NEC,        BrandingPlatform.Direct),
           "https://partner.example/pdf/Engage-OpenSourceNotice.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.NEC,        BrandingPlatform.Graylabel),
           "https://partner.example/pdf/Engage-OpenSourceNotice.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.NEC,        BrandingPlatform.Unknown),
           "https://partner.example/pdf/Engage-OpenSourceNotice.pdf"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Ascend,     BrandingPlatform.Direct),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Ascend,     BrandingPlatform.Graylabel),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.OpenSourceNotice, DistributorPlatform.Ascend,     BrandingPlatform.Unknown),
           "https://hosting.example/legal/legal.asp"
       },

        // LEGAL INFO.
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Unknown,    BrandingPlatform.Direct),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Unknown,    BrandingPlatform.Graylabel),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Unknown,    BrandingPlatform.Unknown),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Bradevex, BrandingPlatform.Direct),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Bradevex, BrandingPlatform.Graylabel),
           "https://www.vendor.example/legal"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Bradevex, BrandingPlatform.Unknown),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.NEC,        BrandingPlatform.Direct),
           "https://www.partner.example/legal"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.NEC,        BrandingPlatform.Graylabel),
           "https://www.partner.example/legal"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.NEC,        BrandingPlatform.Unknown),
           "https://www.partner.example/legal"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Ascend,     BrandingPlatform.Direct),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Ascend,     BrandingPlatform.Graylabel),
           "https://hosting.example/legal/legal.asp"
       },
       {
         Tuple.Create(BrandedDocumentName.LegalInfoUrl, DistributorPlatform.Ascend,     BrandingPlatform.Unknown),
           "https://hosting.example/legal/legal.asp"
       },
     };
    #endregion

    #region Public methods

    /// <summary>
    /// Retrieves a copyright owner string for a specific BrandingPlatform enum.
    /// </summary>
    public static string GetCopyrightOwner(DistributorPlatform distributor, BrandingPlatform brand)
    {
      // NEC is checked before the brand, so for NEC the brand argument has no effect.
      if (distributor == DistributorPlatform.NEC)
      {
          return GraylabelCopyrightOwner;
      }
      // Unlike the URL table, a Bradevex distributor gets no special case here and only the brand
      // decides. Example: (Bradevex, Graylabel) reaches the Graylabel case and returns the
      // Graylabel owner.
      switch(brand)
      {
        case BrandingPlatform.Direct:     return BradevexCopyrightOwner;
        case BrandingPlatform.Graylabel:  return GraylabelCopyrightOwner;
        // Unknown or any unlisted brand value, such as one cast from an unrecognised byte by
        // FromString, returns the empty owner.
        default:                          return  UnsupportedCopyrightOwner;
      }
    }

    /// <summary>
    /// Retrieves a preferred application title for a specific BrandingPlatform enum or null if no specific one exists.
    /// </summary>
    public static string GetPreferredAppTitle(DistributorPlatform distributor)
    {
      // Takes no brand parameter, so every NEC install gets the same title whatever its brand.
      if (distributor == DistributorPlatform.NEC)
      {
        return AppTitleForNEC;
      }
      // Null means there is no preferred title, so callers must handle it, unlike
      // GetCopyrightOwner, which never returns null.
      return null;
    }

    /// <summary>
    /// Retrieves a background color for the login form for a specific BrandingPlatform enum.
    /// </summary>
    public static Color GetLoginFormBackColor(DistributorPlatform distributor, BrandingPlatform brand)
    {
      // As in GetCopyrightOwner, the NEC check comes first, but here NEC takes the Direct color
      // rather than the Graylabel one.
      if (distributor == DistributorPlatform.NEC)
      {
        return BradevexLoginFormBackColor;
      }
      switch (brand)
      {
        case BrandingPlatform.Direct:     return BradevexLoginFormBackColor;
        case BrandingPlatform.Graylabel:  return GraylabelLoginFormBackColor;
        // Unknown and unlisted brands share the Graylabel color through the aliased field.
        default:                          return UnsupportedLoginFormBackColor;
      }
    }

    /// <summary>
    /// Retrieves an Icon for the for a specific dialog box.
    /// </summary>
    public static Icon GetDialogBoxIcon()
    {
      // Attempt to find an icon in the same directory where the assembly is.
      var localIconPath = Path.Combine(Environment.CurrentDirectory, ConfigurableAppIcoPath);
      // The path is resolved against Environment.CurrentDirectory, the process's working
      // directory. If no file exists there, the icon associated with the executing assembly's file
      // is extracted instead. Each call builds a new Icon, which the caller then owns.
      return Icon.ExtractAssociatedIcon(File.Exists(localIconPath) ?
                                        localIconPath :
                                        Assembly.GetExecutingAssembly().Location);
    }

    /// <summary>
    /// Retrieves a branded document URL for a specific BrandingPlatform enum.
    /// </summary>
    public static string GetBrandedDocumentUrl(BrandedDocumentName docName, DistributorPlatform distributor, BrandingPlatform brand)
    {
      string url;
      // Never returns null. Any combination missing from the table, including enum values outside
      // the listed ones, yields string.Empty, so callers should test for empty before opening the
      // link.
      return BrandedDocumentUrls.TryGetValue(Tuple.Create(docName, distributor, brand), out url) ?
             url : string.Empty;
    }

    /// <summary>
    /// Retrieves the platform name for a specific BrandingPlatform enum.
    /// </summary>
    public static string GetPlatformName(DistributorPlatform distributor, BrandingPlatform brand)
    {
			// Only the Bradevex case looks at the brand; NEC and Ascend return one resource for
			// every brand.
			switch (distributor)
			{
				// Unknown breaks out to the shared fallback below instead of returning its own
				// title.
				case DistributorPlatform.Unknown:
					break;
				case DistributorPlatform.Bradevex:
					// Direct selects AppTitleIMDirect, while Graylabel, Unknown or any other brand
					// selects AppTitleIMElevate. Example: (Bradevex, Unknown) returns the same
					// resource as (Unknown, Direct), which falls through to the fallback.
					return brand == BrandingPlatform.Direct ? Globals.ResourceManager.GetString("AppTitleIMDirect")
						                                      : Globals.ResourceManager.GetString("AppTitleIMElevate");
				case DistributorPlatform.NEC:
					return Globals.ResourceManager.GetString("AppTitleIMEngage");
				case DistributorPlatform.Ascend:
					return Globals.ResourceManager.GetString("AppTitleAscend");
			}
      // Reached for Unknown and for any distributor value not listed in the switch.
      return Globals.ResourceManager.GetString("AppTitleIMElevate");
    }
    #endregion
  } // class BrandingPlatformData
} // namespace Elsavel.Client.Agent.Branding
