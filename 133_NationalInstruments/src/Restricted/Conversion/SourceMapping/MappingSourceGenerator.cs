/*
 * Serves as the abstract base for generators that produce a MappingSource from a classic file.
 * InitializeMappingSourceGenerator receives a conversion entry to gather state, and CreateMapping
 * later builds the mapping with a composition host.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    internal abstract class MappingSourceGenerator
    {
        public abstract MappingSource CreateMapping(ICompositionHost host);
        public abstract void InitializeMappingSourceGenerator(ConversionEntry entry);

        public ClassicFile ClassicFile { get; set; }
        public MappingTargetGenerator MappingTargetGenerator { get; set; }

        /// <summary>
        /// The classic file is fixed at construction; ClassMappingSourceGenerator casts it to
        /// ClassFile.
        /// </summary>
        internal MappingSourceGenerator(ClassicFile classicFile)
        {
            ClassicFile = classicFile;
        }
    }
}
