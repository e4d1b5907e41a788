using System;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// The encoding of binary data in a message: an IEEE 488.2 arbitrary block of definite length
    /// ("#&lt;digits&gt;&lt;length&gt;&lt;data&gt;") or of indefinite length ("#0&lt;data&gt;" ended by the message end).
    /// Each element type has its VISA formatted I/O scan string.
    /// </summary>
    [Serializable]
    public sealed class BinaryEncoding
    {
        /// <summary>Definite length block data (VISA conversion "b").</summary>
        public static readonly BinaryEncoding DefiniteLengthBlockData = new BinaryEncoding('b');

        /// <summary>Indefinite length block data (VISA conversion "B").</summary>
        public static readonly BinaryEncoding IndefiniteLengthBlockData = new BinaryEncoding('B');

        private readonly char _conversion;

        private BinaryEncoding(char conversion)
        {
            _conversion = conversion;
        }

        /// <summary>
        /// "%#" takes the element count from the argument list; the size modifier picks the element
        /// width: none for 8 bits, "h" for 16, "l" for 32, "z" for a 32-bit and "Z" for a 64-bit float.
        /// </summary>
        private string ScanString(string sizeModifier)
        {
            return "%#" + sizeModifier + _conversion;
        }

        internal string ByteScanString { get { return ScanString(""); } }
        internal string SByteScanString { get { return ScanString(""); } }
        internal string Int16ScanString { get { return ScanString("h"); } }
        internal string UInt16ScanString { get { return ScanString("h"); } }
        internal string Int32ScanString { get { return ScanString("l"); } }
        internal string UInt32ScanString { get { return ScanString("l"); } }
        internal string SingleScanString { get { return ScanString("z"); } }
        internal string DoubleScanString { get { return ScanString("Z"); } }
    }
}
