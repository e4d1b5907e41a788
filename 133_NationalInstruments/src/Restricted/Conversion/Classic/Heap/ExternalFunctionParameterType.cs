/*
 * Compares parameter types of external function calls. The base class compares configured types by
 * shape. RefnumParameterType pairs a refnum's qualified name with its configured type and
 * overrides Equals, GetHashCode and both equality operators.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal abstract class ExternalFunctionParameterType
    {
        /// <summary>
        /// Two types match when their runtime classes match. Arrays also need the same element
        /// class and dimension count, and pointers compare their element types recursively. Any
        /// other pair of the same class counts as equal, whatever its details. For example, two
        /// arrays whose elements share a class and which both have two dimensions are equal.
        /// </summary>
        protected bool ParameterConfiguredTypesAreEqual(BaseType parameterType, BaseType otherParameterType)
        {
            if (parameterType.GetType() != otherParameterType.GetType())
            {
                return false;
            }

            var arrayType = parameterType as ArrayType;
            if (arrayType != null)
            {
                var otherArrayType = (ArrayType)otherParameterType;
                return arrayType.ElementType.GetType() == otherArrayType.ElementType.GetType() &&
                       arrayType.Dimensions.Count == otherArrayType.Dimensions.Count;
            }

            var pointerToType = parameterType as PointerToType;
            if (pointerToType != null)
            {
                var otherPointerToType = (PointerToType)otherParameterType;
                return ParameterConfiguredTypesAreEqual(pointerToType.ElementType, otherPointerToType.ElementType);
            }

            // Simple types are considered equal.
            return true;
        }
    }

    internal class RefnumParameterType : ExternalFunctionParameterType
    {
        public RefnumParameterType(QualifiedName refnumQualifiedName, BaseType configuredType)
        {
            RefnumQualifiedName = refnumQualifiedName;
            ConfiguredType = configuredType;
        }

        public QualifiedName RefnumQualifiedName { get; }

        public BaseType ConfiguredType { get; }

        public override bool Equals(object obj)
        {
            var refnumParameterType = obj as RefnumParameterType;

            if (refnumParameterType == null)
            {
                return false;
            }

            // Equality also requires both configured types to be adapting types, or configured
            // types that compare equal.
            return RefnumQualifiedName == refnumParameterType.RefnumQualifiedName &&
                   ((ExternalFunction.IsExternalFunctionAdaptingParameterType(ConfiguredType) &&
                     ExternalFunction.IsExternalFunctionAdaptingParameterType(refnumParameterType.ConfiguredType)) ||
                    ParameterConfiguredTypesAreEqual(ConfiguredType, refnumParameterType.ConfiguredType));
        }

        public override int GetHashCode()
        {
            // Hashes only the name, since configured types that compare equal may hash
            // differently.
            return RefnumQualifiedName.GetHashCode();
        }

        /// <summary>
        /// The casts to object keep this operator from calling itself. Two nulls are equal, and a
        /// null never equals a non-null.
        /// </summary>
        public static bool operator ==(RefnumParameterType left, RefnumParameterType right)
        {
            if ((object)left != null)
            {
                return left.Equals(right);
            }

            return (object)right == null;
        }

        public static bool operator !=(RefnumParameterType left, RefnumParameterType right)
        {
            return !(left == right);
        }
    }
}
