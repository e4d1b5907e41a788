using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a project package to be built from a classic project.
    /// </summary>
    public class ClassicProjectPackageBuilder : ConversionPackageBuilder
    {
        internal ClassicProjectPackageBuilder(ConversionSessionBuilder conversionSessionBuilder, ProjectFile projectFile)
            : base(conversionSessionBuilder)
        {
            ProjectFile = projectFile;
            // Identifier with no behavior, so the project entry is shared with any other package
            // that defines the same project file.
            ProjectConversionEntryBuilder = conversionSessionBuilder.DefineConversionEntry(new ConversionEntryIdentifier(ProjectFile, null));

            // Converted name is the project file's base name with the new project extension; for a
            // file "Foo.x" this gives "Foo" followed by that extension.
            ProjectConversionEntryBuilder.ConvertedFileName = LVPathHelper.GetFileNameWithoutExtension(ProjectFile.Path) + Project.GetProjectFileExtension(Host);
            var classicFileManager = Host.GetSharedExportedValue<ClassicFileManager>();

            // The in-memory path is made unique, so two projects with the same base name get
            // separate system diagram files.
            var systemDiagramInMemoryPath = classicFileManager.CreateUniqueInMemoryFilePath(LVPathHelper.GetFileNameWithoutExtension(projectFile.Path) + "SystemDiagram");
            SystemDiagramFile = new SystemDiagramFile(Host, systemDiagramInMemoryPath);
            // Registered before ProjectConversionSharedData is created, so the shared data sees a
            // file that is already known to the file manager.
            classicFileManager.RegisterInMemoryFile(systemDiagramInMemoryPath, SystemDiagramFile);
            ProjectConversionSharedData = new ProjectConversionSharedData(ProjectFile, SystemDiagramFile, Host);
        }

        /// <summary>
        /// Gets the project file that will be converted by this package.
        /// </summary>
        public ProjectFile ProjectFile { get; }

        /// <summary>
        /// Gets the project conversion entry builder. A conversion entry for the project file will be reused
        /// when simply referenced by another package. However, custom configuration established via this builder
        /// will only be used for this package, and not any other packages that reference the project.
        /// </summary>
        public ConversionEntryBuilder ProjectConversionEntryBuilder { get; }

        internal ProjectConversionSharedData ProjectConversionSharedData { get; }

        /// <summary>
        /// Follows ConvertedFileName, so a later change to the entry builder also changes the
        /// project file name.
        /// </summary>
        internal override string ProjectFileName
        {
            get { return ProjectConversionEntryBuilder.ConvertedFileName; }
        }

        protected override ConversionPackage InstantiatePackage(
            ConversionManager conversionManager,
            Dictionary<ProjectTargetBuilder, ProjectTarget> projectTargetMapping,
            IEnumerable<string> packageReferences)
        {
            // Resource mapping errors go to the classic project's log, not to the package's error
            // log.
            foreach (var conversionMessage in this.ResourceNameMappingBuilder.ErrorMessages)
            {
                ProjectFile.ErrorLog.LogMessage(conversionMessage);
            }

            // The package name is ProjectFileName without its extension.
            return new ClassicProjectConversionPackage(
                ProjectFile.Path,
                Host,
                LongPath.GetFileNameWithoutExtension(ProjectFileName),
                conversionManager,
                TopLevelConversionItem,
                this.ProjectConversionSharedData,
                this.ResourceNameMappingBuilder.CreateResourceMappings(projectTargetMapping),
                projectTargetMapping.Values,
                packageReferences);
        }
    }
}
