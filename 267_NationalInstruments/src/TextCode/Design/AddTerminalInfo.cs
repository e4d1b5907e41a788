using System;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Represents the parameters for an operation that adds a terminal.
    /// </summary>
    public struct AddTerminalInfo : IEquatable<AddTerminalInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddTerminalInfo" /> structure.
        /// </summary>
        /// <param name="name">The name of the terminal.</param>
        /// <param name="direction">The direction of the terminal.</param>
        /// <param name="type">The <see cref="ValriTor">ValriTor</see> of the terminal.</param>
        public AddTerminalInfo(string name, Direction direction, ValriTor type) : this(name, direction, type, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddTerminalInfo" /> structure.
        /// </summary>
        /// <param name="name">The name of the terminal.</param>
        /// <param name="direction">The direction of the terminal.</param>
        /// <param name="type">The <see cref="ValriTor">ValriTor</see> of the terminal.</param>
        /// <param name="position">
        /// The position of the terminal (order in which the terminals are resolved).
        /// Use zero-based numbering.
        /// Use -1 to add the terminal to the end of all terminals.
        /// </param>
        public AddTerminalInfo(string name, Direction direction, ValriTor type, int position)
            : this()
        {
            // The chained this() zero-initializes every backing field so that the private setters
            // can be called from a struct constructor.
            Name = name;
            Direction = direction;
            DataType = type;
            // Position -1 means append after all terminals. The three-argument constructor passes
            // -1, while default(AddTerminalInfo) has Position 0 and a null Name.
            Position = position;
        }

        /// <summary>
        /// The name of the terminal.
        /// </summary>
        public string Name
        {
            get; 
            private set;
        }

        /// <summary>
        /// The direction of the terminal.
        /// </summary>
        public Direction Direction
        {
            get;
            private set;
        }

        /// <summary>
        /// The <see cref="ValriTor">ValriTor</see> of the terminal.
        /// </summary>
        public ValriTor DataType
        {
            get;
            private set;
        }

        /// <summary>
        /// The position of the terminal (order in which the terminals are resolved -- zero-based numbering).
        /// The default value is zero.
        /// </summary>
        public int Position
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(AddTerminalInfo other)
        {
            // All equality rules live in operator ==, so Equals and != always agree with it.
            return this == other;
        }

        /// <summary>
        /// Indicates whether this instance and the specified object are equal.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>True if the instances are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // A null argument or one of another type gives false; a boxed instance is unboxed and
            // compared by value.
            return ((obj is AddTerminalInfo) && Equals((AddTerminalInfo)obj));
        }

        /// <summary>
        /// The hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Combines the four fields with 17 and 37. Starting from 17, the first step gives 629
            // plus the hash of Name, and each later step multiplies by 37 before adding.
            int hashcode = 17;
            hashcode = (hashcode * 37) + (Name == null ? 0 : Name.GetHashCode());
            hashcode = (hashcode * 37) + DataType.GetHashCode();
            hashcode = (hashcode * 37) + Direction.GetHashCode();
            return (hashcode * 37) + Position.GetHashCode();
        }

        /// <summary>
        /// Converts this instance to its string representation.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // Position is formatted invariantly while the rest uses the current culture. The type
            // appears as its AsFormattedString.
            return string.Format(
                CultureInfo.CurrentCulture,
                "Name: {0} | Direction: {1} | Type: {2} | Position: {3}",
                Name,
                Direction,
                DataType.AsFormattedString,
                Position.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Indicates whether two <see cref="AddTerminalInfo"/> structures are equal.
        /// </summary>
        /// <param name="first">The first structure.</param>
        /// <param name="second">The second structure.</param>
        /// <returns>True if the structures are equal; otherwise, false.</returns>
        public static bool operator ==(AddTerminalInfo first, AddTerminalInfo second)
        {
            // Names match only under a case-sensitive current-culture comparison. Types are
            // compared ignoring modifiers, so two types that differ only in modifiers count as
            // equal.
            return string.Equals(first.Name, second.Name, StringComparison.CurrentCulture) &&
                first.Direction == second.Direction &&
                first.DataType.EqualsWithoutModifiers(second.DataType) &&
                first.Position.Equals(second.Position);
        }

        /// <summary>
        /// Indicates whether two <see cref="AddTerminalInfo"/> structures are not equal.
        /// </summary>
        /// <param name="first">The first structure.</param>
        /// <param name="second">The second structure.</param>
        /// <returns>True if the structures are not equal; otherwise, false.</returns>
        public static bool operator !=(AddTerminalInfo first, AddTerminalInfo second)
        {
            return !(first == second);
        }
    }
}
