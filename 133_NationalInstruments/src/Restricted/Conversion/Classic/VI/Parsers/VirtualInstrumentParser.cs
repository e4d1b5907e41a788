using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
    /// <summary>
    /// Parser for a VirtualInstrument.
    /// </summary>
    internal class VirtualInstrumentParser : VirtualInstrumentBaseParser, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The virtual instrument being parsed.
        /// </summary>
        private NationalInstruments.Conversion.Classic.VI.VirtualInstrument VirtualInstrument { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualInstrumentParser"/> class with the specified VI and resource store.
        /// </summary>
        /// <param name="vi">Virtual instrument object that aggregates multiple components required during parsing process.</param>
        /// <param name="store">The in-memory representation of the RSRC file contents.</param>
        protected VirtualInstrumentParser(
            NationalInstruments.Conversion.Classic.VI.VirtualInstrument vi,
            ResourceStore store) : base(vi, store)
        {
            VirtualInstrument = vi;
        }

        /// <summary>
        /// The instance of the Host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Parses the dependent file loaded into <see cref="ResourceStore"/> and updates dependent item's status whether they were loaded. Updates a status of VI whether the VI was loaded.
        /// </summary>
        /// <param name="errorLog">The error log to write errors into.</param>
        /// <returns>An indication of whether the VI loading was successful and, if not, what happened.</returns>
        public LoadResult Parse(IMessageLog errorLog)
        {
            errorLog.VerifyArgumentIsNotNull(nameof(errorLog));

            // If we have not already checked whether we can load the instance VI prerequisite data, do that now.
            if (VirtualInstrument.InstanceVIPrerequisitesLoadResult == LoadResult.Unknown)
            {
                VirtualInstrument.InstanceVIPrerequisitesLoadResult = ParseInstanceVIPrerequisiteData();
            }

            var result = VirtualInstrument.InstanceVIPrerequisitesLoadResult;
            if (result != LoadResult.Success)
            {
                return result;
            }

            try
            {
                ParseDescriptionAndHelpTags(errorLog);
                ParseLinks(ResourceTypeFourLetterId.BDHeapLink, Host, errorLog);
                ParseLinks(ResourceTypeFourLetterId.FPHeapLink, Host, errorLog);
                ParseDataspace(errorLog);
                ParseStringResources();
                ParseFonts(errorLog);
                ParseIcon();
                var parsingState = new HeapParsingState();
                ParseDiagramHeap(parsingState, errorLog);
                ParsePanelHeap(parsingState, errorLog);
                // The MUID parser definitively knows about every MUID in the file, so we're going to
                // need to run mutations after it has done its job. We could run them after each parser
                // has done its job, or wait until they have all parsed. Waiting makes this faster due to a
                // reduction in the number of times the entire heap must be traversed.
                //
                // One consqeunce of this delay its that it will possible for a parser that is called after 
                // Mutations have been run to obtain a reference to a mutation target. This can occur because the MUID parser has an outstanding dependency.
                parsingState.PatchParsers();

                if (!VirtualInstrument.Settings.SkipLoadMutations)
                {
                    Host.GetSharedExportedValue<HeapObjectMutationController>().RunAllMutations(errorLog);
                }

                VirtualInstrument.InitializeReachableObjects();

                ParseInstanceVIs();
                ParseWindowTitleResource();
                if (VirtualInstrument.RuntimeMenuType == RuntimeMenuType.Custom)
                {
                    ParseRuntimeMenuPath();
                }

                if (VirtualInstrument.BlockDiagram != null)
                {
                    var heapSignals = new List<Signal>();
                    BasicObjectHeapTraverser.Traverse(VirtualInstrument.BlockDiagram, (BasicObject obj) =>
                    {
                        if (obj is Diagram parentDiagram)
                        {
                            heapSignals.AddRange(parentDiagram.Signals);
                        }
                    });
                    heapSignals.ForEach(ConnectSignalToTerminals);
                }

                VirtualInstrument.OnHeapParsingFinished();

                if (VirtualInstrument.BlockDiagram != null)
                {
                    var heapXNodes = new List<XNode>();
                    BasicObjectHeapTraverser.Traverse(VirtualInstrument.BlockDiagram, (BasicObject obj) =>
                    {
                        if (obj is XNode xNode)
                        {
                            heapXNodes.Add(xNode);
                        }
                    });
                    heapXNodes.ForEach(DisconnectXNodeDiagram);
                }

                if (ConversionHelper.IsMD5Forbidden())
                {
                    result = LoadResult.MD5HashingForbidden;
                }
                else
                {
                    VirtualInstrument.StoredPasswordData = Password.ParsePassword(Store, errorLog);
                    VirtualInstrument.PasswordIngredients = Password.ExtractPasswordIngredients(Store, VirtualInstrument.ConnectorPaneType,
                        VirtualInstrument.Version, VirtualInstrument.StringEncoding, errorLog);
                    result = LoadResult.Success;
                }

                return result;
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                ConversionEventSource.Log.ExceptionLoadingFile(Path, ex);
                return LoadResult.ParseFailure;
            }
        }

        /// <summary>
        /// Parses the dependent instance VI's saved in the VI and determines if they are loadable.
        /// </summary>
        /// <returns>
        /// Instance VI prerequisite load result.
        /// </returns>
        private LoadResult ParseInstanceVIPrerequisiteData()
        {
            var errorLog = VirtualInstrument.ErrorLog;
            var result = ParseSaveRecord(errorLog);
            if (result == LoadResult.Success)
            {
                if (VirtualInstrument.VIType != VIType.Standard)
                {
                    return LoadResult.SubFileTypeNotSupported;
                }

                // Conglomerates are custom VI types courtesy of VIA's.
                // They are no longer supported, so bail out with a corrupt file error.
                if (Store.Types.ContainsKey(ResourceTypeFourLetterId.Conglomerate))
                {
                    return LoadResult.FormatNotSupported;
                }

                try
                {
                    ParseTypes(errorLog);
                    ParseTags();
                    ParseLibraryName(errorLog);
                    ParseLinks(ResourceTypeFourLetterId.VILink, Host, errorLog);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    ConversionEventSource.Log.ExceptionLoadingFile(Path, ex);
                    return LoadResult.ParseFailure;
                }
            }

            return result;
        }

        /// <summary>
        /// Connect signal to terminals.
        /// </summary>
        /// <param name="signal">Heap object of Signal.</param>
        private void ConnectSignalToTerminals(Signal signal)
        {
            signal.Terminals.ForEach(terminal => { terminal.OwnerSignal = signal; });
        }

        /// <summary>
        /// Disconnect XNode from diagram.
        /// </summary>
        /// <param name="xNode">Heap object of XNode.</param>
        private void DisconnectXNodeDiagram(XNode xNode)
        {
            // Although XNodes may contain multiple diagrams, they leave the previous ones over 
            // when extras are converted to dummies, so it is ok to just look at the first one.
            var xNodeDiagram = xNode.Diagrams[0];

            // Setting this prevents the diagram from being serialized
            xNodeDiagram.Owner = null;
            VirtualInstrument.XNodeDiagrams[xNode] = xNodeDiagram;

            // Clearing will free up any lingering heap objects
            xNode.Diagrams.Clear();
        }

        /// <summary>
        /// Parses instance VI resources.
        /// </summary>
        private void ParseInstanceVIs()
        {
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.VIInstance, 0, out ResourceInstance refNum))
            {
                var count = 0;
                string[] selectors = null;
                using (var stream = new MemoryStream(refNum.Data))
                {
                    using (var reader = Store.MakeUncompressedBinaryReader(stream, VirtualInstrument.StringEncoding))
                    {
                        count = reader.ReadInt32();

                        // Read selectors
                        selectors = Enumerable.Range(0, count)
                            .Select(_ => reader.ReadPascalString(256))
                            .ToArray();
                    }
                }

                for (int i = 1; i <= count; i++)
                {
                    if (Store.TryToGetInstance(ResourceTypeFourLetterId.VIInstance, i, out ResourceInstance instance))
                    {
                        using (var stream = new MemoryStream(instance.Data))
                        {
                            var instancePath = VirtualInstrument.ComputeInstanceVIPath(i);
                            var virtualInstrument = new NationalInstruments.Conversion.Classic.VI.VirtualInstrument(Host, instancePath)
                            {
                                StringEncoding = VirtualInstrument.StringEncoding,
                                ContainingVirtualInstrument =  VirtualInstrument,

                                // If the containing pseudo VI is a pre-instantiated instance vi, this deserialized vi is going to represent a dynamic mode instance
                                // of it, and thus should have its pre instantiation info.
                                InstanceLoadInformation = VirtualInstrument.InstanceLoadInformation != null 
                                   ? new InstanceLoadInformation(VirtualInstrument.InstanceLoadInformation, i) 
                                   : new InstanceLoadInformation(VirtualInstrument.Path, i)
                            };

                            using (var store = new ResourceStore(Host))
                            {
                                store.Load(stream, VirtualInstrument.StringEncoding);
                                var parser = Host.GetSharedExportedValue<VirtualInstrumentParserFactory>().CreateInstance(store, virtualInstrument);
                                virtualInstrument.InstanceVIPrerequisitesLoadResult = parser.ParseInstanceVIPrerequisiteData();
                                VirtualInstrument.InstanceVIs.Add(selectors[i - 1], virtualInstrument);
                            }
                        }
                    }
                }
            }
        }

        private void ParseTags()
        {
            ParseTagResource(Store, new VersionFeatures(Version), VirtualInstrument, Host);
        }

        private static void ParseTagResource(ResourceStore store, VersionFeatures version, VirtualInstrumentBase vi,
            ICompositionHost host)
        {
            if (store.TryToGetInstance(ResourceTypeFourLetterId.VITags, 0, out ResourceInstance stream))
            {
                try
                {
                    using (var memStream = new MemoryStream(stream.Data))
                    {
                        using (var reader = store.MakeUncompressedBinaryReader(memStream, vi.StringEncoding))
                        {
                            var count = reader.ReadInt32();
                            for (var i = 0; i < count; ++i)
                            {
                                var tagName = reader.ReadLongString();
                                reader.ReadInt32(); // Redudant tag data length

                                var data =
                                    host.GetSharedExportedValue<TypeParserFactory>()
                                        .CreateInstance(reader, version)
                                        .ParseVariantInstance(null);

                                vi.Tags.Add(tagName, data);
                            }
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    ConversionLogHelpers.WriteConversionParsingError(host.GetSharedExportedValue<ConversionLogManager>().Log,
                        "Could not parse VI tags resource.",
                        vi.Path);
                }
            }
        }

        private void ParseRuntimeMenuPath()
        {
            var log = Host.GetSharedExportedValue<ConversionLogManager>().Log;
            if (Store.TryToGetInstance(ResourceTypeFourLetterId.RTMenuPath, 0, out ResourceInstance stream))
            {
                try
                {
                    using (var memStream = new MemoryStream(stream.Data))
                    {
                        using (var reader = Store.MakeUncompressedBinaryReader(memStream, VirtualInstrument.StringEncoding))
                        {
                            VirtualInstrument.RuntimeMenuPath = LVPathHelper.Combine(new RelativePath("..\\"), LVPathHelper.CreateLVPath(PathParser.Parse(reader)));
                        }
                    }
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    ConversionLogHelpers.WriteConversionParsingError(log, "Could not parse run-time menu resource.",
                        VirtualInstrument.Path);
                }
            }
            else
            {
                ConversionLogHelpers.WriteConversionParsingError(log, "Run-time menu resource was not found.",
                    VirtualInstrument.Path);
            }
        }

        public void OnImportsSatisfied()
        {
        }

        /// <summary>
        /// Creates a new parser for the specified resource store and VI.
        /// </summary>
        /// <param name="store">The in-memory representation of the RSRC file contents.</param>
        /// <param name="vi">The virtual instrument to populate.</param>
        /// <returns>The new parser.</returns>
        internal static VirtualInstrumentParser CreateInstance(ResourceStore store, NationalInstruments.Conversion.Classic.VI.VirtualInstrument vi)
        {
            return new VirtualInstrumentParser(vi, store);
        }
    }
}
