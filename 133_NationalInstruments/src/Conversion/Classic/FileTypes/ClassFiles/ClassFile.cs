/*
 * Loads a class file's item tree and root properties into a model of the class and decides how the
 * class is converted. After the base aggregate load, LoadInternal unflattens embedded big-endian
 * values from root properties to build the private-data control, the icon and the parent link. It
 * then walks the item nodes to collect VI members, property definitions with the VIs under them,
 * and friends. DoPopulateDependencies and RegisterLinkedQualifiedNames read that loaded state, so
 * they depend on a successful load having run first. GetConversionEntryConfiguration either aborts
 * or returns a nested configuration for the conversion pipeline, and SelfAndAncestorClassFiles
 * walks the parent chain by loading each parent file in turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.VI.Parsers;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using CustomControl = NationalInstruments.Conversion.Classic.VI.CustomControl;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
{
    /// <summary>
    /// Represents data about a LabVIEW Class file (.lvclass).
    /// </summary>
    public class ClassFile : AggregateFile
    {
        /// <summary>
        /// Keys of typed properties read from the root node or from item nodes; each boolean key is
        /// read as HasTypedProperty &amp;&amp; GetTypedProperty, so a missing key counts as false.
        /// </summary>
        private const string DescriptionProperty = "NI.Lib.Description";
        private const string IconProperty = "NI.Lib.Icon";
        private const string FlattenedPrivateDataControlProperty = "NI.LVClass.FlattenedPrivateDataCTL";
        private const string ParentClassLinkInfoProperty = "NI.LVClass.ParentClassLinkInfo";
        private const string RestrictReferencesOfThisClassTypeProperty = "NI.LVClass.DataValRefToSelfLimitedLibFlag";
        private const string RestrictReferencesOfDerivedTypesProperty = "NI.LVClass.DataValRefToChildrenLimitedLibFlag";
        private const string TransferMustOverrideProperty = "NI.LVClass.IsTransferClass";
        private const string PropertyLongNameProperty = "NI.ClassItem.Property.LongName";
        private const string PropertyShortNameProperty = "NI.ClassItem.Property.ShortName";
        private const string MethodScopeProperty = "NI.ClassItem.MethodScope";
        private const string MustOverrideProperty = "NI.ClassItem.MustOverride";
        private const string MustCallParentProperty = "NI.ClassItem.MustCallParent";
        private const string PropertyScopeProperty = "NI.LibItem.Scope";
        /// <summary>
        /// Item type values compared with ItemNode.ItemType to classify nodes during traversal; the
        /// comparisons are exact, case-sensitive string equality.
        /// </summary>
        private const string FolderType = "Folder";
        private const string VIItemType = "VI";
        private const string ClassPrivateDataType = "Class Private Data";
        private const string PropertyDefinitionType = "Property Definition";
        private const string FriendsListType = "Friends List";
        private const string FriendLibraryType = "Friended Library";
        private const string FriendVIType = "Friended VI";
        private const string ParentLibraryListType = "Parent Libraries";
        private const string ParentLibraryType = "Parent";

        /// <summary>
        /// Cluster layout used to unflatten the decompressed icon data; CreateImageIconType builds
        /// it once per instance.
        /// </summary>
        private readonly BaseType _imageIconType;
        /// <summary>
        /// Relative URL of the first "Class Private Data" item, used both to give the embedded
        /// control a path and to re-root that control's targeted dependencies; stays null when no
        /// such item exists.
        /// </summary>
        private RelativePath _pathToPrivateData;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassFile"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="path">The path.</param>
        public ClassFile(ICompositionHost host, LVPath path)
            : base(host, path)
        {
            _imageIconType = CreateImageIconType();
        }

        /// <inheritdoc/>
        public override ClassicFileType FileType => Host.GetSharedExportedValue<ClassicClassType>();

        /// <inheritdoc/>
        public override ClassicFile ContainingLibrary
        {
            get
            {
                // Library membership is resolved only when a containing qualified name exists and
                // its path resolves relative to this file; the as-cast yields null when the loaded
                // file is not a LibraryFile.
                var containingLibrary = ContainingLibraryQualifiedName;
                if (!containingLibrary.IsEmpty
                    && TryResolvePath(ContainingLibraryPath, out var libraryPath))
                {
                    return FileLoader.GetFile(libraryPath, Host) as LibraryFile;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is an interface.
        /// </summary>
        public bool IsInterface => PrivateDataCustomControl == null;

        /// <summary>
        /// Gets a value indicating whether this file has mulitiple parents.
        /// </summary>
        /// <remarks>Multiple parents are not supported.</remarks>
        public bool HasMultipleParents { get; private set; }

        /// <summary>
        /// Gets the private data custom control.
        /// </summary>
        public CustomControl PrivateDataCustomControl { get; private set; }

        /// <summary>
        /// Gets the loaded reference to the parent class.
        /// </summary>
        internal UDClassLibInheritsLinkRef ParentClassLinkRef { get; private set; }

        /// <summary>
        /// Gets the path of the parent class.
        /// </summary>
        internal LVPath ParentClassPath => ParentClassLinkRef?.Path;

        /// <summary>
        /// Gets the dependency to the parent class name.
        /// </summary>
        internal ScheduledDependency ParentClassNameDependency { get; private set;  }

        /// <summary>
        /// Gets or sets the description of the class.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        public Color[,] Icon { get; private set; }

        /// <summary>
        /// Gets the members.
        /// </summary>
        public IEnumerable<ClassMember> Members { get; private set; }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        public IEnumerable<ClassProperty> Properties { get; private set; }

        /// <summary>
        /// Gets the friends.
        /// </summary>
        public IEnumerable<FriendReference> Friends { get; private set; }

        /// <summary>
        /// Gets the dependencies to the friends because of their names (be them VI or class).
        /// </summary>
        // This doesn't fit as a general dependency API, as it is currently way to specific.
        internal IEnumerable<ScheduledDependency> FriendDependencies { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [transfer all must override properties].
        /// </summary>
        public bool TransferAllMustOverrideProperties { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [restrict references of this class type].
        /// </summary>
        public bool RestrictReferencesOfThisClassType { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [restrict references of derived types].
        /// </summary>
        public bool RestrictReferencesOfDerivedTypes { get; private set; }

        /// <inheritdoc/>
        protected override async Task<LoadResult> LoadInternal(Stream stream)
        {
            // The base load parses the item tree; everything below reads RootNode, so it runs only
            // when that load succeeds.
            var result = await base.LoadInternal(stream);
            if (result == LoadResult.Success)
            {
                // Set before any unflattening, because UnflattenValue, LoadIcon and
                // ParseInheritsLinkref all build their readers with the current StringEncoding.
                StringEncoding = Encoding.ASCII;
                // A private-data failure returns at once, so icon, parent, description, flags,
                // members and friends are never loaded and keep their defaults; in that case
                // Members and Friends stay null.
                result = await LoadPrivateDataCustomControlAsync();
                if (result != LoadResult.Success)
                {
                    return result;
                }

                LoadIcon();
                LoadParentInfo();
                // Description falls back to an empty string rather than null when the property is
                // absent.
                Description = RootNode.HasTypedProperty<string>(DescriptionProperty)
                                  ? RootNode.GetTypedProperty<string>(DescriptionProperty)
                                  : string.Empty;

                RestrictReferencesOfThisClassType =
                    RootNode.HasTypedProperty<bool>(RestrictReferencesOfThisClassTypeProperty)
                    && RootNode.GetTypedProperty<bool>(RestrictReferencesOfThisClassTypeProperty);
                RestrictReferencesOfDerivedTypes =
                    RootNode.HasTypedProperty<bool>(RestrictReferencesOfDerivedTypesProperty)
                    && RootNode.GetTypedProperty<bool>(RestrictReferencesOfDerivedTypesProperty);
                TransferAllMustOverrideProperties =
                    RootNode.HasTypedProperty<bool>(TransferMustOverrideProperty)
                    && RootNode.GetTypedProperty<bool>(TransferMustOverrideProperty);

                // Members and Friends are read later by DoPopulateDependencies,
                // RegisterLinkedQualifiedNames and GetMemberMatchingChild.
                LoadMembers();
                LoadFriends();
            }

            return result;
        }

        private async Task<LoadResult> LoadPrivateDataCustomControlAsync()
        {
            // A missing flattened control means the class has no private data; returning Success
            // while PrivateDataCustomControl is still null is what makes IsInterface true, and
            // that later makes GetConversionEntryConfiguration abort.
            var flattenedPrivateDataControl = RootNode.GetTypedProperty<byte[]>(FlattenedPrivateDataControlProperty);
            if (flattenedPrivateDataControl == null)
            {
                return LoadResult.Success;
            }

            // Searches the whole tree depth-first, not just the root's direct items, and takes the
            // first match.
            var privateDataNode =
                RootNode.SelfAndDescendantsDepthFirst.FirstOrDefault(node => node.ItemType == ClassPrivateDataType);
            if (privateDataNode != null)
            {
                _pathToPrivateData = new RelativePath(((ItemNode)privateDataNode).Url);
            }

            // The property holds a flattened variant whose data is the complete byte content of
            // the private-data control.
            var flattenedString = UnflattenValue(flattenedPrivateDataControl) as NIVariant;
            var privateDataFileContents = flattenedString.Data as byte[];
            // Stays Unknown when the variant data is not a byte array, and LoadInternal then
            // returns it as a failure because it is not Success.
            var result = LoadResult.Unknown;
            if (privateDataFileContents != null)
            {
                using (var privateDataControlStream = new MemoryStream(privateDataFileContents))
                {
                    // The control is read from memory but is given a path beside the class, made
                    // by combining the class path with the item's relative URL, so its own links
                    // resolve from that location.
                    var privateDataPath = LVPathHelper.Combine(Path, _pathToPrivateData);
                    PrivateDataCustomControl = new CustomControl(Host, privateDataPath) { IsPrivateData = true };
                    try
                    {
                        result = await PrivateDataCustomControl.LoadFromStreamAsync(privateDataControlStream);
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        // There might be an exception in some cases. Consider that parse failure.
                        result = LoadResult.ParseFailure;
                    }
                }
            }

            return result;
        }

        private void LoadIcon()
        {
            // Icon data is big-endian, so the same converter serves both the zlib decompression
            // and the reader over the resource bytes.
            var uncompressedBitConverter = Host
                .GetSharedExportedValue<UncompressedBitConverterFactory>()
                .CreateInstance(Host.GetSharedExportedValue<FromBigEndian>());

            // Without the icon property, Icon stays null.
            if (RootNode.HasTypedProperty<byte[]>(IconProperty))
            {
                // The icon is wrapped twice: a flattened variant holds zlib-compressed bytes,
                // which decompress to a value laid out like the cluster built by
                // CreateImageIconType.
                var flattenedString = UnflattenValue(RootNode.GetTypedProperty<byte[]>(IconProperty)) as NIVariant;
                var compressedIconStr = flattenedString.Data as byte[];

                var uncompressedIconRc = compressedIconStr.DecompressZlib(uncompressedBitConverter);
                var icon = UnflattenValue(uncompressedIconRc, _imageIconType) as DynamicCluster;

                // icon[0] is the inner handle cluster, and its element 2 is the first byte array
                // after the two Int32 fields; those bytes are the resource handed to
                // IconResourceParser.
                using (var resStream = new MemoryStream((byte[])((icon[0] as DynamicCluster)[2])))
                using (var stringReader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(resStream, uncompressedBitConverter, StringEncoding))
                {
                    Icon = IconResourceParser.Parse(stringReader);
                }
            }
        }

        private void LoadParentInfo()
        {
            // The flattened parent link ref is preferred; the Parent Libraries folder is consulted
            // only when that property is absent.
            if (RootNode.HasTypedProperty<byte[]>(ParentClassLinkInfoProperty))
            {
                var linkRefStream = UnflattenValue(RootNode.GetTypedProperty<byte[]>(ParentClassLinkInfoProperty)) as NIVariant;
                var flattenedLinkRef = (byte[])linkRefStream.Data;
                ParentClassLinkRef = ParseInheritsLinkref(flattenedLinkRef);
            }
            else
            {
                // Only the root's direct items are searched for the parent list folder.
                var parentListFolder = RootNode.Items.OfType<ItemNode>().FirstOrDefault(item => item.ItemType == ParentLibraryListType);
                if (parentListFolder != null)
                {
                    var parentFiles = parentListFolder.Items.OfType<ItemNode>().Where(item => item.ItemType == ParentLibraryType);
                    // Zero parent items leave ParentClassLinkRef null, meaning the class has no
                    // parent; exactly one item builds a link ref from that item's name and URL.
                    var parentFileCount = parentFiles.Count();
                    if (parentFileCount == 1)
                    {
                        var parentFile = parentFiles.Single();

                        ParentClassLinkRef = new UDClassLibInheritsLinkRef
                        {
                            QualifiedName = parentFile.ItemName.ParseClassicQualifiedName(),
                            Path = LVPathHelper.CreateLVPath(parentFile.Url)
                        };
                    } 

                    else if (parentFileCount > 1)
                    {
                        // Example: two Parent items give a count of 2, so no link ref is built,
                        // and HasMultipleParents makes GetConversionEntryConfiguration abort with
                        // the multiple-parent message.
                        HasMultipleParents = true;
                    }
                }
            }
        }

        private void LoadMembers()
        {
            // One state object is shared through the whole recursion, so a property definition can
            // claim the VIs nested under it.
            var state = new MemberParsingState
            {
                Members = new List<ClassMember>(),
                Properties = new List<ClassProperty>()
            };

            TraverseFolderForMembers(RootNode, state);

            // Copied to arrays so the exposed sequences do not alias the lists used during
            // traversal.
            Members = state.Members.ToArray();
            Properties = state.Properties.ToArray();
        }

        private void TraverseFolderForMembers(BaseXmlNode folder, MemberParsingState state)
        {
            // Only direct ItemNode children are visited here and recursion handles deeper levels;
            // item types not named in the switch are skipped together with their contents.
            foreach (var item in folder.Items.OfType<ItemNode>())
            {
                switch (item.ItemType)
                {
                    // Plain folders are transparent: their VIs are collected as if they sat at the
                    // current level, and they keep the current property context.
                    case FolderType:
                        TraverseFolderForMembers(item, state);
                        break;
                    case VIItemType:
                        {
                            // Every VI becomes a class member, including those under a property
                            // definition; those are also recorded as members of that property.
                            var member = CreateMemberFromItem(item);
                            state.Members.Add(member);
                            if (state.CurrentProperty != null && state.CurrentPropertyMembers != null)
                            {
                                member.OwningProperty = state.CurrentProperty;
                                state.CurrentPropertyMembers.Add(member);
                            }
                        }
                        break;
                    case PropertyDefinitionType:
                        // A fresh list collects the VIs found while recursing into this
                        // definition, including VIs in folders nested inside it.
                        state.CurrentPropertyMembers = new List<ClassMember>();
                        // The scope defaults to Public when the item has no scope property; the
                        // long and short names are read without a presence check.
                        var property = new ClassProperty(this)
                        {
                            LongName = item.GetTypedProperty<string>(PropertyLongNameProperty),
                            ShortName = item.GetTypedProperty<string>(PropertyShortNameProperty),
                            FullName = GetFullPropertyName(item),
                            Scope = item.HasTypedProperty<uint>(PropertyScopeProperty) ? (AccessScope)item.GetTypedProperty<uint>(PropertyScopeProperty) : AccessScope.Public
                        };

                        state.CurrentProperty = property;
                        TraverseFolderForMembers(item, state);
                        // After the recursion the collected VIs are frozen into the property and
                        // the context is cleared, so VIs met afterwards at outer levels get no
                        // owning property.
                        state.CurrentProperty.Members = state.CurrentPropertyMembers.ToArray();
                        state.CurrentPropertyMembers = null;
                        state.Properties.Add(state.CurrentProperty);
                        state.CurrentProperty = null;
                        break;
                }
            }
        }

        private QualifiedName GetFullPropertyName(ItemNode item)
        {
            // Builds the name from folder ancestors only (the definition item itself is not a
            // Folder), reversed from the order SelfAndAncestors yields them, with the property's
            // long name appended as the last segment.
            return new QualifiedName(
                item.SelfAndAncestors
                    .Where(n => n.ItemType == FolderType)
                    .Reverse()
                    .Select(n => n.ItemName)
                    .Append(item.GetTypedProperty<string>(PropertyLongNameProperty)));
        }

        private void LoadFriends()
        {
            // Only direct root items are searched for the friends list; without one, Friends
            // becomes an empty array rather than null.
            var friendsFolder = RootNode.Items.OfType<ItemNode>().FirstOrDefault(item => item.ItemType == FriendsListType);
            if (friendsFolder != null)
            {
                Friends = friendsFolder.Items.OfType<ItemNode>()
                    .Where(item => item.ItemType == FriendLibraryType || item.ItemType == FriendVIType)
                    .Select(item =>
                            {
                                // Example: an item name "Tools.lvlib:Helper.vi" splits at the
                                // colon into the two segments "Tools.lvlib" and "Helper.vi"; a
                                // name with no colon gives a single segment.
                                var qualifiedName = new QualifiedName(
                                    item.ItemName.Split(new[] { ':' }));
                                // The item URL becomes the friend's path, which
                                // DoPopulateDependencies and RegisterLinkedQualifiedNames later
                                // use as its RelativePath.
                                var path = LVPathHelper.CreateLVPath(item.Url);
                                return new FriendReference(qualifiedName, path);
                            }).ToArray();
            }
            else
            {
                Friends = new FriendReference[0];
            }
        }

        private ClassMember CreateMemberFromItem(ItemNode memberItem)
        {
            // Missing MustOverride or MustCallParent flags count as false; the method scope's uint
            // value is cast directly to AccessScope.
            return new ClassMember
            {
                Name = memberItem.ItemName,
                Path = LVPathHelper.CreateLVPath(memberItem.Url),
                MustOverride = memberItem.HasTypedProperty<bool>(MustOverrideProperty) && memberItem.GetTypedProperty<bool>(MustOverrideProperty),
                MustCallParent = memberItem.HasTypedProperty<bool>(MustCallParentProperty) && memberItem.GetTypedProperty<bool>(MustCallParentProperty),
                Scope = (AccessScope)memberItem.GetTypedProperty<uint>(MethodScopeProperty)
            };
        }

        private object UnflattenValue(byte[] flattenedVariant, BaseType type = null)
        {
            // Each call opens a fresh big-endian reader over the given bytes, so nested payloads
            // can be unflattened one after another.
            using (var memoryStream = new MemoryStream(flattenedVariant))
            {
                var uncompressedBitConverter = Host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(Host.GetSharedExportedValue<FromBigEndian>());
                using (var endianBinaryReader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, uncompressedBitConverter, StringEncoding))
                {
                    // With no type given, the bytes are read as a variant, which is what every
                    // root property here holds; a type is passed only for the decompressed icon.
                    if (type == null)
                    {
                        return (NIVariant)ValueUnflattener.UnflattenValueOfType(new VariantType(), endianBinaryReader, null, Host, ErrorLog, Version);
                    }

                    return ValueUnflattener.UnflattenValueOfType(type, endianBinaryReader, null, Host, ErrorLog, Version);
                }
            }
        }

        private static ClusterType CreateImageIconType()
        {
            // Nesting is an outer cluster with one element, the handle cluster, which holds two
            // Int32s, three one-dimensional byte arrays and a rectangle of four Int16s; element
            // order matters because LoadIcon indexes the result by position.
            var imageIconType = new ClusterType();
            var dataPointerType = new ClusterType();
            var rectType = new ClusterType();
            rectType.Elements.Add(new Int16Type()); // Left
            rectType.Elements.Add(new Int16Type()); // Top
            rectType.Elements.Add(new Int16Type()); // Bottom
            rectType.Elements.Add(new Int16Type()); // Right

            dataPointerType.Elements.Add(new Int32Type()); // Resource Offset
            dataPointerType.Elements.Add(new Int32Type()); // Resource Size

            // One ArrayType instance is shared by all three byte-array slots.
            var groupType = new ArrayType();
            groupType.ElementType = new UInt8Type();
            groupType.Dimensions.Add(1);

            dataPointerType.Elements.Add(groupType); // Reserved 1
            dataPointerType.Elements.Add(groupType); // Reserved 2
            dataPointerType.Elements.Add(groupType); // Reserved 3
            dataPointerType.Elements.Add(rectType); // Rect Bounds

            imageIconType.Elements.Add(dataPointerType); // IconHandle
            return imageIconType;
        }

        private UDClassLibInheritsLinkRef ParseInheritsLinkref(byte[] flattenedLinkref)
        {
            using (var memoryStream = new MemoryStream(flattenedLinkref))
            {
                var uncompressedBitConverter = Host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(Host.GetSharedExportedValue<FromBigEndian>());
                using (var endianBinaryReader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(memoryStream, uncompressedBitConverter, StringEncoding))
                {
                    var linkRef = new UDClassLibInheritsLinkRef();
                    // The link ref unflattens itself from the big-endian reader and receives this
                    // class's QualifiedName.
                    linkRef.Unflatten(endianBinaryReader, null, QualifiedName);
                    return linkRef;
                }
            }
        }

        /// <inheritdoc/>
        protected override FileDependenciesSet DoPopulateDependencies()
        {
            // Without object-oriented support nothing is added, so the returned set is empty.
            var dependencies = new List<FileDependency>();
            if (Host.IsObjectOrientedProgrammingSupported())
            {
                if (RootLibrary != null)
                {
                    dependencies.Add(new TargetedDependency(RootLibrary.Path, DependencyType.Member, DependencyMoc.ForceNormal));
                }

                if (PrivateDataCustomControl != null)
                {
                    // The control's dependencies are populated first so that its DependencySet can
                    // be read.
                    PrivateDataCustomControl.PopulateDependencies();
                    // The control's targeted dependencies are re-rooted by prefixing the
                    // private-data item's relative path, while its scheduled dependencies are
                    // copied unchanged.
                    dependencies.AddRange(PrivateDataCustomControl.DependencySet.TargetedDependencies.Select(dependency => new TargetedDependency(LVPathHelper.Combine(_pathToPrivateData, dependency.LogicalPath), dependency.DependencyType, dependency.DependencyMoc)));
                    dependencies.AddRange(PrivateDataCustomControl.DependencySet.FileDependencies.OfType<ScheduledDependency>());
                }

                if (ParentClassLinkRef != null)
                {
                    // The parent is needed both as a compile dependency in the same MoC and, by
                    // qualified name, during the signature conversion phase.
                    dependencies.Add(new TargetedDependency(ParentClassLinkRef.Path, ParentClassLinkRef.QualifiedName, DependencyType.Compile, DependencyMoc.SameMoc));
                    // ParentClassNameDependency is assigned only here, so it stays null until
                    // dependencies are populated for a class with a parent.
                    ParentClassNameDependency = new ScheduledDependency(
                        new QualifiedNameDependencyIdentifier(
                            ParentClassLinkRef.QualifiedName), ConversionPhase.ConvertingSignature, DependencyTargetUsage.Signature);
                    dependencies.Add(ParentClassNameDependency);
                }

                // Each friend gets a compile dependency plus a name dependency; the name
                // dependencies are also collected into FriendDependencies, which is assigned only
                // here.
                var friendDependencies = new List<ScheduledDependency>();
                foreach (var friend in Friends)
                {
                    dependencies.Add(new TargetedDependency(friend.RelativePath, friend.Name, DependencyType.Compile, DependencyMoc.SameMoc));
                    var friendDependency = new ScheduledDependency(
                        new QualifiedNameDependencyIdentifier(
                            friend.Name), ConversionPhase.ConvertingSignature, DependencyTargetUsage.Name);
                    friendDependencies.Add(friendDependency);
                    dependencies.Add(friendDependency);
                }

                FriendDependencies = friendDependencies;

                // Member VIs are compiled in any MoC that matches the target.
                foreach (var member in Members)
                {
                    dependencies.Add(new TargetedDependency(member.Path, DependencyType.Compile, DependencyMoc.AnyMocMatchingTarget));
                }
            }

            return new StaticFileDependenciesSet(dependencies.Cast<FileDependency>().ToArray());
        }

        /// <inheritdoc/>
        public override void RegisterLinkedQualifiedNames(QualifiedNameMap qualifiedNameMap)
        {
            // Beyond the base registrations, the parent and friend paths are mapped to their
            // qualified names, and the private-data control then registers its own links.
            base.RegisterLinkedQualifiedNames(qualifiedNameMap);

            if (ParentClassLinkRef != null)
            {
                RegisterLinkedPathQualifiedName(qualifiedNameMap, ParentClassLinkRef.Path, ParentClassLinkRef.QualifiedName);
            }

            foreach (var friend in Friends)
            {
                RegisterLinkedPathQualifiedName(qualifiedNameMap, friend.RelativePath, friend.Name);
            }

            PrivateDataCustomControl?.RegisterLinkedQualifiedNames(qualifiedNameMap);
        }

        internal override MappingSourceGenerator CreateMappingSourceGenerator()
        {
            return new ClassMappingSourceGenerator(this);
        }

        /// <inheritdoc />
        public override ConversionEntryConfiguration GetConversionEntryConfiguration(ConversionEntryBuilder conversionEntryBuilder)
        {
            // Conversion aborts under any of three conditions: no object-oriented support, an
            // interface (no private-data control), or multiple parents.
            if (!Host.IsObjectOrientedProgrammingSupported() || IsInterface || HasMultipleParents)
            {
                return new AbortingConversionEntryConfiguration(GetConversionErrorMessage());
            }

            return new ClassConversionEntryConfiguration(conversionEntryBuilder);
        }

        /// <summary>
        /// Gets the self + all ancestor class files of this class file.
        /// </summary>
        /// <remarks>
        /// Iterating by ancestor is needed in several places because:
        /// 1. The parent class needs to be accessed (but may not be fully loaded)
        /// 2. MoC relationships only have the immediate level defined; older levels inherit configurations.
        /// </remarks>
        public IEnumerable<ClassFile> SelfAndAncestorClassFiles
        {
            get
            {
                var currentEntry = this;
                // Walks up the chain lazily, loading each parent on demand, and stops at the first
                // entry that failed to load, has no parent path, or whose parent path does not
                // resolve relative to that entry.
                while (currentEntry != null && currentEntry.LoadResult == LoadResult.Success)
                {
                    yield return currentEntry;
                    var parentClassPath = currentEntry.ParentClassPath;
                    LVPath resolvedParentClassPath;
                    // Each parent path is resolved against the class that declares it, not against
                    // the class where the walk began.
                    currentEntry = parentClassPath != null
                                   && currentEntry.TryResolvePath(parentClassPath, out resolvedParentClassPath)
                                       ? (ClassFile)FileLoader.GetFile(resolvedParentClassPath, Host)
                                       : null;
                }
            }
        }

        /// <inheritdoc/>
        public override bool IsValidChild(ClassicFile potentialChild)
        {
            // A file is a valid child only if it matches one of Members.
            return GetMemberMatchingChild(potentialChild) != null;
        }

        /// <summary>
        /// Gets the member which a child refers to, if any such member exists.
        /// </summary>
        /// <param name="child">The child.</param>
        public ClassMember GetMemberMatchingChild(ClassicFile child)
        {
            // Returns the first member whose resolved path equals the child's path, or null when
            // none matches or Members is empty.
            return Members.FirstOrDefault(member => ChildPathMatchesMemberPath(child, member));
        }

        private bool ChildPathMatchesMemberPath(ClassicFile potentialChild, ClassMember member)
        {
            // Member paths are stored as written in the item tree, so they are resolved relative
            // to this class before the comparison; a member whose path does not resolve never
            // matches.
            return TryResolvePath(member.Path, out var memberPath)
                && potentialChild.Path == memberPath;
        }

        private ConversionMessage GetConversionErrorMessage()
        {
            // Multiple parents take precedence; otherwise the message labels the file as an
            // interface or a class, and the class label also covers a class with private data when
            // object-oriented support is missing.
            return HasMultipleParents
                        ? ConversionMessageFactory.ClassWithParentInterfaceNotSupported()
                        : ConversionMessageFactory.FileTypeNotSupported(IsInterface ? ClassicNodeResources.Interface : ClassicNodeResources.Class);
        }

        /// <summary>
        /// Configuration handed to the pipeline for a convertible class; it keeps the class's own
        /// builder for naming child entries.
        /// </summary>
        private class ClassConversionEntryConfiguration : ConversionEntryConfiguration, IConversionEntryParentConfiguration
        {
            private readonly ConversionEntryBuilder _classConversionEntryBuilder;

            public ClassConversionEntryConfiguration(ConversionEntryBuilder classConversionEntryBuilder)
            {
                _classConversionEntryBuilder = classConversionEntryBuilder;
            }

            /// <summary>
            /// Converted classes get the .gtype extension.
            /// </summary>
            public override string NextGenExtension => ".gtype";

            public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
            {
                // When the class sits under a library, that library builds the member descriptor
                // so the class is described as its member; otherwise the default descriptor is
                // used.
                var library = ((ClassFile)conversionEntryBuilder.File).RootLibrary as LibraryFile;
                if (library != null)
                {
                    return library.CreateMemberDescriptor(conversionEntryBuilder.File);
                }

                return base.GetComponentDescriptor(conversionEntryBuilder);
            }

            public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
            {
                // Supplies a single ClassConverter as the entry's service.
                yield return new ClassConverter(conversionEntry.Host, conversionEntry);
            }

            public override bool DefinesItemFolder => true;

            public NameScopeIdentifier GetChildEntryNameScopeIdentifier(ConversionEntryBuilder childEntryBuilder)
            {
                // The child's builder parameter is ignored; every child gets a name scope
                // identified by the class's builder captured at construction.
                return new ClassNameScopeIdentifier(_classConversionEntryBuilder);
            }
        }

        /// <summary>
        /// Mutable context passed through TraverseFolderForMembers: the two full lists plus the
        /// property being read and its VIs, both null outside a property definition.
        /// </summary>
        private class MemberParsingState
        {
            public List<ClassMember> Members;
            public List<ClassProperty> Properties;
            public ClassProperty CurrentProperty;
            public List<ClassMember> CurrentPropertyMembers;
        }
    }
}
