using System;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Identifies a root definition (aka root VI) in terms of LabVIEW document name,
    /// and target name.
    /// </summary>
    [DebuggerDisplay("{CompiledSourceName}:{CloneNumber}")]
    public struct NativeExecutableEditorId : IEquatable<NativeExecutableEditorId>
    {
        /// <summary>
        /// Source name + owning component.
        /// </summary>
        private readonly CompilableDefinitionName _name;

        /// <summary>
        /// Each clone of this document in this target has
        /// a unique number.
        /// </summary>
        private readonly int _cloneNumber;

        /// <summary>
        /// The LabVIEW context (either default or built through a WithContext primitive).
        /// </summary>
        private readonly NativeLVContext _context;
    
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeExecutableEditorId"/> struct
        /// which represents a clone number 0.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="context">The context.</param>
        public NativeExecutableEditorId(CompilableDefinitionName name, NativeLVContext context)
            : this(name, 0, context)
        {
            // Intentionally forward to the other constructor.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeExecutableEditorId"/> struct.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="cloneNumber">The clone number.</param>
        /// <param name="context">The context.</param>
        public NativeExecutableEditorId(CompilableDefinitionName name, int cloneNumber, NativeLVContext context)
        {
            // Nothing is validated here; a clone number of zero or below counts as not a clone.
            _name = name;
            _cloneNumber = cloneNumber;
            _context = context;
        }

        /// <summary>
        /// Gets the source name of the LabVIEW definition being compiled (typically a VI
        /// name like [VI].vi). Along with the owning component runtime name, forms a unique
        /// identifier for a LabVIEW definition.
        /// </summary>
        public CompilableDefinitionName CompiledSourceName => _name;

        /// <summary>
        /// Gets the runtime name of the component owning the compiled document.
        /// </summary>
        public string CompiledOwningComponentRuntimeName => _name.OwningComponentRuntimeName;

        /// <summary>
        /// Gets the clone number; separately loaded VIs with the same document name and
        /// target have a unique clone identifier.
        /// </summary>
        public int CloneNumber => _cloneNumber;

        /// <summary>
        /// Gets a value indicating whether or not the VI is a clone.
        /// </summary>
        public bool IsClone => CloneNumber > 0;

        /// <summary>
        /// Determines whether or not this id represents a clone of the specified definition
        /// name and target.
        /// </summary>
        /// <param name="other">The other id.</param>
        /// <returns><c>true</c> if this is a clone of the specified id; otherwise, <c>false</c>.</returns>
        public bool IsCloneOf(NativeExecutableEditorId other)
        {
            // True only when this id is a clone (number above zero) and names the same definition
            // and context under a different number, e.g. clone 2 is a clone of clone 0 or clone 3,
            // but never of itself.
            return _name == other._name &&
                _context == other._context &&
                CompiledOwningComponentRuntimeName == other.CompiledOwningComponentRuntimeName &&
                IsClone &&
                _cloneNumber != other._cloneNumber;
        }

        /// <summary>
        /// Provides a string representation of the identifier.
        /// </summary>
        /// <returns>The string representation.</returns>
        public override string ToString()
        {
            // The context and owning component are left out, so two unequal ids can print the same
            // text.
            return $"{CompiledSourceName}:{CloneNumber}";
        }

        /// <summary>
        /// Determines whether or not this object is equal to the parameter.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <returns><c>true</c> if they are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(NativeExecutableEditorId other)
        {
            // Every field that takes part in equality must also feed the hash code below, or
            // dictionary lookups will miss equal ids.
            return object.Equals(_name, other._name) &&
                _cloneNumber == other._cloneNumber &&
                _context.Equals(other._context) &&
                string.Equals(CompiledOwningComponentRuntimeName, other.CompiledOwningComponentRuntimeName);
        }

        /// <summary>
        /// Determines whether or not this object is equal to the parameter.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if they are equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // A boxed null never equals a struct value.
            if (obj == null)
            {
                return false;
            }

            // Only another NativeExecutableEditorId can compare equal; other types return false.
            return obj is NativeExecutableEditorId && Equals((NativeExecutableEditorId)obj);
        }

        /// <summary>
        /// Gets the hash code for the object.
        /// </summary>
        /// <returns>An integer containing the hash code.</returns>
        public override int GetHashCode()
        {
            // The name, clone number, context and owning component are combined in the same set
            // Equals compares; a null component name contributes a null hash.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(_name.GetHashCode(), _cloneNumber), _context.GetHashCode()), CompiledOwningComponentRuntimeName?.GetHashCode());
        }

        /// <summary>
        /// Determines whether or not the two objects are equal.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns><c>true</c> if they are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(NativeExecutableEditorId left, NativeExecutableEditorId right)
        {
            // Structs cannot be null, so both operators simply delegate to Equals.
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether or not the two objects are not equal.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns><c>true</c> if they are not equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(NativeExecutableEditorId left, NativeExecutableEditorId right)
        {
            return !left.Equals(right);
        }
    }
}
