/*
 * Represents a stored mail message by its file path and read flag, parsing the file with MimeKit
 * only when Message is first read and caching the result. DateSent reads through Message, so it
 * also triggers that load. Changing FileName after loading does not replace a message already
 * cached.
 */
using System;
using MimeKit;

namespace Elsavel.Client.Agent.Emailing
{
    class MailEntry
    {
        private string _fileName;
        private MimeMessage _message;
        private bool _isRead = false;
        public MailEntry()
        { }

        public MailEntry(string fileName, bool isRead)
        {
            _fileName = fileName;
            _isRead = isRead;
        }

        public MimeMessage Message
        {
            get
            {
                if (_message == null)
                {                    
                    // Parsed once; later reads return this same instance even if the file changes
                    // on disk.
                    _message = MimeMessage.Load(_fileName);
                }

                return _message;
            }
        }

        public bool IsRead
        {
            get
            {
                return _isRead;
            }
            set
            {
                _isRead = value;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public DateTime DateSent
        {
            get
            {
                // Date is a DateTimeOffset; LocalDateTime converts it to the machine's local time
                // zone.
                return this.Message.Date.LocalDateTime;
            }
        }
    }
}
