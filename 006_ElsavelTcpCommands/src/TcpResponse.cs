using System;

namespace Elsavel.Tcp.Commands {
    /// <summary>
    /// A response keeps its request's message id and code so the two can be matched.
    /// </summary>
    public class TcpResponse : TcpCommand {
        /// <summary>
        /// Reusing the request id lets the receiver pair this response with the pending request.
        /// </summary>
        public TcpResponse ( TcpCommand request, string[] parameters ) : base ( TcpCommandType.Response, request.CommandCode, parameters ) {
            this._msgId = request.MsgId;
        }

        public TcpResponse ( TcpRequest request ) : this ( request, null ) { }

        /// <summary>
        /// Rewraps a parsed command; the parameter array is shared and raw data, creation time and
        /// checksum flag are not carried over.
        /// </summary>
        public TcpResponse ( TcpCommand cmd ) {
            if ( cmd._commandType != TcpCommandType.Response ) {
                throw new ArgumentException ( "Invalid command type" );
            }

            this._version = cmd._version;
            this._msgId = cmd._msgId;
            this._commandType = cmd._commandType;
            this._commandCode = cmd._commandCode;

            this._parameters = cmd._parameters;
        }


        public TcpResponse ( string packet ) : base ( packet ) {
            if ( CommandType != TcpCommandType.Response ) {
                throw new ArgumentException ( "Invalid command type" );
            }
        }

        /// <summary>
        /// The creation time of this object, taken at parse time when the response was read from a
        /// packet.
        /// </summary>
        public DateTime ArrivalTime {
            get { return this._creationDateUtc; }
        }
    }
}
