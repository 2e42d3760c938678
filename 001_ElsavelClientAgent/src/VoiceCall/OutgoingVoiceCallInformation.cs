namespace Elsavel.Client.Agent.VoiceCall
{
  /// <summary>
  /// Useful information for an outgoing phone call.
  /// </summary>
  internal class OutgoingVoiceCallInformation : VoiceCallInformation
  {
    #region Constructor/destructor

    /// <summary>
    /// Create an instance.
    /// </summary>
    public OutgoingVoiceCallInformation() : base()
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
        // The direction is fixed by the type, so choosing this subclass is what marks a call as
        // outgoing.
        return VoiceCallDirection.Outgoing;
      }
    }
    #endregion
  } // class OutgoingVoiceCallInformation
} // namespace Elsavel.Client.Agent.VoiceCall
