using System.Collections.Generic;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a package to be built from a set of loose files.
    /// </summary>
    public class LooseFilesPackageBuilder : ConversionPackageBuilder
    {
        private readonly string _packageName;

        /// <summary>
        /// Creates a LooseFilesPackageBuilder object.
        /// </summary>
        /// <param name="conversionSessionBuilder">The ConversionSessionBuilder.</param>
        /// <param name="packageName">The name of the package.</param>
        public LooseFilesPackageBuilder(ConversionSessionBuilder conversionSessionBuilder, string packageName)
            : base(conversionSessionBuilder)
        {
            _packageName = packageName;
        }

        /// <summary>
        /// The package name plus the project extension; the name is used as given, with no check
        /// for null or empty.
        /// </summary>
        internal override string ProjectFileName
        {
            get { return _packageName + Project.GetProjectFileExtension(Host); }
        }

        protected override ConversionPackage InstantiatePackage(
            ConversionManager conversionManager,
            Dictionary<ProjectTargetBuilder, ProjectTarget> projectTargetMapping,
            IEnumerable<string> packageReferences)
        {
            // Takes the package name as given.
            return new LooseFilesConversionPackage(
                _packageName,
                Host,
                conversionManager,
                TopLevelConversionItem,
                projectTargetMapping.Values,
                packageReferences);
        }
    }
}
