using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Struct for storing an input and output terminal, mostly used in the 'out' parameter of GetTerminalUnflattened
    /// </summary>
    public struct TerminalInfo
    {
        /// <summary>
        /// The first <see cref="Terminal"/>, which should be either input or output
        /// </summary>
        public Terminal First { get; set; }

        /// <summary>
        /// The second <see cref="Terminal"/>, which should be either input or output and should not be the same <see cref="Direction"/>
        /// as First.
        /// </summary>
        public Terminal Second { get; set; }

        /// <summary>
        /// Gets the input terminal.
        /// </summary>
        public Terminal Input
        {
            get
            {
                // Returns null when neither terminal is an input.
                return GetTerminal(Direction.Input);
            }
        }

        /// <summary>
        /// Gets the output terminal.
        /// </summary>
        public Terminal Output
        {
            get
            {
                return GetTerminal(Direction.Output);
            }
        }

        /// <summary>
        /// Gets a <see cref="Terminal"/> by the given <see cref="Direction"/> if it exists, else null.
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public Terminal GetTerminal(Direction direction)
        {
            // First is checked before Second, so if both share a direction, First always wins and
            // Second is unreachable for that direction.
            if (First != null && First.Direction == direction)
            {
                return First;
            }
            else if (Second != null && Second.Direction == direction)
            {
                return Second;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Equality override.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is TerminalInfo)
            {
                TerminalInfo other = (TerminalInfo)obj;
                // Equality is by reference on each slot and is order-sensitive: swapping First and
                // Second gives unequal values.
                return ReferenceEquals(First, other.First) && ReferenceEquals(Second, other.Second);
            }
            return false;
        }

        /// <summary>
        /// Equality operator ==
        /// </summary>
        /// <param name="left">The left hand side of the equality check.</param>
        /// <param name="right">The right hand side of the equality check.</param>
        /// <returns>Returns whether or not the left and right hand sides are equal.</returns>
        public static bool operator ==(TerminalInfo left, TerminalInfo right) => Equals(left, right);

        /// <summary>
        /// Inequality operator !=
        /// </summary>
        /// <param name="left">The left hand side of the equality check.</param>
        /// <param name="right">The right hand side of the equality check.</param>
        /// <returns>Returns whether or not the left and right hand sides are not equal.</returns>
        public static bool operator !=(TerminalInfo left, TerminalInfo right) => !(left == right);

        /// <summary>
        /// Get Hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // With First null the hash is 0 even when Second is set; equal values still hash
            // alike, so this only adds collisions.
            if (First == null)
            {
                return 0;
            }
            else if (Second == null)
            {
                return First.GetHashCode();
            }
            else
            {
                // XOR makes swapped pairs hash alike even though Equals treats them as different,
                // which is allowed for hashing.
                return First.GetHashCode() ^ Second.GetHashCode();
            }
        }
    }
}
