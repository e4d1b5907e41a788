using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes;
using System;
using System.Globalization;
using System.IO.Compression;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Project conversion data that needs to be shared amongst the file converters used by a project converter.
    /// </summary>
    internal class ProjectConversionSharedData
    {
        #region Public Properties

        /// <summary>
        /// The associated project file.
        /// </summary>
        public ProjectFile ProjectFile { get; }

        /// <summary>
        /// The associated system diagram file.
        /// </summary>
        public SystemDiagramFile SystemDiagramFile { get; }

        /// <summary>
        /// Provides a function to converting a node to an item converter. 
        /// </summary>
        public FunctionMemo<ItemNode, IProjectItemConverter> ItemConverters
        {
            get;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a ProjectConversionSharedData.
        /// </summary>
        /// <param name="projectFile">LabVIEW project file.</param>
        /// <param name="systemDiagramFile">Target configuration file.</param>
        /// <param name="host">The composition host to use to locate item converters.</param>
        public ProjectConversionSharedData(ProjectFile projectFile, SystemDiagramFile systemDiagramFile, ICompositionHost host)
        {
            ProjectFile = projectFile;
            SystemDiagramFile = systemDiagramFile;

            // The lookup runs only when a node is first requested, not here, so the host captured
            // by this lambda must still be usable at that time.
            ItemConverters = new FunctionMemo<ItemNode, IProjectItemConverter>(node =>
                {
                    // This query is lazy: HasMoreThan, the join below and FirstOrDefault each
                    // enumerate it again, calling GetExports and CanConvert on every pass. A
                    // converter must match both the metadata ItemType and its own CanConvert test.
                    var pluginConverters = host.GetExports<IProjectItemConverter, IProjectItemConverterMetadata>()
                        .Where(export => export.Metadata.ItemType.Equals(node.ItemType) && export.Value.CanConvert(node))
                        .Select(export => export.Value);

                    // If there is more than one converter for an item type, only the first one is used.
                    if (pluginConverters.HasMoreThan(1))
                    {
                        // Converter type names are joined one per line so every match appears in
                        // the message.
                        string matchingConvertersList = string.Join(Environment.NewLine, pluginConverters.Select(c => c.GetType().ToString()));
                        string errorString = string.Format(CultureInfo.InvariantCulture, "Multiple converters exist for project item {0} of type {1} but only the first converter was called. The converters are - \n{2}", node.ItemName, node.ItemType, matchingConvertersList);
                        host.GetSharedExportedValue<Reporting.ConversionLogManager>().Log?.WriteLine(errorString);
                    }

                    // Returns null when no plug-in matches the node. When several match, the
                    // host's export order decides which one wins.
                    return pluginConverters.FirstOrDefault();
                });
        }

        #endregion
    }
}
