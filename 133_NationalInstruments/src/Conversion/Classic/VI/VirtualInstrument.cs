using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Class to represent vi's and lvclass's. Lvclasses are just a special type of VI and as such, this
    /// class can be used for both.
    /// </summary>
    public class VirtualInstrument : VirtualInstrumentBase
    {
        /// <summary>
        /// New extension to use for next gen vi's.
        /// </summary>
        public const string DefaultNextGenNameExtension = ".gvi";

        /// <summary>
        /// Memoized so repeated checks on the same XNode while trimming link refs evaluate the
        /// transformer lookup and ancestor walk only once.
        /// </summary>
        private readonly FunctionMemo<XNode, bool> _willConvertXNodeContentsMemo;
        /// <summary>
        /// Memoized per global reference because LinkRefsAreUsed can reach the same reference many
        /// times across the offset tables.
        /// </summary>
        private readonly FunctionMemo<GlobalReference, bool> _willConvertGlobalReferenceMemo;
        /// <summary>
        /// Created once per instance and returned by every DoPopulateDependencies call, so
        /// dependencies added earlier (such as the poly VI overload) stay in the set.
        /// </summary>
        private readonly DynamicFileDependenciesSet _dependenciesSet;

        internal ScheduledDependency PolyVIOverloadDependency { get; private set; }

        /// <summary>
        /// Map an XNode to a diagram, that replaces the content of an XNode.
        /// </summary>
        public Dictionary<XNode, Diagram> XNodeDiagrams { get; } = new Dictionary<XNode, Diagram>();

        /// <summary>
        /// Creates a VirtualInstrument object from a given <see cref="LVPath"/>.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="path">The existing <see cref="LVPath"/>.</param>
        public VirtualInstrument(ICompositionHost host, LVPath path) : base(host, path)
        {
            // The memos wrap instance methods, so they are bound to this VI and its Host rather
            // than being shared across files.
            _willConvertXNodeContentsMemo =
                new FunctionMemo<XNode, bool>(WillConvertXNodeContents);
            _willConvertGlobalReferenceMemo =
                new FunctionMemo<GlobalReference, bool>(WillConvertGlobalReference);
            _dependenciesSet = new DynamicFileDependenciesSet(this);
        }

        /// <summary>
        /// Creates a VirtualInstrument object from a given path.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="path">An existing VI path.</param>
        public VirtualInstrument(ICompositionHost host, string path) : this(host, LVPathHelper.CreateLVPath(path))
        {
        }

        /// <summary>
        /// Gets the <see cref="ClassicVIType"/>.
        /// </summary>
        public override ClassicFileType FileType
        {
            get { return Host.GetSharedExportedValue<ClassicVIType>(); }
        }

        /// <summary>
        /// Identifies the VI's connector pane and data connections defined on the connector pane.
        /// </summary>
        public ConnectorPane ConnectorPane
        {
            get
            {
                // Null when no front panel has been parsed; callers such as
                // IsDynamicDispatchClassMember dereference the result without a check, so they
                // need a loaded front panel.
                return FrontPanel == null ? null : ((SuperCluster)FrontPanel.Root).ConnectorPane;
            }
        }

        /// <summary>
        /// An array of colors to use as the PolyVI icon
        /// </summary>
        public Color[,] PolyVIIcon { get; set; }

        /// <summary>
        /// Indicates whether the vi is a dynamic dispatch VI and thus an Instance VI.
        /// </summary>
        public bool IsInstanceVI => (SaveRecord.Flags2 & VirtualInstrumentFlags2.InstanceVI) == VirtualInstrumentFlags2.InstanceVI;

        /// <summary>
        /// InstanceVITransformer for the Instance VI.
        /// </summary>
        internal OutliningExpressVITransformBase InstanceVITransform { get; set; }

        /// <summary>
        /// Create the appropriate stream given the instance data stored in the VI's <see cref="ResourceStore"/>.
        /// </summary>
        /// <returns>The resource store stream of the vi</returns>
        protected override Stream CreateStream()
        {
            // An instance VI reads its resources from the stream built from
            // InstanceLoadInformation; every other VI falls back to the file stream from the base
            // class.
            return InstanceLoadInformation?.GetInstanceStream(Host, StringEncoding) ?? base.CreateStream();
        }

        /// <summary>
        /// LoadResult of loading the prerequisites for an Instance VI.
        /// </summary>
        internal LoadResult InstanceVIPrerequisitesLoadResult { get; set; }

        /// <summary>
        /// The <see cref="InstanceLoadInformation"/> used to create an Instance VI stream.
        /// </summary>
        internal InstanceLoadInformation InstanceLoadInformation { get; set; }

        /// <summary>
        /// The containing consuming VI object if this instance belongs to an <see cref="InstanceVITransform"/>
        /// </summary>
        internal VirtualInstrument ContainingVirtualInstrument { get; set; }

        /// <summary>
        /// Value indicating whether this virtual instrument is run from an inbuilt menu or calls its menu item VI.
        /// </summary>
        public RuntimeMenuType RuntimeMenuType => (RuntimeMenuType)(SaveRecord.RuntimeMenuFlags & 3);

        /// <summary>
        /// The menu call-back VI path.
        /// </summary>
        public LVPath RuntimeMenuPath { get; internal set; }

        /// <summary>
        /// Provides the configuration for subsequent entry points which is based on the <see cref="ConversionBehavior"/>
        /// </summary>
        /// <param name="conversionEntryBuilder">The conversion entry builder which can be used to create child entrees.</param>
        /// <returns>The <see cref="ConversionEntryConfiguration"/> that is to be used for this conversion entry</returns>
        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            // Only standard VIs get a real conversion entry; any other VIType aborts with a
            // file-type-not-supported message naming that type.
            if (VIType == VIType.Standard)
            {
                return new VirtualInstrumentConversionEntryConfiguration(conversionEntryBuilder.ConversionBehavior);
            }
            else
            {
                return new AbortingConversionEntryConfiguration(ConversionMessageFactory.FileTypeNotSupported(VIType.ToString()));
            }
        }

        /// <summary>
        /// Parses the <see cref="ResourceStore"/> into the appropriate parts of the virtual instrument file.
        /// </summary>
        /// <param name="resourceStore">The opened <see cref="ResourceStore"/>.</param>
        /// <returns>The <see cref="LoadResult"/> from parsing the vi.</returns>
        internal override LoadResult LoadFromStore(ResourceStore resourceStore)
        {
            // Parse all the base information from the file.
            LoadResult result = Host.GetSharedExportedValue<VirtualInstrumentParserFactory>()
                .CreateInstance(resourceStore, this).Parse(ErrorLog);
            // perform additional validation before returning
            if (result == LoadResult.Success)
            {
                // Access is validated only after a successful parse, so a parse failure is
                // returned unchanged.
                result = ValidateAccess();
            }

            // Cleared on every outcome, because the instance stream is needed only while loading;
            // a later CreateStream therefore falls back to the base stream.
            InstanceLoadInformation = null;
            return result;
        }

        internal override VIToLibLinkRef OwnerLibraryLinkref
        {
            get
            {
                if (LinkRefs != null)
                {
                    // Takes the first VI-to-library link ref only; a VI with no such link ref has
                    // no owner library and OwnerLibraryPath is null.
                    return LinkRefs[LinkObjType.VILinkObj].OfType<VIToLibLinkRef>().FirstOrDefault();
                }
                return null;
            }
        }

        public LVPath OwnerLibraryPath => OwnerLibraryLinkref?.Path;

        public override bool TryResolvePath(LVPath path, out LVPath resolvedPath)
        {
            // For an instance VI, ".." would point at the owning instance VI, so it resolves to an
            // InvalidPath and returns false instead of deferring to the base class.
            if(LVPathHelper.LVPathToString(path) == ".." && IsInstanceVI)
            {
                resolvedPath = new InvalidPath("owner", "Cannot resolve to owning instance VI");
                return false;
            }

            return base.TryResolvePath(path, out resolvedPath);
        }

        [Obsolete("Use TryResolvePath instead.")]
        public override LVPath ResolvePath(LVPath path)
        {
            return base.ResolvePath(path);
        }

        /// <summary>
        /// Removes unused block diagram VIRefs and SubVI Library references prior to creating a gvi.
        /// </summary>
        protected override void RemoveUnusedObjectsFromLinkRefs()
        {
            // Only the offset lists among the block diagram link refs are trimmed; other link
            // object kinds are left untouched.
            var virIndexTables = LinkRefs[LinkObjType.BlockDiagramLinkObj].OfType<IOffsetList>();
            foreach (var virIndexTable in virIndexTables)
            {
                // An id is kept only when its object is reachable and will be converted; an id
                // missing from ReachableObjects is removed.
                virIndexTable.ObjectIds.RemoveWhere(i=> !LinkRefsAreUsed(i, ReachableObjects));
            }
        }

        private bool LinkRefsAreUsed(int objectId, Dictionary<int, BasicObject> objectTable)
        {
            BasicObject basicObj;
            if (objectTable.TryGetValue(objectId, out basicObj))
            {
                // LastOrDefault picks the outermost enclosing diagram, so an object nested inside
                // an XNode diagram is judged by whether that XNode's contents convert.
                var parentDiagram = basicObj.Ancestors.OfType<Diagram>().LastOrDefault();
                // An object with no enclosing diagram counts as used if the object itself
                // converts.
                return (parentDiagram == null || WillConvertDiagramContents(parentDiagram)) && WillConvertBasicObject(basicObj);
            }
            return false;
        }

        /// <summary>
        /// Used to determine if a basic object in the block diagram needs to be converted, or can be ported without change.
        /// </summary>
        /// <param name="heapObject">A basic object on the block diagram</param>
        /// <returns>True if the object needs to be converted</returns>
        public override bool WillConvertBasicObject(BasicObject heapObject)
        {
            var globalReference = heapObject as GlobalReference;
            // Anything that is not a global reference always converts; a global reference converts
            // only if it is flagged or has a transformer.
            return globalReference == null || _willConvertGlobalReferenceMemo[globalReference];
        }

        private bool WillConvertGlobalReference(GlobalReference globalReference)
        {
            return globalReference.WillConvert || Host.GetSharedExportedValue<TransformationManager>().GetTransformers(globalReference).Any();
        }

        private bool WillConvertXNodeContents(XNode node)
        {
            // Only an XNode with an outline-diagram transformer has contents that convert, and
            // only when its own outermost parent diagram also converts.
            if(Host.GetSharedExportedValue<TransformationManager>().GetTransformers(node).OfType<XNodeOutlineDiagramTransformer>().FirstOrDefault() != null)
            {
                var parentDiagram = node.Ancestors.OfType<Diagram>().LastOrDefault();
                return parentDiagram != null && WillConvertDiagramContents(parentDiagram);
            }
            return false;
        }

        /// <summary>
        /// This recursion, through WillConvertXNodeContents, runs until it reaches the top block
        /// diagram, which always converts.
        /// </summary>
        private bool WillConvertDiagramContents(Diagram diagram)
        {
            // FP:SOURCECHECK BD:TRUE
            if (this.BlockDiagram != null && diagram == this.BlockDiagram.Root)
            {
                // The root of the VI's own block diagram always converts.
                return true;
            }

            // FP:SOURCECHECK BD:FALSE
            var xNode = this.XNodeDiagrams.FirstOrDefault(pair => pair.Value == diagram).Key;
            // A diagram not registered in XNodeDiagrams does not convert. The lookup is a linear
            // scan over the map's values.
            return xNode != null && _willConvertXNodeContentsMemo[xNode];
        }

        /// <summary>
        /// Creates the <see cref="FileDependenciesSet"/> for this file.
        /// </summary>
        /// <remarks>
        /// This method finds all of the missing upgrades for sub VIs used in all instances of the VI (subvi, vi server, etc) by examining the heap.
        /// As a result, this method should only be called after the heap and frontPanel, BlockDiagrams and the LinkRefs have been parsed.
        /// </remarks>
        [SuppressMessage("Microsoft.Correctness", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Conversion.Classic.VI.VirtualInstrument.AddFileDependenciesFromLinkRefs(NationalInstruments.Conversion.Classic.Runner.FileDependency[])", Justification = "This is coded intentionally, we don't care about the return value.")]
        [SuppressMessage("Microsoft.Correctness", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Conversion.Classic.VI.VirtualInstrument.AddDependency(NationalInstruments.Conversion.Classic.Runner.FileDependency)", Justification = "This is coded intentionally, we don't care about the return value.")]
        protected override FileDependenciesSet DoPopulateDependencies()
        {
            // A HashSet, so a dependency found from both the block diagram and the front panel is
            // added only once.
            var dependencies = new HashSet<FileDependency>();
            // Iterate over all of the heap objects and add each dependency once and only once.

            // Add all dependencies from the block diagram.
            BasicObjectHeapTraverser.Traverse(BlockDiagram, o => dependencies.AddRange(CreateDependenciesFromNode(o)));
            //Add all dependencies from routines, arguments, controls and indicators
            //Also, we need to add our front panel file dependencies.
            BasicObjectHeapTraverser.Traverse(FrontPanel, o => dependencies.AddRange(CreateDependenciesFromNode(o)));

            // Type-name dependencies are collected before RemoveUnusedLinkRefs runs.
            dependencies.AddRange(PopulateTypeNameDependencies());

            // Unused link refs are removed before AddFileDependenciesFromLinkRefs reads them, so
            // dropped entries produce no dependency.
            RemoveUnusedLinkRefs();

            //Add Menu Item Call-back VI Dependency.
            if (!LVPathHelper.IsInvalid(RuntimeMenuPath))
            {
                // The menu call-back VI is a forced-normal member dependency, but only when the
                // path is valid.
                dependencies.Add(
                    new TargetedDependency(RuntimeMenuPath, DependencyType.Member, DependencyMoc.ForceNormal));
            }

            //Add Containing library dependency.
            var library = RootLibrary as LibraryFile;
            // Only a LibraryFile root is added here; a root library of any other type adds no
            // dependency.
            if (library != null)
            {
                dependencies.Add(new TargetedDependency(library.Path, DependencyType.Member, DependencyMoc.ForceNormal));
            }

            //reference klasses - if any
            AddFileDependenciesFromLinkRefs(dependencies);

            // Everything goes into the shared _dependenciesSet, which may already hold
            // dependencies added by earlier calls.
            dependencies.ForEach(AddDependency);
            return _dependenciesSet;
        }

        /// <summary>
        /// Adds a <see cref="FileDependency"/> for analyzer, or upgrade scripts.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA9997:DoNotCallVirtualMemberFunctionInConstructor")]
        public void AddDependency(FileDependency dependency)
        {
            _dependenciesSet.AddDependency(dependency);
        }

        /// <summary>
        /// Only poly VIs that adapt to the data type create an overload dependency; other poly VIs
        /// are ignored.
        /// </summary>
        internal void AddPolyVIOverloadDependency(PolyVirtualInstrument polyVI)
        {
            if (polyVI.AllowAdaptToDataType)
            {
                // A VI may have at most one such overload; a second poly VI logs an error naming
                // both, and the first dependency is kept.
                if (PolyVIOverloadDependency != null)
                {
                    //error, trying to add a second polyVI dependency.
                    var message = ConversionMessageFactory.PolymorphicVIInstanceBelongsToMultiplePolymorphicVIs(
                            LVPathHelper.LVPathToString(polyVI.Path),
                            ((PolyVIDependencyIdentifier)PolyVIOverloadDependency.DependencyIdentifier).DependencyName.Last,
                            polyVI.QualifiedName.Last);
                    ErrorLog.LogMessage(message);
                }
                else
                {

                    // The dependency is scheduled for the signature phase, because only the poly
                    // VI's signature is needed.
                    var dependency = new ScheduledDependency(
                        new PolyVIDependencyIdentifier(polyVI.QualifiedName), ConversionPhase.ConvertingSignature,
                        DependencyTargetUsage.Signature);

                    PolyVIOverloadDependency = dependency;
                    AddDependency(dependency);
                }

            }
        }

        /// <summary>
        /// Gets the name of the sub-element for the given type and index
        /// </summary>
        /// <param name="type">The type to examine</param>
        /// <param name="deepIndex">The index into the type</param>
        /// <returns>The array of subelements names</returns>
        [ClassicSource("//labview/branches/ncg/dev/source/typedesc/TDUtilityLabVIEW.cpp#5", Symbol = "TargetedNmxIndexToDSO")]
        internal string[] GetPathFromDeepIndex(BaseType type, int deepIndex)
        {
            // Waveform deep indices are fixed: 0 is t0, 1 is dt, 2 is Y, 7 is attributes. Indices
            // 3 to 6 and any other index give an empty path.
            WaveformType waveformType = type as WaveformType;
            if (waveformType != null)
            {
                switch (deepIndex)
                {
                    case 0:
                        return new string[] { "t0" };
                    case 1:
                        return new string[] { "dt" };
                    case 2:
                        return new string[] { "Y" };
                    // Indices 3-6 are under the timestamp.
                    case 7:
                        return new string[] { "attributes" };
                    default:
                        // We only know of NSV getter/setters for those values.
                        return new string[0];
                }
            }

            ClusterType clusterType = type as ClusterType;
            UserDefinedClassInstanceRefnumType udRefnumType = type as UserDefinedClassInstanceRefnumType;
            if (clusterType != null)
            {
                int currentIndex = 0;
                return GetPathFromDeepIndexRecursive(clusterType, deepIndex, ref currentIndex).ToArray();
            }
            else if (udRefnumType != null)
            {
                // A class refnum is resolved only for the class that contains this VI, and only if
                // it loaded successfully and its name matches.
                ClassFile containingClassFile = ContainingLibrary as ClassFile;
                if (containingClassFile != null && containingClassFile.LoadResult == LoadResult.Success &&
                    containingClassFile.QualifiedName == udRefnumType.LibraryName)
                {
                    int currentIndex = 0;
                    return GetPathFromDeepIndexRecursive(containingClassFile.PrivateDataCustomControl?.UnderlyingType as ClusterType, deepIndex, ref currentIndex).ToArray();
                }
            }

            // An unsupported type, or a class refnum that does not match, gives an empty array
            // rather than null.
            return new string[0];
        }

        /// <summary>
        /// A depth-first walk over the fields, where currentIndex counts each field before
        /// descending into it. Example: for a cluster {a, {b, c}}, the indices are 0=a, 1=inner
        /// cluster, 2=b, 3=c, so 3 gives ["inner", "c"].
        /// </summary>
        private IEnumerable<string> GetPathFromDeepIndexRecursive(ClusterType clusterType, int deepIndex, ref int currentIndex)
        {
            if (clusterType != null)
            {
                //Convert names of fields to valid vi server names (replacing spaces with %20 etc).
                var clusterFields = clusterType.Elements.Select(element => new ClusterField
                    {
                        DataType = SolvaNia.Void,
                        Name = element.Name
                    }).ToArray();
                // Names are made unique and valid first, so the returned path uses the adjusted
                // names instead of the raw element names.
                clusterFields.ResolveNameConflicts();

                //Now map back from the valid cluster fields to the original elements
                var elementToNameMap = clusterType.Elements.Zip(clusterFields);

                foreach (var nameElementPair in elementToNameMap)
                {
                    if (currentIndex == deepIndex)
                    {
                        // A matching index returns the name of the field itself, even when that
                        // field is a sub-cluster.
                        return new string[] { nameElementPair.Value.Name };
                    }
                    currentIndex++;

                    ClusterType subClusterType = nameElementPair.Key as ClusterType;
                    if (subClusterType != null)
                    {
                        var path = GetPathFromDeepIndexRecursive(subClusterType, deepIndex, ref currentIndex);
                        // The recursive call has already moved currentIndex past the whole
                        // sub-cluster, so the next sibling keeps the correct count.
                        if (path.Any())
                        {
                            return new[] { nameElementPair.Value.Name }.Concat(path);
                        }
                    }
                }
            }
            // A null cluster, such as missing private data, or an index beyond the last field
            // gives an empty path.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Conversion behavior class for virtual instruments.
        /// </summary>
        private class VirtualInstrumentConversionEntryConfiguration : ConversionEntryConfiguration
        {
            private readonly IVIConversionBehavior _conversionBehavior;

            /// <summary>
            /// Initializes a new instance of the <see cref="VirtualInstrumentConversionEntryConfiguration"/> class.
            /// </summary>
            /// <param name="conversionBehavior">The behavior for VI conversion that is selected by custom unpackaging conversion actions.</param>
            public VirtualInstrumentConversionEntryConfiguration(IVIConversionBehavior conversionBehavior)
            {
                _conversionBehavior = conversionBehavior;
            }

            /// <summary>
            /// With no behavior, or a behavior that supplies no extension, the default extension is
            /// used.
            /// </summary>
            public override string NextGenExtension => _conversionBehavior?.NextGenNameExtension ?? DefaultNextGenNameExtension;

            /// <summary>
            /// Gets or creates the component in which the conversion entry is associated with.
            /// </summary>
            /// <param name="conversionEntryBuilder">The conversion entry that will be associated with the component.</param>
            /// <returns><see cref="ComponentElementDescriptor"/> that was found or created for this conversion entry.</returns>
            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
                VirtualInstrument virtualInstrument = (VirtualInstrument)conversionEntryBuilder.File;
                if (virtualInstrument.Settings.ShouldComponentize())
                {
                    // If there is a dependent file conversion, apply the component to that entry's owning component since the Graphical interface can't be copied.
                    // NOTE this ignores the Conversion Behavior for the dependent file which we could see needing in the future.
                    var dependentEntry = virtualInstrument.ContainingVirtualInstrument?.FindSingleDependentFileConversionEntryBuilder(conversionEntryBuilder);
                    if (dependentEntry != null)
                    {
                        // The component of the dependent file's entry is used, because a graphical
                        // interface cannot be copied into a separate component.
                        return dependentEntry.ConversionEntryConfiguration.GetComponentDescriptor(dependentEntry);
                    }
                }

                // Special handling for vi's belonging to .lvclass and .xctl
                if (virtualInstrument.ContainingLibrary is ClassFile)
                {
                    var parentEntry = conversionEntryBuilder.Parent;
                    // Class members take their parent entry's component; this check comes before
                    // the plain library case.
                    return parentEntry.ConversionEntryConfiguration.GetComponentDescriptor(parentEntry);
                }

                if (virtualInstrument.RootLibrary is LibraryFile libraryFile)
                {
                    return libraryFile.CreateMemberDescriptor(virtualInstrument);
                }

                return base.GetComponentDescriptor(conversionEntryBuilder);
            }

            /// <inheritdoc />
            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                return new ClassicConverter(conversionEntry.Host, conversionEntry).ToEnumerable();
            }
        }

    }

    /// <summary>
    /// Contains extensions methods for <see cref="VirtualInstrument"/>.
    /// </summary>
    public static class VirtualInstrumentExtensions
    {
        /// <summary>
        /// Indicates the localization status of the VI.
        /// </summary>
        /// <param name="vi">The file to examine.</param>
        /// <returns>Localization status of the VI.</returns>
        public static NationalInstruments.Core.LocalizationPolicy GetLocalizationStatus(this VirtualInstrumentBase vi)
        {
            // Only the tag values "Localize" and "Don't Localize" are recognized; a missing tag or
            // any other value gives Default.
            if (vi.Tags.TryGetValue("Localized", out var localizationTag))
            {
                switch (localizationTag.Data as string)
                {
                    case "Localize":
                        return NationalInstruments.Core.LocalizationPolicy.Localize;
                    case "Don't Localize":
                        return NationalInstruments.Core.LocalizationPolicy.DoNotLocalize;
                }
            }
            return NationalInstruments.Core.LocalizationPolicy.Default;
        }

        /// <summary>
        /// Indicates the re-entrancy type of the given VI.
        /// </summary>
        /// <param name="vi">The VI you want to examine the re-entrancy type of.</param>
        /// <returns><see cref="FunctionReentrancy"/> type.</returns>
        public static NationalInstruments.MocCommon.SourceModel.FunctionReentrancy GetReentrancy(this VirtualInstrumentBase vi)
        {
            VirtualInstrumentFlag vi1Flags = vi.SaveRecord.Flags;

            // Either parallel flag makes the VI reentrant; the pooled mask then decides between
            // shared and per-clone reentrancy.
            if ((vi1Flags &
                 (VirtualInstrumentFlag.ParallelVIMask | VirtualInstrumentFlag.SaveParallelMask)) != VirtualInstrumentFlag.Empty)
            {
                if ((vi1Flags & VirtualInstrumentFlag.VIPooledReentrantMask) == VirtualInstrumentFlag.Empty)
                {
                    return NationalInstruments.MocCommon.SourceModel.FunctionReentrancy.Stateful;
                }

                return NationalInstruments.MocCommon.SourceModel.FunctionReentrancy.Stateless;
            }
            return NationalInstruments.MocCommon.SourceModel.FunctionReentrancy.None;
        }

        /// <summary>
        /// Whether the given virtual instrument should be inlined.
        /// </summary>
        public static bool ShouldInline(this VirtualInstrumentBase vi)
        {
            return (vi.SaveRecord.Flags2 & VirtualInstrumentFlags2.VIRefMayNeedBDHeap) != VirtualInstrumentFlags2.Empty;
        }

        /// <summary>
        /// Gets the connected terminals with their index. In LabVIEW, an unconnected terminal is VoidType on Classic, so ignore these.
        /// </summary>
        /// <param name="vi">The virtual instrument file.</param>
        /// <returns>An enumerable of terminal (keyValuePair of index and type)</returns>
        internal static IEnumerable<KeyValuePair<int, BaseType>> GetConnectedTerminalTypesByIndex(this VirtualInstrumentBase vi)
        {
            // Pairs each connector element with its position before filtering, so indices still
            // match the connector pane slots after null and void terminals are dropped.
            return Enumerable.Range(0, vi.ConnectorPaneType.Elements.Count).Zip(vi.ConnectorPaneType.Elements).Where(terminal => terminal.Value != null && !(terminal.Value is VoidType));
        }

        /// <summary>
        /// Indicates whether the vi is a class accessor.
        /// </summary>
        /// <param name="vi">The VI file to examine.</param>
        /// <returns>true if the vi is a class accessor, otherwise false.</returns>
        public static bool IsClassPropertyAccessor(this VirtualInstrumentBase vi)
        {
            // False when the VI is not in a class; a class that finds no matching member would
            // throw here.
            return (vi.ContainingLibrary as ClassFile)?.GetMemberMatchingChild(vi).OwningProperty != null;
        }

        /// <summary>
        /// Indicates whether this vi belongs to a class (.lvclass / .xctl)
        /// </summary>
        /// <param name="vi">The VI file to examine.</param>
        /// <returns>true if the vi is a class member, otherwise false.</returns>
        internal static bool IsClassMember(this VirtualInstrumentBase vi)
        {
            return vi.ContainingLibrary is ClassFile;
        }

        /// <summary>
        /// Indicates whether this vi belongs to a class (.lvclass) and is dynamic dispatch
        /// </summary>
        /// <param name="virtualInstrument">The VirtualInstrument node.</param>
        /// <returns>true if the vi is a class member, otherwise false.</returns>
        internal static bool IsDynamicDispatchClassMember(this VirtualInstrument virtualInstrument)
        {
            if (virtualInstrument.IsClassMember())
            {
                // Null connections are skipped. This needs a parsed front panel, because
                // ConnectorPane is null without one.
                return virtualInstrument.ConnectorPane.Connections.Any(connection => connection != null && connection.FrontPanelController.CallUsage == FrontPanelController.ParameterCallUsage.DynamicDispatch);
            }

            return false;
        }

        /// <summary>
        /// Indicates whether this vi belongs to a lvlib.
        /// </summary>
        /// <param name="vi">The VI file to examine.</param>
        /// <returns>true if the vi is a library member, otherwise false.</returns>
        internal static bool IsLibraryMember(this VirtualInstrumentBase vi)
        {
            return vi.ContainingLibrary is LibraryFile;
        }

        /// <summary>
        /// Indicates whether this vi belongs to a Control (.xctl).
        /// </summary>
        /// <param name="vi">The VI file to examine.</param>
        /// <returns>true if the vi is a control member, otherwise false.</returns>
        internal static bool IsXControlMember(this VirtualInstrumentBase vi)
        {
            var virtualInstrument = vi as VirtualInstrument;
            // Non-VirtualInstrument files and VIs with no owner library both give false; the
            // extension check is ordinal and case-sensitive.
            var value = vi is VirtualInstrument ? (bool?)virtualInstrument.OwnerLibraryPath?.EndsWith(".xctl", StringComparison.Ordinal) : null;
            return value ?? false;
        }
    }
}
