/*
 * Prepares a custom control file for conversion, either loaded from disk or built in memory from a
 * front-panel control of another VI. Loading parses the resource store, validates access and takes
 * the first heap type as the underlying type. Dependency gathering then either walks the
 * front-panel controller or fully resolves that type, adds type-name dependencies, and adds one
 * compile dependency per linked file. In-memory controls, and typedef controls whose type maps to
 * a valid type definition, get a converting configuration; any other control aborts with a
 * message. In-memory instances delegate path resolution and content lookup to the VI they came
 * from.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using NationalInstruments.Composition;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Converters;
    using NationalInstruments.Conversion.Classic.FileTypes;
    using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
    using NationalInstruments.Conversion.Classic.FileTypes.Common;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Resources;
    using NationalInstruments.Conversion.Classic.Runner;
    using NationalInstruments.Conversion.Classic.Types;
    using NationalInstruments.Restricted.Conversion.Classic.Types;
    using NationalInstruments.Restricted.Conversion.Classic.VI;
    using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class CustomControl : VirtualInstrumentBase
    {
        /// <summary>
        /// Set to true only by the constructors that take an underlying type. When true, the
        /// typedef-flag checks in GetConversionEntryConfiguration and CanBeAddedToProject are
        /// skipped and TryResolvePath goes to _originalVI.
        /// </summary>
        private readonly bool _inMemory;
        /// <summary>
        /// Null for disk-loaded controls, so OriginatingVIForContent falls back to this instance.
        /// </summary>
        private readonly VirtualInstrumentBase _originalVI;

        public CustomControl(NationalInstruments.Composition.ICompositionHost host, LVPath path) : base(host, path)
        {
            this._inMemory = false;
        }

        /// <summary>
        /// The underlying type is supplied here instead of being read by LoadFromStore.
        /// </summary>
        public CustomControl(NationalInstruments.Composition.ICompositionHost host, LVPath path, BaseType underlyingType, VirtualInstrumentBase originalVI) : base(host, path)
        {
            this._inMemory = true;
            this._originalVI = originalVI;
            this.UnderlyingType = underlyingType;
        }

        /// <summary>
        /// Takes the type and the source VI from the controller, then stores the controller so
        /// CanConvertToTypedef and DoPopulateDependencies take the front-panel route instead of
        /// relying on UnderlyingType alone.
        /// </summary>
        public CustomControl(NationalInstruments.Composition.ICompositionHost host, InMemoryFilePath path, FrontPanelController frontPanelController) : this(host, path, frontPanelController.Type, frontPanelController.VI)
        {
            this.FrontPanelController = frontPanelController;
        }

        /// <summary>
        /// With a controller, the display's own flag must allow conversion, and the type mapper
        /// from the originating VI's type manager must map to a valid definition; a null mapper
        /// gives false. Without a controller, only UnderlyingType is checked, and a null type gives
        /// false.
        /// </summary>
        private bool CanConvertToTypedef()
        {
            bool flag;
            if (this.FrontPanelController != null)
            {
                DataDisplay dataDisplay = this.FrontPanelController.DataDisplay;
                NationalInstruments.Restricted.Conversion.Classic.TypeMaps.TypeMapper typeMapper = this.OriginatingVIForContent.DataDisplayTypeManager.GetTypeMapper(dataDisplay);
                flag = dataDisplay.CanConvertToTypedef && ((typeMapper != null) && typeMapper.ConvertsToValidTypeDefinitionType(base.Host));
            }
            else
            {
                flag = (this.UnderlyingType != null) && this.UnderlyingType.ConvertsToValidTypeDefinitionType(base.Host);
            }
            return flag;
        }

        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            // A disk control with no save record, or without the typedef flag, falls through to
            // the file-type-not-supported abort. Example: an in-memory control whose type converts
            // gets CustomControlConversionEntryConfiguration. A disk typedef whose type maps to no
            // valid definition gets the typedef-not-supported abort naming its path.
            if (this._inMemory || ((base.SaveRecord != null) && ((base.SaveRecord.Flags & VirtualInstrumentFlag.VIIsTypedef) != VirtualInstrumentFlag.Empty)))
            {
                return (this.CanConvertToTypedef() ? new CustomControlConversionEntryConfiguration() : new AbortingConversionEntryConfiguration(ConversionMessageFactory.TypedefOfControlTypeNotSupported(base.Path.LVPathToString())));
            }
            return new AbortingConversionEntryConfiguration(ConversionMessageFactory.FileTypeNotSupported(NationalInstruments.Conversion.Classic.Resources.ClassicNodeResources.CustomControl));
        }

        /// <summary>
        /// Overridden to do nothing, so no link refs are pruned before DoPopulateDependencies and
        /// OwnerLibraryLinkref read the custom-control and front-panel entries.
        /// </summary>
        protected override void RemoveUnusedObjectsFromLinkRefs()
        {
        }

        internal override LoadResult LoadFromStore(ResourceStore resourceStore)
        {
            // The parser comes from a shared factory. Access is validated only after a successful
            // parse.
            LoadResult loadResult = base.Host.GetSharedExportedValue<CustomControlParserFactory>().CreateInstance(resourceStore, this).Parse(this.ErrorLog);
            if (loadResult == LoadResult.Success)
            {
                loadResult = base.ValidateAccess();
            }
            // If the heap holds no types, UnderlyingType keeps its previous value, which is null
            // for a control loaded from disk.
            if ((loadResult == LoadResult.Success) && (base.HeapTypes.Count > 0))
            {
                this.UnderlyingType = base.HeapTypes[0];
            }
            return loadResult;
        }

        protected override FileDependenciesSet DoPopulateDependencies()
        {
            List<FileDependency> dependencies = new List<FileDependency>();
            LibraryFile file = this.RootLibrary as LibraryFile;
            if (file != null)
            {
                // The owning library becomes a member dependency only when the root library is a
                // LibraryFile.
                dependencies.Add(new TargetedDependency(file.Path, DependencyType.Member, DependencyMoc.ForceNormal));
            }
            // The front-panel route wins when both a controller and a type exist. The type route
            // also caches the fully resolved conversion in UnderlyingTypeFullResolutionConversion.
            if (this.FrontPanelController != null)
            {
                BasicObjectHeapTraverser.Traverse(this.FrontPanelController, obj => dependencies.AddRange(this.CreateDependenciesFromNode(obj)));
            }
            else if (this.UnderlyingType != null)
            {
                this.UnderlyingTypeFullResolutionConversion = BaseTypeConversion.CreateTypeConversion(base.Host, ConversionPhase.ConvertingSignature, this.UnderlyingType, TypeResolutionOptions.FullyResolve);
                dependencies.AddRange(this.UnderlyingTypeFullResolutionConversion.Dependencies);
            }
            dependencies.AddRange(this.PopulateTypeNameDependencies());
            // Tracks paths already added, so a file linked by both custom-control and front-panel
            // refs yields one compile dependency, carrying the qualified name of the first ref
            // seen.
            HashSet<LVPath> logicalPathsOfLinkedFiles = new HashSet<LVPath>();
            foreach (ILinkRef linkRef in base.LinkRefs[LinkObjType.CustomControlLinkObj].Concat<ILinkRef>(base.LinkRefs[LinkObjType.FrontPanelLinkObj]))
            {
                // For private data, a ref whose path text is exactly ".." is skipped; invalid
                // link-ref paths are skipped in every case.
                if (!this.IsPrivateData || (linkRef.Path.ToString() != ".."))
                {
                    if (!logicalPathsOfLinkedFiles.Contains(linkRef.Path) && base.IsValidLinkRefPath(linkRef.Path))
                    {
                        dependencies.Add(new TargetedDependency(linkRef.Path, linkRef.QualifiedName, DependencyType.Compile, DependencyMoc.ForceNormal));
                        logicalPathsOfLinkedFiles.Add(linkRef.Path);
                    }
                }
            }
            return new StaticFileDependenciesSet(dependencies.ToArray());
        }

        public override bool TryResolvePath(LVPath path, out LVPath resolvedPath)
        {
            // An in-memory control resolves paths the same way the VI it was taken from would.
            if (this._inMemory)
            {
                return this._originalVI.TryResolvePath(path, out resolvedPath);
            }
            return base.TryResolvePath(path, out resolvedPath);
        }

        [Obsolete("Use TryResolvePath instead.")]
        public override LVPath ResolvePath(LVPath path) =>
            base.ResolvePath(path);

        public override bool WillConvertBasicObject(BasicObject heapObject) =>
            true;

        /// <summary>
        /// When set, GetComponentDescriptor reuses the descriptor of this file's own conversion
        /// entry if the session holds exactly one.
        /// </summary>
        public NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFile OwningFile { get; set; }

        public override ClassicFileType FileType =>
            base.Host.GetSharedExportedValue<ClassicCustomControlType>();

        public BaseType UnderlyingType { get; private set; }

        internal BaseTypeConversion UnderlyingTypeFullResolutionConversion { get; private set; }

        internal FrontPanelController FrontPanelController { get; set; }

        internal bool ContainsMultipleFrontPanelControllers { get; set; }

        public bool IsPrivateData { get; internal set; }

        /// <summary>
        /// Mirrors the checks in GetConversionEntryConfiguration. In-memory controls are always
        /// addable; a disk control needs both the base permission and the typedef flag in its save
        /// record.
        /// </summary>
        public override bool CanBeAddedToProject =>
            this._inMemory || (base.CanBeAddedToProject && ((base.SaveRecord != null) && ((base.SaveRecord.Flags & VirtualInstrumentFlag.VIIsTypedef) != VirtualInstrumentFlag.Empty)));

        /// <summary>
        /// Content such as the type manager comes from the source VI for in-memory controls, and
        /// from this file otherwise.
        /// </summary>
        internal VirtualInstrumentBase OriginatingVIForContent =>
            this._originalVI ?? this;

        internal override NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs.VIToLibLinkRef OwnerLibraryLinkref
        {
            get
            {
                if (base.LinkRefs != null)
                {
                    // The first VI-to-library ref among the custom-control link refs names the
                    // owner; the result is null when link refs are not loaded or none match.
                    return base.LinkRefs[LinkObjType.CustomControlLinkObj].OfType<VIToLibLinkRef>().FirstOrDefault<VIToLibLinkRef>();
                }
                return null;
            }
        }

        /// <summary>
        /// Private data does not resolve names through its owner library.
        /// </summary>
        protected override bool ResolveNamesInOwnerLibrary =>
            !this.IsPrivateData;

        /// <summary>
        /// Requires both a .ctl ending and a leading ")" character, with case ignored: ")Chan.CTL"
        /// gives true, while "Chan.ctl" and ")Chan.vi" give false.
        /// </summary>
        internal static bool IsAsyncChannelTypedefFileName(string fileName) =>
            fileName.EndsWith(".ctl", StringComparison.OrdinalIgnoreCase) && fileName.StartsWith(")", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Used for controls that convert: output gets the .gtype extension, the entry defines an
        /// item folder, and CustomControlConverter does the work.
        /// </summary>
        private class CustomControlConversionEntryConfiguration : ConversionEntryConfiguration
        {
            public override string NextGenExtension =>
                ".gtype";

            public override NationalInstruments.Conversion.Classic.Runner.ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
                ConversionEntryBuilder builder;
                CustomControl file = (CustomControl) conversionEntryBuilder.File;
                // Reuses the owning file's descriptor only when exactly one entry builder in the
                // session holds that file and its descriptor is a ComponentElementDescriptor. With
                // zero or several builders, the method falls back to a library member descriptor
                // and then to the default.
                if (((file.OwningFile != null) && conversionEntryBuilder.ConversionSessionBuilder.ConversionEntryBuilders.Where<ConversionEntryBuilder>(delegate (ConversionEntryBuilder entryBuilder) {
                    return entryBuilder.File == file.OwningFile;
                }).TryGetSingleElement<ConversionEntryBuilder>(out builder)) && (builder.ConversionEntryConfiguration.GetComponentDescriptor(builder) is NationalInstruments.Conversion.Classic.Runner.ComponentElementDescriptor result))
                {
                    return result;
                }
                if (file.RootLibrary is LibraryFile)
                {
                    return ((LibraryFile) file.RootLibrary).CreateMemberDescriptor(file);
                }
                return base.GetComponentDescriptor(conversionEntryBuilder);
            }

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry) =>
                new CustomControlConverter(conversionEntry.Host, conversionEntry).ToEnumerable<CustomControlConverter>();

            public override bool DefinesItemFolder =>
                true;
        }
    }
}
