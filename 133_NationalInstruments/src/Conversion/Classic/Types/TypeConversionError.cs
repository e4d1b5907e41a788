using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// A TypeConversionError describes an error that arose during type conversion, for
    /// situations where it is possible to recover from the error.
    ///
    /// TypeConversionErrors are problems during type conversion of some other reason that
    /// it is interesting and often useful to know about. A transformed type will still be
    /// returned with a list of errors that happened when that type was generated. Some
    /// errors will cause loss of information, for example reducing from int64 to int32,
    /// while preserving the content.
    /// </summary>
    public abstract class TypeConversionError
    {
        /// <summary>
        /// Protected constructor to enforce inheritance.
        /// </summary>
        protected TypeConversionError()
        {
        }
    }

    /// <summary>
    /// An error that arose during type conversion because an unsupported type was encountered.
    /// </summary>
    public sealed class UnsupportedTypeError : TypeConversionError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedTypeError"/> class.
        /// </summary>
        /// <param name="description">A description of the unsupported type.</param>
        public UnsupportedTypeError(string description)
        {
            // The description is stored as given; a null one makes ToString end with the prefix
            // alone.
            Description = description;
        }

        /// <summary>
        /// The description of the error.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Returns a string version of this error.
        /// </summary>
        /// <returns>A string description of this error.</returns>
        public override string ToString()
        {
            // Only this error and UnresolvedTypedefError override ToString, so FirstErrorString is
            // readable only for those two.
            return "unsupported type: " + Description;
        }
    }

    /// <summary>
    /// Base class for errors that arose during type conversion because the type was modified.
    /// </summary>
    internal abstract class TypeModificationError : TypeConversionError
    {
    }

    /// <summary>
    /// An error that arose during type conversion because the name of a type was changed.
    /// </summary>
    internal sealed class TypeNameChanged : TypeModificationError
    {
        internal TypeNameChanged(TypeNameChangedReasons reason)
        {
            // The reason is kept so callers can tell why the name changed; the enum has one
            // member, raised by variable-bound array conversion.
            Reason = reason;
        }

        public TypeNameChangedReasons Reason { get; }
    }

    // TypeNameChangedReasons: built once, from ConversionReport.cs (the values the callers use).

    /// <summary>
    /// An error that arose during type conversion because a type was replaced with a
    /// different type.
    /// </summary>
    internal sealed class TypeReplacedWithDifferentType : TypeModificationError
    {
        /// <summary>
        /// Carries no data; its presence alone marks a type mismatch, and as a
        /// TypeModificationError it still counts toward Success.
        /// </summary>
        internal TypeReplacedWithDifferentType()
        {
        }
    }

    /// <summary>
    /// An error that arose during type conversion because of unresolved typedef encountered.
    /// </summary>
    public sealed class UnresolvedTypedefError : TypeConversionError
    {
        internal UnresolvedTypedefError(QualifiedName unresolvedTypedefName)
        {
            // Kept so the message can name the typedef that could not be resolved.
            UnresolvedTypedefName = unresolvedTypedefName;
        }

        /// <summary>
        /// The qualified name of the unresolved typedef.
        /// </summary>
        public QualifiedName UnresolvedTypedefName { get; }

        /// <summary>
        /// Returns a string version of this error.
        /// </summary>
        /// <returns>A string description of this error.</returns>
        public override string ToString()
        {
            return "unresolved typedef: " + UnresolvedTypedefName;
        }
    }

    /// <summary>
    /// An error that arose during type conversion because a interface type was encountered.
    /// These are unsupported. Patch has a large list of the interface types that were
    /// special cased, but it is much simpler and easier to maintain just to not support
    /// interface types.
    /// </summary>
    public sealed class UnsupportedInterfaceTypeError : TypeConversionError
    {
        /// <summary>
        /// Internal constructor: only this assembly can report unsupported interface types.
        /// </summary>
        internal UnsupportedInterfaceTypeError()
        {
        }
    }
}
