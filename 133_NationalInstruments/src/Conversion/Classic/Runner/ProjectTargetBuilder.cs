using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Constructs a <see cref="NationalInstruments.Conversion.Classic.Runner.ProjectTarget"/>
    /// </summary>
    public class ProjectTargetBuilder
    {
        /// <summary>
        /// Both arguments are stored as given without null checks; Host and
        /// ConversionSessionBuilder read through the package builder, so it must not be null when
        /// they are used.
        /// </summary>
        internal ProjectTargetBuilder(ConversionPackageBuilder conversionPackageBuilder, QualifiedNameMap qualifiedNameMap)
        {
            ConversionPackageBuilder = conversionPackageBuilder;
            QualifiedNameMap = qualifiedNameMap;
        }

        /// <summary>
        /// The <see cref="ConversionSessionBuilder"/> associated with this builder.
        /// </summary>
        public ConversionSessionBuilder ConversionSessionBuilder => ConversionPackageBuilder.ConversionSessionBuilder;
        
        /// <summary>
        /// The <see cref="ConversionPackageBuilder"/> associated with this builder.
        /// </summary>
        public ConversionPackageBuilder ConversionPackageBuilder { get; }

        /// <summary>
        /// The <see cref="ICompositionHost"/> used for this conversion.
        /// </summary>
        public ICompositionHost Host => ConversionPackageBuilder.Host;

        /// <summary>
        /// The paths of files requested in conversion session that are included in this target.
        /// </summary>
        public IEnumerable<LVPath> RequestedFilePaths => _requestedFilePaths;

        /// <summary>
        /// The entry points for the conversion that are referenced in this target.
        /// </summary>
        public IEnumerable<ConversionEntryBuilder> ReferencedConversionEntryBuilders => _referencedConversionEntryBuilders;
        
        #region Not in ConversionSession
        
        /// <summary>
        /// The project node for this builder, if created from a project.
        /// </summary>
        public FileTypes.ItemNode ProjectNode { get; set; }

        /// <summary>
        /// The name of the target represented by this builder.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// The <see cref="TargetConverter"/> for the target impacted by this builder.
        /// </summary>
        public TargetConverter TargetConverter { get; set; }

        /// <summary>
        /// The resource file (<see cref="SharedResourceCollectionFile"/>) associated with this target.
        /// </summary>
        public SharedResourceCollectionFile ResourceFile { get; set; }
        #endregion

        /// <summary>
        /// The <see cref="QualifiedNameMap"/> used for this target.
        /// </summary>
        public QualifiedNameMap QualifiedNameMap { get; }
        
        #region Backing stores

        /// <summary>
        /// A list, so the same path added twice is kept twice and the order of addition is
        /// preserved.
        /// </summary>
        private readonly List< LVPath > _requestedFilePaths = new List< LVPath >();
        /// <summary>
        /// A hash set, so adding the same entry builder again has no effect; duplicates are judged
        /// by ConversionEntryBuilder's own equality.
        /// </summary>
        private readonly HashSet< ConversionEntryBuilder > _referencedConversionEntryBuilders = new HashSet< ConversionEntryBuilder >();

        #endregion
        
        #region Modifers
        /// <summary>
        /// Add a requested file path that is included in this target.
        /// </summary>
        /// <param name="requestedFilePath">The <see cref="LVPath"/> of the requested file.</param>
        public void AddRequestedFilePath( LVPath requestedFilePath )
        {
            _requestedFilePaths.Add( requestedFilePath );
        }

        /// <summary>
        /// Add a <see cref="ConversionEntryBuilder"/> to this target.
        /// </summary>
        /// <param name="conversionEntryBuilder">The <see cref="ConversionEntryBuilder"/> to add.</param>
        public void AddConversionEntry( ConversionEntryBuilder conversionEntryBuilder )
        {
            _referencedConversionEntryBuilders.Add( conversionEntryBuilder );
        }

        internal bool ReferencesConversionEntry( ConversionEntryBuilder conversionEntryBuilder )
        {
            return _referencedConversionEntryBuilders.Contains( conversionEntryBuilder );
        }
        #endregion

        /// <summary>
        /// Create a new <see cref="DependencyWalker"/> based on the principals in this targeted selection builder.
        /// </summary>
        /// <returns></returns>
        public DependencyWalker CreateDependencyWalker( )
        {
            // The walker takes the package-wide system diagram file but this target's own resource
            // file, which may still be null if ResourceFile was never set.
            return new DependencyWalker( Host )
            {
                SystemDiagramFile = ConversionPackageBuilder.SystemDiagramFile,
                TargetResourceFile = ResourceFile
            };
        }
    }
}
