using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extension methods for the <see cref="Direction"/> enumerator.
    /// </summary>
    public static class DirectionExtensions
    {
        /// <summary>
        /// If the <see cref="Direction"/> is <see cref="Direction.Input"/> return <see cref="Direction.Output"/>
        /// If the <see cref="Direction"/> is <see cref="Direction.Output"/> return <see cref="Direction.Input"/>
        /// Otherwise return the <see cref="Direction"/> passed in.
        /// </summary>
        /// <param name="direction">The <see cref="Direction"/>.</param>
        /// <returns>The inverted <see cref="Direction"/>.</returns>
        public static Direction Invert(this Direction direction)
        {
            // Input and Output swap, and the three non-directional values return unchanged. Any
            // value outside the enum throws instead of passing through.
            switch (direction)
            {
                case Direction.Input:
                    return Direction.Output;
                case Direction.Output:
                    return Direction.Input;
                case Direction.Unknown:
                case Direction.Conflict:
                case Direction.Bidirectional:
                    return direction;
                // This guards against enum values that were added or cast without being handled
                // here.
                default: throw new ArgumentOutOfRangeException(nameof(direction));
            }
        }

        /// <summary>Returns the opposite direction (another name of <see cref="Invert"/>).</summary>
        /// <param name="direction">The <see cref="Direction"/>.</param>
        /// <returns>The inverted <see cref="Direction"/>.</returns>
        public static Direction GetOppositeDirection(this Direction direction) => direction.Invert();

        /// <summary>
        /// Casts a Dfir <see cref="Direction"/> to a SourceModel <see cref="SourceModel.Direction"/>.
        /// </summary>
        /// <param name="direction">The <see cref="Direction"/>.</param>
        /// <returns>The corresponding <see cref="SourceModel.Direction"/>.</returns>
        public static SourceModel.Direction ToSourceModelDirection(this Direction direction)
        {
            switch (direction)
            {
                case Direction.Input:
                    return SourceModel.Direction.Input;
                case Direction.Output:
                    return SourceModel.Direction.Output;
                case Direction.Conflict:
                    return SourceModel.Direction.Conflict;
                // Unknown and Bidirectional both map to Bidirectional, so this conversion loses
                // information.
                case Direction.Unknown:
                    return SourceModel.Direction.InputOutput;
                case Direction.Bidirectional:
                    return SourceModel.Direction.InputOutput;
                default: throw new ArgumentOutOfRangeException(nameof(direction));
            }
        }

        /// <summary>
        /// Casts a SourceModel <see cref="SourceModel.Direction"/> to a Dfir <see cref="Direction"/>.
        /// </summary>
        /// <param name="direction">The <see cref="SourceModel.Direction"/>.</param>
        /// <returns>The corresponding <see cref="Direction"/>.</returns>
        public static Direction ToDfirDirection(this SourceModel.Direction direction)
        {
            switch (direction)
            {
                case SourceModel.Direction.Input:
                    return Direction.Input;
                case SourceModel.Direction.Output:
                    return Direction.Output;
                case SourceModel.Direction.Conflict:
                    return Direction.Conflict;
                // Bidirectional comes back as Unknown, not as Bidirectional. A Dfir Bidirectional
                // therefore returns as Unknown after a round trip through SourceModel.
                case SourceModel.Direction.InputOutput:
                    return Direction.Unknown;
                default: throw new ArgumentOutOfRangeException(nameof(direction));
            }
        }
    }
}
