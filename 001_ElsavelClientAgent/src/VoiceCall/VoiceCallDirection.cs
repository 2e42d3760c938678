namespace Elsavel.Client.Agent.VoiceCall
{
 /// <summary>
 /// Incoming is 0, the default of an unset field; Outgoing is 1.
 /// </summary>
 enum VoiceCallDirection
 {
  Incoming,
  Outgoing,
  // The name the main window's transfer code uses for Incoming.
  Inbound = Incoming
 }
}
