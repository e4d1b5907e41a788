using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Interface to access basic information for the conversion dependency target
    /// which is refered from the relative dependencies.
    /// </summary>
    internal class NameTarget : IEnvoyDependencyTarget
    {
        // The target of a dependency.
        private readonly ConversionEntry _targetEntry;

        public NameTarget(ConversionEntry targetEntry)
        {
            _targetEntry = targetEntry;
        }

        /// <summary>
        /// The DefinitionGeneratingConverter for the valid _targetEntry.
        /// </summary>
        protected DefinitionGeneratingConverter ValidDefinitionGeneratingConverterForTarget
        {
            get
            {
                // Entries that cannot be converted or were aborted yield no converter, so
                // dependents get empty names and null envoys.
                if (!_targetEntry.IsConvertible || _targetEntry.Aborted)
                {
                    return null;
                }

                // Null as well when the converter does not generate definitions.
                return _targetEntry.Converter as DefinitionGeneratingConverter;
            }
        }

        /// <summary>
        /// Get the resolved name for the _targetEntry as an envoy relative name.
        /// </summary>
        public QualifiedName EnvoyRelativeDependencyName
        {
            get
            {
                // Falls back to the empty name rather than null when the target is unusable.
                return ValidDefinitionGeneratingConverterForTarget?.RelativeDependencyName ?? QualifiedName.Empty;
            }
        }
    }
}
