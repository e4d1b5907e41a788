using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Represents a field of a datatype.
    /// </summary>
    public interface IFieldInfo : IMemberInfo
    {
        /// <summary>
        /// Returns the field attributes of this FieldInfo object.
        /// </summary>
        FieldAttributes Attributes { get; }

        /// <summary>
        /// Returns the FieldInfo object for the compiled field.
        /// </summary>
        FieldInfo CompiledField { get; }

        /// <summary>
        /// Returns the datatype of this field.
        /// </summary>
        IDataType FieldType { get; }

        /// <summary>
        /// Checks if the field is accessible only by this data type and the compiled code in this
        /// assembly.
        /// </summary>
        bool IsAssembly { get; }

        /// <summary>
        /// Returns True if the FieldInfo object is based on a compiled field.
        /// </summary>
        bool IsCompiled { get; }

        /// <summary>
        /// Checks if the field is accessible only by the parent type and family.
        /// </summary>
        bool IsFamily { get; }

        /// <summary>
        /// Checks if the field is accessible by sub types only in this assembly.
        /// </summary>
        bool IsFamilyAndAssembly { get; }

        /// <summary>
        /// Checks if the field is accessible by sub types anywhere, as well as throughout this assembly.
        /// </summary>
        bool IsFamilyOrAssembly { get; }

        /// <summary>
        /// Checks if the field type is InitOnly.
        /// </summary>
        bool IsInitOnly { get; }

        /// <summary>
        /// Checks if the field type is Literal.
        /// </summary>
        bool IsLiteral { get; }

        /// <summary>
        /// The field will not be persisted.
        /// </summary>
        bool IsNotSerialized { get; }

        /// <summary>
        /// Returns true if the field has a Pinvoke implementationn.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Pinvoke", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Microsoftdiditfirst")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Impl", Justification = "TODO")]
        bool IsPinvokeImpl { get; }

        /// <summary>
        /// Checks if the field is information is private.
        /// </summary>
        bool IsPrivate { get; }

        /// <summary>
        /// Checks if the field is information is public.
        /// </summary>
        bool IsPublic { get; }

        /// <summary>
        /// A special runtime method for the field.
        /// </summary>
        bool IsSpecialName { get; }

        /// <summary>
        /// Is the field static.
        /// </summary>
        bool IsStatic { get; }

        /// <summary>
        /// Gets the optional custom modifiers of the field.
        /// </summary>
        /// <returns>The optional custom modifiers of the field.</returns>
        IDataType[] GetOptionalCustomModifiers();

        /// <summary>
        /// Returns a literal value associated with the field by the compiler.
        /// </summary>
        /// <returns>A literal value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        object GetRawConstantValue();

        /// <summary>
        /// Gets the required custom modifiers of the field.
        /// </summary>
        /// <returns>The required custom modifiers of the field.</returns>
        IDataType[] GetRequiredCustomModifiers();
    }
}
