using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Elsavel.Tcp.Commands {
    /// <summary>
    /// Wire form: STX version|guid|type|code SOH params EOT crc ETX, with params joined by '|'.
    /// </summary>
    public class TcpCommand {
        internal static readonly char[] ParamSeparatorArray = { SEPARATOR_CHAR };
        internal const string PROTOCOL_VERSION_0100 = "0100";

        internal const char SOH = '\x01';
        internal const char STX = '\x02';
        internal const char ETX = '\x03';
        internal const char EOT = '\x04';

        public const char BeginCh = STX;
        public const char EndCh = ETX;

        internal const char SEPARATOR_CHAR = '|';
        internal const string SEPARATOR_STR = "|";

        internal TcpCommandType _commandType;
        internal TcpCommandCode _commandCode;
        internal string _cmdParameters = string.Empty;
        internal string _rawData;
        internal string[] _parameters;
        internal string _version = string.Empty;
        internal Guid _msgId = Guid.NewGuid();
        internal DateTime _creationDateUtc = DateTime.UtcNow;
        internal bool _crcCalculationEnabled = true;

        internal TcpCommand () { }

        public TcpCommand ( TcpCommandType commandType, TcpCommandCode commandCode, string[] parameters ) {
            _commandType = commandType;
            _commandCode = commandCode;
            _parameters = parameters;
        }

        public TcpCommand ( TcpCommandType commandType, TcpCommandCode commandCode ) : this ( commandType, commandCode, null ) { }

        public TcpCommand ( string packet ) {
            if ( string.IsNullOrEmpty ( packet ) ) {
                throw new ArgumentNullException ( "packet" );
            }

            var n = packet.Length;

            // An empty packet is rejected above, so indexing n - 1 is always in range.
            if ( packet[ 0 ] != STX || packet[ n - 1 ] != ETX ) {
                throw new ProtocolError ( "Framing error" );
            }

            var indexOfSOH = packet.IndexOf ( SOH );
            if ( indexOfSOH == -1 ) {
                throw new ProtocolError ( "Missing SOH" );
            }

            // EOT is searched only after SOH, so an EOT character in the header is never taken as
            // the payload end.
            var indexOfEOT = packet.IndexOf ( EOT, indexOfSOH + 1 );
            if ( indexOfEOT == -1 ) {
                throw new ProtocolError ( "Missing EOT" );
            }

            // The checksum covers everything from STX through EOT inclusive, matching what
            // ToPlainPacket hashes.
            var dataToCheck = packet.Substring ( 0, indexOfEOT + 1 );
            // The checksum text lies between EOT and the final ETX; n - indexOfEOT - 2 drops both.
            var crc = packet.Substring ( indexOfEOT + 1, n - indexOfEOT - 2 );

            // The literal "-1" means the sender skipped the checksum; any other text must match
            // exactly as a decimal string.
            _crcCalculationEnabled = ( crc != "-1" );

            if ( _crcCalculationEnabled ) {
                var crc2 = CRC16.Compute ( dataToCheck ).ToString ();
                if ( crc != crc2 ) {
                    throw new ProtocolError ( string.Format ( "CRC error. {0}-{1}", crc, crc2 ) );
                }
            }

            // Missing fields, a bad Guid or non-numeric type/code all surface as the same header
            // error.
            try {
                var parms = packet.Substring ( 1, indexOfSOH - 1 ).Split ( ParamSeparatorArray );
                _version = parms[ 0 ];
                _msgId = new Guid ( parms[ 1 ] );
                // The casts accept any integer, including values not defined in the enums.
                _commandType = ( TcpCommandType ) int.Parse ( parms[ 2 ] );
                _commandCode = ( TcpCommandCode ) int.Parse ( parms[ 3 ] );
            }
            catch {
                throw new ProtocolError ( "Header error" );
            }

            // An empty payload gives null Parameters rather than a one-element array holding an
            // empty string.
            var lenPayload = indexOfEOT - indexOfSOH - 1;
            if ( lenPayload > 0 ) {
                _rawData = packet.Substring ( indexOfSOH + 1, lenPayload );
                _parameters = _rawData.Split ( ParamSeparatorArray );
            }
            else {
                _rawData = null;
                _parameters = null;
            }
        }

        public string ProtocolVersion {
            get { return _version; }
        }

        public Guid MsgId {
            get { return _msgId; }
        }

        public TcpCommandType CommandType {
            get { return _commandType; }
        }

        public TcpCommandCode CommandCode {
            get { return _commandCode; }
        }

        public DateTime CreationDate {
            get { return _creationDateUtc; }
        }

        /// <summary>
        /// Built lazily from Parameters and cached; later changes to the parameter array are not
        /// reflected.
        /// </summary>
        public string RawData {
            get {
                if ( _rawData != null ) {
                    return _rawData;
                }
                if ( _parameters == null ) {
                    return null;
                }
                _rawData = String.Join ( SEPARATOR_STR, _parameters );
                return _rawData;
            }
        }

        public string[] Parameters {
            get { return _parameters; }
        }

        public string ToPlainPacket () {
            var sb = new StringBuilder ();
            // The version written is always 0100, whatever version a parsed packet carried.
            sb.Append ( STX ).Append ( PROTOCOL_VERSION_0100 ).Append ( SEPARATOR_CHAR )
                .Append ( _msgId.ToString () ).Append ( SEPARATOR_CHAR )
                .Append ( ( int ) _commandType ).Append ( SEPARATOR_CHAR ).Append ( ( int ) _commandCode )
                .Append ( SOH );
            if ( _parameters != null ) {
                // Parameters are joined unescaped; a '|' inside a value would split into extra
                // parameters when parsed.
                sb.Append ( String.Join ( SEPARATOR_STR, _parameters ) );
            }
            // The checksum is computed over the text built so far, which ends with EOT, as the
            // parser expects.
            sb.Append ( EOT ).Append ( _crcCalculationEnabled ? CRC16.Compute ( sb.ToString () ) : -1 ).Append ( ETX );
            return sb.ToString ();
        }

        public bool CRCCalculationEnabled {
            get { return _crcCalculationEnabled; }
            set { _crcCalculationEnabled = value; }
        }

        public void WriteToStream ( Stream stream ) {
            if ( _crcCalculationEnabled ) {
                writeToStreamWithCRC ( stream );
            }
            else {
                writeToStreamWithoutCRC ( stream );
            }
        }

        private void writeToStreamWithoutCRC ( Stream stream ) {
            // leaveOpen is true so the caller's stream stays usable after the writer is disposed.
            using ( var writer = new System.IO.StreamWriter ( stream, Encoding.UTF8, 128, true ) ) {
                writer.Write ( STX );
                writer.Write ( PROTOCOL_VERSION_0100 );
                writer.Write ( SEPARATOR_CHAR );
                writer.Write ( _msgId.ToString () );
                writer.Write ( SEPARATOR_CHAR );
                writer.Write ( ( int ) _commandType );
                writer.Write ( SEPARATOR_CHAR );
                writer.Write ( ( int ) _commandCode );
                writer.Write ( SOH );
                if ( _parameters != null ) {
                    writer.Write ( String.Join ( SEPARATOR_STR, _parameters ) );
                }
                writer.Write ( EOT );
                // Writes the text "-1", the marker the parser treats as no checksum.
                writer.Write ( ( int ) -1 );
                writer.Write ( ETX );
            }
        }

        private void writeToStreamWithCRC ( Stream stream ) {
            var s = ToPlainPacket ();
            // leaveOpen is true so the caller's stream stays usable after the writer is disposed.
            using ( var writer = new StreamWriter ( stream, new UTF8Encoding ( false, true ), 1024, true ) ) {
                writer.Write ( s );
            }
        }
    }
}
