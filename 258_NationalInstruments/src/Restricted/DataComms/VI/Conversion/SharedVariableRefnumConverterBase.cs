/*
 * Maps a classic shared-variable refnum type to a ValriTor type, then narrows that type with
 * element-type, access and timestamp constraints. ConvertRefnumTypeAsync reads the tag type's user
 * data and builds a lookup key from the refnum class name. It finds the base type in a lazily
 * built static table and passes it through three builder steps, each taking the previous step's
 * result. Subclasses decide only which class names are accepted, through SupportedRefnums. Values
 * pass through unchanged, and dependencies come from the external refnum type itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    internal abstract class SharedVariableRefnumConverterBase : IRefnumConverterWithDependencies
    {
        /// <summary>
        /// Bit 12 (4096) of the access field marks read access and bit 13 (8192) marks write
        /// access, so a field of 12288 grants both, 4096 grants only read, and 0 grants neither.
        /// </summary>
        private const uint ReadAccessMask = 1 << 12;
        private const uint WriteAccessMask = 1 << 13;
        /// <summary>
        /// The table is built once, by CreateRefnumNameToTypeMap, on first use; Lazy's default mode
        /// lets only one thread run the factory, and the table is only read afterwards.
        /// </summary>
        private static readonly Lazy<Dictionary<string, ValriTor>> _refnumNameToTypeMap = new Lazy<Dictionary<string, ValriTor>>(CreateRefnumNameToTypeMap);

        /// <summary>
        /// SupportsRefnumType checks class names against this set, while ConvertRefnumTypeAsync
        /// looks keys up in the shared table instead.
        /// </summary>
        protected abstract HashSet<string> SupportedRefnums { get; }

        private bool VariableHasReadAccess(uint accessBitField)
        {
            return (accessBitField & ReadAccessMask) != 0;
        }

        private bool VariableHasWriteAccess(uint accessBitField)
        {
            return (accessBitField & WriteAccessMask) != 0;
        }

        /// <summary>
        /// With no access attribute, the four variable kinds tested below default to both read and
        /// write, and every other kind gets neither. With the attribute, each bit is copied on its
        /// own, so 4096 yields read only; a new type is created even when nothing is added.
        /// </summary>
        private ValriTor AddAccessConstraints(NIVariant niVarAccess, ValriTor refnumType)
        {
            var converter = new SharedVariableTypeBuilder(refnumType);

            if (niVarAccess == null)
            {
                if (SharedVariableRefnumDataType.IsPSPVariableType(refnumType) ||
                    SharedVariableRefnumDataType.IsVariableType(refnumType) ||
                    SharedVariableRefnumDataType.IsIOVariableType(refnumType) ||
                    SharedVariableRefnumDataType.IsIOVariableContainerType(refnumType))
                {
                    converter.AddReadAccess();
                    converter.AddWriteAccess();
                }
            }
            else
            {
                // The assert runs only in debug builds; otherwise the unboxing casts below throw
                // InvalidCastException when Data is not a boxed UInt32.
                Debug.Assert(niVarAccess.Data is UInt32);

                if (VariableHasReadAccess((UInt32)niVarAccess.Data))
                {
                    converter.AddReadAccess();
                }

                if (VariableHasWriteAccess((UInt32)niVarAccess.Data))
                {
                    converter.AddWriteAccess();
                }
            }

            return converter.CreateType();
        }

        /// <summary>
        /// A null original type leaves the input unchanged; otherwise the old element type is
        /// converted and set as the generic parameter.
        /// </summary>
        private async Task<ValriTor> AddElementTypeConstraintAsync(ITypeConverter typeConverter, BaseType originalVariableType, ValriTor refnumType)
        {
            if (originalVariableType != null)
            {
                var result = await typeConverter.ConvertTypeAsync(originalVariableType);
                refnumType = new SharedVariableTypeBuilder(refnumType).SetGenericParameter(result.ConvertedType).CreateType();
            }

            return refnumType;
        }

        /// <summary>
        /// Without the read-timestamp attribute, PSP, plain and I/O variables get timestamps by
        /// default, but I/O variable containers do not, unlike in the access defaults. With the
        /// attribute, timestamps are added only when its boxed Boolean is true.
        /// </summary>
        private ValriTor AddTimestampConstraint(NIVariant niVarReadTimestamp, ValriTor refnumType)
        {
            var converter = new SharedVariableTypeBuilder(refnumType);

            if (niVarReadTimestamp == null)
            {
                if (SharedVariableRefnumDataType.IsPSPVariableType(refnumType) ||
                    SharedVariableRefnumDataType.IsVariableType(refnumType) ||
                    SharedVariableRefnumDataType.IsIOVariableType(refnumType))
                {
                    converter.AddTimestamps();
                }
            }
            else if (((Boolean)niVarReadTimestamp.Data).Equals(true))
            {
                converter.AddTimestamps();
            }

            return converter.CreateType();
        }
        

        public async Task<TypeConversionResult> ConvertRefnumTypeAsync(RefnumType refnumType, ITypeConverter typeConverter, IMessageLog errorLog)
        {
            TagBaseType tagType = GetTagType(refnumType);
            NIVariant niVariantOldRef = tagType.UserData;
            string refnumDataTypeName = ((ExternalRefnumID)refnumType.Identifier).ClassName;

            var niVarAccess = niVariantOldRef.GetAttribute("NI_VAR_ACCESS");
            var originalToVariableType = tagType.UserDataType;
            var niVarReadTimestamp = niVariantOldRef.GetAttribute("NI_VAR_READTIMESTAMP");

            // Example: class name IOVariable with a user data type gives the key
            // IOVariableGeneric, and without one gives IOVariable. VariableObject with a user data
            // type gives VariableObjectGeneric, which is not in the table and falls to the error
            // branch.
            var lookupKey = refnumDataTypeName + (originalToVariableType != null
                                ? "Generic" //ensure that Generic variable refnums have the generic type
                                : string.Empty);

            if (_refnumNameToTypeMap.Value.TryGetValue(lookupKey, out var newRefnumType))
            {
                // update newRefnumType with access and element type constraints:
                newRefnumType = await AddElementTypeConstraintAsync(typeConverter, originalToVariableType, newRefnumType);
                // Each step starts its builder from the type returned by the step before it.
                newRefnumType = AddAccessConstraints(niVarAccess, newRefnumType);
                newRefnumType = AddTimestampConstraint(niVarReadTimestamp, newRefnumType);
                return new TypeConversionResult(newRefnumType);
            }
            else
            {
                // An unknown key is reported as an UnsupportedTypeError in the result, with the
                // generic placeholder type, rather than being thrown.
                return new TypeConversionResult(TypeConverter.GenericPlaceholderType,
                    new UnsupportedTypeError(lookupKey).ToEnumerable());
            }
        }
        
        /// <summary>
        /// The type name must be exactly Variable (case-sensitive) and the class name must be in
        /// the subclass's set.
        /// </summary>
        public virtual bool SupportsRefnumType(string className, string typeName)
        {
            return typeName == "Variable" && SupportedRefnums.Contains(className);
        }

        public object ConvertRefnumValue(ValueConversionContext context, object value)
        {
            return value;
        }
        
        private static Dictionary<string, ValriTor> CreateRefnumNameToTypeMap()
        {
            return new Dictionary<string, ValriTor>
            {
                {"VariableObject", SharedVariableRefnumDataType.VariableObjectType},
                {"Variable", SharedVariableRefnumDataType.VariableType},
                {"VariableGeneric", SharedVariableRefnumDataType.VariableGenericDefaultType},
                {"PSPVariableGeneric", SharedVariableRefnumDataType.PSPVariableGenericDefaultType},
                {"PSPVariable", SharedVariableRefnumDataType.PSPVariableType},
                {"VariableContainer", SharedVariableRefnumDataType.VariableContainerType},
                {"PSPVariableContainer", SharedVariableRefnumDataType.PSPVariableContainerType},
                {"IOVariableContainer", SharedVariableRefnumDataType.IOVariableContainerType},
                {"IOVariableContainerGeneric", SharedVariableRefnumDataType.IOVariableContainerGenericDefaultType},
                {"IOVariable", SharedVariableRefnumDataType.IOVariableType},
                {"IOVariableGeneric", SharedVariableRefnumDataType.IOVariableGenericDefaultType},
                {"VariableEngine", SharedVariableRefnumDataType.VariableEngineType},
                {"PSPVariableEngine", SharedVariableRefnumDataType.PSPVariableEngineType},
                {"IOVariableEngine", SharedVariableRefnumDataType.IOVariableEngineType},
            };
        }

        /// <summary>
        /// Both casts throw InvalidCastException if the identifier is not an ExternalRefnumID or
        /// its tag type is not a TagBaseType.
        /// </summary>
        private static TagBaseType GetTagType(RefnumType refnumType)
        {
            return (TagBaseType)(((ExternalRefnumID)refnumType.Identifier).TagType);
        }

        public IEnumerable<ScheduledDependency> FindTypeSignatureDependencies(ITypeDependencyVisitor visitor, RefnumType refnumType, ConversionPhase usagePhase)
        {
            return ((ExternalRefnumType)refnumType).CreateDependencies(visitor, usagePhase);
        }
    }
}
