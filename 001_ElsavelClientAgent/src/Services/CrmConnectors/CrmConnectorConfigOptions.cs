namespace Elsavel.Client.Agent.Services.CrmConnectors
{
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
  Email
 }
}
