using NationalInstruments.CommonModel;
using System;
using System.Linq;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Result of a terminal name mapping.
    /// Stores all possible results of mapping of terminal name in node mutation.
    /// </summary>
    public struct TerminalMappingResult
    {
        /// <summary>
        /// A special value returned in the case when terminal should be removed.
        /// </summary>
        private static readonly object _removedValue = new object();

        /// <summary>
        /// Terminal name is unmapped.
        /// </summary>
        public static readonly TerminalMappingResult UnmappedTerminal = new TerminalMappingResult(null);

        /// <summary>
        /// Terminal should be removed during migration.
        /// </summary>
        public static readonly TerminalMappingResult RemovedTerminal = new TerminalMappingResult(_removedValue);

        /// <summary>
        /// Stores target value stored in this mapping.
        /// </summary>
        private readonly object _targetValue;

        /// <summary>
        /// Constructs terminal mapping result with specified target value.
        /// </summary>
        /// <param name="target">
        /// Target of terminal name mapping.
        /// </param>
        private TerminalMappingResult(object target)
        {
            // A null target is the unmapped state, so default(TerminalMappingResult) equals
            // UnmappedTerminal. Fresh result arrays therefore start out unmapped.
            _targetValue = target;
        }

        /// <summary>
        /// Constructs terminal mapping result with new terminal name.
        /// </summary>
        /// <param name="newTerminalName">New terminal name.</param>
        public TerminalMappingResult(string newTerminalName)
            : this((object)newTerminalName)
        { }

        /// <summary>
        /// Returns new terminal name from mapping, or <c>null</c> if the target value is not a string.
        /// </summary>
        public string NewTerminalName
        {
            // Both RemovedTerminal and UnmappedTerminal give null here. Compare against those
            // statics to tell removal apart from no mapping.
            get { return _targetValue as string; }
        }

        /// <summary>
        /// Returns whether <paramref name="obj"/> is equal to this value type.
        /// </summary>
        /// <param name="obj"> The object to test. </param>
        /// <returns> Returns <c>true</c> or <c>false</c> indicating whether obj is the same value as this instance. </returns>
        public override bool Equals(object obj)
        {
            // Compares the stored objects with object.Equals, so equal names match and the removed
            // sentinel matches only itself.
            return obj is TerminalMappingResult
                && object.Equals(((TerminalMappingResult)obj)._targetValue, _targetValue);
        }

        /// <summary>
        /// Gets a hash code that represents this instance.
        /// </summary>
        /// <returns> The hash code. </returns>
        public override int GetHashCode()
        {
            // Null maps to 0 so that unmapped results hash without throwing.
            return (_targetValue == null) ? 0 : _targetValue.GetHashCode();
        }

        /// <summary>
        /// Checks on equality of two terminal mapping results.
        /// </summary>
        /// <param name="left">
        /// First operand.
        /// </param>
        /// <param name="right">
        /// Second operand.
        /// </param>
        /// <returns>
        /// <c>true</c> - if both operand equal.
        /// <c>false</c> - otherwise.
        /// </returns>
        public static bool operator ==(TerminalMappingResult left, TerminalMappingResult right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Checks on inequality of two terminal mapping results.
        /// </summary>
        /// <param name="left">
        /// First operand.
        /// </param>
        /// <param name="right">
        /// Second operand.
        /// </param>
        /// <returns>
        /// <c>true</c> - if both operands not equal.
        /// <c>false</c> - otherwise.
        /// </returns>
        public static bool operator !=(TerminalMappingResult left, TerminalMappingResult right)
        {
            return !left.Equals(right);
        }
    }
}
