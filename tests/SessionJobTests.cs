using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Client.Agent.Chatting;
using Elsavel.Client.Agent.Services;
using Elsavel.Client.Common.UserControls.IM;
using Elsavel.Stubs.VccServer;
using Elsavel.Tcp.Commands;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// Bob's chats, text messages, emails, tasks, customer journey and outbound notifications
    /// against the stand-in, driven through the main window.
    /// </summary>
    public class SessionJobTests : AgentTestBase
    {
        public override void Dispose()
        {
            // The base tear-down runs first. The open forms are copied with ToList because
            // disposing a form removes it from Application.OpenForms during the loop.
            base.Dispose();
            // The windows the main window left open (an email viewer, a chat) go with it.
            foreach (Form left in Application.OpenForms.Cast<Form>().ToList())
                left.Dispose();
        }

        /// <summary>
        /// Reads under the lock on _server.Operations, as every access to it in these tests does.
        /// </summary>
        T server<T>(Func<Operations, T> read)
        {
            lock (_server.Operations)
                return read(_server.Operations);
        }

        DataRow mail(string mailId) => server(o => o.Mail(mailId));

        string carolSignsIn() => _supervisor.OpenSession("test", "CSI", "demo", "carol", "carol123", "2003", true, false, "14.7").SessionInfo.SessionId;

        /// <summary>Carol's event channel, as her agent program would open it.</summary>
        static TcpClient eventChannel(string sessionId)
        {
            var client = new TcpClient("127.0.0.1", 57100);
            // The channel's first packet carries the session id it is opened for.
            byte[] ack = Encoding.UTF8.GetBytes(new TcpNotification(TcpCommandCode.ackOpenNotificationProcessor, new[] { sessionId }).ToPlainPacket());
            client.GetStream().Write(ack, 0, ack.Length);
            return client;
        }

        /// <summary>What the channel received until the text came (the agent's window keeps running meanwhile).</summary>
        static string received(TcpClient channel, string text)
        {
            var got = new StringBuilder();
            var buffer = new byte[8192];
            until(() =>
            {
                // Reads whatever has arrived on each poll; until keeps the window's messages
                // flowing between polls.
                while (channel.Available > 0)
                    got.Append(Encoding.UTF8.GetString(buffer, 0, channel.GetStream().Read(buffer, 0, buffer.Length)));
                return got.ToString().Contains(text);
            });
            return got.ToString();
        }


        [Fact]
        public void CustomerChatPopsItsWindowAndTheChattingStatusFollows()
        {
            Form main = available();
            _server.Commands.Execute("chat @bob Zoe Customer");
            ChatSessionThread chat = shown<ChatSessionThread>();
            until(() => bob.Status == CallTransferStatus.BusyChatting);
            string chatId = chat.ChatSessionId;
            var transcript = field<RichTextBox>(chat, "rtbTranscript");

            // The customer writes; bob answers with a canned message.
            _server.Commands.Execute($"say {chatId} My order is late");
            until(() => transcript.Text.Contains("Zoe Customer") && transcript.Text.Contains("My order is late"));
            // The first canned message fills the box, and btnSend sends it.
            field<ToolStripDropDownButton>(chat, "btnCannedMessages").DropDownItems[0].PerformClick();
            press(chat, "btnSend");
            Assert.Contains("Bob Baker", transcript.Text);
            Assert.Contains("Thank you for contacting us. How can I help?", transcript.Text);

            // Carol joins, writes and leaves.
            string carol = carolSignsIn();
            _supervisor.JoinChatSession(carol, chatId, true);
            until(() => transcript.Text.Contains("Carol Clark joined the chat."));
            Assert.Contains("Carol Clark", field<ListBox>(chat, "lstParticipants").Items.Cast<object>().Select(i => i.ToString()));
            _supervisor.SendChatMessage(carol, chatId, new ChatMessage { Sender = "carol", Text = "Supervisor here", SentDateUtc = DateTime.UtcNow });
            until(() => transcript.Text.Contains("Supervisor here"));
            _supervisor.ExitChatSession(carol, "carol", chatId);
            until(() => transcript.Text.Contains("Carol Clark left the chat."));

            // Bob leaves too: the session goes on without him and he wraps up.
            string asked = null;
            // The handler is set before Close, which raises the question.
            whenMessageBox(t => asked = t, DialogResult.Yes);
            chat.Close();
            until(() => chat.IsDisposed || !chat.Visible);
            Assert.Equal("Leave this chat session?", asked);
            // Either the chat is gone, or bob is no longer among its people; column 1 of each
            // entry holds the user name.
            Assert.True(server(o => !o.Chats.TryGetValue(chatId, out var people) || people.All(p => p[1] != "bob")));
            until(() => bob.Status == CallTransferStatus.BusyWrappingUp);
        }

        [Fact]
        public void CreateEmailHandsEveryPickedContactToTheMailProgram()
        {
            Form main = openMainWindow();
            // Mono's shell open runs the address as a command found on the PATH: a mail program that
            // takes only this address, with every contact in its field.
            string dir = System.IO.Path.Combine(_config, "mail"), opened = System.IO.Path.Combine(dir, "opened");
            // The file name is the whole address, so only a mailto with exactly these recipients
            // finds the script. To has both contacts, and Cc and Bcc have one each,
            // percent-encoded.
            string address = "mailto:dana%40example.test,evan%40example.test?cc=evan%40example.test&bcc=dana%40example.test";
            System.IO.Directory.CreateDirectory(dir);
            // The script only touches a marker file, so the file's existence proves the mail
            // program ran.
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, address), "#!/bin/sh\ntouch " + opened + "\n");
            // A file written by WriteAllText is not executable; chmod makes it runnable from PATH.
            System.Diagnostics.Process.Start("chmod", "+x \"" + System.IO.Path.Combine(dir, address) + "\"").WaitForExit();
            // The folder is put first on PATH for this process and the ones it starts.
            Environment.SetEnvironmentVariable("PATH", dir + System.IO.Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            whenShown<EmailContactListForm>(f =>
            {
                var contacts = field<ListView>(f, "lvContacts");
                void add(string button, params string[] firstNames)
                {
                    // Selection is reset on every item, so each button adds only the named
                    // contacts.
                    foreach (ListViewItem item in contacts.Items)
                        item.Selected = firstNames.Contains(item.Text);
                    field<Button>(f, button).PerformClick();
                }
                add("btnTo", "Dana", "Evan");
                add("btnCc", "Evan");
                add("btnBcc", "Dana");
                f.DialogResult = DialogResult.OK;
            });
            click(main, "menuSessionCreateEmail");
            until(() => System.IO.File.Exists(opened));
        }

        [Fact]
        public void TextMessagesAreShownAnsweredAndSentToChosenAgents()
        {
            Form main = openMainWindow();
            string carol = carolSignsIn();
            using (TcpClient carolsChannel = eventChannel(carol))
            {
                // Carol's message pops up; bob replies from it.
                string shownText = null;
                // The handlers for the popup and the reply window are set before the message is
                // sent.
                whenShown<ShowMessageForm>(f =>
                {
                    shownText = field<Control>(f, "txtFrom").Text + ": " + field<Control>(f, "txtMessage").Text;
                    whenShown<SendMessageForm>(reply =>
                    {
                        field<Control>(reply, "txtMessage").Text = "Yes, see you";
                        accept(reply);
                    });
                    accept(f);
                });
                _supervisor.BroadcastTextMessage(carol, "carol", Globals.AgentWebServiceStub.CurrentSession.SessionId, "Lunch at one?");
                // The reply arrives on the channel as text|sender name.
                Assert.Contains("Yes, see you|Bob Baker", received(carolsChannel, "Yes, see you"));
                Assert.Equal("Carol Clark: Lunch at one?", shownText);

                // A new message to agents picked from the list, confirmed as the setting asks: No keeps it, Yes sends it once.
                Globals.SettingsManager.ConfirmBeforeSendingTextMessage = true;
                var asked = new List<string>();
                bool listBetweenStripAndButtons = false, toTallEnoughForItsText = false;
                whenShown<SendMessageForm>(f =>
                {
                    // Mono draws a flat button's text within 4 px of each edge, and none when a line does not fit there.
                    ImButton to = field<ImButton>(f, "btnTo");
                    toTallEnoughForItsText = to.Height - 8 >= TextRenderer.MeasureText(to.Text, to.Font).Height;
                    whenShown<SelectUsersForm>(users =>
                    {
                        Control list = field<Control>(users, "tvUsers");
                        // The user list must sit wholly between the top strip and the button
                        // panel.
                        listBetweenStripAndButtons = list.Top >= field<Control>(users, "tsTop").Bottom && list.Bottom <= field<Control>(users, "dialogPanel").Top;
                        field<TreeView>(users, "tvUsers").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text.StartsWith("Carol Clark")).Checked = true;
                        accept(users);
                    });
                    press(f, "btnTo");
                    field<Control>(f, "txtMessage").Text = "Team meeting at three";
                    // No is registered just before the first accept and Yes before the second, so
                    // each accept gets its own answer.
                    whenMessageBox(asked.Add, DialogResult.No);
                    accept(f);
                    whenMessageBox(asked.Add, DialogResult.Yes);
                    accept(f);
                });
                click(main, "mnuChatBroadcastMessage");
                string got = received(carolsChannel, "Team meeting at three");
                Assert.True(listBetweenStripAndButtons);
                Assert.True(toTallEnoughForItsText);
                Assert.Equal(new[] { "Send this message?", "Send this message?" }, asked);
                // Splitting on text and sender gives one piece more than the number of copies, so
                // Single over Skip(1) means exactly one was sent.
                Assert.Single(got.Split(new[] { "Team meeting at three|Bob Baker" }, StringSplitOptions.None).Skip(1));
            }
        }

        [Fact]
        public void AssignedEmailIsSuspendedResumedClassifiedQueuedAndArchived()
        {
            Form main = available();
            _server.Commands.Execute("email @bob M1003");
            EmailViewForm viewer = shown<EmailViewForm>();
            Assert.Equal("Password reset", field<Control>(viewer, "txtSubject").Text);
            Assert.Contains("I cannot sign in.", field<Control>(viewer, "txtBody").Text);
            until(() => bob.Status == CallTransferStatus.BusyOnEmail);

            // To the suspended emails, then back from their list.
            field<ComboBox>(viewer, "cmbReleaseTo").SelectedIndex = 2;
            press(viewer, "btnRelease");
            Assert.Equal("suspended", mail("M1003")["State"]);
            _server.Commands.Execute("queues @bob");
            pump(TimeSpan.FromSeconds(1));
            string listed = null;
            whenShown<SuspendedEmailsForm>(f =>
            {
                ListViewItem item = field<ListView>(f, "lvSuspendedEmails").Items.Cast<ListViewItem>().Single(i => ((SuspendedEmailsForm.SelectedEmailInfo)i.Tag).MailId == "M1003");
                // Sub-item 3 holds the subject.
                listed = item.SubItems[3].Text;
                item.Selected = true;
                press(f, "btnResume");
            });
            click(main, "mnuSuspendedEmails");
            Assert.Equal("Password reset", listed);
            viewer = shown<EmailViewForm>();
            Assert.Equal("assigned", mail("M1003")["State"]);

            // Classified, then back to a queue.
            whenShown<ItemDispositionForm>(f =>
            {
                pick(field<ComboBox>(f, "cmbCallerType"), "Customer");
                pick(field<ComboBox>(f, "cmbMainSubject"), "Order");
                field<TextBox>(f, "txtNotes").Text = "Reset link sent";
                accept(f);
            });
            click(viewer, "btnClassify");
            Assert.Equal("Order", stored("Dispositions", "ItemId = 'M1003'")["MainSubject"]);
            // Index 1 releases to a queue; Sales, picked next, is queue id 1.
            field<ComboBox>(viewer, "cmbReleaseTo").SelectedIndex = 1;
            pick(field<ComboBox>(viewer, "cmbQueues"), "Sales");
            press(viewer, "btnRelease");
            Assert.Equal("queued", mail("M1003")["State"]);
            Assert.Equal(1, mail("M1003")["QueueId"]);

            // Assigned again, it keeps its classification and goes to the archive.
            _server.Commands.Execute("email @bob M1003");
            viewer = shown<EmailViewForm>();
            press(viewer, "btnRelease");
            Assert.Equal("archived", mail("M1003")["State"]);
            until(() => bob.Status == CallTransferStatus.Available);
        }

        [Fact]
        public void VoicemailPlusEmailCallsTheCallerBack()
        {
            Form main = available();
            _server.Commands.Execute("email @bob M1004");
            EmailViewForm viewer = shown<EmailViewForm>();
            Assert.Equal("Callback number: 5550411", field<ToolStripItem>(viewer, "lblCallbackNumber").Text);
            click(viewer, "btnCallBack");
            // The callback is found on the server, where its dialled number is the one from the
            // email.
            until(() => server(o => o.Calls.Any(c => c.DstNumber == "5550411" && c.State == "connected")));
            Call callback = server(o => o.Calls.Single(c => c.DstNumber == "5550411"));
            Assert.Equal("Example CC", callback.OrgName);
            until(() => field<ToolStripItem>(viewer, "lblVoicemailState").Text == "Connected");
            // Release stays disabled while the callback is connected.
            Assert.False(field<Control>(viewer, "pnlRelease").Enabled);
        }

        /// <summary>
        /// The task's content is written in a WebBrowser in design mode, which has no engine under
        /// Mono: the window offers the server's choices and keeps the classification, but refuses
        /// OK for the empty content, so nothing reaches the server here.
        /// </summary>
        [Fact]
        public void CreateTaskGoesAsFarAsTheContentEditor()
        {
            Form main = openMainWindow();
            CreateTaskForm task = null;
            string[] channels = null, routes = null;
            string refused = null;
            whenShown<CreateTaskForm>(f =>
            {
                task = f;
                var channel = field<ToolStripComboBox>(f, "cmbChannel");
                var queues = field<ToolStripComboBox>(f, "cmbQueues");
                channels = channel.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                routes = queues.Items.Cast<Elsavel.Common.NameValuePair>().Select(i => i.Name).ToArray();
                channel.SelectedIndex = 0;
                field<ToolStripComboBox>(f, "cmbSubject").SelectedIndex = 0;
                queues.SelectedIndex = 1;
                field<ToolStripComboBox>(f, "cmbPriority").SelectedIndex = 1;
                whenShown<ItemDispositionForm>(d =>
                {
                    pick(field<ComboBox>(d, "cmbCallerType"), "Customer");
                    pick(field<ComboBox>(d, "cmbMainSubject"), "Order");
                    accept(d);
                });
                click(f, "btnClassify");
                // The refusal is answered OK. Cancelling then asks a Yes/No question, answered Yes
                // so the window closes.
                whenMessageBox(t => refused = t, DialogResult.OK);
                accept(f);
                whenMessageBox(t => { }, DialogResult.Yes);
                field<DialogPanel>(f, "dialogPanel").CancelButton.PerformClick();
            });
            click(main, "menuSessionCreateTask");
            // Channels are compared sorted, and queues in the order shown.
            Assert.Equal(new[] { "Letter", "Walk-in" }, channels.OrderBy(c => c));
            Assert.Equal(new[] { "My Suspended Items", "Sales", "Support" }, routes);
            // Priority index 1 reads back as 2, and queue index 1 as queue id 1.
            Assert.Equal(2, task.SelectedPriority);
            Assert.Equal(1, task.SelectedQueueId);
            Assert.Equal("Order", task.DispositionInfo.MainSubject);
            Assert.Equal("Please enter the task content.", refused);
            // Null, as the editor produced no content.
            Assert.Null(task.GetMimeContent());
        }

        [Fact]
        public void CustomerJourneyFindsUpdatesRegistersCreatesAndMerges()
        {
            Form main = available();
            _server.Commands.Execute("call @bob 5550401 1");
            var journey = field<ToolStripItem>(main, "btnCustomerJourney");
            until(() => journey.Visible);
            // Last() is the call just made.
            string callId = server(o => o.Calls.Last().Id);

            string found = null, classified = null, matches = null, merging = null;
            int interactions = 0;
            whenShown<CustomerJourneyForm>(f =>
            {
                // The caller's profile, updated, with the call registered.
                found = field<Control>(f, "txtCustFirstName").Text + " " + field<Control>(f, "txtCustLastName").Text;
                field<Control>(f, "txtCustTitle").Text = "Dr";
                press(f, "btnUpdateProfile");
                // Registering the interaction raises a question, answered Yes.
                whenMessageBox(t => { }, DialogResult.Yes);
                press(f, "btnRegisterInteraction");

                // Recent interactions, and the seeded call's classification.
                field<NumericUpDown>(f, "udDays").Value = 30;
                click(f, "btnCustInteractions");
                var grid = field<DataGridView>(f, "grdInteractions");
                interactions = grid.Rows.Count;
                // The private list behind the grid gives the row of the seeded call C0901.
                int row = field<List<Elsavel.Client.Agent.CustomerJourney.InteractionHistoryItem>>(f, "_customerInteractions").FindIndex(i => i.InteractionId == "C0901");
                whenShown<ItemDispositionForm>(d =>
                {
                    classified = field<ComboBox>(d, "cmbMainSubject").Text;
                    d.Close();
                });
                // The classification cell's click handler is private, so it is called by
                // reflection with that cell's column and row.
                typeof(CustomerJourneyForm).GetMethod("grdInteractions_CellContentClick", Private).Invoke(f, new object[] { grid,
                    new DataGridViewCellEventArgs(field<DataGridViewColumn>(f, "classificationDataGridViewColumn").Index, row) });
                press(f, "btnBack2");
                matches = field<Control>(f, "lblNMatchesFound").Text;

                // A new customer with Frank's postal code, then both merged into Frank.
                press(f, "btnBack3");
                field<Control>(f, "txtSCPhoneNo").Text = "5550499";
                press(f, "btnNext1");
                press(f, "btnCreateCustomer");
                field<Control>(f, "txtCustFirstName").Text = "Franky";
                field<Control>(f, "txtCustLastName").Text = "Fisher";
                field<Control>(f, "txtCustPostalCode").Text = "10115";
                press(f, "btnUpdateProfile");
                press(f, "btnBack2");
                press(f, "btnBack3");
                field<Control>(f, "txtSCPhoneNo").Text = string.Empty;
                field<Control>(f, "txtSCPostalCode").Text = "10115";
                press(f, "btnNext1");
                var profiles = field<DataGridView>(f, "grdCustProfiles");
                DataGridViewRow frank = profiles.Rows.Cast<DataGridViewRow>().Single(r => ((CustomerInfo)r.DataBoundItem).FirstName == "Frank");
                // Frank's row is made current, so the other selected profile is merged into his.
                profiles.CurrentCell = frank.Cells[1];
                foreach (DataGridViewRow r in profiles.Rows)
                    r.Selected = true;
                whenMessageBox(t => merging = t, DialogResult.Yes);
                press(f, "btnMergeProfiles");
                press(f, "btnClose1");
            });
            click(main, "btnCustomerJourney");

            Assert.Equal("Frank Fisher", found);
            Assert.Equal(3, interactions);
            Assert.Equal("Billing", classified);
            Assert.Equal("1 matches found:", matches);
            // The double space after Merge is the empty title of the new profile.
            Assert.Equal("Merge  Franky Fisher (5550499) into Dr Frank Fisher (5550401)?", merging);
            DataRow[] customers = server(o => o.Data.Tables["Customers"].Select("PostalCode = '10115'"));
            // One customer is left with postal code 10115: Frank, with the title set earlier.
            Assert.Equal("Dr", customers.Single()["Title"]);
            Assert.Equal("Frank", customers.Single()["FirstName"]);
            Assert.NotNull(stored("Interactions", $"WorkItemId = '{callId}' AND CustomerId = '{customers.Single()["Id"]}'"));
        }

        [Fact]
        public void ContactIsAddedToAnOutboundNotificationCampaign()
        {
            Form main = openMainWindow();
            whenShown<AddContactToOutboundNotificationCampaignForm>(f =>
            {
                field<ComboBox>(f, "cmbCampaigns").SelectedIndex = 0;
                field<Control>(f, "txtFirstName").Text = "Ivy";
                field<Control>(f, "txtLastName").Text = "Irving";
                field<Control>(f, "txtPhoneNumber").Text = "5550477";
                field<Control>(f, "txtEmailAddress").Text = "ivy@example.test";
                accept(f);
            });
            click(main, "mnuSendNotification");
            var added = server(o => o.CampaignContacts.Single());
            // The contact is stored under the id of the campaign at index 0.
            Assert.Equal(new Guid("ca000000-0000-4000-8000-000000000001"), added.Key);
            Assert.Equal("Ivy Irving 5550477 ivy@example.test", $"{added.Value.FirstName} {added.Value.LastName} {added.Value.PhoneNumber} {added.Value.EmailAddress}");
        }
    }
}
