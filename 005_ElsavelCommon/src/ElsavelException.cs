using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace Elsavel.Common
{
    /// <summary>
    /// This represents application-specific custom exceptions.
    /// </summary>
    [Serializable]
    public sealed class ElsavelException : Exception, ISerializable
    {
        private ErrorCode _errorCode;

        /// <summary>
        /// Initializes a new instance of ElsavelException class to default.
        /// </summary>
        public ElsavelException() : this(string.Empty) { }

        /// <summary>
        /// Initializes a new instance of ElsavelException class to a specified
        /// error message.
        /// </summary>
        /// <param name="message">Error message</param>
        public ElsavelException(string message) : base(message) 
        {
            // A message-only exception reports InternalError; the constructors that take a code
            // overwrite this after the chained call.
            _errorCode = ErrorCode.InternalError;
        }

        /// <summary>
        /// Initializes a new instance of ElsavelException class to a specified
        /// error message and inner exception that is the cause of exception.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ElsavelException(string message, Exception innerException) : base(message, innerException) 
        {
            _errorCode = ErrorCode.InternalError;
        }

        /// <summary>
        /// Initializes a new instance of ElsavelException class to a specified
        /// error message defined in ErrorCode.
        /// </summary>
        /// <param name="error">Error message.</param>
        public ElsavelException(ErrorCode error) : this(string.Empty) 
        {
            _errorCode = error;
        }

        /// <summary>
        /// Initializes a new instance of ElsavelException class to a specified
        /// error number.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        public ElsavelException(int errorCode) : this(string.Empty) 
        {
            // Any integer is accepted without validation; unknown values are described as "Error
            // n".
            _errorCode = (ErrorCode)errorCode;
        }

        /// <summary>
        /// Initializes a new instance of ElsavelException class to a specified
        /// error message defined in ErrorCode and additional reference.
        /// </summary>
        /// <param name="error">Error message.</param>
        /// <param name="additionalReference">Additional reference.</param>
        public ElsavelException(ErrorCode error, string additionalReference) : this(additionalReference) 
        {
            _errorCode = error;
        }

        /// <summary>
        /// Initializes a new instance of ElsavelException class to a specified
        /// error number and additional reference.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="additionalReference">Additional reference.</param>
        public ElsavelException(int errorCode, string additionalReference) : this(additionalReference) 
        {
            _errorCode = (ErrorCode)errorCode; 
        }

        private ElsavelException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the value stored under the same key that GetObjectData writes, so the two key
            // names must match.
            _errorCode = (ErrorCode)info.GetValue("ErrorCode", typeof(ErrorCode));
        }
        
        // ######################### public methods #########################

        /// <summary>
        /// Gets a message string representation of this exception.
        /// </summary>
        public override string Message
        {
            // For example, ErrorCode.AccessDenied with an empty message gives "Error 25. Access
            // denied. ", and Success gives "Error 0. . ".
            get { return string.Format("Error {0}. {1}. {2}", (int)_errorCode, _errorCode.GetDescription(), base.Message); }
        }

        /// <summary>
        /// Sets a SerializationInfo with information about exception.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", _errorCode);
        }

        /// <summary>
        /// Gets an error code defined in ErrorCode enumeration.
        /// </summary>
        public ErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// Gets a numberic value of error code.
        /// </summary>
        [XmlIgnore]
        public int ErrorNumber
        {
            get { return (int)_errorCode; }
        }

        public static bool operator == (ElsavelException exc, int errorNumber)
        {
            // Comparing a null exception with any number is false, and the != operators below are
            // true for null, so the two always disagree.
            if ((object)exc == null) return false;
            return exc.ErrorNumber == errorNumber;
        }

        public static bool operator == (int errorNumber, ElsavelException exc)
        {
            if ((object)exc == null) return false;
            return exc == errorNumber;
        }

        public static bool operator != (ElsavelException exc, int errorNumber)
        {
            if ((object)exc == null) return true;
            return exc.ErrorNumber != errorNumber;
        }

        public static bool operator != (int errorNumber, ElsavelException exc)
        {
            if ((object)exc == null) return true;
            return exc != errorNumber;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Two exceptions are equal when their codes match, whatever their messages; any other
            // object is compared against the ErrorCode value itself.
            if (this.GetType() == obj.GetType()) return _errorCode == ((ElsavelException)obj).ErrorCode;
            return this.ErrorCode.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash is the code number, which keeps it consistent with Equals, since exceptions
            // with equal codes hash alike.
            return (int)_errorCode;
        }
    }        
}
