using System;

namespace Elsavel.Tcp.Commands {
    /// <summary>
    /// A command always typed as Notification.
    /// </summary>
    public class TcpNotification : TcpCommand {
        public TcpNotification ( TcpCommandCode commandCode, string[] parameters )
            : base ( TcpCommandType.Notification, commandCode, parameters ) { }

        public TcpNotification ( TcpCommandCode commandCode ) : base ( TcpCommandType.Notification, commandCode, null ) { }

        /// <summary>
        /// Parsing succeeds only for notification packets; other valid types raise
        /// ArgumentException, not ProtocolError.
        /// </summary>
        public TcpNotification ( string packet ) : base ( packet ) {
            if ( CommandType != TcpCommandType.Notification ) {
                throw new ArgumentException ( "Invalid command type" );
            }
        }
    }
}
