/*
 * A classic file with no on-disk contents that carries a Component assigned from outside. Loading
 * always reports success without reading the stream, and unloading does nothing. Its conversion
 * configuration produces a .gcomp entry with no component descriptor. That entry defines an item
 * folder and supplies a single InMemoryComponentConverter as its service. Child entries get a
 * namespace scope from the component builder the session keeps for this file.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.FileTypes
{
    internal class InMemoryComponentFile : ClassicFile
    {
        public InMemoryComponentFile(ICompositionHost host, LVPath path) : base(host, path)
        {
        }

        /// <summary>
        /// Set externally; nothing in this class reads or sets it.
        /// </summary>
        internal Component Component { get; set; }

        public override ClassicFileType FileType
        {
            // Resolved on each access from the host's shared export.
            get { return Host.GetSharedExportedValue<InMemoryComponentFileType>(); }
        }

        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            return new InMemoryComponentConversionEntryConfiguration(this);
        }

        protected override Task<LoadResult> LoadInternal(Stream stream)
        {
            // Always succeeds, so ContentsAreUsable holds for this file type regardless of the
            // stream.
            return Task.FromResult(LoadResult.Success);
        }

        protected override void UnloadInternal()
        {
        }

        /// <summary>
        /// Keeps the owning file so child entries can look up its component builder.
        /// </summary>
        private class InMemoryComponentConversionEntryConfiguration : ConversionEntryConfiguration, IConversionEntryParentConfiguration
        {
            private readonly InMemoryComponentFile _inMemoryComponentFile;

            public InMemoryComponentConversionEntryConfiguration(InMemoryComponentFile inMemoryComponentFile)
            {
                _inMemoryComponentFile = inMemoryComponentFile;
            }

            public override string NextGenExtension
            {
                get { return ".gcomp"; }
            }

            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
                // Returns null, so this entry supplies no component element descriptor.
                return null;
            }

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                // Wraps one converter, bound to the entry's host and the entry itself, as the
                // entry's only service.
                return EnumerableHelper.ToEnumerable<InMemoryComponentConverter>(new InMemoryComponentConverter(conversionEntry.Host, conversionEntry));
            }

            public override bool DefinesItemFolder
            {
                get { return true; }
            }

            public NameScopeIdentifier GetChildEntryNameScopeIdentifier(ConversionEntryBuilder childEntryBuilder)
            {
                // Child entries are scoped to the namespace the session's component builder for
                // this file assigns to each child.
                return new NamespaceNameScopeIdentifier(childEntryBuilder.ConversionSessionBuilder.GetComponentBuilder(_inMemoryComponentFile).GetNamespace(childEntryBuilder));
            }
        }
    }
}
