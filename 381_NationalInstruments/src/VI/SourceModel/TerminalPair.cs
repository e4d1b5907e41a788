/*
 * Holds an outer border node terminal together with its inner terminal, as a value type whose
 * equality compares both terminals. The equality operators and both Equals overloads all go
 * through the typed Equals, so two pairs are equal exactly when their Outer and Inner match.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Pair of border node terminal to its associated inner terminal
    /// </summary>
    public struct TerminalPair
    {
        /// <summary>
        /// Outer Terminal
        /// </summary>
        public BorderNodeTerminal Outer { get; set; }
        
        /// <summary>
        /// Inner Terminal
        /// </summary>
        public BorderNodeTerminal Inner { get; set; }
        
        /// <inheritdoc/>
        public bool Equals(TerminalPair other)
        {
            // Both terminals are compared with ==, so two pairs with null in the same slots are
            // equal.
            return other.Outer == this.Outer && other.Inner == this.Inner;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Anything that is not a TerminalPair falls through to ValueType.Equals.
            if (obj is TerminalPair)
                return this.Equals((TerminalPair)obj);
            return base.Equals(obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The hash comes from the ValueType default rather than from Outer and Inner
            // explicitly.
            return base.GetHashCode();
        }
        
        /// <inheritdoc/>
        public static bool operator ==(TerminalPair pair1, TerminalPair pair2)
        {
            // The operator delegates to the typed Equals, so it matches Equals in every case.
            return pair1.Equals(pair2);
        }

        /// <inheritdoc/>
        public static bool operator !=(TerminalPair pair1, TerminalPair pair2)
        {
            return !pair1.Equals(pair2);
        }
    }
}
