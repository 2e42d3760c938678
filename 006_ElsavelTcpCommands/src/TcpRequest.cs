using System;

namespace Elsavel.Tcp.Commands {
    /// <summary>
    /// A command always typed as Request.
    /// </summary>
    public class TcpRequest : TcpCommand {
        public TcpRequest ( TcpCommandCode commandCode, string[] parameters ) : base ( TcpCommandType.Request, commandCode, parameters ) { }

        public TcpRequest ( TcpCommandCode commandCode ) : base ( TcpCommandType.Request, commandCode, null ) { }


        /// <summary>
        /// Only request packets are accepted; other types raise ArgumentException.
        /// </summary>
        public TcpRequest ( string packet ) : base ( packet ) {
            if ( CommandType != TcpCommandType.Request ) {
                throw new ArgumentException ( "Invalid command type" );
            }
        }

        /// <summary>
        /// Rewraps an already parsed command; the parameter array is shared, not copied, and the
        /// raw data, creation time and checksum flag are not carried over.
        /// </summary>
        public TcpRequest ( TcpCommand cmd ) {
            if ( cmd._commandType != TcpCommandType.Request ) {
                throw new ArgumentException ( "Invalid command type" );
            }

            this._version = cmd._version;
            this._msgId = cmd._msgId;
            this._commandType = cmd._commandType;
            this._commandCode = cmd._commandCode;

            this._parameters = cmd._parameters;
        }
    }
}
