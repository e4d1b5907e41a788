/*
 * Implements IBufferedReader by handing each scan to the native viScanf on the wrapped session's
 * current handle. It then passes the returned status to that session's CheckStatusAndThrow. The
 * overloads differ only in how the receiver is marshalled: out parameters for single values, and a
 * count plus an array or StringBuilder for bulk data. Flush throws away what viScanf has buffered
 * but not yet consumed.
 */
using System.Text;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// Formatted input of a message-based session through VISA's buffered viScanf; a failing status
    /// throws.
    /// </summary>
    internal class BufferedReaderImpl : IBufferedReader
    {
        /// <summary>
        /// viFlush mask that discards the formatted I/O read buffer (VI_READ_BUF_DISCARD).
        /// </summary>
        private const short ReadBufferDiscard = 4;

        /// <summary>
        /// Set once by the constructor; each call reads its Handle at call time, so the reader
        /// follows the session it was built for.
        /// </summary>
        private Session _session;

        public BufferedReaderImpl(Session s)
        {
            _session = s;
        }

        /// <summary>
        /// The StringBuilder must have enough capacity for what the specifier lets viScanf write;
        /// count travels with it by reference.
        /// </summary>
        public void Scan(string scanSpecifier, ref int count, StringBuilder receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, out char receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, out receiver));
        }

        public void Scan(string scanSpecifier, out int receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, out receiver));
        }

        public void Scan(string scanSpecifier, out double receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, out receiver));
        }

        /// <summary>
        /// Takes no receiver, for specifiers whose conversions store nothing.
        /// </summary>
        public void Scan(string scanSpecifier)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier));
        }

        /// <summary>
        /// count goes in and comes back: before the call it tells a "%#" conversion how many
        /// elements receiver can take, and after it holds how many were stored. Passing a count
        /// larger than the array would let native code write past it.
        /// </summary>
        public void Scan(string scanSpecifier, ref int count, byte[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        /// <summary>
        /// Pairs with the "h" size modifier, so each element is read as 16 bits.
        /// </summary>
        public void Scan(string scanSpecifier, ref int count, short[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, ref int count, ushort[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, ref int count, int[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, ref int count, uint[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, ref int count, float[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, ref int count, double[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        public void Scan(string scanSpecifier, ref int count, sbyte[] receiver)
        {
            _session.CheckStatusAndThrow(VisaDll.viScanf(_session.Handle, scanSpecifier, ref count, receiver));
        }

        /// <summary>
        /// Discarding the formatted read buffer makes the next Scan read fresh input from the
        /// device instead of bytes left over from an earlier reply.
        /// </summary>
        public void Flush()
        {
            _session.CheckStatusAndThrow(VisaDll.viFlush(_session.Handle, ReadBufferDiscard));
        }
    }
}
