using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using MappingSource = NationalInstruments.Conversion.SourceMapping.MappingSource;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Source mapping generators for built-ins and real VIs
    /// </summary>
    internal class VirtualInstrumentBaseMappingSourceGenerator : MappingSourceGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="classicFile">The file that owns this source generator</param>
        public VirtualInstrumentBaseMappingSourceGenerator(VirtualInstrumentBase classicFile) : base(classicFile)
        {
            // Calls to this file are mapped to the VI entries added during initialization.
            MappingTargetGenerator = new VICallTargetGenerator();
        }
       
        /// <summary>
        /// Add the given entries to the VICallTargetGenerator
        /// </summary>
        /// <param name="entry">The entries to add</param>
        public override void InitializeMappingSourceGenerator(ConversionEntry entry)
        {
            ((VICallTargetGenerator) MappingTargetGenerator).AddTarget(entry);
        }

        /// <summary>
        /// Add a new MappingSource to the given (x)control
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <returns>A MappingSource</returns>
        public override MappingSource CreateMapping(ICompositionHost host)
        {
            var mappingSource = this.CreateMappingSource(host);
            mappingSource.Target = MappingTargetGenerator.CreateMappingTarget();
            return mappingSource;
        }

        /// <summary>
        /// Uses the file's path as the source when the host can give a pseudopath, and otherwise
        /// its qualified name.
        /// </summary>
        private MappingSource CreateMappingSource(ICompositionHost host)
        {
            var path = ClassicFile.Path;
            // A null result means the path cannot be shown as a pseudopath, so the code falls back
            // to the qualified name.
            var pseudopath = host.ConvertPathToPseudopath(path.ToString());

            if (pseudopath != null)
            {
                var filePathSource = FilePathSource.Create(ElementCreateInfo.ForNew);
                filePathSource.FilePath = pseudopath;
                // A path source applies to every version of the file.
                filePathSource.VersionRange = VersionRange.All;
                return filePathSource;
            }

            var source = FileQualifiedNameSource.Create(ElementCreateInfo.ForNew);
            source.QualifiedName = ClassicFile.QualifiedName;
            return source;
        }
    }
}
