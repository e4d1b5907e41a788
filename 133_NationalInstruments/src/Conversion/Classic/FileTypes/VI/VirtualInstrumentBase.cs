using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using JetBrains.Annotations;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI
{
    /// <summary>
    /// Serves as the base class for VirtualInstrument and CustomControl
    /// </summary>
    public abstract class VirtualInstrumentBase : ResourceFile
    {
        /// <summary>
        /// Removes unused object references from the links table.
        /// </summary>
        protected abstract void RemoveUnusedObjectsFromLinkRefs();

        /// <summary>
        /// Determines whether the given heap object will be converted.
        /// </summary>
        public abstract bool WillConvertBasicObject(BasicObject heapObject);

        private Dictionary<QualifiedName, LVPath> _linkedQualifiedNames;

        /// <summary>
        /// Link section containing references to various objects.
        /// </summary>
        /// <remarks>
        /// .NET classes do not have a <see cref="ILinkRef"/> to the library. Instead they have their qualified name as a prefix.
        /// </remarks>
        [NotNull]
        public Dictionary<LinkObjType, List<ILinkRef>> LinkRefs
        {
            get;
            private set;
        }

        internal IEnumerable<ILinkRef> AllLinkRefs => LinkRefs.SelectMany(pair => pair.Value);

        internal abstract VIToLibLinkRef OwnerLibraryLinkref { get; }

        /// <summary>
        /// The kind of VI this represents.
        /// </summary>
        public VIType VIType { get; set; }

        internal VISaveRecord SaveRecord { get; set; }

        /// <summary>
        /// String describing this VI's functionality.
        /// </summary>
        public string VIDescription { get; set; }

        /// <summary>
        /// VI help file path.
        /// </summary>
        public string VIHelpPath { get; set; }

        /// <summary>
        /// VI help file tag.
        /// </summary>
        public string VIHelpTag { get; set; }

        /// <summary>
        /// Title displayed in the VI's window
        /// </summary>
        public string WindowTitle { get; set; }

        /// <summary>
        /// Image shown when user prints VI
        /// </summary>
        [CLSCompliant(false)]
        public Color[,] Icon { get; set; }

        /// <summary>
        /// List of DataspaceTypes in VI.  Not really a list of all dataspaces because a dataspace can be several times in the list
        /// depending on the number of data items in it.  A dataspacetype has data type information.  A dataspace has the actual data
        /// </summary>
        public List<DataspaceType> DataspaceTypes { get; private set; }

        /// <summary>
        /// List of all types in heap, content before flattened VI type list.
        /// </summary>
        public TypeList HeapTypes { get; } = new TypeList();

        /// <summary>
        /// List of all types in heap that are associated with an object on the block diagram or front panel.
        /// </summary>
        public TypeList ConsolidatedTypes { get; set; }

        /// <summary>
        /// The type information corresponding to the front panel contents. This is information in the VI's type list.
        /// </summary>
        public BaseType FrontPanelType { get; set; }

        /// <summary>
        /// The type information corresponding to the connector pane contents (terminals). This is information in the VI's type list.
        /// </summary>
        public FunctionType ConnectorPaneType { get; set; }

        /// <summary>
        /// Block diagram data
        /// </summary>
        public OHExtension BlockDiagram { get; set; }

        /// <summary>
        /// Front Panel data
        /// </summary>
        public OHExtension FrontPanel { get; set; }

        /// <summary>
        /// A dictionary mapping each object's UID to the object within the VI. These objects
        /// can be referenced elsewhere in the VI.
        /// </summary>
        /// <remarks>
        /// The set of objects in this dictionary and the set of objects in the <see cref="RootHeapNodes"/>
        /// may differ. The root heap nodes refer to all of the objects that are parsed from a VI's heap during loading,
        /// and some of them may be unreachable due to a behavior of LabVIEW. Most of the objects in this dictionary will be
        /// found in the root heap nodes, but this isn't guaranteed. 
        /// </remarks>
        public Dictionary<int, BasicObject> ReachableObjects { get; private set; }

        /// <summary>
        /// VI data space (global variables and shift registers)
        /// </summary>
        public Dataspace Dataspace { get; set; }

        /// <summary>
        /// Table of Fonts used by VI (in objects that have fonts).
        /// </summary>
        public LabVIEWFontTable Fonts { get; set; }

        internal PasswordResourceData StoredPasswordData { get; set; }

        internal PasswordIngredients PasswordIngredients { get; set; }

        /// <summary>
        /// A dictionary of instance VIs that have been referenced by this VI. This dictionary if it exists will be shared from the mother VI to all
        /// subVIs that it loads.
        /// </summary>
        public Dictionary<string, VirtualInstrumentBase> InstanceVIs { get; private set; }

        /// <summary>
        /// This segment contains a list of tag value pairs stored as a VI Tree. This VI Tree is
        /// attached in a TRed format
        /// </summary>
        public Dictionary<string, NIVariant> Tags { get; private set; }

        /// <summary>
        /// Additional resources supported by this VI. This dictionary contains a key-value
        /// pair of unique identifier to raw byte array of a string in this form: ASCII, followed
        /// by a NUL terminator character, followed by arbitrary data (this is what the X Controls
        /// in LabVIEW 2017 and later have)
        /// </summary>
        public Dictionary<int, byte[]> StringResources { get; private set; }

        /// <summary>
        /// Convert Support: Qualified name of the Library, if any, that contains this file.
        /// </summary>
        public QualifiedName LibraryName { get; internal set; } = QualifiedName.Empty;

        /// <inheritdoc/>
        public override QualifiedName ComputeQualifiedName()
        {
            // In-memory files such as instance VIs carry their qualified name in the path; others
            // take the library name plus the file name.
            if (Path is InMemoryFilePath inMemoryFilePath)
            {
                return inMemoryFilePath.QualifiedName;
            }
            return LibraryName.Add(LVPathHelper.GetFileName(Path));
        }

        /// <inheritdoc/>
        public override ClassicFile ContainingLibrary
        {
            get
            {
                // Null when there is no owner library link, when its path cannot be resolved or
                // when the loaded file is not an AggregateFile.
                return OwnerLibraryLinkref != null && TryResolvePath(OwnerLibraryLinkref.Path, out var path)
                    ? FileLoader.GetFile(path, Host) as AggregateFile
                    : null;
            }
        }

        internal DataDisplayTypeManager DataDisplayTypeManager { get; } = new DataDisplayTypeManager();

        /// <inheritdoc/>
        protected VirtualInstrumentBase(ICompositionHost host, LVPath path)
            : base(host, path)
        {
            Dataspace = new Dataspace();
            LinkRefs = new Dictionary<LinkObjType, List<ILinkRef>>();
            DataspaceTypes = new List<DataspaceType>();
            Tags = new Dictionary<string, NIVariant>();
            InstanceVIs = new Dictionary<string, VirtualInstrumentBase>();
            StringResources = new Dictionary<int, byte[]>();

            // Every LinkObjType gets an empty list up front, so LinkRefs can be indexed by any
            // kind without a missing-key check.
            foreach (var linkObjType in Enum.GetValues(typeof(LinkObjType)).Cast<LinkObjType>())
            {
                LinkRefs[linkObjType] = new List<ILinkRef>();
            }
        }

        /// <summary>
        /// Unflattens data as the specified type
        /// </summary>
        /// <param name="data">Data to unflatten</param>
        /// <param name="useVITypeList">If true, this function will use the VI's type list when unflattening the data</param>
        /// <param name="dataType">Type of the data</param>
        /// <param name="errorLog"><see cref="NationalInstruments.Conversion.Classic.Reporting.IMessageLog"/> to report any warnings/errors that occur</param>
        public object UnflattenDataAsType(byte[] data, bool useVITypeList, BaseType dataType, IMessageLog errorLog)
        {
            using (var memoryStream = new MemoryStream(data))
            {
                // Flattened VI data is read as big-endian using this file's string encoding.
                var uncompressedBitConverter = Host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(Host.GetSharedExportedValue<FromBigEndian>());
                var reader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, uncompressedBitConverter, StringEncoding);

                // With useVITypeList false, no type list is passed, so the data must unflatten
                // from dataType alone.
                return ValueUnflattener.UnflattenValueOfType(dataType, reader, useVITypeList ? ConsolidatedTypes : null, Host, errorLog, Version);
            }
        }

        /// <inheritdoc/>
        public override bool TryResolvePath(LVPath path, out LVPath resolvedPath)
        {
            if (path == null)
            {
                resolvedPath = null;
                return false;
            }
            if (LVPathHelper.IsRelative(path))
            {
                var relativePathString = LVPathHelper.LVPathToString(path);
                // Relative paths are looked up first among the instance VIs shared from the mother
                // VI, keyed by the path string, before falling back to normal resolution.
                if (InstanceVIs.TryGetValue(relativePathString, out var instanceVi))
                {
                    var fileManager = Host.GetSharedExportedValue<ClassicFileManager>();

                    // The instance VI is registered with the file manager only on first lookup, so
                    // later resolves reuse the same in-memory instance and do not register it
                    // twice.
                    if (!fileManager.TryFindFile(instanceVi.Path, out _))
                    {
                        fileManager.RegisterInMemoryFile(instanceVi.Path, instanceVi);
                        // Set the load result to unknown, so that call-site prompt menus don't add
                        // this instance VI to the "Recover Conversion" file manager
                        instanceVi.LoadResult = LoadResult.Unknown;
                    }
                    // An instance VI always resolves to its own in-memory path, whether or not it
                    // was just registered.
                    resolvedPath = instanceVi.Path;
                    return true;
                }
            }

            return base.TryResolvePath(path, out resolvedPath);
        }

        [Obsolete("Use TryResolvePath instead.", false)]
         public override LVPath ResolvePath(LVPath path)
        {
            return base.ResolvePath(path);
        }

        /// <summary>
        /// Builds an in-memory path beside this file named after it plus the instance id; for
        /// example "Main.vi" with id 3 starts from "Main_3", made unique by the file manager.
        /// </summary>
        internal LVPath ComputeInstanceVIPath(int instanceId)
        {
            var currentFilename = LVPathHelper.GetFileNameWithoutExtension(Path);
            return Host.GetSharedExportedValue<ClassicFileManager>()
                .CreateUniqueInMemoryFilePath(currentFilename + "_" + instanceId, LVPathHelper.GetDirectoryName(Path));
        }

        /// <inheritdoc />
        internal override MappingSourceGenerator CreateMappingSourceGenerator()
        {
            // In-memory files, such as instance VIs, get no mapping source.
            if (Path is InMemoryFilePath)
            {
                return null;
            }
            if (ClassMappingSourceGenerator.ClassMappingWillContainMemberMapping(this))
            {
                // VIs that will be converted as class member VIs don't get
                // VI mappings generated - the class will take care of it
                return null;
            }
            return new VirtualInstrumentBaseMappingSourceGenerator(this);
        }

        /// <summary>
        /// Creates a set of <see cref="ScheduledDependency"/> instances for each <see cref="IQualifiedNameType"/> in <see cref="HeapTypes"/>.
        /// </summary>
        protected IEnumerable<FileDependency> PopulateTypeNameDependencies()
        {
            return HeapTypes.OfType<IQualifiedNameType>()
                .SelectMany(qualifiedNameType => qualifiedNameType.Dependencies(ConversionPhase.Converting));
        }

        /// <summary>
        /// Controls whether this <see cref="VI"/> should resolve its names in its owning library.
        /// This should only be disabled if the VI is guaranteed to not be associated with a library (such as a .NET VI).
        /// </summary>
        protected virtual bool ResolveNamesInOwnerLibrary => true;

        /// <summary>
        /// Generates the <see cref="ReachableObjects"/> dictionary. The dictionary contains all reachable objects
        /// in the VI. This should be called after the heap has been parsed and the VI has been loaded.
        /// </summary>
        internal void InitializeReachableObjects()
        {
            // Add throws on a repeated UniqueID, so the traversal must reach each object only once
            // or objects sharing an id will fail here. ReachableObjects is only replaced once the
            // whole traversal succeeds.
            var queue = new Dictionary<int, BasicObject>();
            BasicObjectHeapTraverser.Traverse(new VirtualInstrumentHeapRoot(this), basicObject =>
            {
                queue.Add(basicObject.UniqueID, basicObject);
            });
            ReachableObjects = queue;
        }

        /// <summary>
        /// Called after the heap has been parsed and the VI has been loaded. This goes through the heap
        /// a final time to do any final processing on the heap objects before the VI is converted.
        /// </summary>
        internal void OnHeapParsingFinished()
        {
            // Each object gets OnBinaryParsingFinished before its type mapper is made, so the
            // mapper sees the finished object. Diagram constants and panel controllers register
            // mappers keyed by their data display.
            if (BlockDiagram != null)
            {
                BasicObjectHeapTraverser.Traverse(BlockDiagram, obj =>
                {
                    obj.OnBinaryParsingFinished();
                    if (obj is BlockDiagramConstant constant)
                    {
                        var typeMapper = constant.DataDisplay.CreateTypeMapper(DataDisplayTypeManager,
                            constant.ConstantValue);
                        DataDisplayTypeManager.RegisterTypeMapper(constant.DataDisplay, typeMapper);
                    }
                });
            }
            if (FrontPanel != null)
            {
                BasicObjectHeapTraverser.Traverse(FrontPanel, obj =>
                {
                    obj.OnBinaryParsingFinished();
                    if (obj is FrontPanelController controller)
                    {
                        var typeMapper = controller.DataDisplay.CreateTypeMapper(DataDisplayTypeManager,
                            controller.DefaultValue.GetValueOrDefault());
                        DataDisplayTypeManager.RegisterTypeMapper(controller.DataDisplay, typeMapper);
                    }
                    if (obj is Part part)
                    {
                        // Parts don't have a container in the PartContainer sense since
                        // they are children of structures. If a front panel item is a part, the part information is stored
                        // relative to the structure
                        part.CalculateAndSetBoundsRelativeToContainer();
                    }
                });
            }
        }

        /// <summary>
        /// Determines whether a file has a built-in equivalent through a transform or a mapping.
        /// </summary>
        public static bool HasBuiltInEquivalent(LVPath relativeOrPseudopath, QualifiedName qualifiedName, int versionNumber, ICompositionHost host)
        {
            // Only pseudopaths are checked against transforms and file path mappings; relative
            // paths fall through to the qualified-name and file mapping checks with a null
            // pseudopath.
            var pseudopath = LVPathHelper.IsPseudopath(relativeOrPseudopath) ? relativeOrPseudopath : null;
            if (pseudopath != null)
            {
                if (host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations.TransformationManager>()
                    .AllTransformers.OfType<StandardVITransform>()
                    .Any(transformer => transformer.SupportsPath(pseudopath)))
                {
                    return true;
                }
                if (host.GetSharedExportedValue<PackageMappingManager>()
                    .FindFilePathMappings(pseudopath).Any())
                {
                    return true;
                }
            }
            // Empty qualified names skip package mapping lookup.
            if (!qualifiedName.IsEmpty
                && host.GetSharedExportedValue<PackageMappingManager>()
                    .FindQualifiedNameMappings(qualifiedName).Any())
            {
                return true;
            }
            return host.GetSharedExportedValue<MappingManager>()
                .TryFindFileMapping(pseudopath, qualifiedName, versionNumber, out _);
        }

        /// <summary>
        /// Removes link refs that do not get used in a VI.
        /// </summary>
        protected void RemoveUnusedLinkRefs()
        {
            // Subclass cleanup runs first, so typedef offset lists it empties are then dropped
            // below.
            RemoveUnusedObjectsFromLinkRefs();
            foreach (var linkRef in LinkRefs)
            {
                // The matches are collected with ToList first because removing items while
                // enumerating the same list would throw.
                var badTypedefs = linkRef.Value.OfType<IOffsetList>().Where(t => t.ObjectIds.Count == 0).ToList();
                foreach (var typedef in badTypedefs)
                {
                    linkRef.Value.Remove((ILinkRef)typedef);
                }
            }
        }

        /// <summary>
        /// Creates <see cref="FileDependency"/> instances for a <see cref="BasicObject"/>. Only
        /// <see cref="BasicObject"/> types that are converted contribute <see cref="FileDependency"/> instances.
        /// </summary>
        protected internal IEnumerable<FileDependency> CreateDependenciesFromNode([NotNull] BasicObject basicObject)
        {
            if (WillConvertBasicObject(basicObject))
            {
                var transformers = Host.GetSharedExportedValue<NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations.TransformationManager>()
                    .GetTransformers(basicObject);
                // With no transformer, the object's own dependencies are used; otherwise only the
                // first transformer's are.
                if (!transformers.Any())
                {
                    return basicObject.Dependencies;
                }
                // Using the first transformer as we assume there will only be only transformer
                // that deals with a node's dependencies.
                return transformers[0].ObjectDependencies(basicObject);
            }
            // Objects that will not be converted add no dependencies.
            return Enumerable.Empty<FileDependency>();
        }

        internal IEnumerable<TargetedDependency> CreateDependenciesFromLinkRef(ILinkRef linkRef)
        {
            // Each link kind returns after its own branch, so a MathScript, polymorphic-use or
            // custom-control link never reaches the generic case at the end.
            var vilinkRef = linkRef as VIToMathScriptLinkRef;
            var polyIUseLinkRef = linkRef as PolyIUseToPolyVILinkRef;
            var customControlLinkRef = linkRef as VIToCustomControlLinkRef;
            var typedefLinkRef = linkRef as TypedefToCustomControlLinkRef;
            if (vilinkRef != null)
            {
                // MathScript links depend on each valid math file path rather than on the link's
                // own path.
                foreach (var mathFilePath in vilinkRef.MathFilePaths.Where(IsValidLinkRefPath))
                {
                    yield return new TargetedDependency(
                        mathFilePath,
                        vilinkRef.DependencyType,
                        DependencyMoc.ForceNormal);
                }

                yield break;
            }

            if (polyIUseLinkRef != null)
            {
                if (IsValidLinkRefPath(linkRef.Path))
                {
                    // Polymorphic VI instances keep the same MOC as the caller; all other link
                    // dependencies force normal.
                    yield return new TargetedDependency(
                        linkRef.Path,
                        linkRef.QualifiedName,
                        linkRef.DependencyType,
                        DependencyMoc.SameMoc);
                }

                yield break;
            }

            if (customControlLinkRef != null)
            {
                var controlName = LVPathHelper.GetFileName(customControlLinkRef.Path);
                // A custom control whose path lies inside a class of the same name gets no
                // dependency of its own, nor do async channel typedef files.
                var classFileName = LongPath.ChangeExtension(controlName, ".lvclass");
                if (!LVPathHelper.Contains(customControlLinkRef.Path, classFileName) && IsValidLinkRefPath(linkRef.Path) && !CustomControl.IsAsyncChannelTypedefFileName(controlName))
                {
                    yield return new TargetedDependency(
                        linkRef.Path,
                        linkRef.QualifiedName,
                        linkRef.DependencyType,
                        DependencyMoc.ForceNormal);
                }

                yield break;
            }

            // Typedef links to async channel typedef files are skipped; other link kinds are not
            // subject to that name check.
            if (!LVPathHelper.IsNullOrInvalid(linkRef.Path) && IsValidLinkRefPath(linkRef.Path) && (typedefLinkRef == null || !CustomControl.IsAsyncChannelTypedefFileName(LVPathHelper.GetFileName(linkRef.Path))))
            {
                yield return new TargetedDependency(
                    linkRef.Path,
                    linkRef.QualifiedName,
                    linkRef.DependencyType,
                    DependencyMoc.ForceNormal);
            }
        }

        /// <summary>
        /// A link ref is valid if it is not a pseudopath that doesn't have a built-in conversion.
        /// </summary>
        protected bool IsValidLinkRefPath(LVPath linkRefPath)
        {
            return this.TryResolveToPseudopathOrAbsolutePath(linkRefPath, out _);
        }

        /// <summary>
        /// Adds <see cref="FileDependency"/>s to dependencies from file to file links
        /// </summary>
        public void AddFileDependenciesFromLinkRefs(HashSet<FileDependency> dependencies)
        {
            foreach (var key in LinkRefs.Keys)
            {
                foreach (var linkRef in LinkRefs[key])
                {
                    // Only links whose dependency type must be included contribute.
                    if (linkRef.DependencyType.IsNecessaryToInclude())
                    {
                        dependencies.AddRange(CreateDependenciesFromLinkRef(linkRef));
                    }
                }
            }
        }

        /// <inheritdoc />
        public override void RegisterLinkedQualifiedNames(QualifiedNameMap qualifiedNameMap)
        {
            base.RegisterLinkedQualifiedNames(qualifiedNameMap);
            // Links without a qualified name or path are skipped. Names added through
            // AddLinkedQualifiedName are registered after the links.
            foreach (var link in AllLinkRefs.Where(l => !l.QualifiedName.IsEmpty))
            {
                if (link.Path != null)
                {
                    RegisterLinkedPathQualifiedName(qualifiedNameMap, link.Path, link.QualifiedName);
                }
            }
            if (_linkedQualifiedNames != null)
            {
                foreach (var pair in _linkedQualifiedNames)
                {
                    RegisterLinkedPathQualifiedName(qualifiedNameMap, pair.Value, pair.Key);
                }
            }
        }

        /// <summary>
        /// Adds a linked qualified name
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1719:ParameterNamesShouldNotMatchMemberNames")]
        public void AddLinkedQualifiedName(QualifiedName name, LVPath path)
        {
            // The map is created only on first use. Add throws if the same name is added twice.
            _linkedQualifiedNames = _linkedQualifiedNames ?? new Dictionary<QualifiedName, LVPath>();
            _linkedQualifiedNames.Add(name, path);
        }

        /// <inheritdoc />
        protected override void UnloadInternal()
        {
            // Drops the large parsed data after base unloading; LinkRefs, types and password data
            // are kept.
            base.UnloadInternal();

            FrontPanel = null;
            BlockDiagram = null;
            ReachableObjects = null;
            Dataspace = null;
            Fonts = null;
            Icon = null;
        }

        /// <summary>
        /// Checks to see whether or not the file is password protected or licensed as necessary.
        /// </summary>
        protected LoadResult ValidateAccess()
        {
            // Password check runs before the library checks, so a VI that fails its own password
            // reports PasswordProtected even if its library would also fail. The VI's own password
            // is tried first as the blank hash; only when that fails is the user prompted via the
            // password store.
            var passwordStore = Host.GetSharedExportedValue<IPasswordStore>();
            if (VIType.SupportsPasswords() && !AttemptPasswordHash(VirtualInstrumentBaseParser.BlankPasswordHash))
            {
                // Instance VIs are never prompted for a password: a protected instance VI always
                // reports PasswordProtected.
                if (this is VirtualInstrument childVi && childVi.IsInstanceVI
                    || !CheckPassword(Path, passwordStore, AttemptVIPassword))
                {
                    return LoadResult.PasswordProtected;
                }
            }

            var ownerLibraryLinkref = OwnerLibraryLinkref;
            if (ownerLibraryLinkref != null)
            {
                // Private data in custom controls has their library as their owner, but
                // doesn't store any license information in the saved VI, so we have to check
                // IsPrivateData first and just return Success
                if (((this as CustomControl)?.IsPrivateData).GetValueOrDefault())
                {
                    return LoadResult.Success;
                }
                AggregateFile owner = null;
                if (TryResolvePath(ownerLibraryLinkref.Path, out var path))
                {
                    owner = FileLoader.GetFile(path, Host) as AggregateFile;
                }
                // A licensed owner library needs both the TryToConvertLicensedFiles setting and a
                // non-blank saved library password; either one missing yields LicensedFile before
                // any hash comparison.
                if (owner is LibraryFile libraryFile && libraryFile.ContainsLicenseInformation())
                {
                    if (!Host.GetSharedExportedValue<ConvertSettings>().TryToConvertLicensedFiles)
                    {
                        return LoadResult.LicensedFile;
                    }
                    if (IsBlankPassword(SaveRecord.LibraryPassword))
                    {
                        return LoadResult.LicensedFile;
                    }
                    return ValidateLibraryPassword(libraryFile);
                }

                // An unlicensed owner that resolved and loaded is checked by hash. When the owner
                // cannot be found, only a blank saved library password still counts as Success.
                if (owner != null)
                {
                    return ValidateLibraryPassword(owner);
                }
                if (!IsBlankPassword(SaveRecord.LibraryPassword))
                {
                    return LoadResult.LibraryPasswordMismatch;
                }
            }

            return LoadResult.Success;
        }

        /// <summary>
        /// Order matters here: a blank saved library password passes no matter how the owner
        /// loaded. Otherwise the owner must have loaded as Success or PasswordProtected, must have
        /// a hash and that hash must match byte for byte. A match on a PasswordProtected owner
        /// passes that state on.
        /// </summary>
        private LoadResult ValidateLibraryPassword(AggregateFile owner)
        {
            if (IsBlankPassword(SaveRecord.LibraryPassword))
            {
                return LoadResult.Success;
            }
            if (owner.LoadResult == LoadResult.Success || owner.LoadResult == LoadResult.PasswordProtected)
            {
                if (owner.PasswordHash == null)
                {
                    return LoadResult.LibraryPasswordMismatch;
                }
                // The null test repeats the check above; past that point only a hash mismatch
                // fails.
                if (owner.PasswordHash != null && !owner.PasswordHash.SequenceEqual(SaveRecord.LibraryPassword))
                {
                    return LoadResult.LibraryPasswordMismatch;
                }
                if (owner.LoadResult == LoadResult.PasswordProtected)
                {
                    return LoadResult.PasswordProtected;
                }
                else
                {
                    return LoadResult.Success;
                }
            }
            return LoadResult.LibraryPasswordMismatch;
        }

        /// <summary>
        /// Compares against the parser's blank-password hash, so "blank" means that exact byte
        /// sequence, not an empty array.
        /// </summary>
        private bool IsBlankPassword(IEnumerable<byte> password)
        {
            return VirtualInstrumentBaseParser.BlankPasswordHash.SequenceEqual(password);
        }

        [ExcludeFromCodeCoverage]
        private bool AttemptPasswordHash(byte[] passwordHash)
        {
            return Password.CheckPassword(StoredPasswordData, PasswordIngredients, passwordHash, Version);
        }

        /// <summary>
        /// A null password, as when a prompt is dismissed, is a failure and is never hashed. Other
        /// input is ASCII-encoded and MD5-hashed before the stored data is compared.
        /// </summary>
        private bool AttemptVIPassword(string password)
        {
            if (password == null)
            {
                return false;
            }
            using (var md5 = new MD5Cng())
            {
                return AttemptPasswordHash(md5.ComputeHash(Encoding.ASCII.GetBytes(password)));
            }
        }
    }
}
