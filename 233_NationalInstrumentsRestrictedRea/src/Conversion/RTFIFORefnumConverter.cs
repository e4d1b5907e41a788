using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.RealTime.DataTypes;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.Conversion
{
    /// <summary>
    /// A converter which converts an RTFIFORef<![CDATA[<>]]> into an RTFIFORef<![CDATA[<>]]> for non-fully qualified types
    /// </summary>
    [Export(typeof(IRefnumConverter))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class RTFIFORefnumConverter : IRefnumConverterWithDependencies
    {
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Implements <see cref="NationalInstruments.Conversion.Classic.IRefnumConverter.ConvertRefnumTypeAsync(RefnumType, ITypeConverter, IMessageLog)"/> 
        /// in order to convert a .NET RT FIFO into an RTFifoRef
        /// </summary>
        public async Task<TypeConversionResult> ConvertRefnumTypeAsync(RefnumType refnumType, ITypeConverter typeConverter, IMessageLog errorLog)
        {
            // The subtype is null when the refnum identifier is not a ContainerRefnumID or carries
            // no subtype; both cases take the fallback below.
            var subType = GetSubType(refnumType);

            NationalInstruments.DataTypes.ValriTor convertedSubType;
            if (subType != null)
            {
                var subTypeConversionResult = await typeConverter.ConvertTypeAsync(subType);
                convertedSubType = subTypeConversionResult.ConvertedType;
                // A failed subtype conversion does not fail the refnum conversion. The FIFO falls
                // back to the default element type and the failure is only logged, so a refnum is
                // still produced.
                if (!subTypeConversionResult.Success)
                {
                    convertedSubType = RTFIFO.RTFifoDefaultDatatype;
                    errorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(
                        subTypeConversionResult.FirstErrorString, refnumType.Name));
                }
            }
            else
            {
                // With no subtype at all, the same default element type is used and the log names
                // the type as the bare generic "RTFIFO<>".
                convertedSubType = RTFIFO.RTFifoDefaultDatatype;
                errorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(
                    "RTFIFO<>",
                    refnumType.Name));
            }

            // Every path reaches this line, so the result always wraps an RT FIFO refnum; problems
            // show up only in the message log.
            return new TypeConversionResult(RTFIFO.CreateRTFifoRefnum(convertedSubType));
        }

        private static BaseType GetSubType(RefnumType refnumType)
        {
            // Identifiers of any other kind give null instead of throwing, so callers have to
            // handle a null subtype.
            return (refnumType.Identifier as ContainerRefnumID)?.SubType;
        }

        /// <summary>
        ///   Returns true if the converter supports the specified refnum type
        /// </summary>
        public bool SupportsRefnumType(string className, string typeName)
        {
            // we can convert for non-qualified types only, so we should look at the typeName.
            return typeName == LocalizationHelpers.NotLocalized("FIFORefnumType");
        }

        /// <summary>
        /// Implements <see cref="NationalInstruments.Conversion.Classic.IRefnumConverterWithDependencies.FindTypeSignatureDependencies"/>
        /// to return the dependencies on this RTFIFO refnum type.
        /// </summary>
        public IEnumerable<ScheduledDependency> FindTypeSignatureDependencies(ITypeDependencyVisitor visitor, RefnumType refnumType, ConversionPhase usagePhase)
        {
            var dependencies = new List<ScheduledDependency>();

            // The refnum's own qualified-name dependencies always come first; subtype dependencies
            // are appended after them and may be empty.
            dependencies.AddRange(refnumType.CreateDependenciesOnQualifiedName(usagePhase));
            dependencies.AddRange(FindDependenciesOnSubType(visitor, refnumType));

            return dependencies;
        }

        private static IEnumerable<ScheduledDependency> FindDependenciesOnSubType(ITypeDependencyVisitor visitor, RefnumType refnumType)
        {
            var subType = GetSubType(refnumType);

            // A refnum without a subtype contributes no subtype dependencies, which matches the
            // default-type fallback in ConvertRefnumTypeAsync.
            if (subType == null)
            {
                return Enumerable.Empty<ScheduledDependency>();
            }

            var subTypeDependencies = visitor.FindTypeSignatureDependencies(subType);
            return subTypeDependencies;
        }

        /// <summary>
        /// Implements <see cref="NationalInstruments.Conversion.Classic.IRefnumConverter.ConvertRefnumValue"/> to return the current value converted, but without any conversion.
        /// </summary>
        public object ConvertRefnumValue(ValueConversionContext context, object value)
        {
            // No value conversion is needed. The RTFIFO<> type should behave like the .NET one.
            return value;
        }
    }
}
