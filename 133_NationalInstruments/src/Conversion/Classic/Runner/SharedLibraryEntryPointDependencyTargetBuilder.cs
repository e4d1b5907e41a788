/*
 * Defers building a dependency target for a shared library entry point until conversion entries
 * exist. The constructor stores the scheduled dependency, the caller and target entry builders and
 * the entry point name. BuildDependencyTarget then maps both builders to their conversion entries.
 * It pairs the target entry with a signature target that locates the named entry point.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Runner
{
    internal class SharedLibraryEntryPointDependencyTargetBuilder : DependencyTargetBuilder, ITargetConversionEntryBuilderDependency
    {
        private readonly ScheduledDependency _dependency;
        private readonly ConversionEntryBuilder _callerEntryBuilder;
        private readonly ConversionEntryBuilder _targetEntryBuilder;
        private readonly string _entryPointName;

        public ConversionEntryBuilder TargetConversionEntryBuilder => _targetEntryBuilder;

        public SharedLibraryEntryPointDependencyTargetBuilder( ScheduledDependency dependency, ConversionEntryBuilder callerEntryBuilder,
                                                               ConversionEntryBuilder targetEntryBuilder, string entryPointName )
        {
            _dependency = dependency;
            _callerEntryBuilder = callerEntryBuilder;
            _targetEntryBuilder = targetEntryBuilder;
            _entryPointName = entryPointName;
        }

        /// <summary>
        /// Both builders must be keys in the dictionary, because the indexer throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        public override DependencyTarget BuildDependencyTarget( Dictionary< ConversionEntryBuilder, ConversionEntry > conversionEntries )
        {
            return new ConversionEntryDependencyTarget( _dependency, conversionEntries[ _targetEntryBuilder ],
                new SharedLibraryEntryPointSignatureTarget( conversionEntries[ _callerEntryBuilder ], conversionEntries[ _targetEntryBuilder ],
                    _entryPointName ) );
        }
    }
}
