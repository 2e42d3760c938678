using System.Text;

namespace Elsavel.Tcp.Commands {
    /// <summary>
    /// Checksum used to frame packets; computed from UTF-8 bytes, so parser and writer must share
    /// this class.
    /// </summary>
    public static class CRC16 {
        public static int Compute ( int data ) {
            var acc = 0;
            // Only the low 7 bits of each byte are fed through the 0xA001 polynomial; bytes
            // differing only in the top bit give the same value.
            for ( var i = 0; i < 7; ++i ) {
                acc >>= 1;
                if ( ( ( data & 0x0001 ) ^ ( acc & 1 ) ) != 0 ) {
                    acc ^= 0xA001;
                }
                data >>= 1;
            }
            return acc;
        }

        public static int Compute ( string s ) {
            var acc = 0;
            var bytes = System.Text.Encoding.UTF8.GetBytes( s );
            var count = bytes.Length;
            for ( var i = 0; i < count; ++i ) {
                // Per-byte values are XORed rather than chained, so reordering bytes does not
                // change the sum.
                acc ^= Compute( bytes[ i ] );
            }
            return acc;
        }
    }
}
