using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Stubs.VccServer;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// Bob's call handling beyond the call itself, against the stand-in: transfers (blind, warm,
    /// with notes), three-way calls, the outbound agent message, the TAPI-style originate server
    /// and the call-control API.
    /// </summary>
    public class CallControlJobTests : AgentTestBase
    {
        readonly string _urlacl;

        public CallControlJobTests()
        {
            // No classification stands between the calls of a test.
            lock (_server.Operations)
                foreach (DataRow mode in _server.Operations.Data.Tables["DispositionModes"].Rows)
                    mode["DispositionMode"] = 1;
            _urlacl = useNetsh();
        }

        /// <summary>Answers the next message box with the button of that text, then runs next.</summary>
        static void answer(string button, Action next = null) => whenShown(f => f.GetType().Name == "MessageBoxForm", box =>
        {
            box.Controls.OfType<Button>().First(b => b.Text.Replace("&", string.Empty) == button).PerformClick();
            next?.Invoke();
        });

        Call answered(Form main, string number, int queueId = 1)
        {
            if (bob.Status != CallTransferStatus.Available)
                click(main, "btnInCallStatusAvailable");
            until(() => bob.Status == CallTransferStatus.Available);
            _server.Commands.Execute($"call @bob {number} {queueId}");
            until(() => bob.Status == CallTransferStatus.BusyOnCall && lastCall.State == "connected");
            return lastCall;
        }

        /// <summary>Transfers bob's call through the transfer window, set up by fill.</summary>
        static void transfer(Form main, Action<ForwardCallForm> fill)
        {
            whenShown<ForwardCallForm>(f =>
            {
                fill(f);
                accept(f);
            });
            click(main, "btnTransferCall");
        }

        [Fact]
        public void TransfersBlindToANumberAPhoneBookEntryASurveyAndIvrs()
        {
            Form main = available();

            Call call = answered(main, "5550401");
            transfer(main, f => field<ComboBox>(f, "cmbTelNo").Text = "555-0999");
            until(() => call.State == "transferred");
            Assert.Equal("5550999", call.TransferredTo);

            call = answered(main, "5550402");
            transfer(main, f =>
            {
                whenShown<PhoneBookForm>(book =>
                {
                    field<ListView>(book, "lvPhoneBook").Items.Cast<ListViewItem>().Single(i => ((GlobalPhoneBookEntry)i.Tag).LastName == "Diaz").Selected = true;
                    accept(book);
                });
                field<ImButton>(f, "btnPhoneBook").PerformClick();
            });
            until(() => call.State == "transferred");
            Assert.Equal("5550301", call.TransferredTo);

            call = answered(main, "5550401");
            transfer(main, f =>
            {
                field<ImRadioButton>(f, "btnSurvey").Checked = true;
                field<ListBox>(f, "lbDestinationSurvey").SelectedIndex = 1;
            });
            until(() => call.State == "transferred");
            Assert.Equal("Short survey", call.TransferredTo);

            // The caller visits the IVR for data collection and comes back: the call stays with bob.
            call = answered(main, "5550402");
            answer("Yes");
            int presetSurvey = -1;
            transfer(main, f =>
            {
                // The window opens on the last destination, the survey.
                presetSurvey = field<ListBox>(f, "lbDestinationSurvey").SelectedIndex;
                field<ImRadioButton>(f, "btnSecondLevelIvr").Checked = true;
                field<ListBox>(f, "lbSecondLevelIvrs").SelectedIndex = 1;
                field<CheckBox>(f, "btnIsDataCollectionIVR").Checked = true;
            });
            until(() => call.Parties.Any(p => p[2] == "Identity check"));
            Assert.Equal("connected", call.State);
            Assert.Equal(1, presetSurvey);

            answer("Yes");
            transfer(main, f =>
            {
                field<ListBox>(f, "lbSecondLevelIvrs").SelectedIndex = 0;
                field<CheckBox>(f, "btnIsDataCollectionIVR").Checked = false;
            });
            until(() => call.State == "transferred");
            Assert.Equal("Card payment", call.TransferredTo);
        }

        [Fact]
        public void TransferToAQueueCarriesTheNotesToTheNextAgent()
        {
            Form main = available();
            Call call = answered(main, "5550401");
            string required = null;
            bool stayed = false;

            transfer(main, f =>
            {
                field<ImRadioButton>(f, "btnQueue").Checked = true;
                var queues = field<ListView>(f, "lvQueues");
                queues.FocusedItem = queues.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == 2);
                whenShown<TransferInfoForm>(notes =>
                {
                    // Without the required account number the window says so and stays.
                    whenMessageBox(t => required = t);
                    accept(notes);
                    stayed = notes.Visible;
                    notes.Controls["7a1c0c1e-0001-4d6e-9a51-5b1f00000001"].Text = "A-100";
                    ((ComboBox)notes.Controls["7a1c0c1e-0002-4d6e-9a51-5b1f00000002"]).SelectedIndex = 1;
                    notes.Controls["7a1c0c1e-0003-4d6e-9a51-5b1f00000003"].Text = "Wants a refund";
                    accept(notes);
                });
                Assert.True(field<LinkLabel>(f, "lnkTransferInfo").Visible);
                typeof(ForwardCallForm).GetMethod("lnkTransferInfo_LinkClicked", Private).Invoke(f, new object[] { null, null });
                answer("Yes");
            });
            until(() => call.State == "transferred");
            Assert.Equal(string.Format(Globals.ResourceManager.GetString("Msg112"), "Account number"), required);
            Assert.True(stayed);
            Assert.Equal("Support", call.TransferredTo);
            Assert.Equal(new[] { "bob@2002", "A-100", "Technical", "Wants a refund" }, call.TransferInfo.Fields.Select(x => x.Data));

            // Offered again (here to bob), the call shows the notes under its information.
            answered(main, call.Id, 2);
            var info = field<RichTextBox>(main, "txtCurrentCallInfo");
            until(() => info.Text.Contains("Notes: Wants a refund"));
            Assert.Contains("Account number: A-100", info.Text);
        }

        [Fact]
        public void WarmTransferSwitchesPartiesAbortsCompletesAndKeepsTheNumber()
        {
            Form main = available();
            Call call = answered(main, "5550401");
            Action<ForwardCallForm> warm = f =>
            {
                field<ComboBox>(f, "cmbTelNo").Text = "5550888";
                field<ImRadioButton>(f, "btnControlledTransfer").Checked = true;
            };

            whenShown<ControlledTransferConfirmationForm>(w =>
            {
                Assert.Single(call.Parties);
                field<ImButton>(w, "btnTalkToCaller").PerformClick();
                Assert.Equal(Globals.ResourceManager.GetString("MsgTalkingToCaller"), field<ImLabel>(w, "lblStatus").Text);
                field<ImButton>(w, "btnTalkToThirdParty").PerformClick();
                Assert.Equal(Globals.ResourceManager.GetString("MsgTalkingToThirdParty"), field<ImLabel>(w, "lblStatus").Text);
                field<ImButton>(w, "btnAbort").PerformClick();
            });
            transfer(main, warm);
            Assert.Empty(call.Parties);
            Assert.Equal("connected", call.State);

            whenShown<ControlledTransferConfirmationForm>(w => field<ImButton>(w, "btnComplete").PerformClick());
            transfer(main, warm);
            until(() => call.State == "transferred");
            Assert.Equal("5550888", call.TransferredTo);
            until(() => Globals.SettingsManager.ForwardedCallsHistory?.FirstOrDefault() == "5550888");

            // The next transfer offers the number again.
            answered(main, "5550402");
            string number = null;
            whenShown<ForwardCallForm>(f =>
            {
                number = field<ComboBox>(f, "cmbTelNo").Text;
                field<DialogPanel>(f, "dialogPanel").CancelButton.PerformClick();
            });
            click(main, "btnTransferCall");
            Assert.Equal("5550888", number);
            Assert.Equal("connected", lastCall.State);

            // A dial-out's caller side is the dial-out's own call, apart from the third party.
            click(main, "btnEndCall");
            until(() => bob.Status != CallTransferStatus.BusyOnCall);
            whenShown<DialoutForm>(f =>
            {
                field<ComboBox>(f, "cmbMyCallerId").SelectedIndex = 0;
                field<Control>(f, "txtDestination").Text = "5550303";
                f.DialogResult = DialogResult.OK;
            });
            click(main, "btnDialout");
            until(() => bob.Status == CallTransferStatus.BusyOnCall && lastCall.State == "connected");
            Call dialout = lastCall;
            whenShown<ControlledTransferConfirmationForm>(w =>
            {
                field<ImButton>(w, "btnTalkToCaller").PerformClick();
                field<ImButton>(w, "btnAbort").PerformClick();
            });
            transfer(main, warm);
            Assert.Single(serverLog("SOAP UpdateOutboundControlledTransferAudioPath("), l => l.EndsWith($"\"{dialout.Id}\", \"{dialout.Id}\") -> Success"));
        }

        [Fact]
        public void ThreeWayCallAddsListsAndRemovesAParty()
        {
            Form main = available();
            Call call = answered(main, "5550401");
            var addCall = field<ToolStripSplitButton>(main, "btnAdd3WayCall");
            string talking = null;

            whenShown<ForwardCallForm>(f =>
            {
                field<ComboBox>(f, "cmbTelNo").Text = "5550301";
                whenShown<ControlledTransferConfirmationForm>(w =>
                {
                    field<ImButton>(w, "btnTalkToCaller").PerformClick();
                    talking = field<ImLabel>(w, "lblStatus").Text;
                    field<ImButton>(w, "btnComplete").PerformClick();
                });
                answer("OK");
                accept(f);
            });
            addCall.PerformButtonClick();
            // The caller's side is its call's leg.
            Assert.Equal(Globals.ResourceManager.GetString("MsgTalkingToCaller"), talking);
            Assert.Single(serverLog($"SOAP Update3WayCallingAudioPath(\"{Globals.AgentWebServiceStub.GetCurrentSessionId()}\""), l => l.Contains($"\"{call.Id}\") -> Success"));
            Assert.Equal("5550301", call.Parties.Single()[2]);
            var parties = addCall.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            Assert.Equal(2, parties.Length);
            Assert.Contains("5550401", parties[0]);
            Assert.Contains("5550301", parties[1]);

            // A party that has already left is not removed, and the agent is told so.
            string[] party = call.Parties.Single();
            call.Parties.Clear();
            string failed = null;
            answer("Yes", () => whenMessageBox(t => failed = t));
            addCall.DropDownItems[1].PerformClick();
            Assert.Equal(string.Format(Globals.ResourceManager.GetString("FmtOperationCouldNotBeCompleted"), (int)ErrorCode.RecordNotFound), failed);
            call.Parties.Add(party);

            answer("Yes", () => answer("OK"));
            addCall.DropDownItems[1].PerformClick();
            Assert.Empty(call.Parties);
            Assert.Single(addCall.DropDownItems);
            Assert.Equal("connected", call.State);
        }

        [Fact]
        public void OutboundAgentMessageIsTriedChangedAndTransferredTo()
        {
            Form main = available();

            click(main, "oamTryToolStripMenuItem");
            until(() => bob.Status == CallTransferStatus.BusyOnCall && lastCall.State == "connected");
            Assert.Equal("$oam-p$", lastCall.DstNumber);
            _server.Commands.Execute("hangup @bob");
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);

            click(main, "btnInCallStatusAvailable");
            click(main, "oamChangeToolStripMenuItem");
            until(() => bob.Status == CallTransferStatus.BusyOnCall && lastCall.State == "connected");
            Assert.Equal("$oam-r$", lastCall.DstNumber);
            _server.Commands.Execute("hangup @bob");
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);

            // A customer's call, handed over to the message.
            click(main, "btnInCallStatusAvailable");
            Assert.Equal(Elsavel.Common.ErrorCode.NoError, ((MainForm)main).PerformDialoutRequest("5550777", string.Empty, string.Empty));
            until(() => bob.Status == CallTransferStatus.BusyOnCall && lastCall.State == "connected");
            Call call = lastCall;
            answer("Yes");
            click(main, "btnTransferToOam");
            until(() => call.State == "transferred");
            Assert.Equal("$oam-p$", call.TransferredTo);
        }

        [Fact]
        public void TapiOriginateDialsOutAndHangupIsAnswered()
        {
            Form main = available();
            using (var client = new TcpClient("127.0.0.1", 5038))
            {
                NetworkStream stream = client.GetStream();
                string exchange(string request, string expected)
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(request.Replace("\n", "\r\n"));
                    stream.Write(bytes, 0, bytes.Length);
                    var received = new StringBuilder();
                    until(() =>
                    {
                        while (client.Available > 0)
                        {
                            var buffer = new byte[client.Available];
                            received.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                        }
                        return received.ToString().Contains(expected);
                    });
                    return received.ToString();
                }

                exchange("Action: Login\nUsername: crm\nSecret: crm\n\n", "Authentication accepted");
                exchange("Action: Originate\nChannel: SIP/5550123\nContext: default\nExten: 5550123\nPriority: 1\nAsync: true\n\n", "Originate successfully queued");
                until(() => bob.Status == CallTransferStatus.BusyOnCall && lastCall.State == "connected");
                Assert.Equal("5550123", lastCall.DstNumber);
                Assert.Contains("LINECALLSTATE_IDLE", exchange("Action: Hangup\nChannel: SIP/CCA_Phone_Ext\n\n", "Channel Hungup"));
                // An <Exten> on the last line is read too; this one is refused, as a call is up.
                Assert.Contains("Request rejected by CCA", exchange("Action: Originate\nChannel: SIP/5550124\nExten: 5550124\n\n", "Originate failed"));
            }
            // Only this machine's own programs reach the server.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.2", 5038).Dispose());
        }

        [Fact]
        public void CallControlApiDialsControlsTheCallAndSetsTheActivity()
        {
            Form main = available();
            Assert.Contains("http://*:6500/cca/", File.ReadAllText(_urlacl));

            string post(string request)
            {
                Task<string> sent = Task.Run(() =>
                {
                    using (var web = new WebClient())
                    {
                        try { return web.UploadString("http://127.0.0.1:6500/cca/" + request, string.Empty); }
                        catch (WebException e) when (e.Response != null) { return new StreamReader(e.Response.GetResponseStream()).ReadToEnd(); }
                    }
                });
                until(() => sent.IsCompleted);
                return sent.Result;
            }

            // A sync dial answers once the call connects, with its id.
            string dialed = post("dial?dest=5550777&orgName=Sales&orgNumber=5550100&mode=sync");
            Call call = lastCall;
            Assert.Equal("connected", call.State);
            Assert.Contains($"\"callID\":\"{call.Id}\"", dialed);
            Assert.Contains("\"errorCode\":0", dialed);
            Assert.Equal("5550777", call.DstNumber);

            post("voicecall/mute");
            Assert.True(call.Muted);
            post("voicecall/hold");
            Assert.True(call.OnHold);
            post("voicecall/retrieve");
            Assert.False(call.OnHold);
            post("voicecall/terminate");
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);
            Assert.Equal("ended", call.State);

            // Recording is paused and continued on a call its queue records.
            call = answered(main, "5550401");
            Assert.Contains("\"errorCode\":0", post("voicecall/pauserec"));
            Assert.True(call.RecordingPaused);
            post("voicecall/resumerec");
            Assert.False(call.RecordingPaused);
            _server.Commands.Execute("hangup @bob");
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);

            Assert.Contains("\"errorCode\":0", post("agentactivity/set?activityCode=34&reason=Lunch"));
            until(() => bob.Status == CallTransferStatus.BusyOnBreak);
            Assert.Contains("Lunch", bob.Activity);
        }
    }
}
