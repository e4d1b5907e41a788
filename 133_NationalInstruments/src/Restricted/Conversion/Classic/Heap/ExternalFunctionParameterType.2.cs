using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using QualifiedName = NationalInstruments.Core.QualifiedName;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// A parameter type to an external function (<see cref="ExternalFunction"/>, <see cref="CallbackPrototype"/>, or QueuePrototype)
    /// </summary>
    internal class TypedefParameterType : ExternalFunctionParameterType
    {
        public TypedefParameterType(QualifiedName typedefName, BaseType configuredType)
        {
            TypedefName = typedefName;
            ConfiguredType = configuredType;
        }

        public TypedefParameterType(BaseType typedefType, BaseType configuredType)
        {
            TypedefType = typedefType;
            ConfiguredType = configuredType;
        }

        /// <summary>
        /// Gets the <see cref="BaseType"/> of the typedef.
        /// </summary>
        /// <value>If a <see cref="TypedefName"/> is specified, this is null and to be resolved later.</value>
        public BaseType TypedefType { get; }

        /// <summary>
        /// The parameter's configured type, for example possibly that the pointer size changes from 64-bit to 32-bit.
        /// </summary>
        public BaseType ConfiguredType { get; }

        /// <summary>
        /// Gets or sets the typedef name as a <see cref="QualifiedName"/>.
        /// </summary>
        /// <value>
        /// If a <see cref="TypedefType"/> is specified, this is null.
        /// </value>
        public QualifiedName TypedefName { get; set; }

        public override bool Equals(object obj)
        {
            var that = obj as TypedefParameterType;
            if (that == null)
            {
                return false;
            }

            // Equality compares the name and configured type but not TypedefType, so two instances
            // built from different typedef types with no name compare equal.
            return TypedefName == that.TypedefName
                   && ParameterConfiguredTypesAreEqual(ConfiguredType, that.ConfiguredType);
        }

        public override int GetHashCode()
        {
            // The hash uses only TypedefName, with a null contributing zero, since configured types
            // are compared structurally.
            return TypedefName?.GetHashCode() ?? 0;
        }

        public static bool operator ==(TypedefParameterType left, TypedefParameterType right)
        {
            // The object casts keep the null checks from calling this operator again; two nulls
            // are equal.
            return ((object)left == null) ? ((object)right == null) : left.Equals(right);
        }

        public static bool operator !=(TypedefParameterType left, TypedefParameterType right)
        {
            return !(left == right);
        }
    }

    internal class SimpleParameterType : ExternalFunctionParameterType
    {
        public SimpleParameterType(BaseType parameterType)
        {
            ParameterType = parameterType;
        }

        /// <summary>
        /// Gets the <see cref="BaseType"/> of the parameter.
        /// </summary>
        public BaseType ParameterType { get; }

        public override bool Equals(object obj)
        {
            var that = obj as SimpleParameterType;
            if (that == null)
            {
                return false;
            }

            return ParameterConfiguredTypesAreEqual(ParameterType, that.ParameterType);
        }

        public override int GetHashCode()
        {
            // Only the runtime type is hashed, since parameter types are compared structurally.
            // ParameterType is dereferenced directly here, unlike the null-tolerant hash of the
            // typedef variant.
            return ParameterType.GetType().GetHashCode();
        }

        public static bool operator ==(SimpleParameterType left, SimpleParameterType right)
        {
            return ((object)left == null) ? ((object)right == null) : left.Equals(right);
        }

        public static bool operator !=(SimpleParameterType left, SimpleParameterType right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// Exported under a name so the heap reader can pick this parser for multi-dimensional string
    /// arrays; each element is read with GetString.
    /// </summary>
    [Export("ArrayStringsSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ArrayStringsSpecialParser : CommonMultiDimensionArraySpecialParser<string>
    {
        protected override HeapParser.ParseFunction<string> GetParseFunction(Restricted.LabVIEW.Conversion.Classic.Core.ITagParser tagParser)
        {
            return tagParser.GetString;
        }
    }
}
