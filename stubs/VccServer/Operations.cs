// Stand-in for the contact-centre server's agent web service: one method per SOAP operation the
// agent calls, named like it, taking the request's members and returning the response's result.
// Everything answered is computed from the request and the in-memory state seeded from seed.txt.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Elsavel.Client.Agent.AgentWebService;
using Elsavel.Tcp.Commands;

namespace Elsavel.Stubs.VccServer
{
    public partial class Operations
    {
        public class SessionException : Exception
        {
            public SessionException() : base("Session is invalid") { }
        }

        /// <summary>Operations that hand out a seeded table as it is, by the table's name.</summary>
        public static readonly Dictionary<string, string> SeedReads = new Dictionary<string, string>
        {
            ["GetActivities"] = "Activities", ["GetSecuritySettings"] = "SecuritySettings", ["GetAdditionalCallerIdInformation"] = "CallerIds",
            ["GetUDTChannels"] = "UdtChannels", ["GetUDTSubjects"] = "UdtSubjects", ["GetSecondLevelIVRListing"] = "SecondLevelIvrs",
            ["GetGlobalPhoneBook"] = "PhoneBook", ["GetEnabledSurveyIVRs"] = "SurveyIvrs", ["GetOutboundCampaigns"] = "OutboundCampaigns",
            ["GetCRMConnectorSettings"] = "CrmConnectorSettings", ["GetFormsConfigurationSettings"] = "FormsConfiguration",
            ["GetCannedChatMessages"] = "CannedChatMessages", ["GetItemDispositionSettings"] = "DispositionModes",
            ["GetPreferredAgentRoutingSettings"] = "PreferredAgentSettings", ["GetScreenRecordingSettings"] = "ScreenRecordingSettings"
        };

        public readonly DataSet Data;
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly List<Call> Calls = new List<Call>();
        readonly Dictionary<string, string> _personalSettings = new Dictionary<string, string>();
        readonly EventChannel _events;
        readonly Action<string> _log;
        int _counter = 1000;

        public Operations(DataSet data, EventChannel events, Action<string> log)
        {
            Data = data;
            _events = events;
            _log = log;
        }

        #region Helpers

        public Session Find(string sessionId) => sessionId != null && Sessions.TryGetValue(sessionId, out var s) ? s : null;

        public string NextId(string prefix) => prefix + Interlocked.Increment(ref _counter);

        DataRow Account => Data.Tables["Account"].Rows[0];

        bool IsAccount(string clientId) => string.Equals((string)Account["ClientId"], clientId, StringComparison.OrdinalIgnoreCase);

        public DataRow Queue(int queueId) => Data.Tables["Queues"].Select($"QueueId = {queueId}").FirstOrDefault();

        public DataRow Row(string table, string filter) => Data.Tables[table].Select(filter).FirstOrDefault();

        /// <summary>The session named by the first request member; refused when it is not open.</summary>
        Session S(object[] p)
        {
            var s = Find(p[0] as string) ?? throw new SessionException();
            s.LastAccessUtc = DateTime.UtcNow;
            return s;
        }

        public static string Clean(string text) => (text ?? string.Empty).Replace('|', '/');

        public static string Q(string value) => "'" + (value ?? string.Empty).Replace("'", "''") + "'";

        DataTable Copy(string table)
        {
            var copy = Data.Tables[table].Copy();
            copy.AcceptChanges();
            return copy;
        }

        static DataSet Set(string name, params DataTable[] tables)
        {
            var ds = new DataSet(name);
            ds.Tables.AddRange(tables);
            return ds;
        }

        /// <summary>A seeded table in the operation's result type: a table, a data set holding it, the contract's objects or its first row's one.</summary>
        public object Read(object[] p, string table, Type type)
        {
            S(p);
            if (type == typeof(DataTable)) return Copy(table);
            if (type == typeof(DataSet)) return Set(table, Copy(table));
            if (!type.IsArray) return Obj(type, Data.Tables[table].Rows[0]);
            var rows = Data.Tables[table].Rows.Cast<DataRow>().ToList();
            var array = Array.CreateInstance(type.GetElementType(), rows.Count);
            for (int i = 0; i < rows.Count; i++) array.SetValue(Obj(type.GetElementType(), rows[i]), i);
            return array;
        }

        /// <summary>An object of the contract whose properties take the like-named columns.</summary>
        public static object Obj(Type type, DataRow row)
        {
            if (row == null) return null;
            var o = Activator.CreateInstance(type);
            foreach (var p in type.GetProperties().Where(p => row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value))
            {
                var v = row[p.Name];
                p.SetValue(o, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, v.ToString())
                    : p.PropertyType == typeof(string[]) ? ((string)v).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    : Convert.ChangeType(v, p.PropertyType));
            }
            return o;
        }

        static T Obj<T>(DataRow row) => (T)Obj(typeof(T), row);

        T[] Objs<T>(string table, string filter) => Data.Tables[table].Select(filter).Select(Obj<T>).ToArray();

        static void Put(DataRow row, object o, params string[] except)
        {
            foreach (var p in o.GetType().GetProperties().Where(p => row.Table.Columns.Contains(p.Name) && !except.Contains(p.Name)))
            {
                var v = p.GetValue(o);
                row[p.Name] = v == null ? DBNull.Value : row.Table.Columns[p.Name].DataType == typeof(string) ? v.ToString() : v;
            }
        }

        /// <summary>Runs an action on the state after a delay, as the telephony would.</summary>
        public void Later(int ms, Action action) => ThreadPool.QueueUserWorkItem(_ =>
        {
            Thread.Sleep(ms);
            lock (this)
            {
                try { action(); }
                catch (Exception e) { _log("Error: " + e.Message); }
            }
        });

        public bool Push(Session s, TcpCommand command, Action<string[]> onResponse = null)
            => _events.Push(s.Id, command, onResponse == null ? (Action<string[]>)null : r => { lock (this) onResponse(r); });

        #endregion

        #region Sessions and sign-in

        public OpenSessionResponse OpenSession(object[] p) => Open((string)p[2], (string)p[3], (string)p[4], (string)p[5], (bool)p[6], false);

        public OpenSessionResponse OpenSysAdminSession(object[] p) => Open((string)p[2], (string)p[3], (string)p[4], (string)p[5], (bool)p[6], true);

        /// <summary>The stand-in's identity providers hand out the signed-in user's name as token.</summary>
        public OpenSessionResponse OpenSSOClientSession(object[] p) => Open((string)p[2], (string)p[3], null, (string)p[4], (bool)p[5], false);

        /// <summary>
        /// Checks account, user and password, then whether the user or the extension is in a
        /// session already: refused, or with takeover that session is ended.
        /// </summary>
        OpenSessionResponse Open(string clientId, string username, string password, string phoneExt, bool takeOver, bool sysAdmin)
        {
            var user = Row("Users", $"Username = {Q(username)}");
            var sameUser = Sessions.Values.FirstOrDefault(x => x.User == user);
            var sameExt = Sessions.Values.FirstOrDefault(x => x.PhoneExt == phoneExt);
            var error = !IsAccount(clientId) || user == null || (password != null && (string)user["Password"] != password) ? ErrorCode.PasswordIncorrect
                : sysAdmin && !(bool)user["IsSysAdmin"] ? ErrorCode.AccessDenied
                : string.IsNullOrEmpty(phoneExt) ? ErrorCode.PhoneExtIsInvalid
                : !takeOver && sameUser != null ? ErrorCode.SessionAlreadyOpened
                : !takeOver && sameExt != null ? ErrorCode.PhoneExtInUse : ErrorCode.Success;
            if (error != ErrorCode.Success) return new OpenSessionResponse { ErrorCode = error };
            foreach (var old in new[] { sameUser, sameExt }.Where(x => x != null).Distinct()) End(old, "taken over");

            var s = new Session { User = user, PhoneExt = phoneExt, IsSysAdmin = sysAdmin, RenewalDateUtc = DateTime.UtcNow.AddMinutes((int)Account["SessionMinutes"]) };
            Sessions[s.Id] = s;
            var info = Obj<SessionInfo>(Account);
            info.SessionId = s.Id;
            info.Username = s.Username;
            info.PhoneExt = s.PhoneExt;
            info.InitialCallTransferStatus = s.Status;
            info.RenewalDateUtc = s.RenewalDateUtc;
            return new OpenSessionResponse { ErrorCode = ErrorCode.Success, SessionInfo = info };
        }

        void End(Session s, string reason)
        {
            s.SetStatus(CallTransferStatus.NotSet, 0, string.Empty);
            Sessions.Remove(s.Id);
            foreach (var c in Calls.Where(c => c.Agent == s && c.InProgress)) c.State = "ended";
            _log($"Session {s.Id} of {s.Username}@{s.PhoneExt} ended ({reason})");
        }

        public ErrorCode CloseSession(object[] p)
        {
            End(S(p), "closed");
            return ErrorCode.Success;
        }

        public ErrorCode RenewSession(object[] p)
        {
            S(p).RenewalDateUtc = DateTime.UtcNow.AddMinutes((int)Account["SessionMinutes"]);
            return ErrorCode.Success;
        }

        public ErrorCode StartLSMSession(object[] p)
        {
            S(p).LsmStarted = true;
            return ErrorCode.Success;
        }

        public byte GetPasswordStatus(object[] p) => (byte)S(p).User["PasswordStatus"];

        /// <summary>Old and new password joined by a newline; the new one must meet the security settings.</summary>
        public ErrorCode ChangePassword(object[] p)
        {
            var s = S(p);
            var parts = ((string)p[1] ?? string.Empty).Split('\n');
            var pwd = parts.Length > 1 ? parts[1] : string.Empty;
            var rule = Data.Tables["SecuritySettings"].Rows[0];
            bool Lacks(string column, Func<char, bool> test) => (bool)rule[column] && !pwd.Any(test);
            if (parts[0] != (string)s.User["Password"]) return ErrorCode.PasswordIncorrect;
            if (pwd == parts[0] && (int)rule["PwdDifferentFromNumberOfPrevious"] > 0) return ErrorCode.PasswordTooRecent;
            if (pwd.Length < (byte)rule["PwdMinLength"] || Lacks("PwdDigitRequired", char.IsDigit) || Lacks("PwdLetterRequired", char.IsLetter)
                || Lacks("PwdCapitalLetterRequired", char.IsUpper) || Lacks("PwdLowerLetterRequired", char.IsLower) || Lacks("PwdSymbolRequired", c => !char.IsLetterOrDigit(c))
                || ((bool)rule["PwdCannotContainUsername"] && pwd.IndexOf(s.Username, StringComparison.OrdinalIgnoreCase) >= 0))
                return ErrorCode.PasswordIsNotValid;
            s.User["Password"] = pwd;
            s.User["PasswordStatus"] = (byte)0;
            return ErrorCode.Success;
        }

        public string GetPersonalSettings(object[] p) => _personalSettings.TryGetValue(S(p).Username, out var v) ? v : null;

        public ErrorCode SavePersonalSettings(object[] p)
        {
            _personalSettings[S(p).Username] = (string)p[1];
            return ErrorCode.Success;
        }

        public NameValuePair[] GetBrandingOptions(object[] p) => IsAccount((string)p[0]) ? Objs<NameValuePair>("Branding", string.Empty) : new NameValuePair[0];

        public int[] GetIdentityProvidersForSSO(object[] p) => IsAccount((string)p[0]) ? Data.Tables["IdentityProviders"].Rows.Cast<DataRow>().Select(r => (int)r["IdpId"]).ToArray() : new int[0];

        /// <summary>Offers the seeded client version when it is newer than the agent's.</summary>
        public CCAUpdateCheckResponse CheckForCCAUpdate(object[] p)
        {
            var from = ((CCAUpdateCheckRequest)p[0])?.FromCCAVersion;
            var latest = (string)Account["LatestClientVersion"];
            var newer = Version.TryParse(from, out var v) && new Version(latest) > v;
            return new CCAUpdateCheckResponse
            {
                NextCCAVersionAvailable = newer ? latest : from,
                InstallMethod = newer ? InstallationMethod.UseZipFile : InstallationMethod.DisableInstallation,
                DownloadUrl = newer ? OnThisServer((string)Account["DownloadUrl"]) : null
            };
        }

        /// <summary>The error's name in words, e.g. 52005 gives "Password incorrect".</summary>
        public ErrorCodeDescriptionInfo GetErrorCodeDescriptionInfo(object[] p)
        {
            var code = (int)p[1];
            var name = Enum.IsDefined(typeof(ErrorCode), code) ? ((ErrorCode)code).ToString() : null;
            return new ErrorCodeDescriptionInfo
            {
                Description = name == null ? $"Error {code}" : string.Concat(name.Select((c, i) => i > 0 && char.IsUpper(c) ? " " + char.ToLower(c) : c.ToString()))
            };
        }

        #endregion

        #region Status, directories and statistics

        public ErrorCode SetInCallStatusAndAvailability(object[] p)
        {
            S(p).SetStatus((CallTransferStatus)p[1], (byte)p[2], (string)p[3]);
            return ErrorCode.Success;
        }

        /// <summary>The signed-in agents, each with the status last set for its session.</summary>
        public DataSet GetUsersDirectory(object[] p)
        {
            S(p);
            var t = Seed.Table("Users", "SessionId|Username|FullName|PhoneExt|TeamName|InCallStatus|InCallStatusId:int|Availability:byte|Activity");
            foreach (var s in Sessions.Values.OrderBy(x => x.FullName))
                t.Rows.Add(s.Id, s.Username, s.FullName, s.PhoneExt, s.User["TeamName"], s.Activity.Length > 0 ? s.Activity : s.Status.ToString(), (int)s.Status, s.Availability, s.Activity);
            return Set("UsersDirectory", t);
        }

        /// <summary>The day of the session: calls, transfers, breaks and the seconds spent in each status.</summary>
        public DataTable GetDailySessionStatistics(object[] p)
        {
            var s = S(p);
            var seconds = new[] { "OnBreak", "NotSet", "Available", "OnCall", "WrappingUp", "DialingOut", "Busy" };
            var t = Seed.Table("DailySessionStatistics", "LastAccessDate:date|TotalCallsHandled:int|TotalCallsMissed:int|ThirdPartyTransferCount:int|TotalBreakCount:int|"
                + string.Join("|", seconds.Select(c => $"TotalSeconds{c}:int")));
            t.Rows.Add(new object[] { s.LastAccessUtc.ToLocalTime(), s.CallsHandled, s.CallsMissed, s.Transfers, s.Breaks }
                .Concat(seconds.Select(c => (object)s.SecondsIn("TotalSeconds" + c))).ToArray());
            return t;
        }

        /// <summary>Each queue with its items waiting and the agents signed in to it and available.</summary>
        public DataTable GetQueuesDirectory(object[] p)
        {
            S(p);
            var t = Seed.Table("Queues", "QueueId:int|QueueName|QueueTypeId:int|TotalQueued:int|TotalLoggedOn:int|TotalAvailable:int");
            foreach (DataRow q in Data.Tables["Queues"].Rows)
            {
                var agents = Sessions.Values.Where(s => s.InQueue((int)q["QueueId"])).ToList();
                t.Rows.Add(q["QueueId"], q["QueueName"], q["QueueTypeId"], Waiting((int)q["QueueId"]), agents.Count, agents.Count(s => s.Status == CallTransferStatus.Available));
            }
            return t;
        }

        /// <summary>Today's figures over all agents; calls answered count within the service level.</summary>
        public DataTable GetDailyGlobalStatistics(object[] p)
        {
            S(p);
            var inbound = Calls.Where(c => c.Inbound && c.StartUtc.Date == DateTime.UtcNow.Date).ToList();
            int answered = inbound.Count(c => c.State != "missed" && c.State != "ringing");
            var t = Seed.Table("DailyGlobalStatistics", "AgentsSignedIn:int|AgentsAvailable:int|CallsOffered:int|CallsAnswered:int|CallsMissed:int|ServiceLevel:int|EmailsQueued:int");
            t.Rows.Add(Sessions.Count, Sessions.Values.Count(s => s.Status == CallTransferStatus.Available), inbound.Count, answered, inbound.Count(c => c.State == "missed"),
                inbound.Count == 0 ? 100 : 100 * answered / inbound.Count, Data.Tables["Emails"].Select("State = 'queued'").Length);
            return t;
        }

        public int Waiting(int queueId) => Calls.Count(c => c.QueueId == queueId && c.State == "ringing")
            + Data.Tables["Emails"].Select($"QueueId = {queueId} AND State = 'queued'").Length;

        #endregion

        #region Campaigns, feedback and time tracking

        /// <summary>The contacts agents added to outbound campaigns, with the campaign's id.</summary>
        public readonly List<KeyValuePair<Guid, OutboundCampaignContact>> CampaignContacts = new List<KeyValuePair<Guid, OutboundCampaignContact>>();

        public ErrorCode AddContactToOutboundCampaign(object[] p)
        {
            var s = S(p);
            var contact = (OutboundCampaignContact)p[2];
            if (Row("OutboundCampaigns", $"Id = '{(Guid)p[1]}'") == null) return ErrorCode.RecordNotFound;
            if (string.IsNullOrEmpty(contact?.PhoneNumber) && string.IsNullOrEmpty(contact?.EmailAddress)) return ErrorCode.FormatError;
            CampaignContacts.Add(new KeyValuePair<Guid, OutboundCampaignContact>((Guid)p[1], contact));
            _log($"Campaign {p[1]}: {s.Username} added {contact.FirstName} {contact.LastName} {contact.PhoneNumber} {contact.EmailAddress}");
            return ErrorCode.Success;
        }

        public ErrorCode DeliverFeedback(object[] p)
        {
            var s = S(p);
            _log($"Feedback from {s.Username}: {string.Join(", ", ((DataSet)p[1])?.Tables.Cast<DataTable>().Select(t => $"{t.TableName} {t.Rows.Count} rows") ?? new string[0])}");
            return ErrorCode.Success;
        }

        public ErrorCode UpdateTimeTrackingInformation(object[] p)
        {
            var s = S(p);
            _log($"Time tracking from {s.Username}: {((DataTable)p[1])?.Rows.Count ?? 0} rows");
            return ErrorCode.Success;
        }

        #endregion
    }
}
