using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Stubs.VccServer;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// Bob's voice calls against the stand-in: an incoming call and its classification, dial-outs,
    /// the call controls, the phone book, preferred agent routing, the recording link, the
    /// previous call's summary and the error details.
    /// </summary>
    public class VoiceCallJobTests : AgentTestBase
    {
        /// <summary>
        /// Flattens every row's cells, item text first, into one array, so an assertion matches a
        /// whole cell's text wherever it sits.
        /// </summary>
        static string[] cells(ListView list) => list.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(s => s.Text).ToArray();

        /// <summary>A call to bob, offered and answered as the stand-in does.</summary>
        Call answered(string number, int queueId)
        {
            // The command is "call @<agent> <number> <queue>"; waiting for BusyOnCall makes
            // lastCall the answered call, not a ringing one.
            _server.Commands.Execute($"call @bob {number} {queueId}");
            until(() => bob.Status == CallTransferStatus.BusyOnCall);
            return lastCall;
        }

        [Fact]
        public void IncomingCallRingsIsBoundPoppedAndClassifiedAfterTheCallerHangsUp()
        {
            // Sales moves wrap-up on to after-call work, then to the status after wrap-up.
            lock (_server.Operations)
            {
                // The server works on other threads, so its operations are changed only under this
                // lock. Both intervals are 1 so wrap-up and after-call work pass within the test's
                // waits.
                _server.Operations.Queue(1)["ACWWrapupInterval"] = 1;
                _server.Operations.Queue(1)["ACWNormalInterval"] = 1;
            }
            // A fresh name per run keeps runs from reading each other's output.
            string popped = Path.Combine(Path.GetTempPath(), "crm-pop-" + Guid.NewGuid());
            // The script writes its arguments to the output file, which shows what the CRM pop was
            // given.
            File.WriteAllText(popped + ".sh", "#!/bin/sh\necho \"$@\" > " + popped + "\n");
            // Without the execute bit the CRM shell command cannot start the script.
            Process.Start("chmod", "+x " + popped + ".sh").WaitForExit();
            Form main = available();
            Globals.SettingsManager.CrmType = "winBased";
            // The placeholders are filled per call, so the script gets "5550401 <call id>", as
            // checked below.
            Globals.SettingsManager.CrmShell = popped + ".sh %ANI% %CALLID%";
            // A 1-second transfer timeout makes the agent ask for the binding's result soon after
            // the call connects.
            Globals.SettingsManager.CallTransferTimeoutSecs = 1;

            _server.Commands.Execute("call @bob 5550401 1");
            Call call = lastCall;
            // The telephony connects the call but no completion event comes: the agent asks for the binding's result.
            lock (_server.Operations)
                call.State = "connected";
            var callLabel = field<ToolStripItem>(main, "lblCurrentCall");
            // The transfer message shows first; BusyOnCall follows only once the binding's result
            // arrives.
            until(() => callLabel.Text == Globals.ResourceManager.GetString("MsgCallIsBeingTransferred"));
            until(() => bob.Status == CallTransferStatus.BusyOnCall);
            Assert.Contains("Frank Fisher 5550401", field<RichTextBox>(main, "txtCurrentCallInfo").Text);
            until(() => File.Exists(popped));
            Assert.Equal("5550401 " + call.Id, File.ReadAllText(popped).Trim());
            File.Delete(popped);
            File.Delete(popped + ".sh");

            string required = null;
            CallTransferStatus asked = CallTransferStatus.NotSet;
            // Registered before the hangup, because the classification form only opens after the
            // caller hangs up.
            whenShown<ItemDispositionForm>(f =>
            {
                asked = bob.Status;
                // The first accept, with no client type chosen, must be refused with this message;
                // the form stays open for the values below.
                whenMessageBox(text => required = text);
                accept(f);
                pick(field<ComboBox>(f, "cmbCallerType"), "Customer");
                field<TextBox>(f, "txtClaimNo").Text = "A-100";
                pick(field<ComboBox>(f, "cmbMainSubject"), "Billing");
                pick(field<ComboBox>(f, "cmbSubSubject"), "Refund");
                pick(field<ComboBox>(f, "cmbSubSubjectDetail"), "Partial refund");
                pick(field<ComboBox>(f, "cmbResolution"), "Resolved");
                field<CheckBox>(f, "btnFlagToSupervisor").Checked = true;
                pick(field<ComboBox>(f, "cmbFlagToSupervisor"), "Escalation");
                field<TextBox>(f, "txtNotes").Text = "Refund agreed";
                accept(f);
            });
            _server.Commands.Execute("hangup @bob");
            // The form waits for wrap-up and after-call work to pass, so this wait is longer than
            // the default.
            until(() => stored("Dispositions", $"ItemId = '{call.Id}'") != null, 15);

            // Sales asks for the classification in after-call work, once wrap-up is over.
            Assert.Equal(CallTransferStatus.BusyAfterCallWork, asked);
            Assert.Equal("Please enter a value for Client Type.", required);
            DataRow d = stored("Dispositions", $"ItemId = '{call.Id}'");
            // Values and column names pair by position; FlagToSupervisor is stored as a boolean.
            Assert.Equal(new object[] { "Customer", "A-100", "Billing", "Refund", "Partial refund", "Resolved", "Refund agreed", true, "Escalation" },
                new[] { "CallerType", "CallerTypeRefNo1", "MainSubject", "SubSubject", "SubSubjectDetail", "Resolution", "Notes", "FlagToSupervisor", "FlagToSupervisorReason" }.Select(c => d[c]));
            // The status after wrap-up comes once the after-call work interval has passed.
            until(() => bob.Status == CallTransferStatus.Available);

            // In History lists the call with the caller's number and name.
            string[] history = null;
            whenShown<OutboundCallsHistoryForm>(f =>
            {
                history = cells(field<ListView>(f, "lvHistory"));
                f.Close();
            });
            click(main, "mnuSessionInboundCallHistory");
            // Number and name share one cell, so the exact string "5550401 Frank Fisher" must be
            // present.
            Assert.Contains("5550401 Frank Fisher", history);
        }

        [Fact]
        public void DialOutWithCallerIdFromThePhoneBookIsClassifiedKeptInHistoryAndOfferedForRedial()
        {
            Form main = openMainWindow();
            whenShown<DialoutForm>(f =>
            {
                // The item text joins the caller ID's name and number; both go out with the call,
                // as checked below.
                pick(field<ComboBox>(f, "cmbMyCallerId"), "Example CC - 5550100");
                whenShown<PhoneBookForm>(book =>
                {
                    // The filter leaves a single entry, and accepting the book copies that entry's
                    // number, 5550302, to the destination.
                    field<TextBox>(book, "txtFilterValue").Text = "Evans";
                    accept(book);
                });
                // The phone book is shown from this click, so its handler runs before the dial-out
                // is accepted.
                field<Button>(f, "btnPhonebook").PerformClick();
                accept(f);
            });
            click(main, "btnDialout");

            Call call = lastCall;
            Assert.Equal(new[] { "5550302", "Example CC", "5550100" }, new[] { call.DstNumber, call.OrgName, call.OrgNumber });
            // The stand-in's progress events: started, then completed.
            until(() => bob.Status == CallTransferStatus.BusyOnCall);
            Assert.Contains("5550302", field<RichTextBox>(main, "txtCurrentCallInfo").Text);

            click(main, "btnEndCall");
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);
            whenShown<ItemDispositionForm>(f =>
            {
                pick(field<ComboBox>(f, "cmbCallerType"), "Prospect");
                pick(field<ComboBox>(f, "cmbMainSubject"), "Order");
                pick(field<ComboBox>(f, "cmbResolution"), "Call back");
                field<TextBox>(f, "txtNotes").Text = "Call back on Monday";
                accept(f);
            });
            click(main, "btnClassifyCall");
            DataRow d = stored("Dispositions", $"ItemId = '{call.Id}'");
            Assert.Equal(new object[] { "Prospect", "Order", "Call back", "Call back on Monday" }, new[] { "CallerType", "MainSubject", "Resolution", "Notes" }.Select(c => d[c]));

            string callerId = null, redial = null;
            whenShown<DialoutForm>(f =>
            {
                // The dial-out form opens with the caller ID used last.
                callerId = (string)field<ComboBox>(f, "cmbMyCallerId").SelectedItem;
                // The newest redial entry is the number just dialled; selecting it fills the
                // destination.
                field<ListView>(f, "lvRedialDropdown").Items[0].Selected = true;
                redial = field<TextBox>(f, "txtDestination").Text;
                // Cancelled so no second call is placed.
                cancel(f);
            });
            click(main, "btnDialout");
            Assert.Equal("Example CC - 5550100", callerId);
            Assert.Equal("5550302", redial);

            string[] history = null, cleared = null;
            whenShown<OutboundCallsHistoryForm>(f =>
            {
                history = cells(field<ListView>(f, "lvHistory"));
                // Clearing asks for confirmation; Yes lets it go ahead.
                whenMessageBox(t => { }, DialogResult.Yes);
                field<Button>(f, "btnClear").PerformClick();
                cleared = cells(field<ListView>(f, "lvHistory"));
                f.Close();
            });
            click(main, "mnuSessionOutboundCallHistory");
            Assert.Contains("5550302", history);
            Assert.Empty(cleared);
            // Clearing also empties the saved history, not only the list.
            Assert.Empty(Globals.SettingsManager.OutboundCallsHistory);
        }

        [Fact]
        public void HoldMuteRecordAndEndTheCurrentCall()
        {
            Form main = available();
            Call call = answered("5550402", 1);

            click(main, "btnHoldCall");
            Assert.True(call.OnHold);
            click(main, "btnHoldCall");
            Assert.False(call.OnHold);
            click(main, "btnMuteCall");
            Assert.True(call.Muted);
            // Sales records its calls: the first click pauses the recording, the next continues it.
            click(main, "btnRecordCall");
            Assert.True(call.RecordingPaused);
            click(main, "btnRecordCall");
            Assert.False(call.RecordingPaused);

            click(main, "btnEndCall");
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);
            Assert.Equal("ended", call.State);
        }

        [Fact]
        public void PhoneBookFiltersListsSignedInAgentsAndDialsTheEntry()
        {
            // Carol signs in so the signed-in agents view has an agent besides bob. She is signed
            // out in finally so later tests do not see her.
            string carol = _supervisor.OpenSession("test", "CSI", "demo", "carol", "carol123", "2003", true, false, "14.7").SessionInfo.SessionId;
            try
            {
                Form main = openMainWindow();
                string[] all = null, filtered = null, agents = null;
                string number = null, name = null;
                whenShown<PhoneBookForm>(book =>
                {
                    all = cells(field<ListView>(book, "lvPhoneBook"));
                    field<TextBox>(book, "txtFilterValue").Text = "Logistics";
                    filtered = cells(field<ListView>(book, "lvPhoneBook"));
                    field<ToolStripItem>(book, "btnLoggedAgentsView").PerformClick();
                    // The filter from the phone book view carries over, so it is cleared before
                    // reading the signed-in agents.
                    field<TextBox>(book, "txtFilterValue").Text = string.Empty;
                    agents = cells(field<ListView>(book, "lvLoggedAgents"));
                    field<ToolStripItem>(book, "btnPhoneBookView").PerformClick();
                    // Filtered again to one entry, so accepting the book dials that entry.
                    field<TextBox>(book, "txtFilterValue").Text = "Logistics";
                    whenShown<DialoutForm>(f =>
                    {
                        number = f.DstNumber;
                        name = f.DstName;
                        cancel(f);
                    });
                    accept(book);
                });
                click(main, "btnPhonebook");

                Assert.Contains("Dana", all);
                Assert.Contains("5550399", all);
                // Only one row is left, so the array is exactly that row's cells.
                Assert.Equal(new[] { "Evan", "Evans", "5550302", "2102", "Logistics", "evan@example.test" }, filtered);
                Assert.Contains("Carol Clark", agents);
                Assert.Equal(new[] { "5550302", "Evan Evans" }, new[] { number, name });
            }
            finally
            {
                _supervisor.CloseSession(carol);
            }
        }

        [Fact]
        public void PreferredAgentIsSetForTheCaller()
        {
            Form main = available();
            answered("5550402", 1);
            string current = null;
            whenShown<PreferredAgentRoutingForm>(f =>
            {
                // Read before choosing, while no preferred agent is set for this caller.
                current = field<Control>(f, "lblCurrentPA").Text;
                field<RadioButton>(f, "btnMakeMePA").Checked = true;
                field<TextBox>(f, "txtNotes").Text = "Asks for Bob";
                accept(f);
            });
            click(main, "btnPARouting");

            Assert.Equal(Globals.ResourceManager.GetString("Msg452"), current);
            DataRow entry = stored("PreferredAgentRouting", "UserPhoneNumber = '5550402'");
            Assert.Equal(2, entry["PreferredAgentId"]);
            Assert.Equal("Asks for Bob", entry["AgentNotes"]);
        }

        [Fact]
        public void RecordingUrlOfTheCallIsCopied()
        {
            Form main = available();
            Call call = answered("5550402", 1);
            click(main, "btnCopyRecUrl");
            Assert.Equal($"http://127.0.0.1:57080/recordings/{call.Id}.wav", Clipboard.GetText());
        }

        [Fact]
        public void SummaryOfTheCallersPreviousCallIsShown()
        {
            // Gina's call of yesterday, classified with notes.
            lock (_server.Operations)
            {
                // Same number as the call answered below, a day earlier, so it counts as the
                // caller's previous call.
                _server.Operations.Calls.Add(new Call { Id = "C0100", OrgNumber = "5550402", State = "ended", StartUtc = DateTime.UtcNow.AddDays(-1) });
                // Values go in the table's column order.
                _server.Operations.Data.Tables["Dispositions"].Rows.Add("C0100", "Customer", "", "", "", "Billing", "Refund", "", "Resolved", "Refund sent", false, "", false, "");
            }
            Form main = available();
            answered("5550402", 1);

            var text = field<RichTextBox>(main, "txtCurrentCallInfo");
            LinkLabel link = null;
            // The link is added as a child control of the text box once the previous call is
            // found, so it is polled for.
            until(() => (link = text.Controls.OfType<LinkLabel>().FirstOrDefault()) != null);
            Assert.Equal(Globals.ResourceManager.GetString("PreviousCallSummary"), link.Text);
            string summary = null;
            whenShown<LastCallSummaryForm>(f =>
            {
                summary = field<RichTextBox>(f, "txtSummary").Text;
                f.Close();
            });
            // OnClick is protected, so it is invoked by reflection to raise the link's Click
            // handlers.
            typeof(Control).GetMethod("OnClick", Private).Invoke(link, new object[] { EventArgs.Empty });
            // Main subject, sub subject and notes of the previous call: "Billing" + " Refund" + ":
            // Refund sent".
            Assert.Equal("Billing Refund: Refund sent", summary);
        }

        [Fact]
        public void ErrorDetailsOfAFailedCallAreShownFromItsLink()
        {
            Form main = available();
            Globals.SettingsManager.CallTransferTimeoutSecs = 1;
            _server.Commands.Execute("call @bob 5550402 1");
            // Bob's phone rings unanswered and no completion event comes: the binding's result tells.
            lock (_server.Operations)
                lastCall.State = "missed";

            var text = field<RichTextBox>(main, "txtCurrentCallInfo");
            LinkLabel link = null;
            until(() => (link = text.Controls.OfType<LinkLabel>().FirstOrDefault()) != null);
            // The text shows the error code; its details open only from the link.
            Assert.Contains(string.Format(Globals.ResourceManager.GetString("FmtErrorWithCode"), 55022), text.Text);
            string title = null, description = null;
            whenShown<ErrorDescriptionInfoForm>(f =>
            {
                title = f.Text;
                description = field<RichTextBox>(f, "txtDescription").Text;
                f.Close();
            });
            typeof(Control).GetMethod("OnClick", Private).Invoke(link, new object[] { EventArgs.Empty });
            Assert.Equal(string.Format(Globals.ResourceManager.GetString("FmtErrorWithCode"), 55022), title);
            Assert.Equal("Agent ring no answer", description);
        }
    }
}
