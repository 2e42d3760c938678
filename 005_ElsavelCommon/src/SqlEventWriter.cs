using System;
using System.Data;
using System.Data.SqlClient;

namespace Elsavel.Common
{
    /// <summary>
    /// This class handles writing entries to the log database.
    /// </summary>
    internal class SqlEventWriter : IDisposable
    {
        private readonly object _sync;
        private string _connectionString;
        private bool _isConnectionStringEmpty;
        private SqlCommand _insertCmd;
        private SqlParameter _creationDateParam;
        private SqlParameter _messageParam;
        private SqlParameter _entryTypeParam;
        private SqlParameter _sourceParam;
        private SqlParameter _categoryParam;
        private SqlParameter _eventIdParam;
        private SqlParameter _usernameParam;
        private SqlParameter _machineNameParam;

        public SqlEventWriter()
        {
            _sync = new object();
            _connectionString = string.Empty;
            _isConnectionStringEmpty = true;

            // The command is built once and reused by every write, and the parameter objects are
            // kept in fields so each write only assigns values.
            _insertCmd = new SqlCommand("log_write_entry");

            _insertCmd.CommandType = CommandType.StoredProcedure;
            _creationDateParam = _insertCmd.Parameters.Add(
                "@creationDate", SqlDbType.DateTime);
            _messageParam = _insertCmd.Parameters.AddWithValue(
                "@message", string.Empty);
            _entryTypeParam = _insertCmd.Parameters.AddWithValue(
                "@entryType", SqlDbType.TinyInt);
            _sourceParam = _insertCmd.Parameters.AddWithValue(
                "@source", string.Empty);
            _categoryParam = _insertCmd.Parameters.AddWithValue(
                "@category", string.Empty);
            _usernameParam = _insertCmd.Parameters.AddWithValue(
                "@username", string.Empty);
            _machineNameParam = _insertCmd.Parameters.AddWithValue(
                "@machineName", string.Empty);
            _eventIdParam = _insertCmd.Parameters.AddWithValue(
                "@eventId", string.Empty);
        }

        #region IDisposable Members

        ~SqlEventWriter()
        {
            Dispose(false);
        }

        /// <summary>
        /// The database connection string.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                lock (_sync)
                {
                    return _connectionString;
                }
            }
            set
            {
                lock (_sync)
                {
                    // Username and machine name are captured only when the connection string is
                    // assigned, so every later entry carries the values read at that moment.
                    _usernameParam.Value = InternalEventLogEntry.Username;
                    _machineNameParam.Value = InternalEventLogEntry.MachineName;
                    _connectionString = value;
                    // A null or empty string turns writing off: WriteEvent then returns without
                    // opening a connection.
                    _isConnectionStringEmpty = string.IsNullOrEmpty(
                        _connectionString);
                }
            }
        }

        public void WriteEvent(InternalEventLogEntry entry)
        {
            // Use a new connection to avoid deadlock problems
            // since this method will be called simultaneously
            // by different threads
            using (SqlConnection conn = new SqlConnection())
            {
                // The code in this lock block doesn't lock
                // the the execution of the ADO closing statements
                lock (_sync)
                {
                    // Returning here skips Open entirely; the using block still disposes the
                    // unopened connection.
                    if (_isConnectionStringEmpty)
                    {
                        return;
                    }
                    // The check and the copy happen under one lock, so a concurrent setter cannot
                    // change the string between them. The getter takes the same lock again, which
                    // is allowed because the monitor is reentrant.
                    conn.ConnectionString = this.ConnectionString;
                }
                // Open runs outside the lock; the shared command is filled and executed under it.
                // Their exceptions reach the caller; the using block closes the connection either way.
                conn.Open();
                lock (_sync)
                {
                    _insertCmd.Connection = conn;
                    _creationDateParam.Value = entry.CreationDate;
                    _messageParam.Value = entry.Message;
                    // The entry type is sent as a single byte to match the TinyInt parameter.
                    _entryTypeParam.Value = (byte)entry.EntryType;
                    _sourceParam.Value = entry.Source;
                    _categoryParam.Value = entry.Category;
                    _eventIdParam.Value = entry.EventId;
                    _insertCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose of resources held by this instance.
            Dispose(true);

            // Suppress finalization of this disposed instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed
        /// and unmanaged resources;<c>false</c> to release only
        /// unmanaged resources.</param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose of resources held by this instance.
                _insertCmd?.Dispose();
                // Clearing the field makes a second Dispose call do nothing through the
                // null-conditional above.
                _insertCmd = null;
            }
        }

        #endregion
    }
}
