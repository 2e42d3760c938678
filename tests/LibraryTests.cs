using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Elsavel.Client.Common;
using Elsavel.Client.Extensions.Outlook;
using Elsavel.Common;
using Elsavel.Extensions.Lync;
using Elsavel.Tcp.Commands;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// Library pieces exercised without the server or the main window.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void TcpFramingCarriesRequestResponseAndNotification()
        {
            var request = new TcpRequest(TcpCommandCode.keepAliveRequest, new[] { "a", "b" });
            // A request keeps its message id and parameters through ToPlainPacket and parsing.
            var parsed = new TcpRequest(request.ToPlainPacket());
            Assert.Equal(request.MsgId, parsed.MsgId);
            Assert.Equal(new[] { "a", "b" }, parsed.Parameters);

            // A response built from the parsed request takes its message id and command code.
            var response = new TcpResponse(new TcpResponse(parsed, new[] { "0" }).ToPlainPacket());
            Assert.Equal(request.MsgId, response.MsgId);
            Assert.Equal(TcpCommandCode.keepAliveRequest, response.CommandCode);

            var notification = new TcpNotification(new TcpNotification(TcpCommandCode.keepAliveRequest).ToPlainPacket());
            // A notification built without parameters parses back with null, not an empty array.
            Assert.Null(notification.Parameters);
            // The request parser refuses a notification's packet.
            Assert.Throws<ArgumentException>(() => new TcpRequest(notification.ToPlainPacket()));
        }

        [Fact]
        public void TcpFramingRejectsChecksumMismatch()
        {
            string packet = new TcpRequest(TcpCommandCode.keepAliveRequest, new[] { "x" }).ToPlainPacket();
            // Only the parameter text changes and the checksum is not redone, so parsing must
            // fail.
            string tampered = packet.Replace("\u0001x", "\u0001y");
            Assert.Throws<ProtocolError>(() => new TcpCommand(tampered));
        }

        [Fact]
        public void HexStringBlockRoundTripsProxySettingsLines()
        {
            string lines = string.Join("\r", new[] { "proxy.local:8080", "user", "" });
            // The same second argument, 5, is given to Encode and Decode.
            string block = HexStringBlock.Encode(lines, 5);
            Assert.NotEqual(lines, block);
            Assert.Equal(lines, HexStringBlock.Decode(block, 5));
            // The trailing empty line survives the round trip.
            Assert.Equal(new[] { "proxy.local:8080", "user", "" }, HexStringBlock.Decode(block, 5).Split('\r'));
        }

        [Fact]
        public void LoggingWritesToTheFileSinkOfTheAppConfig()
        {
            // A fresh application domain with its own app.config: Logging's settings are static
            // and read once, so this runs the way a program's start does.
            string folder = Path.Combine(Path.GetTempPath(), "elsavel-log-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "app.config");
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("logs/tests.log", Path.Combine(folder, "agent.log")));
            AppDomain domain = AppDomain.CreateDomain("logging", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            try
            {
                domain.DoCallBack(() =>
                {
                    Logging.Configure();
                    Logging.LogEvent("file sink check");
                    // Flushes and closes the file sink before the domain unloads, so the text is
                    // on disk when it is read.
                    Serilog.Log.CloseAndFlush();
                });
            }
            finally
            {
                // Unloaded even if the callback throws.
                AppDomain.Unload(domain);
            }
            Assert.Contains("file sink check", File.ReadAllText(Path.Combine(folder, "agent.log")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LyncWrapperStartReportsTheClientState()
        {
            string file = Path.Combine(Path.GetTempPath(), "lync-" + Guid.NewGuid() + ".txt");
            Environment.SetEnvironmentVariable("LYNC_CLIENT_FILE", file);
            try
            {
                // No client file: 2.
                Assert.Equal(2, new LyncWrapper().Start());

                File.WriteAllText(file, "state=SignedOut\n");
                // Signed out: 3.
                Assert.Equal(3, new LyncWrapper().Start());

                File.WriteAllText(file, "state=SignedIn\nuri=sip:a@example.test\navailability=Free\nactivity=Available\nWorkPhone=tel:100\n");
                var wrapper = new LyncWrapper();
                // The first Start on a signed-in client returns 0, and a second Start on the same
                // wrapper returns 1.
                Assert.Equal(0, wrapper.Start());
                Assert.Equal(1, wrapper.Start());
                Assert.Equal("tel:100", wrapper.PhoneNumber);
                Assert.Equal("Free", wrapper.RawCurrentAvailability);

                // ChangePresence keeps the previous availability as the last one.
                wrapper.ChangePresence(2);
                Assert.Equal("Busy", wrapper.RawCurrentAvailability);
                Assert.Equal("Free", wrapper.RawLastAvailability);
            }
            finally
            {
                Environment.SetEnvironmentVariable("LYNC_CLIENT_FILE", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void OutlookWrapperReturnsTheRecipientsPickedInTheAddressBook()
        {
            // The address book dialog is modal, so a WinForms timer on the same UI thread picks
            // the entries while it is open, checking every 200 ms.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "SelectNamesDialog");
                if (dialog == null)
                    return;
                timer.Stop();
                var entries = (ListBox)dialog.Controls["entries"];
                // Entries 0 and 2 are picked, which gives the first and third addresses in that
                // order.
                entries.SetSelected(0, true);
                entries.SetSelected(2, true);
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();

            var recipients = new OutlookWrapper().DisplayAddressBook(2, "Recipients", true, true);

            Assert.Equal(new[] { "\"Alice Example\" <alice@example.test>", "\"Carol Example\" <carol@example.test>" }, recipients);
        }
    }
}
