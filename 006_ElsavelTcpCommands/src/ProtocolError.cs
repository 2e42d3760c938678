using System;

namespace Elsavel.Tcp.Commands {
    /// <summary>Exception for protocol errors</summary>
    [Serializable]
    public class ProtocolError : Exception {
        /// <summary>Creates a ProtocolError exception</summary>
        public ProtocolError( ) : this( "Protocol Error" ) { }

        /// <summary>Creates a ProtocolError exception with the specified message</summary>
        /// <param name="message">Exception message</param>
        public ProtocolError ( string message ) : base ( message ) { }
    }
}
