namespace Elsavel.Client.Agent.Services.CrmConnectors
{
 /// <summary>
 /// What a connector needs to run: where it works (a local folder or port, or a remote URL in
 /// ConnectionString), how it retries, and the name/value settings it passes on to the CRM.
 /// </summary>
 class CrmConnectorConfigOptions
 {
  public bool RunsLocally { get; set; }
  public string WorkingDirectory { get; set; }
  public int Port { get; set; }
  public int SendEventMaxAttempts { get; set; }
  public int SendEventMsTimeout { get; set; }
  public string ConnectionString { get; set; }
  /// <summary>
  /// Rows with SettingName and SettingValue columns.
  /// </summary>
  public System.Data.DataTable ConnectorSettings { get; set; }
 }

 /// <summary>
 /// Grouped by tens; an unmarked member takes the previous value plus one, so UserSignedOut is 11.
 /// </summary>
 enum ActionCode
 {
  Setup = 1,


  UserSignedIn = 10,
  UserSignedOut,
  UserActivityChanged,

  VoiceCallRinging = 20,
  VoiceCallDialing,
  VoiceCallConnected,
  VoiceCallDisconnected,


  WorkItemClassified = 40,


  ChatSessionStarted = 30,
  ChatSessionCompleted,


  EmailSessionStarted = 50,
  EmailSessionCompleted,
 }
}

namespace Elsavel.Client.Agent.Services
{
 enum FilterType
 {
  IncomingCall,
  OutgoingCall,
  Chat,
  Email,
  /// <summary>
  /// Not a channel: the classification lists are not filtered by channel, and no channel's
  /// disposition settings apply. CbMain is the callbacks' own.
  /// </summary>
  Any = -1,
  CbMain = -2
 }
}
