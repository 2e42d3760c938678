using System;
using System.Text;

using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Client.Agent.VoiceCall
{
  /// <summary>
  /// Represents useful information for a phone call.
  /// </summary>
  internal abstract class VoiceCallInformation
  {
    #region Constructor/destructor

    /// <summary>
    /// Create an instance.
    /// </summary>
    public VoiceCallInformation()
    {
      // StartDate is local time taken when the object is built.
      StartDate = DateTime.Now;
      // DateTime.MaxValue means "not set" for both the end and the hold start. SecondsDuration and
      // the hold methods test for it.
      EndDate = LastHoldEventDate = DateTime.MaxValue;
      // -1 means no queue has been assigned.
      QueueId = -1;
    }
    #endregion

    #region Public properties

    /// <summary>
    /// Get call direction.
    /// </summary>
    public abstract VoiceCallDirection Direction
    {
      get;
    }

    /// <summary>
    /// Gets or sets the call time.
    /// </summary>
    public DateTime StartDate
    {
      get;
      set;
    }

    /// <summary>
    /// End date.
    /// </summary>
    public DateTime EndDate
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the call Id.
    /// </summary>
    public string CallId
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets origination number.
    /// </summary>
    public string OrgNumber
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets origination name.
    /// </summary>
    public string OrgName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets destination number.
    /// </summary>
    public string DstNumber
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets destination name.
    /// </summary>
    public string DstName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets destination extension.
    /// </summary>
    public string DstExtension
    {
      get;
      set;
    }

    /// <summary>
    /// Get destination information including destination number, destination name and destination extension.
    /// </summary>
    public string GetDestination()
    {
      // Example: number "5551234", extension "12", name "Front desk" gives "5551234 Ext: 12 -
      // Front desk".
      StringBuilder builder = new StringBuilder();
      // DstNumber must not be null. A number that both starts and ends with '$', such as "$123$"
      // or a lone "$", is left out.
      var length = DstNumber.Length;
      // Hide a number enclosed in '$'.
      if (length < 1 || DstNumber[0] != '$' || DstNumber[length - 1] != '$')
      {
        builder.Append(DstNumber);
      }

      if (!String.IsNullOrEmpty(DstExtension))
      {
        // Separators are added only when text already precedes them, so the output never starts
        // with a separator.
        if (builder.Length != 0) builder.Append(" ");
        builder.Append("Ext: ");
        builder.Append(DstExtension);
      }
      if (!String.IsNullOrEmpty(DstName))
      {
        if (builder.Length != 0) builder.Append(" - ");
        builder.Append(DstName);
      }
      return builder.ToString();
    }

    /// <summary>
    /// Gets or sets the queue name.
    /// </summary>
    public string QueueName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a flag indicating the call is connected.
    /// </summary>
    public bool Connected
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a flag indicating if call must be recorded.
    /// </summary>
    public bool RecordConversation
    {
      get;
      set;
    }

    /// <summary>
    /// Gets amount of time, in seconds, the call spent on hold.
    /// </summary>
    public int SecondsOnHold
    {
      get;

      private set;
    }

    /// <summary>
    /// Starts holding.
    /// </summary>
    public void StartHold(DateTime timeStamp)
    {
      // A second StartHold while already on hold is ignored, so the earliest start time is kept.
      if (LastHoldEventDate == DateTime.MaxValue)
      {
        LastHoldEventDate = timeStamp;
      }
    }

    /// <summary>
    /// Stops holding.
    /// </summary>
    public void StopHold(DateTime timeStamp)
    {
      if (LastHoldEventDate != DateTime.MaxValue)
      {
        // This overwrites SecondsOnHold, so it holds only the most recent hold span, with
        // fractions cut off. For example, a hold of 90.7 seconds gives 90. StopHold without a
        // prior StartHold does nothing.
        SecondsOnHold = (int)timeStamp.Subtract(LastHoldEventDate).TotalSeconds;
        LastHoldEventDate = DateTime.MaxValue;
      }
    }

    /// <summary>
    /// Gets or sets the last hold date.
    /// </summary>
    public DateTime LastHoldEventDate
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets call's duration, in seconds.
    /// </summary>
    public int SecondsDuration
    {
      get
      {
        // Until EndDate is set, the duration keeps growing with the current clock.
        TimeSpan callDuration = EndDate != DateTime.MaxValue ? EndDate.Subtract(StartDate) : DateTime.Now.Subtract(StartDate);
        return (int)callDuration.TotalSeconds;
      }
    }

    /// <summary>
    /// Gets or sets call's recording Url.
    /// </summary>
    public string RecUrl
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the queue Id.
    /// </summary>
    public int QueueId
    {
      get;
      set;
    }

    /// <summary>
    /// Gets amount of time, in seconds, the call was on queue before it was picked up.
    /// </summary>
    public int SecondsWaitingInQueue
    {
      get;

      set;
    }
    /// <summary>
    /// Gets/sets the label of a call
    /// </summary>
    public string Label
    {
      get;

      set;
    }

    /// <summary>
    /// Gets optional voice queue settings.
    /// </summary>
    public VoiceQueueSettings QueueSettings
    {
      get
      {
        // Null when no loader is set. Otherwise the first read runs the loader and later reads
        // reuse its result.
        return QueueSettingsLazyLoader?.Value;
      }
    }

    /// <summary>
    /// Gets or sets the optional voice queue settings loader.
    /// </summary>
    public Lazy<VoiceQueueSettings> QueueSettingsLazyLoader
    {
      get;
      set;
    }
    #endregion
  } // class VoiceCallInformation
} // namespace Elsavel.Client.Agent.VoiceCall
