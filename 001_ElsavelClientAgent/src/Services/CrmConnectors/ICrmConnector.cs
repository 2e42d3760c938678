/*
 * Declares what every CRM connector offers: it takes its settings as CrmConnectorConfigOptions,
 * can be started and stopped with IsRunning reporting its state, and has one Raise method per
 * agent event, each named like an ActionCode value. Events cover app setup, sign-in and sign-out,
 * activity changes, voice calls, work item classification, and chat and email sessions; every
 * event except app setup takes a session id.
 */
using MimeKit;
using System;
using System.Text;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Chatting;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Common;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;

namespace Elsavel.Client.Agent.Services.CrmConnectors
{
 interface ICrmConnector
 {
  void Configure(CrmConnectorConfigOptions options);
  void Start();
  void Stop();


  bool IsRunning { get; }


  void RaiseAppSetupEvent();


  void RaiseCallRingingEvent(string sessionId, IncomingVoiceCallInformation vci, string ivrData);
  void RaiseDialingEvent(string sessionId, OutgoingVoiceCallInformation vci);
  /// <summary>
  /// Unlike ringing and dialing, which take direction-specific call details, connected and
  /// disconnected take the base VoiceCallInformation together with the agent's username and phone
  /// number.
  /// </summary>
  void RaiseCallConnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci, string recUrl);
  void RaiseCallDisconnectedEvent(string sessionId, string username, string userPhoneNo, VoiceCallInformation vci);

  void RaiseSignedInEvent(string sessionId, string username, string phoneNumber);
  void RaiseActivityChangedEvent(string sessionId, string username, CallTransferStatus activity, string changeReason, int availabilityCode);

  void RaiseWorkItemClassifiedEvent(string sessionId, string username, string workItemId, WorkItemType workItemTypeId, ItemDispositionInformationEx idi);

  void RaiseSignedOutEvent(string sessionId);


  void RaiseChatSessionStartedEvent(string sessionId, string username, DateTime startDateUtc, UIChatInfo chatInfo);
  void RaiseChatSessionCompletedEvent(string sessionId, string username, DateTime endDateUtc, TimeSpan duration, UIChatInfo chatInfo, StringBuilder transcript);

  void RaiseEmailSessionStartedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo);
  void RaiseEmailSessionCompletedEvent(string sessionId, string username, MailInfo mailInfo, MimeMessage mimeInfo);
 }
}
