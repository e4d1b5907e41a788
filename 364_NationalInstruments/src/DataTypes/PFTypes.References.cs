using System;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    // The typed references of the compiler's type rules: data value references (to a value kept apart from the
    // diagram's data flow, the external kind kept by an outside program), queues and notifiers, each a refnum class with one generic
    // parameter, the type of its elements; and the type a character's lexical class is given in.
    public static partial class PFTypes
    {
        private static readonly Lazy<ValriTor> _dataValueReference = new(() => GenerateTypedRefnumType("NationalInstruments.DataTypes.DataValueReference"));
        private static readonly Lazy<ValriTor> _externalDataValueReference = new(() => GenerateTypedRefnumType("NationalInstruments.DataTypes.ExternalDataValueReference"));
        private static readonly Lazy<ValriTor> _queue = new(() => GenerateTypedRefnumType("NationalInstruments.DataTypes.Queue"));
        private static readonly Lazy<ValriTor> _notifier = new(() => GenerateTypedRefnumType("NationalInstruments.DataTypes.Notifier"));
        private static readonly Lazy<ValriTor> _lexicalClass = new(() => SolvaNia.UInt8.MakeEnumeration("Extended", "Non-Displayable", "White Space", "Special", "Digit", "Letter"));
        private static readonly Lazy<ValriTor> _pathTypeEnum = new(() => SolvaNia.UInt16.MakeEnumeration(Enum.GetNames(typeof(DataValues.NIPathType))));

        /// <summary>The primitive type name of the primitive that makes a data value reference (the VI model's plug-in primitive's class).</summary>
        public const string NewDataValueReferencePrimitiveName = "NewDataValueReferencePrimitive";

        /// <summary>The primitive type name of the primitive that makes a notifier (the VI model's plug-in primitive's class).</summary>
        public const string ObtainNotifierPrimitiveName = "ObtainNotifierPrimitive";

        /// <summary>Gets the type of a character's lexical class: an enumeration of the classes.</summary>
        public static ValriTor LexicalClass => _lexicalClass.Value;

        /// <summary>Gets the type of a path's type (the path type nodes' output): a 16-bit enumeration of <see cref="DataValues.NIPathType"/>'s members, absolute first.</summary>
        public static ValriTor PathTypeEnum => _pathTypeEnum.Value;

        /// <summary>Makes the type of a data value reference to values of a type.</summary>
        public static ValriTor MakeDataValueReference(this ValriTor elementType) => _dataValueReference.Value.ReplaceGenericParameters(elementType);

        /// <summary>Makes the type of an external data value reference to values of a type.</summary>
        public static ValriTor MakeExternalDataValueReference(this ValriTor elementType) => _externalDataValueReference.Value.ReplaceGenericParameters(elementType);

        /// <summary>Whether a type is a data value reference, ignoring modifiers (typedefs and attributes).</summary>
        public static bool IsDataValueReference(this ValriTor type) => IsInstanceOf(type, _dataValueReference.Value);

        /// <summary>Whether a type is an external data value reference, ignoring modifiers (typedefs and attributes).</summary>
        public static bool IsExternalDataValueReference(this ValriTor type) => IsInstanceOf(type, _externalDataValueReference.Value);

        /// <summary>Whether a type is a queue, ignoring modifiers (typedefs and attributes).</summary>
        public static bool IsQueue(this ValriTor type) => IsInstanceOf(type, _queue.Value);

        /// <summary>Makes the type of a queue of elements of a type (351's queue primitives).</summary>
        public static ValriTor MakeQueue(this ValriTor elementType) => _queue.Value.ReplaceGenericParameters(elementType);

        /// <summary>Makes the type of a notifier that sends values of a type (351's notifier primitives).</summary>
        public static ValriTor MakeNotifier(this ValriTor elementType) => _notifier.Value.ReplaceGenericParameters(elementType);

        /// <summary>Whether a type is a notifier, ignoring modifiers (typedefs and attributes).</summary>
        public static bool IsNotifier(this ValriTor type) => IsInstanceOf(type, _notifier.Value);

        /// <summary>
        /// Gets the element type of a type that has one (see <see cref="ValriTorExtensions.GetElementType"/>: arrays,
        /// pointers, references with one generic parameter, events with one parameter).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="elementType">Its element type, or unset.</param>
        /// <returns>Whether it has one.</returns>
        public static bool TryGetElementType(this ValriTor type, out ValriTor elementType)
        {
            var hasElementType = !type.IsUnset()
                && (type.IsPointer() || type.IsCollection()
                    || (type.IsEvent() && type.GetParameters().Count() == 1)
                    || (type.IsGenericType() && type.GetGenericParameters().Count() == 1));
            elementType = hasElementType ? type.GetElementType() : ValriTor.Unset;
            return hasElementType;
        }

        private static bool IsInstanceOf(ValriTor type, ValriTor genericDefinition)
        {
            if (type.IsUnset())
            {
                return false;
            }
            var underlying = type;
            while (underlying.IsModifier())
            {
                underlying = underlying.GetModifiedType();
            }
            return underlying.IsGenericType() && underlying.GetGenericTypeDefinition().EqualsWithoutModifiers(genericDefinition);
        }

        private static ValriTor GenerateTypedRefnumType(string name)
        {
            var builder = SolvaNia.Factory.DefineReferenceClass(name);
            builder.MakeGenericParameters("DataType");
            builder.AddRefnumAttributes(RefnumOrTag.Refnum);
            return builder.CreateType();
        }
    }
}
