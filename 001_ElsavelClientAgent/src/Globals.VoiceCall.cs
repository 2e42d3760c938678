using System;
using System.Text;
using Elsavel.Client.Agent.VoiceCall;

namespace Elsavel.Client.Agent
{
    public static partial class Globals
    {
        /// <summary>
        /// The digits of a text, in order; everything else is dropped ("(555) 010-9" gives "5550109").
        /// </summary>
        public static string GetDigits(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                // Only '0' to '9' count; other Unicode digits are dropped too.
                if (c >= '0' && c <= '9')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// A typed number as it can be dialled: spaces, dashes, dots, slashes and brackets are
        /// dropped; digits, '*', '#' and a leading '+' stay; with translateLetters a letter is
        /// dialled as its phone key ("1-800-FLOWERS" gives "18003569377"). Anything else, or
        /// nothing left to dial, gives an empty string.
        /// </summary>
        public static string TranslateToDialableNumber(string text, bool translateLetters)
        {
            // Keypad digit for each letter by its offset from 'A': three letters per key, four on
            // 7 and 9, 26 in all. "F" gives keys[5], which is '3'.
            const string keys = "22233344455566677778889999";
            var sb = new StringBuilder();
            foreach (char c in (text ?? string.Empty).Trim())
            {
                if ((c >= '0' && c <= '9') || c == '*' || c == '#')
                    sb.Append(c);
                else if (c == '+' && sb.Length == 0)
                    sb.Append(c);
                else if (translateLetters && char.ToUpperInvariant(c) >= 'A' && char.ToUpperInvariant(c) <= 'Z')
                    sb.Append(keys[char.ToUpperInvariant(c) - 'A']);
                else if (" -./()".IndexOf(c) < 0)
                    return string.Empty;
            }
            // A lone "+" has nothing to dial after it.
            return (sb.Length == 0 || sb.ToString() == "+") ? string.Empty : sb.ToString();
        }

        /// <summary>
        /// Fills a CRM command with the call's data: %CALLID%, %ANI% and %CALLERNAME% (the caller),
        /// %DNIS%, %DSTNAME% and %DSTEXT% (the called party), %QUEUENAME%, and for an inbound call
        /// %BINDINGID%, %QUEUINGINFO%, %GEOINFO%, %CALLERTYPE%, %MAINSUBJECT% and %AGENTNOTES%
        /// (names match ignoring case). Values are URL-escaped when the command is a URL. The
        /// variables of the process environment are expanded after.
        /// </summary>
        internal static string ReplaceEnvironmentVariables(string command, VoiceCallInformation vci)
        {
            if (string.IsNullOrEmpty(command) || vci == null)
                return command;

            // The comparison is "> 0", so "://" must have a scheme before it; a command opening
            // with "://" is not taken as a URL.
            bool isUrl = command.IndexOf("://", StringComparison.Ordinal) > 0;
            var incoming = vci as IncomingVoiceCallInformation;
            string[,] values =
            {
                { "CALLID", vci.CallId }, { "ANI", vci.OrgNumber }, { "CALLERNAME", vci.OrgName },
                { "DNIS", vci.DstNumber }, { "DSTNAME", vci.DstName }, { "DSTEXT", vci.DstExtension },
                { "QUEUENAME", vci.QueueName }, { "BINDINGID", incoming?.BindingId },
                { "QUEUINGINFO", incoming?.QueuingInfo }, { "GEOINFO", incoming?.GeoOriginationInfo },
                { "CALLERTYPE", incoming?.CallerType }, { "MAINSUBJECT", incoming?.MainSubject },
                { "AGENTNOTES", incoming?.AgentNotes }
            };

            var sb = new StringBuilder(command);
            for (int i = 0; i < values.GetLength(0); i++)
            {
                // A null field becomes empty, so the token of an absent value disappears. This
                // covers BINDINGID on a call that is not inbound.
                string value = isUrl ? Uri.EscapeDataString(values[i, 1] ?? string.Empty) : (values[i, 1] ?? string.Empty);
                string token = "%" + values[i, 0] + "%";
                // Each search resumes after the value just inserted. A value that itself contains
                // the token is not replaced again, so the loop ends.
                for (int at = sb.ToString().IndexOf(token, StringComparison.OrdinalIgnoreCase); at >= 0;
                     at = sb.ToString().IndexOf(token, at + value.Length, StringComparison.OrdinalIgnoreCase))
                    sb.Remove(at, token.Length).Insert(at, value);
            }

            // Call tokens are replaced before this, so they are never read as environment
            // variables of the same name.
            return Environment.ExpandEnvironmentVariables(sb.ToString());
        }
    }
}
