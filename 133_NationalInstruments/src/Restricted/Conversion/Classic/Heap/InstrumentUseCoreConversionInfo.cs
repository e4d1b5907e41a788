/*
 * Records how an InstrumentUseCore is to be converted: a strategy, an optional mapping target, and
 * a missing-VI reason. Callers build values only through the static factories, which pick among
 * three private constructors. Placeholder results always pair PlaceholderConversion with a reason
 * and no target. Every other result carries the reason None.
 */
using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal struct InstrumentUseCoreConversionInfo
    {
        internal InstrumentUseCoreConversionStrategy InstrumentUseCoreConversionStrategy { get; }
        internal MappingTarget MappingTarget { get; }
        internal MissingVIReason MissingVIReason { get; }

        /// <summary>
        /// Mapping-target results carry None as their reason because they are not
        /// placeholders.
        /// </summary>
        private InstrumentUseCoreConversionInfo(InstrumentUseCoreConversionStrategy instrumentUseCoreConversionStrategy, MappingTarget mappingTarget)
        {
            InstrumentUseCoreConversionStrategy = instrumentUseCoreConversionStrategy;
            MappingTarget = mappingTarget;
            MissingVIReason = MissingVIReason.None;
        }

        /// <summary>
        /// Only this factory stores a mapping target. GetConversionTypeUsingFileMappingTarget uses
        /// it for the BuiltInFunction, InlineVI and ToXNameNode strategies.
        /// </summary>
        internal static InstrumentUseCoreConversionInfo CreateMappingTargetConversionInfo(InstrumentUseCoreConversionStrategy instrumentUseCoreConversionStrategy, MappingTarget mappingTarget)
        {
            return new InstrumentUseCoreConversionInfo(instrumentUseCoreConversionStrategy, mappingTarget);
        }

        /// <summary>
        /// The strategy is chosen by the caller. GetConversionStrategy passes StandardMethodCall
        /// once the linkref path resolves to an absolute path.
        /// </summary>
        internal static InstrumentUseCoreConversionInfo CreateStandardMethodCallConversionInfo(InstrumentUseCoreConversionStrategy instrumentUseCoreConversionStrategy)
        {
            return new InstrumentUseCoreConversionInfo(instrumentUseCoreConversionStrategy);
        }

        internal static InstrumentUseCoreConversionInfo CreatePlaceholderConversionInfo(MissingVIReason missingVIReason)
        {
            return new InstrumentUseCoreConversionInfo(missingVIReason);
        }

        /// <summary>
        /// GetConversionStrategy treats this strategy as "no built-in mapping decided". Instead of
        /// returning it, that method goes on to the skip, express-node and path-resolution checks.
        /// </summary>
        internal static InstrumentUseCoreConversionInfo CreateConversionEntryConversionInfo()
        {
            return new InstrumentUseCoreConversionInfo(InstrumentUseCoreConversionStrategy.ConversionTypeConversion);
        }

        /// <summary>
        /// A placeholder never has a mapping target, so the reason, such as CannotResolvePath or
        /// RemovedFile, is the only data it adds.
        /// </summary>
        private InstrumentUseCoreConversionInfo(MissingVIReason missingVIReason)
        {
            InstrumentUseCoreConversionStrategy = InstrumentUseCoreConversionStrategy.PlaceholderConversion;
            MappingTarget = null;
            MissingVIReason = missingVIReason;
        }

        private InstrumentUseCoreConversionInfo(InstrumentUseCoreConversionStrategy instrumentUseCoreConversionStrategy)
        {
            InstrumentUseCoreConversionStrategy = instrumentUseCoreConversionStrategy;
            MappingTarget = null;
            MissingVIReason = MissingVIReason.None;
        }
    }
}
