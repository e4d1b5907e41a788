using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
    /// <summary>
    /// Contains methods to parse Classic files that inherit
    /// from VirtualInstrumentBase.
    /// </summary>
    internal abstract class VirtualInstrumentBaseParser
    {
        public static readonly byte[] BlankPasswordHash =
        {
            0xd4, 0x1d, 0x8c, 0xd9, 0x8f, 0x00, 0xb2, 0x04,
            0xe9, 0x80, 0x09, 0x98, 0xec, 0xf8, 0x42, 0x7e,
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualInstrumentBaseParser"/> class.
        /// </summary>
        /// <param name="vi">A <see cref="VirtualInstrumentBase"/> to parse.</param>
        /// <param name="resourceStore">The <see cref="ResourceStore"/> containing the resources that define the virtual
        /// instrument.</param>
        protected VirtualInstrumentBaseParser(
            VirtualInstrumentBase vi,
            ResourceStore resourceStore)
        {
            VI = vi;
            Store = resourceStore;
        }

        /// <summary>
        /// Gets the <see cref="VirtualInstrumentBase"/> to parse.
        /// </summary>
        protected VirtualInstrumentBase VI { get; }

        /// <summary>
        /// Gets the <see cref="ResourceStore"/> containing the resources that
        /// define the virtual instrument.
        /// </summary>
        protected ResourceStore Store { get; }

        /// <summary>
        /// This reads VI.Version, so it only holds the file's version once ParseSaveRecord has run.
        /// </summary>
        protected LabVIEWVersion Version
        {
            get { return VI.Version; }
        }

        protected LVPath Path
        {
            get { return VI.Path; }
        }

        /// <summary>
        /// Loads the VI save record, which provides high-level information about the VI and its contents.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        /// <returns>A <see cref="LoadResult" /> that indicates the degree of success of this load.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/panel/load.cpp#142", Symbol = "LoadSaveRecord")]
        protected LoadResult ParseSaveRecord(
            IMessageLog errorLog)
        {
            try
            {
                VI.SaveRecord = ParseSaveRecordResource(Store, VI.StringEncoding);
                // A null record means instance 0 of the save record resource is missing. This is
                // reported as a parse failure, not a version problem.
                if (VI.SaveRecord == null)
                {
                    VI.Host.GetSharedExportedValue<ConversionLogManager>().Log.WriteConversionParsingError(
                        "Could not parse save record resource.",
                        VI.Path);
                    return LoadResult.ParseFailure;
                }

                // VI.Version is set from the record before the support check, so it holds the
                // file's version even when UnsupportedVersion is returned.
                VI.Version = VI.SaveRecord.Version;
                if (!VI.Version.HasFeature(v => v.IsSupportedVersion))
                {
                    return LoadResult.UnsupportedVersion;
                }

                VI.VIType = VI.SaveRecord.VIType;

                // Every non-normal priority is only reported as unsupported; loading still
                // succeeds. Priorities with no case here are accepted silently.
                switch (VI.SaveRecord.Priority)
                {
                    case VirtualInstrumentPriority.BackgroundPriority:
                        errorLog.LogMessage(
                            ConversionMessageFactory.VIPriorityNotSupported(ClassicNodeResources.BackgroundPriority));
                        break;
                    case VirtualInstrumentPriority.AboveNormalPriority:
                        errorLog.LogMessage(
                            ConversionMessageFactory.VIPriorityNotSupported(ClassicNodeResources.AboveNormalPriority));
                        break;
                    case VirtualInstrumentPriority.HighPriority:
                        errorLog.LogMessage(
                            ConversionMessageFactory.VIPriorityNotSupported(ClassicNodeResources.HighPriority));
                        break;
                    case VirtualInstrumentPriority.TimeCriticalPriority:
                        errorLog.LogMessage(
                            ConversionMessageFactory.VIPriorityNotSupported(ClassicNodeResources.TimeCriticalPriority));
                        break;
                    case VirtualInstrumentPriority.SubroutinePriority:
                        errorLog.LogMessage(
                            ConversionMessageFactory.VIPriorityNotSupported(ClassicNodeResources.SubroutinePriority));
                        break;
                }

                return LoadResult.Success;
            }
            catch (NotSupportedException)
            {
                return LoadResult.UnsupportedVersion;
            }
        }

        /// <summary>
        /// Extract the <see cref="VISaveRecord"/> from 'LVSR' resource.
        /// </summary>
        /// <param name="store">Resource store containing <see cref="VirtualInstrumentBase"/> information.</param>
        /// <param name="stringEncoding">Encoding used for strings in the resources.</param>
        /// <returns>The <see cref="VISaveRecord"/> or null.</returns>
        public static VISaveRecord ParseSaveRecordResource(
            ResourceStore store,
            Encoding stringEncoding)
        {
            ResourceInstance saveRecord;
            // Instance 0 is the only save record looked at.
            if (!store.TryToGetInstance(ResourceTypeFourLetterId.SaveRecord, 0, out saveRecord))
            {
                // This should have been handled before this point,
                // but it could happen in improperly homed code
                return null;
            }

            using (var data = new MemoryStream(saveRecord.Data))
            using (var reader = store.MakeUncompressedBinaryReader(data, stringEncoding))
            {
                var ret = new VISaveRecord();

                // The version is read first because it decides whether the rest of the record can
                // be read at all; on an unsupported version the record is returned with only its
                // version set, and ParseSaveRecord turns that into UnsupportedVersion.
                ret.Version = LabVIEWVersion.CreateFromVersionNumber(reader.ReadUInt32());

                if (!ret.Version.HasFeature(v => v.IsSupportedVersion))
                {
                    return ret;
                }

                ret.Flags = (VirtualInstrumentFlag)reader.ReadInt32();
                // Only the listed flag bits survive this mask; any other bit read from the file is
                // cleared here, so a flag that later code must see has to be added to this list.
                ret.Flags &= VirtualInstrumentFlag.BadSigMask |
                    VirtualInstrumentFlag.BadNodeMask |
                    VirtualInstrumentFlag.BadSubVILinkMask |
                    VirtualInstrumentFlag.VIBadSubObjMask |
                    VirtualInstrumentFlag.NotReservableSubVIMask |
                    VirtualInstrumentFlag.ParallelVIMask |
                    VirtualInstrumentFlag.AutoRecloseMask |
                    VirtualInstrumentFlag.VIPooledReentrantMask |
                    VirtualInstrumentFlag.LoadFPMask |
                    VirtualInstrumentFlag.BDNotAvailMask |
                    VirtualInstrumentFlag.OpenFPMask |
                    VirtualInstrumentFlag.ValueCopyDefaultsMask |
                    VirtualInstrumentFlag.BpSetMask |
                    VirtualInstrumentFlag.BringAppToFrontMask |
                    VirtualInstrumentFlag.LoadAndGoMask |
                    VirtualInstrumentFlag.AutoWindowMask |
                    VirtualInstrumentFlag.CompileBadMask |
                    VirtualInstrumentFlag.VIIsSubroutine |
                    VirtualInstrumentFlag.RecordDSMask |
                    VirtualInstrumentFlag.CompilerBugMask |
                    VirtualInstrumentFlag.VIIsTypedef |
                    VirtualInstrumentFlag.VIIsStrictTypedef |
                    VirtualInstrumentFlag.BadDDOMask |
                    VirtualInstrumentFlag.SaveParallelMask |
                    VirtualInstrumentFlag.VIBadVILibrary |
                    VirtualInstrumentFlag.VIAutoPreallocateEnabled |
                    VirtualInstrumentFlag.VIEvalWatermarkMask |
                    VirtualInstrumentFlag.VIStudWatermarkMask |
                    VirtualInstrumentFlag.VIOverlapWarnMask |
                    VirtualInstrumentFlag.VIPropWarnMask |
                    VirtualInstrumentFlag.BadPolyVIMask;
                // The remaining fields are read strictly in stored order with fixed widths (Int32,
                // Int16, UInt32, 16-byte Guids). Inserting, removing or resizing one read shifts
                // every field after it.
                ret.Flags2 = (VirtualInstrumentFlags2)reader.ReadInt32();
                ret.RuntimeMenuFlags = reader.ReadInt32();
                ret.LoadFlags = reader.ReadInt16();
                ret.FPWinStyle = reader.ReadInt16();
                ret.ButtonsHidden = reader.ReadInt16();
                ret.RTAlrirenStyle = reader.ReadInt16();
                ret.AlrirenState = reader.ReadInt32();
                ret.ExecutionState = reader.ReadInt32();
                ret.Priority = (VirtualInstrumentPriority)reader.ReadInt16();
                ret.VIType = (VIType)reader.ReadInt16();
                ret.VIPreferredExecutionClass = (ExecutionSubsystem)reader.ReadInt32();
                ret.ToolkitCreator = reader.ReadInt32();
                ret.ToolkitId = reader.ReadInt32();
                ret.ToolkitVersion = reader.ReadUInt32();
                // Each Guid is read field by field (4, 2, 2 and 8 bytes, 16 in all) in the
                // reader's byte order, rather than as one 16-byte block, so the stored layout maps
                // onto the Guid parts.
                ret.VISignature = new Guid(
                    reader.ReadInt32(), reader.ReadInt16(), reader.ReadInt16(), reader.ReadBytes(8));
                ret.SnapGridSizeFP = reader.ReadInt32();
                ret.SnapGridSizeBD = reader.ReadInt32();
                ret.CountryCode = (CountryCode)reader.ReadInt16();
                ret.DefaultControlStyle = (ControlStyle)reader.ReadInt16();
                ret.VIUserCodeGuid = new Guid(
                    reader.ReadInt32(),
                    reader.ReadInt16(),
                    reader.ReadInt16(),
                    reader.ReadBytes(8));
                // The library password is always read as exactly 16 raw bytes, the last field
                // taken from this record.
                ret.LibraryPassword = reader.ReadBytes(16);

                return ret;
            }
        }

        /// <summary>
        /// Parse and set the library name from a VirtualInstrumentBase.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseLibraryName(IMessageLog errorLog)
        {
            ResourceInstance libraryName;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.LibName, 0, out libraryName))
            {
                // The library name is optional. When the resource is absent, VI.LibraryName is
                // left unchanged.
                VI.LibraryName = ParseLibraryNameResource(Store.UncompressedBitConverter, libraryName, VI.StringEncoding);
            }
        }

        /// <summary>
        /// Reads one qualified name from the start of the resource data. Any bytes after it are
        /// ignored.
        /// </summary>
        internal static QualifiedName ParseLibraryNameResource(
            UncompressedBitConverter converter, ResourceInstance libraryName, Encoding stringEncoding)
        {
            QualifiedName ret;
            using (var data = new MemoryStream(libraryName.Data))
            {
                // The reader comes from the shared factory of the converter's host, so it follows
                // that converter's byte order.
                var reader = converter
                    .Host.GetSharedExportedValue<EndianBinaryReaderFactory>()
                    .CreateInstance(data, converter, stringEncoding);
                ret = reader.ReadQualifiedName();
            }

            return ret;
        }

        /// <summary>
        /// Parse the consolidated, dataspace, connector pane, front panel, and heap types.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseTypes(IMessageLog errorLog)
        {
            // Parse consolidated types list (type descriptors)
            var types = ParseConsolidatedTypes(errorLog);

            // Parse dataspace types
            ParseDataspaceTypes(types, errorLog);

            // Parse connector pane types
            ParseConnectorPaneTypes(types, errorLog);

            // Parse front panel types
            ParseFrontPanelTypes(types, errorLog);

            // Parse heap types
            ParseHeapObjectTypes(types, errorLog);
        }

        /// <summary>
        /// Parse the consolidated type list of a VirtualInstrumentBase.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        /// <returns>A <see cref="TypeList"/> of every type in the virtual instrument.</returns>
        protected TypeList ParseConsolidatedTypes(IMessageLog errorLog)
        {
            ResourceInstance typesResource;
            // Unlike most resources here, the consolidated type list is mandatory; without it no
            // other type index can be resolved.
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.ConsolidatedVISrcTypes, 0, out typesResource) == false)
            {
                throw new InvalidDataException("Consolidate VI types resource not found");
            }

            TypeList types = new TypeList();
            using (
                var data =
                    new MemoryStream(typesResource.Data.DecompressZlib(Store.UncompressedBitConverter)))
            using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
            {
                // Types are decoded with the feature set of the VI version, so ParseSaveRecord
                // must have set VI.Version before this runs.
                types = TypeParser.ParseTypeList(reader, new VersionFeatures(Version), errorLog);
                VI.ConsolidatedTypes = types;
            }

            return types;
        }

        /// <summary>
        /// Parses the dataspace types resource to fill the <see cref="VirtualInstrumentBase.DataspaceTypes"/> list.
        /// </summary>
        /// <param name="types">The <see cref="Types.TypeList"/> of all types used.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseDataspaceTypes(
            TypeList types,
            IMessageLog errorLog)
        {
            ResourceInstance dataspaceTypes;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.NewDSTM, 0, out dataspaceTypes))
            {
                using (
                    var data =
                        new MemoryStream(
                            dataspaceTypes.Data.DecompressZlib(Store.UncompressedBitConverter)))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    // A count of zero or less adds nothing and reads no further from the stream.
                    int numTypes = reader.ReadInt32VariableSized();
                    if (numTypes > 0)
                    {
                        // Stored indices are one-based, so 1 is subtracted. For example, a stored
                        // first index of 5 with a count of 3 maps to entries 4, 5 and 6 of the
                        // consolidated list.
                        int typeIndex = reader.ReadInt32VariableSized() - 1;
                        // Only the first index is stored; the following entries are consecutive. A
                        // stored attribute value is still read for every entry, so the stream
                        // stays aligned even when the index check throws.
                        for (int type = 0; type < numTypes; type++)
                        {
                            int attrs = reader.ReadInt32VariableSized();
                            // The check runs before each entry, because a valid first index can
                            // still run past the end of the list as typeIndex advances.
                            if (typeIndex < 0 || typeIndex >= types.Count)
                            {
                                throw new InvalidDataException("ParseTypes: TypeIndex is out of range: " + typeIndex);
                            }

                            VI.DataspaceTypes.Add(
                                new DataspaceType()
                                {
                                    Attributes =
                                        (DataspaceTypeFlags)
                                        attrs,
                                    Type = types[typeIndex]
                                });
                            ++typeIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parse the heap types.
        /// </summary>
        /// <param name="types">The <see cref="Types.TypeList"/> of all types used.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseHeapObjectTypes(
            TypeList types,
            IMessageLog errorLog)
        {
            ResourceInstance heapTypes;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.TypeHeap, 0, out heapTypes))
            {
                using (
                    var data =
                        new MemoryStream(heapTypes.Data))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    int numTypes = reader.ReadInt32VariableSized();
                    if (numTypes > 0)
                    {
                        // Same layout as the dataspace list, one-based first index and consecutive
                        // entries, but with no attributes per entry.
                        int typeIndex = reader.ReadInt32VariableSized() - 1;
                        for (int type = 0; type < numTypes; type++)
                        {
                            VI.HeapTypes.Add(types[typeIndex]);
                            ++typeIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parse and set the front panel type of a VirtualInstrumentBase type.
        /// </summary>
        /// <param name="types">The <see cref="Types.TypeList"/> of all types used.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseFrontPanelTypes(
            TypeList types,
            IMessageLog errorLog)
        {
            ResourceInstance fpType;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.FPTypeDescriptor, 0, out fpType))
            {
                using (var data = new MemoryStream(fpType.Data))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    // The single index is also stored one-based.
                    int frontPanelTypeIndex = reader.ReadInt32VariableSized() - 1;
                    VI.FrontPanelType = types[frontPanelTypeIndex];
                }
            }
        }

        /// <summary>
        /// Parse the connector pane type and connector pane from a virtual instrument.
        /// </summary>
        /// <param name="types">The <see cref="Types.TypeList"/> of all types used.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseConnectorPaneTypes(
            TypeList types,
            IMessageLog errorLog)
        {
            // Only Standard VIs read a connector pane; for any other VIType ConnectorPaneType
            // stays unset. This relies on ParseSaveRecord having set VI.VIType first.
            if (VI.VIType == VIType.Standard)
            {
                ResourceInstance cpType;
                if (Store.TryToGetInstance(ResourceTypeFourLetterId.ConnectorPaneTypeMap, 0, out cpType))
                {
                    using (var data = new MemoryStream(cpType.Data))
                    using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                    {
                        // Also one-based. The type must be a FunctionType, so a non-function entry
                        // fails the whole parse rather than leaving ConnectorPaneType null.
                        int connectorPaneTypeIndex = reader.ReadInt32VariableSized() - 1;
                        if (!(types[connectorPaneTypeIndex] is FunctionType))
                        {
                            throw new InvalidDataException("Connector pane type is not a function");
                        }

                        VI.ConnectorPaneType =
                            types[connectorPaneTypeIndex] as FunctionType;
                    }
                }
            }
        }

        /// <summary>
        /// Parse the VI description and the context help reference.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseDescriptionAndHelpTags(
            IMessageLog errorLog)
        {
            ResourceInstance description;
            // The description and help tag are each optional and read independently, so either one
            // can be set without the other.
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.LString, 0, out description))
            {
                using (var data = new MemoryStream(description.Data))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    VI.VIDescription = reader.ReadLongString();
                }
            }

            ResourceInstance helpTag;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.VIHelpTag, 0, out helpTag))
            {
                using (var data = new MemoryStream(helpTag.Data))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    VI.VIHelpTag = reader.ReadLongString();
                }
            }
        }

        /// <summary>
        /// Parse and set the icon of a VirtualInstrumentBase.
        /// </summary>
        internal void ParseIcon()
        {
            ResourceInstance iconResource;
            byte[] iconData = null;
            bool isOneBit = false;

            // The large 8-bit icon is preferred. The 1-bit icon is used only when the 8-bit one is
            // missing, and it is decoded with the one-bit parser.
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.Large8BitIcon, 0, out iconResource))
            {
                iconData = iconResource.Data;
            }
            else if (Store.TryToGetInstance(ResourceTypeFourLetterId.Icon, 0, out iconResource))
            {
                iconData = iconResource.Data;
                isOneBit = true;
            }

            if (iconData != null)
            {
                using (var data = new MemoryStream(iconResource.Data))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    if (isOneBit)
                    {
                        VI.Icon = IconResourceParser.ParseOneBitIcon(reader);
                    }
                    else
                    {
                        VI.Icon = IconResourceParser.Parse(reader);
                    }
                }
            }
            else
            {
                // A missing icon is logged but does not stop the load; VI.Icon keeps its previous
                // value.
                VI.Host.GetSharedExportedValue<ConversionLogManager>().Log.WriteConversionParsingError(
                    "Could not find icon resource.",
                    VI.Path);
            }
        }

        /// <summary>
        /// Parse and set the VI's links.
        /// </summary>
        /// <param name="resourceTypeId">Id of the Links resource.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseLinks(
            ResourceTypeFourLetterId resourceTypeId,
            ICompositionHost host,
            IMessageLog errorLog)
        {
            // The parser is fetched even when the resource is absent, in which case nothing is
            // parsed and the VI's links stay as they were.
            var linkParser = host.GetSharedExportedValue<LinkResourceParser>();
            ResourceInstance linkSection;
            if (Store.TryToGetInstance(resourceTypeId, 0, out linkSection))
            {
                using (var data = new MemoryStream(linkSection.Data))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    linkParser.Parse(reader, VI, errorLog);
                }
            }
        }

        /// <summary>
        /// Parses the string resources used by the virtual instrument.
        /// </summary>
        protected void ParseStringResources()
        {
            // All String instances are loaded first, so the Instances map below holds every one of
            // them and not only those already read.
            Store.LoadAllInstancesOfType(ResourceTypeFourLetterId.String);
            ResourceType strResourceType;
            if (Store.Types.TryGetValue(ResourceTypeFourLetterId.String, out strResourceType))
            {
                foreach (KeyValuePair<int, ResourceInstance> strKeyValue in strResourceType.Instances)
                {
                    // The raw bytes are stored by resource ID without decoding. A repeated key
                    // overwrites the earlier entry.
                    VI.StringResources[strKeyValue.Key] = strKeyValue.Value.Data;
                }
            }
        }

        /// <summary>
        /// Parse the VI dataspace.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseDataspace(IMessageLog errorLog)
        {
            ResourceInstance defaultDS;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.DefaultDS, 0, out defaultDS))
            {
                using (
                    var data =
                        new MemoryStream(defaultDS.Data.DecompressZlib(Store.UncompressedBitConverter)))
                using (var reader = Store.MakeUncompressedBinaryReader(data, VI.StringEncoding))
                {
                    // Default data begins at the first dataspace type flagged
                    // FirstInitializedItem. The types before it have no stored defaults and are
                    // skipped.
                    int firstInitializedTypeIndex =
                        VI.DataspaceTypes.IndexOf(
                            type => (type.Attributes & DataspaceTypeFlags.FirstInitializedItem) != 0);
                    // If no type has the flag, parsing starts at type 0, so all dataspace types
                    // are read from the stream.
                    firstInitializedTypeIndex = firstInitializedTypeIndex == -1 ? 0 : firstInitializedTypeIndex;

                    // Types are visited in list order and all share one reader, so every visit
                    // must consume exactly its own bytes. This needs ParseTypes to have filled
                    // DataspaceTypes and ConsolidatedTypes beforehand.
                    VI.DataspaceTypes.Skip(firstInitializedTypeIndex)
                      .VisitAll(new DataspaceParser(reader, VI.Dataspace, VI.ConsolidatedTypes, errorLog, Version));
                }
            }
        }

        /// <summary>
        /// Parse the diagram and add its heap objects to the <paramref name="heapParsingState" />.
        /// </summary>
        /// <param name="heapParsingState">State object that holds any heap objects that were parsed before this one.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParseDiagramHeap(
            HeapParsingState heapParsingState,
            IMessageLog errorLog)
        {
            byte[] diagramResource = null;
            HeapParser parser = null;
            // When the resource type is present, instance 0 is required and its absence throws. A
            // file with no such type at all simply has no diagram, and BlockDiagram is left
            // untouched.
            if (Store.Types.ContainsKey(ResourceTypeFourLetterId.Binary2BDHeap))
            {
                ResourceInstance diagram;
                if (!Store.TryToGetInstance(ResourceTypeFourLetterId.Binary2BDHeap, 0, out diagram))
                {
                    throw new InvalidDataException("Block Diagram heap resource not found.");
                }

                diagramResource =
                    diagram.Data.DecompressZlib(Store.UncompressedBitConverter);
            }

            // When SkipLoadMutations is set, a null controller is handed to the heap parser.
            var heapObjectMutationController = VI.Settings.SkipLoadMutations
                ? null
                : VI.Host.GetSharedExportedValue<HeapObjectMutationController>();

            if (diagramResource != null)
            {
                using (var dataStream = new MemoryStream(diagramResource))
                using (
                    var reader = VI.Host.GetSharedExportedValue<Binary2ParserFactory>()
                                   .CreateInstance(
                                       dataStream, Store.UncompressedBitConverter, Store.CompressedBitConverter,
                                       Version, VI.StringEncoding))
                {
                    // The shared HeapObjects map lets objects from the panel and diagram heaps be
                    // collected in one table keyed by unique ID.
                    parser = VI.Host.GetSharedExportedValue<HeapParserFactory>()
                                .CreateInstance(
                                    reader,
                                    heapParsingState.HeapObjects,
                                    VI,
                                    Version,
                                    heapObjectMutationController);
                    VI.BlockDiagram = parser.Parse(errorLog) as OHExtension;
                }
            }

            // A parser is queued only when a heap was actually parsed. The queued parsers are
            // patched later through HeapParsingState.PatchParsers, once all types are known.
            if (parser != null)
            {
                heapParsingState.ParsersToPatch.Add(parser);
            }
        }

        /// <summary>
        /// Parse the VI front panel and add its heap objects to the <paramref name="heapParsingState" />.
        /// </summary>
        /// <param name="heapParsingState">State object that holds any heap objects that were parsed before this one.</param>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        protected void ParsePanelHeap(
            HeapParsingState heapParsingState,
            IMessageLog errorLog)
        {
            byte[] frontPanelResource = null;
            HeapParser parser = null;
            // Same rule as the diagram: the resource type may be absent, but if it is present,
            // instance 0 must exist.
            if (Store.Types.ContainsKey(ResourceTypeFourLetterId.Binary2FPHeap))
            {
                ResourceInstance panel;
                if (!Store.TryToGetInstance(ResourceTypeFourLetterId.Binary2FPHeap, 0, out panel))
                {
                    throw new InvalidDataException("Front panel heap resource not found.");
                }

                frontPanelResource =
                    panel.Data.DecompressZlib(Store.UncompressedBitConverter);
            }

            var heapObjectMutationController = VI.Settings.SkipLoadMutations
                ? null
                : VI.Host.GetSharedExportedValue<HeapObjectMutationController>();

            if (frontPanelResource != null)
            {
                using (var dataStream = new MemoryStream(frontPanelResource))
                using (
                    var reader = VI.Host.GetSharedExportedValue<Binary2ParserFactory>()
                                   .CreateInstance(
                                       dataStream, Store.UncompressedBitConverter, Store.CompressedBitConverter,
                                       Version, VI.StringEncoding))
                {
                    parser = VI.Host.GetSharedExportedValue<HeapParserFactory>()
                                .CreateInstance(
                                    reader,
                                    heapParsingState.HeapObjects,
                                    VI,
                                    Version,
                                    heapObjectMutationController);
                    // The result is kept only when it is an OHExtension; any other heap root
                    // leaves FrontPanel null.
                    VI.FrontPanel = parser.Parse(errorLog) as OHExtension;
                }
            }

            if (parser != null)
            {
                heapParsingState.ParsersToPatch.Add(parser);
            }
        }

        /// <summary>
        /// Parse the fonts for this VirtualInstrumentBase.
        /// </summary>
        /// <param name="errorLog">An error log to which failures will be written.</param>
        [ClassicSource("//labview/components/LVManager/trunk/10.0/source/fontmgr.cpp#3", Symbol = "TLoadFontTable")]
        protected void ParseFonts(
            IMessageLog errorLog)
        {
            ResourceInstance fontTable;
            // The font table is looked up as instance 128, not 0 as the other resources are.
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.FTab, 128, out fontTable))
            {
                try
                {
                    using (var stream = new MemoryStream(fontTable.Data))
                    using (var reader = Store.MakeUncompressedBinaryReader(stream, VI.StringEncoding))
                    {
                        var fontParser = VI.Host.GetSharedExportedValue<LabVIEWFontTableParser>();
                        VI.Fonts = fontParser.Parse(reader);
                    }
                }
                catch (Exception exception)
                when (exception.ShouldExceptionBeCaught())
                {
                    VI.Host.GetSharedExportedValue<ConversionLogManager>().Log
                                            .WriteConversionParsingError("Could not parse font table resource.", VI.Path);
                }
            }
        }

        /// <summary>
        /// Parse the <see cref="ResourceTypeFourLetterId.VIWinTitle"/> resource "StaF", and write the contents
        /// to the specified <see cref="VirtualInstrumentBase"/>.
        /// </summary>
        protected void ParseWindowTitleResource()
        {
            // The window title is optional. When present, it is read as a Pascal string from
            // instance 0.
            if (Store.Types.ContainsKey(ResourceTypeFourLetterId.VIWinTitle))
            {
                ResourceInstance windowTitleResource;
                if (Store.TryToGetInstance(ResourceTypeFourLetterId.VIWinTitle, 0, out windowTitleResource))
                {
                    using (var data = new MemoryStream(windowTitleResource.Data))
                    using (var reader = VI.Host.GetSharedExportedValue<EndianBinaryReaderFactory>()
                                            .CreateInstance(data, Store.UncompressedBitConverter, VI.StringEncoding))
                    {
                        VI.WindowTitle = reader.ReadPascalString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds some state for tracking the parsers used and the heap objects that have been seen so far.
    /// </summary>
    internal sealed class HeapParsingState
    {
        /// <summary>
        /// Map of unique IDs to heap objects.
        /// </summary>
        public Dictionary<int, BasicObject> HeapObjects { get; } = new Dictionary<int, BasicObject>();

        /// <summary>
        /// List of parsers we'll need to update once the class has been parsed and all of the types are known.
        /// </summary>
        public List<HeapParser> ParsersToPatch { get; } = new List<HeapParser>();

        /// <summary>
        /// Patches all of the <see cref="ParsersToPatch" />.
        /// </summary>
        public void PatchParsers()
        {
            // Parsers are patched in the order they were added.
            ParsersToPatch.ForEach(parser => parser.Patch());
        }
    }
}
