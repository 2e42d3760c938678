/*
 * Handles transfers, 3-way conferences and outbound call classification for the main form.
 * transferCall chooses a per-destination helper, and that helper calls Globals.AgentWebServiceStub
 * and returns an ErrorCode. transferCall then maps the ErrorCode to a single user message. A
 * controlled third-party transfer or a 3-way call continues in a modal progress window. That
 * window is kept in the shared _controlledTransferConfirmationForm field, which is disposed and
 * cleared before and after each use. After a 3-way call joins, the conference member list is
 * rebuilt as removable drop-down items whose Tag holds the member id, and btn3WayCall_RemoveParty
 * reads that id back.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Drawing;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.DTOs;
using Elsavel.Client.Agent.Properties;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Agent.VoiceCall;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Client.ScreenRec.Common;
using Elsavel.Common;
using ErrorCode = Elsavel.Common.ErrorCode;
using CallTransferStatus = Elsavel.Common.CallTransferStatus;
using CallDirection = Elsavel.Client.Agent.VoiceCall.VoiceCallDirection;
using Elsavel.Tcp;

namespace Elsavel.Client.Agent
{
    internal partial class MainForm : LocalizableForm
    {
        /// <summary>
        /// Shows the disposition dialog for an outbound call until the server accepts the
        /// classification or the user closes the dialog with anything other than OK. A rejected
        /// update shows an error, and the same form instance is shown again. Only an exception ends
        /// the loop early.
        /// </summary>
        private void updateVoiceCallDisposition(OutgoingVoiceCallInformation vci)
        {
            // Cleared in the outer finally, so the flag cannot stay set after the dialog closes or
            // after any exception.
            this._isUserDispositioning = true;
            try
            {
                using (ItemDispositionForm itemDispositionForm = new ItemDispositionForm())
                {
                    itemDispositionForm.Text = Globals.ResourceManager.GetString("Msg337");
                    itemDispositionForm.SmartNavEnabled = Globals.SettingsManager.SmartNavInDispositionWindowEnabled;
                    // Prefills the dialog with this call's accepted classification. When there is
                    // none yet, it falls back to the copy remembered from the previous item.
                    itemDispositionForm.ItemDisposition = this._currentOutboundCallDispositionInformation ?? this._lastOutboundCallDispositionInformation;
                    itemDispositionForm.TeamIdFilter = -1;
                    itemDispositionForm.QueueIdFilter = vci.QueueId;
                    ItemDispositionForm itemDispositionForm1 = itemDispositionForm;
                    FilterType dataFilter;
                    // The callback filter is chosen only when a server-initiated dial-out exists
                    // and its TrnName equals "CALLBACK", ignoring case. For example, "callback"
                    // selects CbMain, while a missing dial-out or any other name selects Any.
                    if (this._serverInitiatedDialoutInfo != null && string.Compare(this._serverInitiatedDialoutInfo.TrnName, "CALLBACK", true) == 0)
                        dataFilter = FilterType.CbMain;
                    else
                        dataFilter = FilterType.Any;
                    itemDispositionForm1.DataFilter = dataFilter;
                    itemDispositionForm.AutoCloseMillisecsTimeout = Globals.SettingsManager.AutoCloseMillisecsTimeout;
                    bool success = false;
                    // Success is tested first, so an accepted update ends the loop without showing
                    // the dialog again. A Cancel or auto-close result also ends it.
                    while (!success && this.internalShowDialog((Form)itemDispositionForm) == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        try
                        {
                            // Read after the dialog returns OK, so it holds what the user entered
                            // in this attempt.
                            ItemDispositionInformationEx dispositionInformation = itemDispositionForm.ItemDisposition;
                            // Returns false when the server rejects the update. That case shows
                            // the error below and repeats the loop.
                            success = Globals.AgentWebServiceStub.UpdateOutboundCallDisposition(vci.CallId, dispositionInformation);
                            if (success)
                            {
                                // Errors while caching the classification are swallowed, so they
                                // cannot turn an accepted update into an error. The CRM event
                                // below still fires.
                                try
                                {
                                    // Lets the next prefill of this dialog start from the accepted
                                    // values.
                                    _currentOutboundCallDispositionInformation = dispositionInformation;
                                    if (Globals.SettingsManager.RememberDispInfoFromPrevItem)
                                    {
                                        // Stores a copy rather than the same object, so blanking
                                        // fields below leaves the current classification
                                        // untouched. Only the category fields carry forward.
                                        // Notes, resolution, and the supervisor flag with its
                                        // reason are reset for the next item.
                                        _lastOutboundCallDispositionInformation = copyItemDispositionInformation(dispositionInformation);
                                        _lastOutboundCallDispositionInformation.Notes = string.Empty;
                                        _lastOutboundCallDispositionInformation.FlagToSupervisor = false;
                                        _lastOutboundCallDispositionInformation.FlagToSupervisorReason = string.Empty;
                                        _lastOutboundCallDispositionInformation.Resolution = string.Empty;
                                    }
                                }
                                catch { }

                                // Fires only after the server accepted the update. The
                                // null-conditional call skips the notification when no connector
                                // manager is set.
                                Globals.CrmConnectorManager?.RaiseWorkItemClassifiedEvent(
                                    Globals.AgentWebServiceStub.CurrentSession.SessionId,
                                    Globals.AgentWebServiceStub.CurrentSession.Username,
                                    vci.CallId,
                                    WorkItemType.OutgoingVoiceCall,
                                    dispositionInformation);
                            }
                            else
                            {
                                // A rejected update shows this error, and the while condition
                                // reopens the dialog for another try.
                                MessageBox.Show(this, 
                                    Globals.ResourceManager.GetString("Msg148"), 
                                    Globals.ResourceManager.GetString("ErrorText"), 
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        finally
                        {
                            // Restored after every attempt, so the normal cursor shows while the
                            // dialog is open again.
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when dialog setup, display or the server call throws. The loop is
                // abandoned, so no retry is offered here, unlike a false result.
                Logging.LogEvent(string.Format("{0} Error updating outbound call classification information.",
                    Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);

                MessageBox.Show(this, 
                    Globals.ResourceManager.GetString("Msg148"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                _isUserDispositioning = false;
            }
        }

        /// <summary>
        /// Copies each listed property into a new object, so later edits to the copy do not change
        /// the source. The string values are shared, which cannot leak edits because strings are
        /// immutable.
        /// </summary>
        private ItemDispositionInformationEx copyItemDispositionInformation(ItemDispositionInformationEx source)
        {
            return new ItemDispositionInformationEx
            {
                CallerType = source.CallerType,
                CallerTypeRefNo1 = source.CallerTypeRefNo1,
                CallerTypeRefNo2 = source.CallerTypeRefNo2,
                CallerTypeRefNo3 = source.CallerTypeRefNo3,
                MainSubject = source.MainSubject,
                SubSubject = source.SubSubject,
                SubSubjectDetail = source.SubSubjectDetail,
                Notes = source.Notes,
                Resolution = source.Resolution,
                FlagToSupervisor = source.FlagToSupervisor,
                FlagToSupervisorReason = source.FlagToSupervisorReason,
                FlagToSystemAdmin = source.FlagToSystemAdmin,
                FlagToSystemAdminReason = source.FlagToSystemAdminReason
            };
        }

        /// <summary>
        /// Starts a 3-way call in two phases. First the server prepares the extra leg. Then a modal
        /// progress window waits for that leg to join. The method needs a current call whose
        /// transfer status is OutboundCallTransferInProgress.
        /// </summary>
        private void add3WayCall(string destination, ForwardCallForm.DestinationType destinationType,
            string callingName, string callingNumber)
        {
            // Null and empty destinations are both rejected with ArgumentNullException before any
            // state is checked.
            if (string.IsNullOrEmpty(destination))
            {
                throw new ArgumentNullException(nameof(destination));
            }

            VoiceCallInformation vci = GetCurrentVoiceCallInformation();
            // Without a current call in the required transfer state, the user gets a message and
            // nothing is sent to the server.
            if (vci == null || this._currentInCallStatus != CallTransferStatus.OutboundCallTransferInProgress)
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg189"),
                    Globals.ResourceManager.GetString("ErrorText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                ErrorCode errorCode;
                // The three IVR destination types use the integer overload, so their destination
                // must parse as an int. A non-numeric value throws FormatException, which the
                // catch below logs before the method returns.
                if (destinationType == ForwardCallForm.DestinationType.SecondLevelIvr ||
                    destinationType == ForwardCallForm.DestinationType.SurveyIvr ||
                    destinationType == ForwardCallForm.DestinationType.SecondLevelIvrForDataCollection)
                {
                    errorCode = Globals.AgentWebServiceStub.Prepare3WayCallingWithCLID(int.Parse(destination),
                        callingName, callingNumber, Globals.SettingsManager.SupervisedCallTransferTimeout);
                }
                else
                {
                    errorCode = Globals.AgentWebServiceStub.Prepare3WayCallingWithCLID(destination, 
                        callingName, callingNumber, Globals.SettingsManager.SupervisedCallTransferTimeout);
                }

                // The error code is logged as its numeric value and shown to the user. The
                // progress window is never opened in this case.
                if (errorCode != ErrorCode.NoError)
                {
                    Logging.LogWarning(string.Format("{0} Unable to start 3-way calling <{1}/{2}>. Error code: {3}",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), 
                        vci.CallId, 
                        destination, 
                        errorCode.ToInt32().ToString()));
                    
                    displayOperationCouldNotBeCompletedMessage(errorCode, string.Empty);
                    return;
                }
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Error starting 3-way calling <{1}/{2}>",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination), ex);
                return;
            }
            finally
            {
                // Resets the cursor before the modal progress window, so the wait cursor does not
                // stay during a long wait.
                this.Cursor = Cursors.Default;
            }

            // Second phase. It is reached only when the server returned NoError for the
            // preparation.
            try
            {
                Logging.LogEvent(string.Format("{0} Successfully started 3-way calling <{1}/{2}>",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination));

                // The shared field holds one form at a time, so any form left from an earlier
                // transfer is disposed before the new one is stored.
                releaseControlledTransferConfirmationForm();
                _controlledTransferConfirmationForm =
                    createProgressWindowForAddCall(vci, destination);

                try
                {
                    // Blocks until the progress window closes. Its Result then decides which
                    // message the user sees.
                    internalShowDialog(_controlledTransferConfirmationForm);

                    if (_controlledTransferConfirmationForm.Result == OperationResult.Succeeded)
                    {
                        // Once the third party has joined, transfer, hold and mute stay disabled.
                        // Nothing in this method re-enables them.
                        this.btnTransferCall.Enabled = false;
                        this.btnHoldCall.Enabled = false;
                        this.btnMuteCall.Enabled = false;

                        // Adds the new party to the drop-down, so the user can later remove it
                        // from the conference.
                        updateConferenceCallParticipantsView();

                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg307"),
                            Globals.ResourceManager.GetString("InformationText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg308"),
                            Globals.ResourceManager.GetString("InformationText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
                finally
                {
                    // Disposing in finally releases the form even if showing it or reading Result
                    // throws.
                    releaseControlledTransferConfirmationForm();
                }
            }
            catch (Exception ex)
            {
                // Failures in this phase are only logged. The user gets no message from this
                // catch.
                Exception argEx = ex;
                Logging.LogEvent(string.Format("{0} Error completing 3-way calling <{1}/{2}>", 
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination), argEx);
            }
        }

        /// <summary>
        /// Fetches the conference members as XML and appends one removable menu item under
        /// btnAdd3WayCall for each member id not yet listed. Existing items are never removed or
        /// relabelled here, so repeated calls only add entries.
        /// </summary>
        private void updateConferenceCallParticipantsView()
        {
            // Turns empty attribute text into null, so the ?? chains below fall through to the
            // next choice.
            string NullIfEmpty(string value) =>
                !string.IsNullOrEmpty(value) ? value : null;

            // Uses both origin number and name when both exist, otherwise whichever one exists,
            // otherwise a fallback resource string. For example, orgNumber "100" with orgName
            // "Sales" gives "100 - Sales". "100" with an empty name gives "100".
            void HandleIncomingCall(XmlNode member, ToolStripItem button)
            {
                string orgNumber = NullIfEmpty(member.Attributes["orgNumber"]?.InnerText);
                string orgName = NullIfEmpty(member.Attributes["orgName"]?.InnerText);

                if (orgNumber != null && orgName != null)
                {
                    button.Text = string.Format(
                        Globals.ResourceManager.GetString("Msg338"),
                        orgNumber + " - " + orgName);
                }
                else
                {
                    button.Text = string.Format(
                        Globals.ResourceManager.GetString("Msg338"),
                        orgNumber ?? orgName ?? Globals.ResourceManager.GetString("Msg339"));
                }
            }

            // Labels outgoing legs by dstNumber, or "Unknown" when the attribute is missing. An
            // empty attribute stays empty, because NullIfEmpty is not applied here.
            void HandleOutgoingCall(XmlNode member, ToolStripItem button)
            {
                button.Text = string.Format(
                    Globals.ResourceManager.GetString("Msg340"),
                    member.Attributes["dstNumber"]?.InnerText ?? "Unknown");
            }

            void HandleOther(XmlNode member, ToolStripItem button)
            {
                button.Text = string.Format(
                    Globals.ResourceManager.GetString("Msg341"),
                    member.Attributes["dstNumber"]?.InnerText ?? "Unknown");
            }

            try
            {
                var conferenceMembers = Globals.AgentWebServiceStub.GetConfCallMembers();
                // A null or empty response leaves the menu as it is.
                if (!string.IsNullOrEmpty(conferenceMembers))
                {
                    // Seeded with the Tag of every existing drop-down item, compared without case,
                    // so "ab" and "AB" count as one id. Each existing item needs a non-null Tag.
                    // Otherwise ToString throws and the catch abandons the whole refresh.
                    var keysSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (ToolStripItem dropDownItem in btnAdd3WayCall.DropDownItems)
                    {
                        keysSet.Add(dropDownItem.Tag.ToString());
                    }

                    var xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(conferenceMembers);

                    // Matches member elements at any depth of the response document.
                    var members = xmlDoc.GetElementsByTagName("member");
                    foreach (XmlNode member in members)
                    {
                        var idAttribute = member.Attributes["id"];
                        // A member without an id attribute gets no menu item, since there would be
                        // nothing to remove it by.
                        if (idAttribute != null)
                        {
                            string id = idAttribute.InnerText;
                            // Add returns false for an id already in the set. This skips members
                            // already in the menu and duplicates within the same response.
                            if (keysSet.Add(id))
                            {
                                // The member id is stored in Tag. The removal handler reads it
                                // back to tell the server which party to drop.
                                var tsMenuItemRemoveMember = new ToolStripMenuItem
                                {
                                    Tag = id,
                                    BackColor = Color.White,
                                    ForeColor = IMColors.SimplyGrey
                                };
                                tsMenuItemRemoveMember.Click += btn3WayCall_RemoveParty;
                                btnAdd3WayCall.DropDownItems.Add(tsMenuItemRemoveMember);

                                // A missing callType becomes "?" and so reaches HandleOther. The
                                // comparisons ignore case, so "i" counts as incoming.
                                string callType = member.Attributes["callType"]?.InnerText ?? "?";
                                if (string.Compare(callType, "I", true) == 0)
                                {
                                    HandleIncomingCall(member, tsMenuItemRemoveMember);
                                }
                                else if (string.Compare(callType, "O", true) == 0)
                                {
                                    HandleOutgoingCall(member, tsMenuItemRemoveMember);
                                }
                                else
                                {
                                    HandleOther(member, tsMenuItemRemoveMember);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including malformed XML, is only logged. Items added before the
                // failure stay in the menu.
                Logging.LogEvent(string.Format("{0} Error updating conf call view",
                    Globals.AgentWebServiceStub.GetCurrentSessionId()), ex);
            }
        }

        /// <summary>
        /// Removes one conference party after the user confirms, using the id stored in the clicked
        /// item's Tag. The item leaves the menu only when the server returns NoError. Both returned
        /// codes and caught exceptions reach the same result display after the try.
        /// </summary>
        private void btn3WayCall_RemoveParty(object sender, EventArgs e)
        {
            ErrorCode errorCode = ErrorCode.AGW_ItemTransferFailed;
            // Initialized so the catch can log a value even when the failure happens before the
            // Tag is read.
            string remoteID = string.Empty;
            try
            {
                ToolStripItem item = sender as ToolStripItem;
                if (this.btnAdd3WayCall == null)
                {
                    return;
                }
                remoteID = (string)item.Tag;
                // Holds the id length, or 0 for a null or empty Tag. A zero length returns with no
                // prompt and no message.
                int endIndex = !string.IsNullOrEmpty(remoteID) ? remoteID.Length : 0;
                if (endIndex == 0)
                {
                    return;
                }
                // The prompt is the item's own label with "?" appended. Any answer other than Yes
                // returns silently.
                if (MessageBox.Show(this, item.Text + "?",
                    Globals.ResourceManager.GetString("ConfirmationText"),
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Strips one trailing period before sending. For example, "12." becomes "12",
                // "12.." becomes "12.", and "12" is sent unchanged.
                if (remoteID[endIndex - 1] == '.')
                {
                    remoteID = remoteID.Substring(0, endIndex - 1);
                }
                errorCode = Globals.AgentWebServiceStub.RemoveMemberFromConfCall(remoteID);
                if (errorCode == ErrorCode.NoError)
                {
                    // Removed only on success, so after a failed removal the member stays listed
                    // and can be tried again.
                    this.btnAdd3WayCall.DropDownItems.Remove(item);
                }
            }
            catch (Exception ex)
            {
                // Exceptions other than ElsavelException map to AGW_ItemTransferFailed.
                ElsavelException elsavelException = ex as ElsavelException;
                errorCode = elsavelException != null ? elsavelException.ErrorCode : ErrorCode.AGW_ItemTransferFailed;
                Logging.LogEvent(string.Format("{0} Error removing party {1} from conference",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), remoteID), ex);
            }
            // Reached after both normal completion and the catch. Early returns above leave the
            // method before this point.
            if (errorCode == ErrorCode.NoError)
            {
                MessageBox.Show(this, Globals.ResourceManager.GetString("Msg309"),
                    Globals.ResourceManager.GetString("InformationText"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Any code other than NoError, including one taken from an exception, goes to the
            // shared error display.
            displayOperationCouldNotBeCompletedMessage(errorCode, string.Empty);
        }

        /// <summary>
        /// Dispatches on destination type. Queue and second-level IVR destinations must be numeric.
        /// A parse failure is not a ElsavelException, so it is reported as AGW_ItemTransferFailed.
        /// </summary>
        private void transferCall(VoiceCallInformation vci, CallTransferMode callTransferMode,
            ForwardCallForm.DestinationType destinationType, string dstNumber, string orgName, string orgNumber)
        {
            ErrorCode errorCode = ErrorCode.AGW_ItemTransferFailed;
            try
            {
                if (vci == null)
                {
                    throw new ArgumentNullException("vci");
                }

                // Each helper reports server-side failure as a returned ErrorCode. Unexpected
                // errors are thrown and converted in the catch, and the switch after the try turns
                // either kind into one message. The default case treats every other destination
                // type as a third-party dial string.
                switch (destinationType)
                {
                    case ForwardCallForm.DestinationType.Queue:
                        {
                            // Values outside the int range also throw here, for example
                            // "99999999999", as well as non-numeric text.
                            errorCode = transferVoiceCallToQueue(vci, int.Parse(dstNumber));
                            break;
                        }
                    case ForwardCallForm.DestinationType.SurveyIvr:
                        {
                            errorCode = transferVoiceCallToSurveyIVR(vci, dstNumber);
                            break;
                        }
                    case ForwardCallForm.DestinationType.SecondLevelIvr:
                    case ForwardCallForm.DestinationType.SecondLevelIvrForDataCollection:
                        {
                            // Both second-level types share one helper, and a boolean marks the
                            // data-collection variant.
                            errorCode = transferVoiceCallToSecondLevelIVR(vci, dstNumber,
                                (destinationType == ForwardCallForm.DestinationType.SecondLevelIvrForDataCollection));
                            break;
                        }
                    default:
                        {
                            errorCode = transferVoiceCallToThirdParty(vci, dstNumber,
                                callTransferMode, orgName, orgNumber, Globals.SettingsManager.CallTransferStatusMode);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ElsavelException tex = ex as ElsavelException;
                errorCode = (tex != null ? tex.ErrorCode : ErrorCode.AGW_ItemTransferFailed);
                // vci is null only when the ArgumentNullException above was thrown. The log line
                // then uses "NULL" for direction and call id.
                if (vci != null)
                {
                    Logging.LogEvent(string.Format("{0} Error transferring {1} call {2} to destination {3}{4}",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.Direction == CallDirection.Inbound ? "inbound" : "outbound",
                        vci.CallId, dstNumber, destinationType), ex);
                }
                else
                {
                    Logging.LogEvent(string.Format("{0} Error transferring {1} call {2} to destination {3}{4}",
                        Globals.AgentWebServiceStub.GetCurrentSessionId(), "NULL", "NULL", dstNumber, destinationType), ex);
                }
            }

            // Only a few codes get specific messages. XFR_TransferCancelled comes from the
            // third-party path after the user declined the override or the controlled transfer did
            // not succeed. In that case, as with NoError, nothing more is shown.
            switch (errorCode)
            {
                case ErrorCode.XFR_DstInboundCallsNotAllowed:
                    {
                        MessageBox.Show(this, Globals.ResourceManager.GetString("Msg192"),
                            Globals.ResourceManager.GetString("ErrorText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                case ErrorCode.XFR_TransferSetupFailed_NoAnswer:
                    {
                        // The no-answer message for queue destinations differs from the one used
                        // for every other destination type.
                        if (destinationType == ForwardCallForm.DestinationType.Queue)
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg152"),
                                Globals.ResourceManager.GetString("ErrorText"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            break;
                        }
                        else
                        {
                            MessageBox.Show(this, Globals.ResourceManager.GetString("Msg153"),
                                Globals.ResourceManager.GetString("ErrorText"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            break;
                        }
                    }
                case ErrorCode.AGW_AgentNotDialing:
                    {
                        MessageBox.Show(this, 
                            Globals.ResourceManager.GetString("Msg191"),
                            Globals.ResourceManager.GetString("ErrorText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                case ErrorCode.AGW_NoSuchQueue:
                    {
                        MessageBox.Show(this, 
                            Globals.ResourceManager.GetString("Msg190"),
                            Globals.ResourceManager.GetString("ErrorText"),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                case ErrorCode.NoError:
                case ErrorCode.XFR_TransferCancelled:
                    break;
                default:
                    {
                        displayOperationCouldNotBeCompletedMessage(errorCode, string.Empty);
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks the inbound or outbound forward call by the call's direction. The cursor is
        /// restored even if the stub throws, and exceptions propagate to transferCall. The result
        /// is logged as an error or as a success before it is returned.
        /// </summary>
        private ErrorCode transferVoiceCallToQueue(VoiceCallInformation vci, int queueId)
        {
            ErrorCode errorCode = ErrorCode.AGW_ItemTransferFailed;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (vci.Direction == CallDirection.Inbound)
                {
                    errorCode = Globals.AgentWebServiceStub.ForwardInboundCallToQueue(vci.CallId, queueId);
                }
                else
                {
                    errorCode = Globals.AgentWebServiceStub.ForwardOutboundCallToQueue(vci.CallId, queueId);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            if (errorCode != ErrorCode.NoError)
            {
                Logging.LogError(string.Format("{0} Transfer of voice call {1} to queue {2} completed with error code {3}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, queueId, errorCode.ToInt32().ToString()));
            }
            else
            {
                Logging.LogEvent(string.Format("{0} Transfer of voice call {1} to queue {2} completed successfully",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, queueId));
            }
            return errorCode;
        }

        /// <summary>
        /// Recognizes a string of length at least 2 that starts and ends with '$'. For example,
        /// "$x$" and "$$" match, while "$x" does not. The length check comes first, so an empty
        /// string is never indexed.
        /// </summary>
        private bool isSystemDialString(string phoneNumber)
        {
            return (phoneNumber.Length > 1 && phoneNumber[0] == '$' && phoneNumber[phoneNumber.Length - 1] == '$');
        }

        /// <summary>
        /// Builds the dial string, calls the matching forward method and interprets the code. A
        /// controlled start goes on to a progress window. A destination refusing inbound calls can
        /// be retried once without checks when the status mode allows override.
        /// </summary>
        private ErrorCode transferVoiceCallToThirdParty(VoiceCallInformation vci, string dstNumber,
            CallTransferMode callTransferMode, string orgName, string orgNumber, CallTransferStatusMode callTransferStatusMode)
        {
            ErrorCode errorCode = ErrorCode.AGW_ItemTransferFailed;
            // DoNotCheck sends the number as typed. Every other mode wraps it, using 1 for Ignore
            // and 0 otherwise. For example, with "2001", Ignore gives "$xfer-P-1-2001$" and
            // CheckWithOverride gives "$xfer-P-0-2001$". isSystemDialString matches this wrapped
            // form.
            string dialString = (callTransferStatusMode == CallTransferStatusMode.DoNotCheck
                ? dstNumber : ("$xfer-P-" + (callTransferStatusMode == CallTransferStatusMode.Ignore ? "1" : "0") + "-" + dstNumber + "$"));
            // The wait is 5000 ms plus the configured timeout for the mode; a 30 s timeout gives
            // 35000 ms. Every mode other than Unsupervised, ControlledStart included, uses the
            // supervised timeout.
            int msAdditionalResponseTimeout = 5000;
            if (callTransferMode == CallTransferMode.Unsupervised)
            {
                msAdditionalResponseTimeout += (int)(Globals.SettingsManager.UnsupervisedCallTransferTimeout.TotalMilliseconds);
            }
            else
            {
                msAdditionalResponseTimeout += (int)(Globals.SettingsManager.SupervisedCallTransferTimeout.TotalMilliseconds);
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (vci.Direction == CallDirection.Inbound)
                {
                    // An inbound-direction call whose queue name equals "Outbound call", ignoring
                    // case, is forwarded with the outbound method. Other inbound calls use the
                    // inbound one.
                    if (!string.IsNullOrEmpty(vci.QueueName) && vci.QueueName.Equals("Outbound call", StringComparison.InvariantCultureIgnoreCase))
                    {
                        errorCode = Globals.AgentWebServiceStub.ForwardOutboundCallToThirdPartyWithCLID(
                            vci.CallId, dialString, orgName, orgNumber, callTransferMode, msAdditionalResponseTimeout);
                    }
                    else
                    {
                        errorCode = Globals.AgentWebServiceStub.ForwardInboundCallToThirdPartyWithCLID(
                            vci.CallId, dialString, orgName, orgNumber, callTransferMode, msAdditionalResponseTimeout);
                    }
                }
                else
                {
                    errorCode = Globals.AgentWebServiceStub.ForwardOutboundCallToThirdPartyWithCLID(
                        vci.CallId, dialString, orgName, orgNumber, callTransferMode, msAdditionalResponseTimeout);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // NoError and XFR_TransferCompleted_Warm are handled alike as a successful start.
            switch (errorCode)
            {
                case ErrorCode.NoError:
                case ErrorCode.XFR_TransferCompleted_Warm:
                    {
                        // Only ControlledStart needs the second step. Every other mode is logged
                        // as finished and returns NoError right away.
                        if (callTransferMode == CallTransferMode.ControlledStart)
                        {
                            Logging.LogEvent(string.Format("{0} Successfully started controlled transfer to third party {1} for voice call {2}",
                                Globals.AgentWebServiceStub.GetCurrentSessionId(), dstNumber, vci.CallId));

                            // Passes both the typed number and the dial string that was actually
                            // sent, together with the same timeout.
                            if (completeControlledTransfer(vci, dstNumber,
                                dialString, orgName, orgNumber, msAdditionalResponseTimeout) == OperationResult.Succeeded)
                            {
                                // Update forward history
                                Task.Run(() => 
                                {
                                    // Runs on a pool thread that is not awaited, so NoError is
                                    // returned at once. Any error inside is logged as a warning
                                    // and never reaches the caller.
                                    try
                                    {
                                        // Records the trimmed typed number rather than the built
                                        // dial string. A null or blank number is not recorded.
                                        string number = dstNumber?.Trim() ?? string.Empty;
                                        if (!string.IsNullOrEmpty(number) && 
                                            !isSystemDialString(number)) // Exclude system dial strings
                                        {
                                            Globals.SettingsManager.AddToForwardedCallsHistory(number);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Logging.LogWarning("Error updating history of transferred calls. " + ex.Message);
                                    }
                                });

                                return ErrorCode.NoError;
                            }
                            
                            // Reached when the controlled transfer did not succeed and the call
                            // stays with the agent. Mute and hold are undone before returning.
                            if (this.btnMuteCall.Visible && this.btnMuteCall.Checked)
                            {
                                this.displayVoiceCallMuteState(false); // Reflect the actual mute state.
                                this.setPhoneCallOnMute(false);        // Make sure the phone call is unmuted.
                            }

                            if (this.btnHoldCall.Visible && this.btnHoldCall.Checked)
                            {
                                // The hold period on the call record is closed at the current time
                                // before the button display is updated.
                                vci.StopHold(DateTime.Now);

                                this.displayVoiceCallHoldState(false);
                            }
                            // Reported as cancelled, so transferCall shows no further message.
                            return ErrorCode.XFR_TransferCancelled;
                        }
                        Logging.LogEvent(string.Format("{0} Successfully transferred voice call {1} to third party {2}",
                            Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, dstNumber));
                        return ErrorCode.NoError;
                    }

                case ErrorCode.XFR_DstInboundCallsNotAllowed:
                    {
                        // Outside CheckWithOverride the code is returned as is, and transferCall
                        // shows its dedicated message.
                        if (callTransferStatusMode != CallTransferStatusMode.CheckWithOverride)
                        {
                            Logging.LogError(string.Format("{0} Could not start transfer to third party {1} for voice call {2}. Error code: {3}",
                                Globals.AgentWebServiceStub.GetCurrentSessionId(), dstNumber, vci.CallId, errorCode.ToInt32().ToString()));
                            return errorCode;
                        }
                        // Any answer other than No retries with Ignore. Ignore is not
                        // CheckWithOverride, so this recursion goes at most one level deep.
                        if (MessageBox.Show(this, Globals.ResourceManager.GetString("Msg543"),
                                Globals.ResourceManager.GetString("WarningText"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                            != DialogResult.No)
                        {
                            return this.transferVoiceCallToThirdParty(vci, dstNumber,
                                callTransferMode, orgName, orgNumber, CallTransferStatusMode.Ignore);
                        }
                        else
                        {
                            return ErrorCode.XFR_TransferCancelled;
                        }
                    }

                default:
                    {
                        Logging.LogError(string.Format("{0} Could not start transfer to third party {1} for voice call {2}. Error code: {3}",
                            Globals.AgentWebServiceStub.GetCurrentSessionId(), dstNumber, vci.CallId, errorCode.ToInt32().ToString()));
                        return errorCode;
                    }
            }
        }

        /// <summary>
        /// Replaces any existing progress form, shows a new warm-transfer window modally and
        /// returns its Result. The form is disposed in finally. An exception yields Aborted, which
        /// the caller handles like any result other than Succeeded.
        /// </summary>
        private OperationResult completeControlledTransfer(VoiceCallInformation vci, string dstNumber,
            string dialString, string orgName, string orgNumber, int msTimeout)
        {
            try
            {
                releaseControlledTransferConfirmationForm();
                _controlledTransferConfirmationForm = createProgressWindowForWarmTransfer(vci, dstNumber,
                    dialString, orgName, orgNumber, msTimeout);

                internalShowDialog(_controlledTransferConfirmationForm);

                // The return value is read before finally disposes the form, because the return
                // expression is evaluated first.
                return _controlledTransferConfirmationForm.Result;
            }
            catch (Exception ex)
            {
                Logging.LogEvent(string.Format("{0} Critical error completing warm transfer of call {1} to 3rd party {2}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, dstNumber), ex);

                return OperationResult.Aborted;
            }
            finally
            {
                this.releaseControlledTransferConfirmationForm();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes whatever form the shared field holds and clears the field in finally. The field
        /// is null afterwards even when Dispose throws.
        /// </summary>
        private void releaseControlledTransferConfirmationForm()
        {
            try
            {
                _controlledTransferConfirmationForm?.Dispose();
            }
            catch
            {
            }
            finally
            {
                _controlledTransferConfirmationForm = null;
            }
        }

        /// <summary>
        /// Follows the same pattern as the queue transfer, but passes the destination as a string
        /// without parsing it.
        /// </summary>
        private ErrorCode transferVoiceCallToSurveyIVR(VoiceCallInformation vci, string destination)
        {
            ErrorCode errorCode = ErrorCode.AGW_ItemTransferFailed;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (vci.Direction == CallDirection.Inbound)
                {
                    errorCode = Globals.AgentWebServiceStub.ForwardInboundCallToSurveyIVR(vci.CallId, destination);
                }
                else
                {
                    errorCode = Globals.AgentWebServiceStub.ForwardOutboundCallToSurveyIVR(vci.CallId, destination);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            if (errorCode != ErrorCode.NoError)
            {
                Logging.LogError(string.Format("{0} Transfer of voice call {1} to survey IVR {2} completed with error code {3}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination, errorCode.ToInt32().ToString()));
            }
            else
            {
                Logging.LogEvent(string.Format("{0} Transfer of voice call {1} to survey IVR {2} completed successfully",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination));
            }
            return errorCode;
        }

        /// <summary>
        /// Parses the destination as an int in each branch. Non-numeric text throws before any
        /// server call, the finally still restores the cursor, and the exception reaches
        /// transferCall.
        /// </summary>
        private ErrorCode transferVoiceCallToSecondLevelIVR(VoiceCallInformation vci, string destination, bool dataCollectionEnabled)
        {
            ErrorCode errorCode = ErrorCode.AGW_ItemTransferFailed;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (vci.Direction == CallDirection.Inbound)
                {
                    if (dataCollectionEnabled)
                    {
                        errorCode = Globals.AgentWebServiceStub.ForwardInboundCallToSecondLevelIVRForDataCollection(vci.CallId, int.Parse(destination));
                    }
                    else
                    {
                        errorCode = Globals.AgentWebServiceStub.ForwardInboundCallToSecondLevelIVR(vci.CallId, int.Parse(destination));
                    }
                }
                else
                {
                    if (dataCollectionEnabled)
                    {
                        errorCode = Globals.AgentWebServiceStub.ForwardOutboundCallToSecondLevelIVRForDataCollection(vci.CallId, int.Parse(destination));
                    }
                    else
                    {
                        errorCode = Globals.AgentWebServiceStub.ForwardOutboundCallToSecondLevelIVR(vci.CallId, int.Parse(destination));
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            if (errorCode != ErrorCode.NoError)
            {
                Logging.LogError(string.Format("{0} Transfer of voice call {1} to second-level IVR {2} completed with error code {3}",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination, errorCode.ToInt32().ToString()));
            }
            else
            {
                Logging.LogEvent(string.Format("{0} Transfer of voice call {1} to second-level IVR {2} completed successfully",
                    Globals.AgentWebServiceStub.GetCurrentSessionId(), vci.CallId, destination));
            }
            return errorCode;
        }

        /// <summary>
        /// Starts the manual transfer flow with a null argument.
        /// </summary>
        private void btnTransferPhoneCall_Click(object sender, EventArgs e)
        {
            initiateManualCallTransferRequest(null);
        }
    }
}
