using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Lvtype abstract base class. Maps to the patch type (C) or (P) as it appears in the heap.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public abstract class BaseType
    {
        public enum TypeAttribute
        {
            /// <summary>
            /// Bit flags from the classic type attributes; IsNoSelect and IsGeneric hold the
            /// decoded state.
            /// </summary>
            NoSelect = 0x8,
            Generic = 0x2000,
        }

        /// <summary>
        /// Override this to allow for visitor pattern support
        /// </summary>
        /// <param name="visitor">The visitor for traversing the type.</param>
        public abstract void AcceptVisitor(IBaseTypeVisitor visitor);

        /// <summary>
        /// Override this to allow for visitor pattern support
        /// </summary>
        /// <typeparam name="T">The generic type the visitor result will be cast into.</typeparam>
        /// <param name="visitor">The visitor for traversing the type.</param>
        public abstract T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor);

        /// <summary>
        /// Gets or sets the name of the type. This is used in conjunction with the typedef || bool. If
        /// the value is empty then this type is NOT a typedef. If the value is non-empty then
        /// this type is a typedef.
        /// </summary>
        /// <value>
        /// The name of the type.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is typedef.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is typedef; otherwise, <c>false</c>.
        /// </value>
        public bool IsTypedef { get; set; }

        /// <summary>
        /// Gets or sets the typedef time stamp.
        /// </summary>
        /// <value>
        /// The typedef timestamp.
        /// </value>
        public int TypedefTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the typedef path.
        /// </summary>
        /// <value>
        /// The typedef path.
        /// </value>
        public QualifiedName TypedefPath { get; set; }

        /// <summary>
        /// Null names show as an empty string, so the debugger display never prints "null".
        /// </summary>
        private string DebuggerDisplay => string.Format(CultureInfo.InvariantCulture, "CG Type: '{0}', '{1}'", GetType().Name, Name == null ? string.Empty : Name);

        /// <summary>
        /// Gets or sets a value indicating whether this instance is no select.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is no select; otherwise, <c>false</c>.
        /// </value>
        public bool IsNoSelect { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is generic.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is generic; otherwise, <c>false</c>.
        /// </value>
        public bool IsGeneric { get; set; }
    }
}
#pragma warning restore 618
