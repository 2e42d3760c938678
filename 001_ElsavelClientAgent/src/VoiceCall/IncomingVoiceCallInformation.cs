using System;

namespace Elsavel.Client.Agent.VoiceCall
{
  /// <summary>
  /// Represents useful information for an incoming phone call.
  /// </summary>
  internal class IncomingVoiceCallInformation : VoiceCallInformation
  {
    #region Constructor/destructor

    /// <summary>
    /// Create an instance.
    /// </summary>
    public IncomingVoiceCallInformation() : base()
    {
    }
    #endregion

    #region VoiceCallInformation implementation

    /// <summary>
    /// Get the call direction.
    /// </summary>
    public override VoiceCallDirection Direction
    {
      get
      {
        // The direction is fixed by the type, not stored, so an incoming call object can never
        // report another direction.
        return VoiceCallDirection.Incoming;
      }
    }
    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets binding id used by the incoming call.
    /// </summary>
    public string BindingId
    {
      // BindingId, like the other string properties here, starts null and is stored without
      // checks.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets queue name.
    /// </summary>
    public string QueuingInfo
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets geo origination info.
    /// </summary>
    public string GeoOriginationInfo
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets caller type.
    /// </summary>
    public string CallerType { get; set; }

    /// <summary>
    /// Gets or sets main subject.
    /// </summary>
    public string MainSubject { get; set; }

    /// <summary>
    /// Gets or sets agent notes.
    /// </summary>
    public string AgentNotes { get; set; }

    /// <summary>
    /// Gets or sets OncInfo object from OrgReference Factory
    /// </summary>
    public OncInfo OncInfo { get; set; }

    /// <summary>
    /// Sets and Invokes ScreenPop Action, during On Call, if any
    /// </summary>
    public Action ScreenPopActionWhenOnCall { get; set; }

    #endregion
  } // class IncomingVoiceCallInformation

  /// <summary>
  /// Plain data holder with no validation. Each field stays null until assigned.
  /// </summary>
  internal class OncInfo
  {
    /// <summary>
    /// Gets or sets the CampaignId
    /// </summary>
    public string CampaignId { set; get; }

    /// <summary>
    /// Gets or sets the CampaignName
    /// </summary>
    public string CampaignName { set; get; }

    /// <summary>
    /// Gets or sets the ContactName
    /// </summary>
    public string ContactName { set; get; }

    /// <summary>
    /// Gets or sets the ContactNumber
    /// </summary>
    public string ContactNumber { set; get; }
  }
} // namespace Elsavel.Client.Agent.VoiceCall
