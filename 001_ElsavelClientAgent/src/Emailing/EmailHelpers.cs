/*
 * Helpers for MIME mail in the client: picking a usable attachment file name, writing attachments
 * to the temp folder to open them or get shell icons, joining address lists, finding parts by
 * Content-ID, checking addresses and serializing a new message with over-long lines wrapped. File
 * names are made usable by replacing every character from the platform's invalid-file-name set
 * with an underscore. That set is sorted once, lazily, so each character can be found by binary
 * search. GetFileNameForAttachment feeds both ShowAttachment and any caller needing a disk name.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Net.Mail;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using MimeKit;

namespace Elsavel.Client.Agent.Emailing
{
    static class EmailHelpers
    {
        #region Attachment Specific Helpers

        /// <summary>
        /// Built on first use; the ascending sort is required because Array.BinarySearch in
        /// replaceCharacters can miss matches in an unsorted array.
        /// </summary>
        private static readonly Lazy<char[]> _sortedInvalidFileNameChars = new Lazy<char[]>(
            () =>
            {
                // Sort shared list of invalid chars to facilitate use with Array.BinarySearch.
                char[] sortedInvalidFileNameChars = Path.GetInvalidFileNameChars();
                Array.Sort(sortedInvalidFileNameChars, (ch1, ch2) => ch1.CompareTo(ch2));

                return sortedInvalidFileNameChars;
            });

        /// <summary>
        /// Passed through the same sanitizer; "noname.dat" holds no invalid characters, so it comes
        /// back unchanged.
        /// </summary>
        private static readonly Lazy<string> DefaultFileName = new Lazy<string>(
            () => replaceInvalidFileNameChars("noname.dat", DefaultInvalidFileNameCharReplacement));

        private const char DefaultInvalidFileNameCharReplacement = '_';

        /// <summary>
        /// Sources are tried in order: Content-Disposition filename or its "name" parameter, then
        /// the MimePart FileName, then the Content-Type "name" parameter. Each hit is sanitized
        /// before return. Since getFileNameFromContentType returns a name whenever a content type
        /// exists, the default is reached only when ContentType is null or an exception is
        /// swallowed.
        /// </summary>
        public static string GetFileNameForAttachment(MimeEntity entity)
        {
            string result;
            try
            {
                // We give priority to default .Net content-dispo 'FileName', followed by backup Mimekit API
                result = getFileNameFromContentDisposition(entity.ContentDisposition);
                if (!string.IsNullOrEmpty(result))
                    return replaceInvalidFileNameChars(result, DefaultInvalidFileNameCharReplacement);

                result = (entity as MimePart)?.FileName;
                if (!string.IsNullOrEmpty(result))
                    return replaceInvalidFileNameChars(result, DefaultInvalidFileNameCharReplacement);

                result = getFileNameFromContentType(entity.ContentType);
                if (!string.IsNullOrEmpty(result))
                    return replaceInvalidFileNameChars(result, DefaultInvalidFileNameCharReplacement);

            }
            catch { }

            return DefaultFileName.Value;
        }

        public static MimePart CreateAttachmentFromFileName(string fileName)
        {
            // The opened file stream is held by the part's content and is not closed here.
            MimePart result = new MimePart(MimeTypes.GetMimeType(fileName)) { Content = new MimeContent(File.OpenRead(fileName)) };
            result.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
            result.ContentTransferEncoding = ContentEncoding.Base64;
            result.FileName = Path.GetFileName(fileName);
            return result;
        }

        /// <summary>
        /// Returns false for a null attachment or on any failure; a file already in the temp folder
        /// with the same name is overwritten.
        /// </summary>
        public static bool ShowAttachment(MimePart attachment, bool bringToTop)
        {
            try
            {
                if (attachment == null)
                    return false;

                string tempFileDirectory = Path.GetTempPath();
                string attachmentFileName = GetFileNameForAttachment(attachment);
                string tempFilePath = Path.Combine(tempFileDirectory, attachmentFileName);

                using (FileStream outStream = File.Create(tempFilePath))
                    attachment.Content.DecodeTo(outStream);

                // p can be null, and MainWindowHandle is zero until the started process has a main
                // window, in which case nothing is brought forward.
                using (Process p = Process.Start(tempFilePath))
                {
                    if (bringToTop)
                    {
                        if (p != null && p.MainWindowHandle != IntPtr.Zero)
                            NativeMethods.SetForegroundWindow(p.MainWindowHandle);
                    }
                }
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Creating an empty file with the same name lets the shell find an icon from the extension
        /// alone; the finally block deletes it. Exceptions are not caught here and reach the
        /// caller.
        /// </summary>
        public static Bitmap GetIconForAttachment(string fileName)
        {
            // File may not exist at physical path. Create a temporary file at temp path using Create method and then use icon method off that
            // This is not needed in most cases except mis-configured OS
            // Eg: Windows never sets the correct association for .eml extension  
            string tempPath = Path.Combine(Path.GetTempPath(), fileName);
            try
            {
                using (File.Create(tempPath)) { }

                using (var icon = Icon.ExtractAssociatedIcon(tempPath))
                {
                    if (icon != null)
                        return icon.ToBitmap();
                }
            }
            finally
            {
                File.Delete(tempPath);
            }
            return null;
        }
        #endregion // Attachment Specific Helpers

        public static string InternetAddressListToString(InternetAddressList list)
        {
            if (list == null || list.Mailboxes == null) return string.Empty;

            StringBuilder builder = new StringBuilder();
            bool first = true;

            // Entries are joined with "; ", so two mailboxes give "first; second" with no trailing
            // separator.
            foreach (var mailbox in list.Mailboxes)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    builder.Append("; ");
                }
                builder.Append(mailbox.ToString());
            }

            return builder.ToString();
        }

        public static MimeEntity FindMimeEntityByContentId(IEnumerable<MimeEntity> mimeParts, string contentId)
        {
            if (mimeParts == null)
                return null;

            foreach (var entity in mimeParts)
            {
                // Matching ignores case; parts with an empty ContentId are skipped, and a null or
                // empty contentId never matches.
                if (!string.IsNullOrEmpty(entity.ContentId) && string.Compare(entity?.ContentId, contentId, true) == 0)
                    return entity;
            }
            return null;
        }

        #region Handling invalid chars in file names

        /// <summary>
        /// The parsed FileName wins; otherwise the raw "name" parameter is used.
        /// </summary>
        private static string getFileNameFromContentDisposition(ContentDisposition c)
        {
            if (c == null)
                return null;

            if (!string.IsNullOrEmpty(c.FileName))
                return c.FileName;

            if (c.Parameters == null)
                return null;

            return c.Parameters.TryGetValue("name", out string val) ? val : null;
        }

        private static string getFileNameFromContentType(ContentType c)
        {
            if (c == null)
                return null;

            if (c.Parameters != null && c.Parameters.TryGetValue("name", out string val))
                return val;

            // A content type with no name parameter still yields a name, e.g. application/pdf
            // gives "noname.pdf".
            return "noname." + (c.MediaSubtype ?? "dat");
        }

        private static string replaceInvalidFileNameChars(string fileName, char replacementCh)
        {
            return replaceCharacters(fileName, _sortedInvalidFileNameChars.Value, replacementCh);
        }

        /// <summary>
        /// Null or empty input gives an empty string; each character is looked up in the sorted
        /// set, e.g. "a:b?.txt" becomes "a_b_.txt" on Windows.
        /// </summary>
        private static string replaceCharacters(string s, char[] charsBeingReplaced, char replacementCh)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            if (charsBeingReplaced == null || charsBeingReplaced.Length == 0) return s;

            StringBuilder retval = new StringBuilder();
            foreach (var ch in s)
            {
                // Note: List of invalid file name chars needs to be sorted in advance to use it with BinarySearch.
                retval.Append(Array.BinarySearch(charsBeingReplaced, ch) >= 0 ? replacementCh : ch);
            }

            return retval.ToString();
        }
        #endregion // Handling invalid chars in file names

        public static bool IsEmailAddressValid(string emailAddress)
        {
            try
            {
                // Unparsable text gives false, and any exception thrown while parsing is also
                // reported as false.
                return InternetAddress.TryParse(emailAddress, out var _);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Prepares msg for 8-bit transport at the given line limit, writes it to a temp file, then
        /// copies it line by line into a second temp file, splitting any line over the limit except
        /// Content-Type lines. If anything was split, msg is reloaded from the rewritten file,
        /// which is why it is passed by ref. The returned bytes always come from the rewritten
        /// file, and both temp files are deleted in every case.
        /// </summary>
        public static byte[] GetBytesFromNewMessage(ref MimeMessage msg, int maxLineLength = 78)
        {
            string tempMessageFile = Path.GetTempFileName();
            string tempFixedFile = Path.GetTempFileName();
            try
            {
                msg.Prepare(EncodingConstraint.EightBit, maxLineLength);
                msg.WriteTo(tempMessageFile);

                bool messageIsWrong = false;
                using (StreamReader reader = new StreamReader(new FileStream(tempMessageFile, FileMode.Open, FileAccess.Read)))
                using (StreamWriter writer = new StreamWriter(new FileStream(tempFixedFile, FileMode.Create, FileAccess.Write)))
                {
                    string orgStr;
                    string newStr;
                    int count;
                    int idx;
                    int lenToPlace;
                    bool inHeaders = true;

                    while (reader.EndOfStream == false)
                    {
                        orgStr = reader.ReadLine();
                        // The first empty line separates headers from body, so inHeaders switches
                        // to false there and never switches back.
                        if (orgStr.Length == 0)
                            inHeaders = false;
                        count = orgStr.Length;
                        if (count <= maxLineLength)
                            writer.WriteLine(orgStr);
                        else if (orgStr.StartsWith("Content-Type", StringComparison.OrdinalIgnoreCase))  // DO NOT mess up content-type                                   
                            writer.WriteLine(orgStr);
                        else
                        {
                            messageIsWrong = true;
                            idx = 0;
                            // Chunks are three shorter than the limit. With the default 78 and a
                            // 160-character line, chunks of 75, 75 and 10 are written, and count
                            // goes 160, 85, 10, 0. In headers the later chunks get a leading space
                            // so they read as folded continuation lines: 75, 76 and 11 characters.
                            lenToPlace = maxLineLength - 3;

                            do
                            {
                                newStr = orgStr.Substring(idx, lenToPlace);
                                writer.WriteLine(inHeaders && idx > 0 ? " " + newStr : newStr);
                                idx += lenToPlace;
                                count -= lenToPlace;

                                if (count < lenToPlace)
                                    lenToPlace = count;
                            }
                            while (count > 0);
                        }
                    }
                }

                // Reloading keeps the caller's message object consistent with the bytes that are
                // returned.
                if (messageIsWrong == true)
                    msg = MimeMessage.Load(tempFixedFile);

                return File.ReadAllBytes(tempFixedFile);
            }
            finally
            {
                if (File.Exists(tempMessageFile) == true)
                    File.Delete(tempMessageFile);

                if (File.Exists(tempFixedFile) == true)
                    File.Delete(tempFixedFile);
            }
        }
    }
}
