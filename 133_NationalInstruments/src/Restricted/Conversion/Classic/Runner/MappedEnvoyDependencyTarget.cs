using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// <see cref="IEnvoyDependencyTarget"/> representing the result of using <see cref="MapReference(MappingQuery)"/>
    /// to locate an existing code definition that is defined by an underlying envoy outside of LabVIEW 8.6 Classic.
    /// </summary>
    internal class MappedEnvoyDependencyTarget : DependencyTarget, IEnvoySignatureDependencyTarget
    {
        private readonly ConversionEntry _callerEntry;

        /// <summary>
        /// Initializes a new <see cref="MappedEnvoyDependencyTarget"/>.
        /// </summary>
        /// <param name="dependency">The <see cref="ScheduledDependency"/> defining a pending wait by some <see cref="ConversionEntry"/>.</param>
        /// <param name="callerEntry">The <see cref="ConversionEntry"/> with the outstanding dependency.</param>
        /// <param name="mappingQuery">A <see cref="MappingQuery"/> which has been executed but may specify
        /// a code definition to be located and may have results that need to be disambiguated.</param>
        public MappedEnvoyDependencyTarget(ScheduledDependency dependency, ConversionEntry callerEntry, MappingQuery mappingQuery)
            : base(dependency)
        {
            // The caller's converter, not the target, is used later to look up the envoy.
            _callerEntry = callerEntry;
            MappingQuery = mappingQuery;
        }

        /// <summary>
        /// Gets the underlying query used to locate a code definition from a LV 8.6 Classic element.
        /// </summary>
        internal MappingQuery MappingQuery { get; }

        /// <inheritdoc />
        public QualifiedName EnvoyRelativeDependencyName => MappingQuery.TargetQualifiedName;

        /// <summary>
        /// Obtains the code definition specified by this DependencyTarget at a point
        /// in time in which its parent project has received its final set of contents.
        /// </summary>
        /// <returns>
        /// A root <see cref="Envoy" /> in the project specified by the source mapping
        /// provider that was loaded to serve as the target of this reference.
        /// </returns>
        public Task<Envoy> GetEnvoyWithStableSignatureAsync()
        {
            // Assumes the caller's converter is a DefinitionGeneratingConverter; any other
            // converter throws an invalid cast.
            var entryConverter = (DefinitionGeneratingConverter)_callerEntry.Converter;
            // The lookup is synchronous; the task form only matches the interface.
            return Task.FromResult(entryConverter.GetEnvoyFromMappingQuery(MappingQuery));
        }
    }
}
