/*
 * Represents a palette resource file, whose loading is handed to PaletteParser along with the
 * resource store. Dependencies are gathered by walking Items recursively: leaf entries and
 * resolvable linked palettes become same-MOC member dependencies, and snapshots are flattened into
 * their nested entries. While walking, each linked palette that loaded successfully records this
 * file as a containing palette. Any palette with a container is then skipped at conversion with a
 * not-converted message instead of becoming a .gpal file. So containers must populate their
 * dependencies before the contained palette's conversion entry configuration is asked for, or that
 * palette is converted on its own.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Restricted.Conversion.Classic.Palette
{
    internal class PaletteFile : ResourceFile
    {
        public PaletteFile(ICompositionHost host, LVPath path)
            : base(host, path)
        {
            Items = new List<MenuItem>();
            _containingPalettes = new HashSet<PaletteFile>();
        }

        public override ClassicFileType FileType => Host.GetSharedExportedValue<ClassicPaletteType>();

        internal override LoadResult LoadFromStore(ResourceStore resourceStore)
        {
            return new PaletteParser(Host, this, resourceStore).Parse();
        }

        protected override FileDependenciesSet DoPopulateDependencies()
        {
            var dependencies = new List<TargetedDependency>();
            PopulateDependenciesFromItems(Items, dependencies);
            var deps = dependencies.ToArray();
            return new StaticFileDependenciesSet(deps);
        }

        private void PopulateDependenciesFromItems(IEnumerable<MenuItem> items, List<TargetedDependency> dependencies)
        {
            foreach (MenuItem menuItem in items)
            {
                var leaf = menuItem as LeafMenuItem;
                var snapshot = menuItem as SnapshotPaletteItem;
                var linked = menuItem as LinkedPaletteMenuItem;

                // Unsupported entries, and any other MenuItem kind, match no branch and add
                // nothing.
                if (leaf != null)
                {
                    dependencies.Add(new TargetedDependency(leaf.Path, DependencyType.Member, DependencyMoc.SameMoc));
                }
                else if (snapshot != null)
                {
                    // A snapshot adds no dependency itself; its nested entries are added in its
                    // place, to any depth.
                    PopulateDependenciesFromItems(snapshot.MenuItems, dependencies);
                }
                else if (linked != null)
                {
                    LVPath linkedPath;
                    // A linked entry whose path cannot be resolved is dropped: no dependency is
                    // added and no containing link is recorded.
                    if (TryResolvePath(linked.Path, out linkedPath))
                    {
                        var palette = FileLoader.GetFile(linkedPath, Host) as PaletteFile;
                        // The link is recorded only when the target is a PaletteFile with
                        // LoadResult.Success; a failed or non-palette target still yields the
                        // dependency below.
                        if (palette != null && palette.LoadResult == LoadResult.Success)
                        {
                            palette.AddContainingPalette(this);
                        }

                        // The dependency keeps the entry's own path rather than the resolved
                        // linkedPath.
                        dependencies.Add(new TargetedDependency(linked.Path, DependencyType.Member, DependencyMoc.SameMoc));
                    }
                }
            }
        }

        public string PaletteName { get; set; }

        public Color[,] IconData;

        public List<MenuItem> Items { get; private set; }

        /// <summary>
        /// Being a set, it records a parent once even when that parent links this palette several
        /// times.
        /// </summary>
        private readonly HashSet<PaletteFile> _containingPalettes;
        public IEnumerable<PaletteFile> ContainingPalettes => _containingPalettes;

        public void AddContainingPalette(PaletteFile containingPalette)
        {
            _containingPalettes.Add(containingPalette);
        }

        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            if (_containingPalettes.Any<PaletteFile>())
            {
                return new SkippingConversionEntryConfiguration(ConversionMessageFactory.PaletteFileNotConverted());
            }
            return new PaletteConversionEntryConfiguration();
        }

        private class PaletteConversionEntryConfiguration : ConversionEntryConfiguration
        {
            public override string NextGenExtension => ".gpal";
            public override System.Collections.Generic.IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                return new PaletteConverter(conversionEntry.Host, conversionEntry).ToEnumerable();
            }
        }
    }
}
