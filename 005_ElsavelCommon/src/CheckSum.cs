namespace Elsavel.Common
{
    /// <summary>
    /// This provides a CheckSum algorithm.
    /// </summary>
    public sealed class CheckSum
    {
        private int _value;
        private int _r;
        private int _c1;
        private int _c2;
        
        /// <summary>
        /// Initializes a new instance of CheckSum class with
        /// default fields.
        /// </summary>
        public CheckSum() : this(84_925, 72_861, 59_314) { }

        /// <summary>
        /// Initializes a new instance of CheckSum class with
        /// specific fields.
        /// </summary>
        public CheckSum(int r, int c1, int c2)
        {
            _r = r;
            _c1 = c1;
            _c2 = c2;
            _value = 0;
        }

        /// <summary>
        /// Adds a byte to the check sum.
        /// </summary>
        /// <param name="value">A byte to add.</param>
        public void Add(byte value)
        {
            // Each byte is XOR-ed with bits 8 and up of the running key, and the key is then
            // advanced from the result. Because of this, byte order changes the sum.
            int cipher = value ^ (_r >> 8);
            // The int arithmetic can overflow and wrap, unless it is compiled as checked, in which
            // case it throws.
            _r = (cipher + _r) * _c1 + _c2;
            // The sum adds the transformed bytes and can wrap after many inputs; with no bytes
            // added it stays 0.
            _value += cipher;
        }

        /// <summary>
        /// Gets the compute check sum.
        /// </summary>
        public int Value
        {
            get { return _value; }
        }
    }
}
