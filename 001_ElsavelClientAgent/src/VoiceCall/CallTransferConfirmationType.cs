/*
 * Names the two ways a call transfer can be confirmed.
 */
namespace Elsavel.Client.Agent.VoiceCall
{
 enum CallTransferConfirmationType
 {
  ControlledTransfer,
  AddCall
 }
}
