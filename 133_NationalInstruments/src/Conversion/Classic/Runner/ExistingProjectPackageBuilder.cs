/*
 * Wraps an already existing project in a conversion package so that only its components get
 * converted. The project passed in at construction supplies the file name, and InstantiatePackage,
 * which the base CreatePackage calls once all targets are built, hands that project, the host, the
 * top-level item, the built targets and the package references to
 * ExistingProjectConversionPackage.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a package to be built on an existing project.
    /// </summary>
    public class ExistingProjectPackageBuilder : ConversionPackageBuilder
    {
        /// <summary>
        /// Unlike the classic project builder, no conversion entry or system diagram file is made
        /// for this project, so SystemDiagramFile stays unset.
        /// </summary>
        private readonly Project _project;

        /// <summary>
        /// Creates an ExistingProjectPackageBuilder object.
        /// </summary>
        /// <param name="conversionSessionBuilder">The ConversionSessionBuilder.</param>
        /// <param name="project">The existing project.</param>
        public ExistingProjectPackageBuilder(ConversionSessionBuilder conversionSessionBuilder, Project project)
            : base(conversionSessionBuilder)
        {
            _project = project;
        }

        internal override string ProjectFileName
        {
            // Read from the project on each access rather than built from a package name plus
            // extension.
            get { return _project.ProjectFileName; }
        }

        protected override ConversionPackage InstantiatePackage(
            ConversionManager conversionManager,
            Dictionary<ProjectTargetBuilder, ProjectTarget> projectTargetMapping,
            IEnumerable<string> packageReferences)
        {
            // No resource name mappings are passed and the mapping builder's error messages are
            // not logged here.
            return new ExistingProjectConversionPackage(
                _project,
                Host,
                conversionManager,
                TopLevelConversionItem,
                projectTargetMapping.Values,
                packageReferences);
        }
    }
}
