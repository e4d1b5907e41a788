/*
 * Prepares a polymorphic VI for conversion. Loading runs a dedicated parser, then validates
 * access. Dependency gathering walks the block diagram, prunes link refs, and adds the root
 * library and link-ref targets. It then loads each compile-dependency instance VI and links that
 * VI back to this file. The adapt-to-type flag in the save record chooses the route: set gives an
 * overload group that is neither saved nor added to the project. Clear gives a modes document,
 * unless an instance should use a built-in equivalent, in which case conversion aborts.
 */
namespace NationalInstruments.Conversion.Classic.VI
{
    using NationalInstruments.Composition;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Converters;
    using NationalInstruments.Conversion.Classic.FileTypes;
    using NationalInstruments.Conversion.Classic.FileTypes.Common;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Runner;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.Conversion.Classic.VI;
    using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class PolyVirtualInstrument : NationalInstruments.Conversion.Classic.FileTypes.VI.VirtualInstrumentBase
    {
        public PolyVirtualInstrument(NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Conversion.Classic.LVPath path) : base(host, path)
        {
        }

        internal override LoadResult LoadFromStore(ResourceStore resourceStore)
        {
            LoadResult loadResult = new PolyVirtualInstrumentParser(this, resourceStore).Parse(base.ErrorLog);
            if (loadResult == LoadResult.Success)
            {
                loadResult = base.ValidateAccess();
            }
            return loadResult;
        }

        protected override void RemoveUnusedObjectsFromLinkRefs()
        {
        }

        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            // This file's major version is passed into the built-in-equivalent test for each
            // instance record, so Instances must be set before this runs.
            if (!this.AllowAdaptToDataType)
            {
                if (this.Instances.Any<PolyVirtualInstrumentInstanceRecord>(delegate (PolyVirtualInstrumentInstanceRecord instance) {
                    return ClassicConversionHelpers.ShouldUseBuiltInEquivalent(instance.Path, instance.VIName, (int) base.Version.Major, base.Host);
                }))
                {
                    return new AbortingConversionEntryConfiguration(ConversionMessageFactory.PolymorphicVIWithExistingInstancesNotConverted());
                }
                return new ModesDocumentConversionEntryConfiguration();
            }
            return new PolyVIOverloadGroupConversionEntryConfiguration();
        }

        protected override FileDependenciesSet DoPopulateDependencies()
        {
            // A set, so duplicate dependencies from diagram nodes and link refs collapse according
            // to FileDependency equality.
            HashSet<FileDependency> dependencies = new HashSet<FileDependency>();
            BasicObjectHeapTraverser.Traverse(this.BlockDiagram, delegate (BasicObject o) {
                EnumerableHelper.AddRange<FileDependency>(dependencies, this.CreateDependenciesFromNode(o));
            });
            // Runs before AddFileDependenciesFromLinkRefs, so link-ref dependencies are read after
            // pruning.
            this.RemoveUnusedLinkRefs();
            if (this.RootLibrary != null)
            {
                dependencies.Add(new TargetedDependency(this.RootLibrary.Path, DependencyType.Member, DependencyMoc.ForceNormal));
            }
            base.AddFileDependenciesFromLinkRefs(dependencies);
            // Runs last, so it sees compile dependencies from both the diagram and the link refs.
            this.SetupPolyVIFields(dependencies.OfType<TargetedDependency>());
            return new StaticFileDependenciesSet(dependencies.ToArray<FileDependency>());
        }

        public override bool WillConvertBasicObject(BasicObject heapObject) =>
            true;

        /// <summary>
        /// For each compile dependency, resolves the path and waits for the file to load. A
        /// VirtualInstrument that loads successfully gets a same-moc compile dependency back on
        /// this file and is registered as one of its overloads. When this file does not draw
        /// instance icons, the instance takes this file's icon. Unresolved paths, files that are
        /// not VIs and failed loads are each logged as invalid instances.
        /// </summary>
        private void SetupPolyVIFields(IEnumerable<TargetedDependency> dependencies)
        {
            ClassicFileManager fileManager = base.Host.GetSharedExportedValue<ClassicFileManager>();
            foreach (TargetedDependency dependency in from dependency in dependencies
                where dependency.DependencyType == DependencyType.Compile
                select dependency)
            {
                LVPath path;
                VirtualInstrument instanceVI = (base.TryResolvePath(dependency.LogicalPath, out path) ? fileManager.LoadClassicFileAsync(path).Result : null) as VirtualInstrument;
                if ((instanceVI != null) && (instanceVI.LoadResult == LoadResult.Success))
                {
                    instanceVI.AddDependency(new TargetedDependency(base.Path, base.QualifiedName, DependencyType.Compile, DependencyMoc.SameMoc));
                    instanceVI.AddPolyVIOverloadDependency(this);
                    if (!this.DrawInstanceIcon)
                    {
                        instanceVI.PolyVIIcon = base.Icon;
                    }
                }
                else
                {
                    // The dependency's logical path is reported when resolution left path unset or invalid.
                    base.ErrorLog.LogMessage(ConversionMessageFactory.PolymorphicVIInstanceInvalid((LVPathHelper.IsNullOrInvalid(path) ? dependency.LogicalPath : path).LVPathToString()));
                }
            }
        }

        public override NationalInstruments.Conversion.Classic.FileTypes.Common.ClassicFileType FileType =>
            base.Host.GetSharedExportedValue<ClassicPolyVIType>();

        internal IEnumerable<PolyVirtualInstrumentInstanceRecord> Instances { get; set; }

        /// <summary>
        /// Reads SaveRecord without a null check, so it needs a loaded save record; the same holds
        /// for the two flags below.
        /// </summary>
        public bool AllowAdaptToDataType =>
            ((base.SaveRecord.Flags2 & VirtualInstrumentFlags2.PolyAllowAdaptToType) == VirtualInstrumentFlags2.PolyAllowAdaptToType);

        public bool DrawInstanceIcon =>
            ((base.SaveRecord.Flags2 & VirtualInstrumentFlags2.DrawInstanceIcon) == VirtualInstrumentFlags2.DrawInstanceIcon);

        public bool ShowPolySelector =>
            ((base.SaveRecord.Flags2 & VirtualInstrumentFlags2.ShowPolySelector) == VirtualInstrumentFlags2.ShowPolySelector);

        /// <summary>
        /// Populates dependencies on first read if none exist yet, which can load instance VIs
        /// through SetupPolyVIFields. Returns true when any targeted dependency has a built-in
        /// equivalent for this file's major version.
        /// </summary>
        public bool HasInstanceWithBuiltInEquivalent
        {
            get
            {
                if (base.DependencySet == null)
                {
                    base.PopulateDependencies();
                }
                return ((base.DependencySet != null) && base.DependencySet.TargetedDependencies.Any<TargetedDependency>(td => VirtualInstrumentBase.HasBuiltInEquivalent(td.LogicalPath, td.QualifiedName, (int) base.Version.Major, base.Host)));
            }
        }

        /// <summary>
        /// Adapt-to-type files are not saved, matching the overload-group route chosen in
        /// GetConversionEntryConfiguration.
        /// </summary>
        public override bool IsSavable =>
            (base.IsSavable && !this.AllowAdaptToDataType);

        public override bool CanBeAddedToProject =>
            (base.CanBeAddedToProject && !this.AllowAdaptToDataType);

        internal override NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs.VIToLibLinkRef OwnerLibraryLinkref
        {
            get
            {
                Dictionary<LinkObjType, List<ILinkRef>> linkRefs = base.LinkRefs;
                if (linkRefs == null)
                {
                    return null;
                }
                // The owner is taken from VI link refs, whereas CustomControl looks in
                // custom-control link refs.
                return linkRefs[LinkObjType.VILinkObj].OfType<VIToLibLinkRef>().FirstOrDefault<VIToLibLinkRef>();
            }
        }

        /// <summary>
        /// Modes-document route: output gets the .gmme extension, the descriptor is a library
        /// member descriptor when the root library is a LibraryFile, and PolyVIModesConverter does
        /// the work.
        /// </summary>
        private class ModesDocumentConversionEntryConfiguration : ConversionEntryConfiguration
        {
            public override string NextGenExtension =>
                ".gmme";

            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
                if (((PolyVirtualInstrument) conversionEntryBuilder.File).RootLibrary is LibraryFile)
                {
                    return ((LibraryFile) ((PolyVirtualInstrument) conversionEntryBuilder.File).RootLibrary).CreateMemberDescriptor(conversionEntryBuilder.File);
                }
                return base.GetComponentDescriptor(conversionEntryBuilder);
            }

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry) =>
                new PolyVIModesConverter(conversionEntry.Host, conversionEntry).ToEnumerable<PolyVIModesConverter>();
        }

        /// <summary>
        /// The overload group returns no component descriptor and keeps the base extension;
        /// PolyVIOverloadGroupConverter does the work.
        /// </summary>
        private class PolyVIOverloadGroupConversionEntryConfiguration : ConversionEntryConfiguration
        {
            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder) =>
                null;

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry) =>
                new PolyVIOverloadGroupConverter(conversionEntry.Host, conversionEntry).ToEnumerable<PolyVIOverloadGroupConverter>();
        }
    }
}
