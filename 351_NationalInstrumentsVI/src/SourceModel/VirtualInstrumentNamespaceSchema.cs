using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.VI.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// VirtualInstrument Namespace Schema
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class VirtualInstrumentNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace that this schema handles
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// The LabVIEW version this schema was created "for"
        /// </summary>
        private const string CurrentVersion = "8.1.0f0";

        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualInstrumentNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are both parsed from the same constant, so
            // raising CurrentVersion raises both together; a document whose version is older than
            // this is handled through the mutation list.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the Feature Set name for this schema
        /// </summary>
        public override string FeatureSetName
        {
            // Display name for the feature set; it is a fixed string, separate from the namespace
            // URI returned by NamespaceName.
            get { return "LabVIEW Virtual Instrument"; }
        }

        /// <summary>
        /// The name of the XML Namespace represented by this schema instance.
        /// </summary>
        public override string NamespaceName
        {
            // Must equal the value given to the ParsableNamespaceSchema attribute and to every
            // XName.Get built in the mutation list, since all of them read the same constant.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the namespace global for this object
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Stays null until OnImportsSatisfied runs, so Mutations returns null if it is read before
        /// MEF composition has finished.
        /// </summary>
        private IXmlMutation[] _mutations;

        /// <summary>
        /// Gets the mutations this schema will perform
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            // Returns the array itself rather than a copy, so callers see the same instances each
            // time; with a shared part this is one array for every document loaded.
            get { return _mutations; }
        }

        /// <summary>
        /// Repository names handed as one list to a single RemoveEnvoysUnderRcxRepositoryMutation
        /// at 6.2.0f0, so all four wrapper groups are handled by that one entry instead of one
        /// entry per name as with the other RCX removals.
        /// </summary>
        private IReadOnlyList<string> _modularInstrumentsRcx = new[]
        {
            "Ivi", // For IVI Wrappers
            "sessionReferenceType", // For VeriStand Wrappers
            "niModInstSessionType", // For Modular Instruments Wrappers
            "Usrp" // For USRP Wrappers
        };

        /// <summary>
        /// When all parts are loaded, finishes initialization.
        /// Called because this class supports MEF import.
        /// </summary>
        public override void OnImportsSatisfied()
        {
            // Base initialization runs first because Host, passed to the qualified name and
            // analysis node mutations below, is only used after MEF has satisfied the imports.
            base.OnImportsSatisfied();

            // The array order is the order the mutations are listed in; entries are kept in
            // ascending version order, so a new mutation belongs at the end with a version no
            // lower than the last one. Several entries depend on earlier ones having run: the JSON
            // renames near the end undo the 4.0.0d9 renames at the top, so a document older than
            // 4.0.0d9 is renamed to FlattenToJSON and then back to FlattenToJson, and moving
            // either entry would leave one of the two spellings behind.
            _mutations = new IXmlMutation[]
            {
                // FlattenToJson renamed to FlattenToJSON
                new ElementRenameMutation(XName.Get("FlattenToJson", ParsableNamespaceName),
                                          XName.Get("FlattenToJSON", ParsableNamespaceName),
                                          "4.0.0d9".Parse(), new DateTime(2015, 06, 9), MutationAttributes.Recursive),

                // UnflattenFromJson renamed to UnflattenFromJSON
                new ElementRenameMutation(XName.Get("UnflattenFromJson", ParsableNamespaceName),
                                          XName.Get("UnflattenFromJSON", ParsableNamespaceName),
                                          "4.0.0d9".Parse(), new DateTime(2015, 06, 9), MutationAttributes.Recursive),

                // ConditionalTerminal on the for loop was removed
                new RemoveAttributeMutation(XName.Get("ForLoop", ParsableNamespaceName), "ConditionalTerminal", "4.0.0d10", new DateTime(2015, 06, 9)),

                new ConditionalLoopTunnelMutation(),

                // old primitives that have been renamed to WaveGenerator (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("SimulateSignalSineWave", ParsableNamespaceName),
                    XName.Get("WaveGeneratorSineWaveform", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                new ElementRenameMutation(
                    XName.Get("SimulateSignalSquareWave", ParsableNamespaceName),
                    XName.Get("WaveGeneratorSquareWaveform", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                new ElementRenameMutation(
                    XName.Get("SimulateSignalTriangleWave", ParsableNamespaceName),
                    XName.Get("WaveGeneratorTriangleWaveform", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                new ElementRenameMutation(
                    XName.Get("SimulateSignalSawToothWave", ParsableNamespaceName),
                    XName.Get("WaveGeneratorSawtoothWaveform", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // old primitives that have been renamed to NoiseGenerator (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("SimulateSignalUniformWhiteNoise", ParsableNamespaceName),
                    XName.Get("NoiseGeneratorUniformWaveform", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                new ElementRenameMutation(
                    XName.Get("SimulateSignalGaussianWhiteNoise", ParsableNamespaceName),
                    XName.Get("NoiseGeneratorGaussianWaveform", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // old primitives that have been renamed to PatternGenerator (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("RampPattern", ParsableNamespaceName),
                    XName.Get("PatternGeneratorRampBySamples", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // old primitives that have been renamed to CurveFittingLinearWaveform (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("CurveFittingLinearSingleChannel", ParsableNamespaceName),
                    XName.Get("CurveFittingLinearWaveformSingleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                new ElementRenameMutation(
                    XName.Get("CurveFittingLinearMultipleChannel", ParsableNamespaceName),
                    XName.Get("CurveFittingLinearWaveformMultipleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // old primitives that have been renamed to CurveFittingGeneralPolynomialWaveform (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("CurveFittingPolynomialSingleChannel", ParsableNamespaceName),
                    XName.Get("CurveFittingGeneralPolynomialWaveformSingleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                new ElementRenameMutation(
                    XName.Get("CurveFittingPolynomialMultipleChannel", ParsableNamespaceName),
                    XName.Get("CurveFittingGeneralPolynomialWaveformMultipleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // old primitives that have been renamed to ButterworthHighpassFilter (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("FilterHighpassSingleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthHighpassFilterSingleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),
                    
                new ElementRenameMutation(
                    XName.Get("FilterHighpassMultipleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthHighpassFilterMultipleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // old primitives that have been renamed to ButterworthLowpassFilter (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("FilterLowpassSingleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthLowpassFilterSingleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),
                    
                new ElementRenameMutation(
                    XName.Get("FilterLowpassMultipleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthLowpassFilterMultipleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),
                    
                // old primitives that have been renamed to ButterworthBandpassFilter (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("FilterBandpassSingleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthBandpassFilterSingleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),
                    
                new ElementRenameMutation(
                    XName.Get("FilterBandpassMultipleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthBandpassFilterMultipleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                 // old primitives that have been renamed to ButterworthBandstopFilter (4.0.0d10)
                new ElementRenameMutation(
                    XName.Get("FilterBandstopSingleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthBandstopFilterSingleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),
                    
                new ElementRenameMutation(
                    XName.Get("FilterBandstopMultipleChannel", ParsableNamespaceName),
                    XName.Get("ButterworthBandstopFilterMultipleChannel", ParsableNamespaceName),
                    "4.0.0d10".Parse(),
                    new DateTime(2015, 07, 13),
                    MutationAttributes.Recursive),

                // renames for MOC method restructure

                // Delete method renamed to DeleteFileOrFolder (4.0.0d11)
                new ElementRenameMutation(XName.Get("Delete", ParsableNamespaceName),
                                          XName.Get("DeleteFileOrFolder", ParsableNamespaceName),
                                          "4.0.0d11".Parse(), 
                                          new DateTime(2015, 08, 28),
                                          MutationAttributes.Recursive),
                // Move method renamed to MoveFileOrFolder (4.0.0d11)
                new ElementRenameMutation(XName.Get("Move", ParsableNamespaceName),
                                          XName.Get("MoveFileOrFolder", ParsableNamespaceName),
                                          "4.0.0d11".Parse(), 
                                          new DateTime(2015, 08, 28),
                                          MutationAttributes.Recursive),

                // Adds Error Out wired to Timing Error on Timing Nodes (4.0.0d12)
                new TimedLoopTimingErrorMutation("4.0.0d12".Parse(), new DateTime(2015, 09, 23)),

                // GetCurrentModule renamed to GetComponentDirectory (4.0.0d12)
                new ElementRenameMutation(
                    XName.Get("GetCurrentModule", ParsableNamespaceName),
                    XName.Get("GetComponentDirectory", ParsableNamespaceName),
                    "4.0.0d12".Parse(), new DateTime(2015, 10, 02),
                    MutationAttributes.Recursive),

                // Converts the terminal ids of nodes to the new model
                new NodeTerminalIdentifierRenameMutation(),

                // Converts the storage of the error code on error clusters to TerminalId
                new ErrorClusterFromErrorCodeTerminalIdMutation(),

                // mutations to rename the MOC namespace to be versionless
                new ElementRenameMutation(
                    XName.Get("DataItem", ParsableNamespaceName),
                    XName.Get("DataItem", "http://www.ni.com/MocCommon"),
                    "4.0.0d15".Parse(), new DateTime(2015, 10, 15),
                    MutationAttributes.Recursive, "4.0.0d3".Parse()),

                new ElementRenameMutation(
                    XName.Get("DataAccessor", ParsableNamespaceName),
                    XName.Get("DataAccessor", "http://www.ni.com/MocCommon"),
                    "4.0.0d15".Parse(), new DateTime(2015, 10, 15),
                    MutationAttributes.Recursive, "4.0.0d3".Parse()),

                new ElementRenameMutation(
                    XName.Get("DataItemCacheInfo", ParsableNamespaceName),
                    XName.Get("DataItemCacheInfo", "http://www.ni.com/MocCommon"),
                    "4.0.0d15".Parse(), new DateTime(2015, 10, 15),
                    MutationAttributes.Recursive, "4.0.0d3".Parse()),

                new ElementRenameMutation(
                    XName.Get("FunctionDefinitionSignatureCache", ParsableNamespaceName),
                    XName.Get("FunctionDefinitionSignatureCache", "http://www.ni.com/MocCommon"),
                    "4.0.0d15".Parse(), new DateTime(2015, 10, 15),
                    MutationAttributes.Recursive, "4.0.0d3".Parse()),

                new ElementRenameMutation(
                    XName.Get("DiagramUnplacedItems", ParsableNamespaceName),
                    XName.Get("DiagramUnplacedItems", "http://www.ni.com/MocCommon"),
                    "4.0.0d15".Parse(), new DateTime(2015, 10, 15),
                    MutationAttributes.Recursive, "4.0.0d3".Parse()),
                
                // Event Data Node mode adjustment 
                new EventDataNodeModeMutation("4.0.0d17".Parse(), new DateTime(2015, 12, 02)),

                // Rename Feedback Node's tunnels terminals IDs due rewriting of the Feedback Node 
                new FeedbackNodeTerminalIdentifierRenameMutation("4.0.0d18".Parse(), new DateTime(2015,12,30)),

                // In LabVIEW 4.0.0d19 we changed the terminal access for reading the queue type for QueueNodes.
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new QueueNodesTerminalIdentifierRenameMutation("4.0.0d19".Parse(), new DateTime(2015, 12, 31)),
                
                // There are miscellaneous other node updates that are part of LabVIEW 4.0.0d20.
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new VariousTerminalIdentifierRenameMutation("4.0.0d20".Parse(), new DateTime(2016, 1, 15)),
                
                // In LabVIEW 4.0.0d21 the terminal access for string nodes changes.
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new StringNodesTerminalIdentifierRenameMutation("4.0.0d21".Parse(), new DateTime(2016, 1, 28)),
                
                // In LabVIEW 4.0.0d21 the terminal access for file nodes changes.
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new FileNodesTerminalIdentifierRenameMutation("4.0.0d21".Parse(), new DateTime(2016, 1, 28)),

                // In LabVIEW 4.0.0d21 the terminal access for DQ element nodes changes.
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new DQElementEEAOENodesTerminalIdentifierRenameMutation("4.0.0d21".Parse(), new DateTime(2016, 1, 28)),

                // The same mutations for the LabVIEW 4.5 versions
                new EventDataNodeModeMutation("4.5.0d0".Parse(), new DateTime(2016, 2, 1)),
                new FeedbackNodeTerminalIdentifierRenameMutation("4.5.0d1".Parse(), new DateTime(2016, 2, 1)),
                new QueueNodesTerminalIdentifierRenameMutation("4.5.0d2".Parse(), new DateTime(2016, 2, 1)),
                new VariousTerminalIdentifierRenameMutation("4.5.0d3".Parse(), new DateTime(2016, 2, 1)),
                new StringNodesTerminalIdentifierRenameMutation("4.5.0f0".Parse(), new DateTime(2016, 2, 12)),
                new FileNodesTerminalIdentifierRenameMutation("4.5.0d0".Parse(), new DateTime(2016, 2, 1)),
                new DQElementEEAOENodesTerminalIdentifierRenameMutation("4.5.0d0".Parse(), new DateTime(2016, 2, 1)),

                // In LabVIEW 4.5.0 f1 the terminal access for Build Digital Data changes.
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new BuildDigitalDataTerminalIdentifierRenameMutation("4.5.0f1".Parse(), new DateTime(2016, 3, 3)),

                // In LabVIEW 4.5.0 f2 the FPGA Library Call is no longer a hotspot method. 
                // In case it is en ENet FPGA VI it is retained as is, No transform from SharedLibraryInterfaceHotspot.
                // Otherwise it is converted to be a Method call.
                 new MethodCallSharedLibraryInterfaceHotspotMutation("4.5.0f2".Parse(), new DateTime(2016, 3, 4)),
                
                // In LabVIEW 4.5.0 f3 the USRP property node got split up into more specialized variants
                new ConvertUsrpPropertyNode("4.5.0f3".Parse(), new DateTime(2016, 3, 4)),

                // In LabVIEW 4.5.0 f5 the terminal access for notifier nodes changes. 
                // This mutation updates all the terminal values to the expected values for the new terminal access.
                new NotifierNodesTerminalIdentifierRenameMutation("4.5.0f5".Parse(), new DateTime(2016, 7, 7)),

                // In LabVIEW 4.7.0 f0, timing nodes automatically resize to avoid a bound change.
                new TimingNodesBoundsMutation("4.7.0f0".Parse(), new DateTime(2016, 8, 2), MutationAttributes.Recursive),

                // In LabVIEW 4.8.0 d0 Default if unwired will be turned into an explicit select node and tunnel will be disconnected.
                new DefaultIfUnwiredTunnelDefaultValueMutation("4.8.0d0".Parse(), new DateTime(2016, 8, 9)),

                // In LabVIEW 4.8.0 d1 the VI can no longer contain an OverloadHelpId.  The merging of CommonHelp with IviHelp means
                // that we no longer need it (Since it is stored in the InterfaceToken itself).
                new RemoveAttributeMutation(XName.Get("VirtualInstrument", ParsableNamespaceName), "OverloadHelpId","4.8.0d1", new DateTime(2016, 8, 11)),

                // In LabVIEW 4.8.0 d3 we no longer need a VI with this Attribute causing LabVIEW to load the component, 
                // since we now have module export tables.
                new RemoveAttributeMutation(XName.Get("VIInterop", ParsableNamespaceName), "InteropVersionInstallPath","4.8.0d3", new DateTime(2016, 9, 1)),

                // In LabVIEW 4.8.0 d4 the DataCommsConstruct namespace was removed along with the DataCommsConstruct.SupportCode.
                // The force inlined nodes in that namespace were moved to a new compatibility namespace where
                // they are visible to LabVIEW again. This mutation adds forward mutations for these guys.
                new ElementRenameMutation(XName.Get("NWStreamsReadSingleElement", ParsableNamespaceName), XName.Get("NWStreamsReadSingleElement", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamsWriteMultipleElements", ParsableNamespaceName), XName.Get("NWStreamsWriteMultipleElements", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamsWriteSingleElement", ParsableNamespaceName), XName.Get("NWStreamsWriteSingleElement", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamCreateWriter", ParsableNamespaceName), XName.Get("NWStreamCreateWriter", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamCreateReader", ParsableNamespaceName), XName.Get("NWStreamCreateReader", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamDestroy", ParsableNamespaceName), XName.Get("NWStreamDestroy", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamFlush", ParsableNamespaceName), XName.Get("NWStreamFlush", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("NWStreamReadMultipleElements", ParsableNamespaceName), XName.Get("NWStreamReadMultipleElements", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicClose", ParsableNamespaceName), XName.Get("SharedVariableDynamicClose", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicOpen", ParsableNamespaceName), XName.Get("SharedVariableDynamicOpen", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicOpenBackground", ParsableNamespaceName), XName.Get("SharedVariableDynamicOpenBackground", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicOpenVerify", ParsableNamespaceName), XName.Get("SharedVariableDynamicOpenVerify", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicRead", ParsableNamespaceName), XName.Get("SharedVariableDynamicRead", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicReadTimeout", ParsableNamespaceName), XName.Get("SharedVariableDynamicReadTimeout", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("SharedVariableDynamicSearchVariableContainer", ParsableNamespaceName), XName.Get("SharedVariableDynamicSearchVariableContainer", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("StaticVariableRead", ParsableNamespaceName), XName.Get("StaticVariableRead", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                new ElementRenameMutation(XName.Get("StaticVariableWrite", ParsableNamespaceName), XName.Get("StaticVariableWrite", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d4".Parse(), new DateTime(2016, 9, 2), MutationAttributes.Recursive, "4.5.0f0".Parse()),

                // SharedVariableDynamicWrite moved to the compatibility namespace in 4.8.0d5.
                new ElementRenameMutation(XName.Get("SharedVariableDynamicWrite", ParsableNamespaceName), XName.Get("SharedVariableDynamicWrite", "http://www.ni.com/LabVIEW.DataComms"),
                                        "4.8.0d5".Parse(), new DateTime(2016, 9, 13), MutationAttributes.Recursive, "4.5.0f0".Parse()),
                
                new QueueNodesTerminalIdentifierRenameMutation2("4.8.0d6".Parse(), new DateTime(2016, 10, 01)),
                new SearchAndReplaceStringTerminalIdentifierRenameMutation("4.8.0d6".Parse(), new DateTime(2016, 10, 01)),

                // In LabVIEW 4.8.0f0 the NET 3.5 VIs Match Regular Expression and Replace Regular Expression got replaced by NET 4 AL. We are using this mutation to update the Terminal names.
                new MatchRegularExpressionNodeTerminalRenameMutation("4.8.0f0".Parse(), new DateTime(2016, 10, 20)),

                // In LabVIEW 4.9.0d0 the TDMS Open node got a vertical resize
                new TDMSNodesBoundsResizeMutation("4.9.0d0".Parse(), new DateTime(2016, 10, 26)),

                // In LabVIEW 4.9.0d1 the EventRegistration property node Event Time Out was removed
                new EventTimeoutNodeRemovalMutation("4.9.0d1".Parse(), new DateTime(2016, 11, 04)),

                // In LabVIEW 4.9.0d2 the EventRegistration class member was changed to EventRegistration class fields
                new EventRegistrationClassMemberToFieldMutation("4.9.0d2".Parse(), new DateTime(2016, 11, 04)),

                // In LabVIEW 4.9.0d3 the Variant nodes needed new mutation
                new VariantNodesTerminalIdentifierRenameMutation("4.9.0d3".Parse(), new DateTime(2016, 11, 09)),

                // In LabVIEW 4.9.0d4 the miscellaneous nodes needed new mutation
                new VariousTerminalIdentifierRenameMutation("4.9.0d4".Parse(), new DateTime(2016, 11, 10)),

                // In LabVIEW 4.9.0d5 the Waveform nodes needed new mutation
                new WaveformNodesTerminalIdentifierRenameMutation("4.9.0d5".Parse(), new DateTime(2016, 11, 30)),

                // In LabVIEW 4.9.0d6 the byte array nodes needed new mutation
                new FlattenToAndUnflattenFromByteArrayNodesTerminalRenameMutation("4.9.0d6".Parse(), new DateTime(2016, 12, 01)),

                // In LabVIEW 4.9.0d7 the Front Panel properties got a little reshuffle
                new FrontPanelPropertiesMutation("4.9.0d7".Parse(), new DateTime(2016, 12, 13)),

                // Renames new PanelSizeDirections to SizingDirections
                // Renames new WindowTitleOptions to WindowTitleOption
                new EnumUsedAsPropertyValueRenameMutation(XName.Get("CPFrontPanel", ParsableNamespaceName), 
                    XName.Get("PanelSizeDirections"), 
                    "PanelSizeDirections", "SizingDirections",
                    "4.9.0f0".Parse(), new DateTime(2017, 2, 21)),

                new EnumUsedAsPropertyValueRenameMutation(XName.Get("CPFrontPanel", ParsableNamespaceName), 
                    XName.Get("WindowTitleOption"), 
                    "WindowTitleOptions", "WindowTitleOption",
                    "4.9.0f0".Parse(), new DateTime(2017, 2, 21)),

                // In LabVIEW 5.0.0d0 the Waveform binary overloads updated their terminal names
                new WaveformBinaryOverloadNodesTerminalIdentifierRenameMutation("5.0.0d0".Parse(), new DateTime(2017, 03, 2)),

                // In 5.0.0d1, the base class of UDRs is stored in an element
                new UdrBaseClassAttributeToElementMutation("5.0.0d1".Parse(), new DateTime(2017, 3, 13)),

                // In LabVIEW 5.0.0d2, the FrontPanel Window has a MatchFileName property.
                new FrontPanelMatchFileNamePropertyMutation("5.0.0d2".Parse(), new DateTime(2017, 3, 14)),

                // In LabVIEW 5.0.0d3, the Event property node LabelText updated and value can be linked
                new EventPropertyNodeLabelTextMutation("5.0.0d3".Parse(), new DateTime(2017, 03, 19)),

                // In LabVIEW 5.0.0d3, the Event filter node label alignment updated and it is Left align
                new EventFilterNodeLabelAlignmentMutation("5.0.0d3".Parse(), new DateTime(2017, 03, 19)),

                // In LabVIEW 5.0.0d4 timestamp comparison and array nodes were renamed
                new ElementRenameMutation(XName.Get("TimeStampIsEqual", ParsableNamespaceName),
                    XName.Get("IsEqual", ParsableNamespaceName),
                    "5.0.0d4".Parse(),
                    new DateTime(2017, 3, 29),
                    MutationAttributes.Recursive),
                new ElementRenameMutation(XName.Get("TimeStampIsNotEqual", ParsableNamespaceName),
                    XName.Get("IsNotEqual", ParsableNamespaceName),
                    "5.0.0d4".Parse(),
                    new DateTime(2017, 3, 29),
                    MutationAttributes.Recursive),
                new ElementRenameMutation(XName.Get("TimeStampArrayMaxAndMin", ParsableNamespaceName),
                    XName.Get("ArrayMaxAndMin", ParsableNamespaceName),
                    "5.0.0d4".Parse(),
                    new DateTime(2017, 3, 29),
                    MutationAttributes.Recursive),

                // Add Index of event to Event Common Data
                new AddIndexOfEventToEventCommonDataMutation("5.0.0d5".Parse(), new DateTime(2017, 3, 31)),

                // PropertyNode moved to the MocCommon namespace
                new ElementRenameMutation(XName.Get("PropertyNode", ParsableNamespaceName),
                                         XName.Get("PropertyNode", "http://www.ni.com/MocCommon"),
                                         "5.0.0f0".Parse(), new DateTime(2017, 4, 10),
                                         MutationAttributes.Recursive, "4.9.0f0".Parse()),
                // PropertyItemTerminal moved to the MocCommon namespace
                new ElementRenameMutation(XName.Get("PropertyItemTerminal", ParsableNamespaceName),
                                         XName.Get("PropertyItemTerminal", "http://www.ni.com/MocCommon"),
                                         "5.0.0f0".Parse(), new DateTime(2017, 4, 10),
                                         MutationAttributes.Recursive, "4.9.0f0".Parse()),

                // OpenComponentReference renamed to OpenGllByPath.
                new ElementRenameMutation(XName.Get("OpenComponentReference", ParsableNamespaceName),
                                          XName.Get("OpenGllByPath", ParsableNamespaceName),
                                          "5.0.0f1".Parse(), new DateTime(2017, 04, 17),
                                          MutationAttributes.Recursive),

                // Regular Expression nodes "Match" and "Replace" updated in the 5.0.0f2.
                new MatchRegularExpressionNodeTerminalSwapMutation("5.0.0f2".Parse(), new DateTime(2017, 4, 21)),

                // Static VI Reference Terminal name updated in 5.1.0
                new StaticVIReferenceTerminalNameMutation("5.1.0d0".Parse(), new DateTime(2017, 06, 20)),

                // In LabVIEW 5.1.0d0, the ResolveFailedHint attribute is removed.
                new RemoveAttributeMutation(XName.Get("StaticVIReference", ParsableNamespaceName), "ResolveFailedHint", "5.1.0d0", new DateTime(2017, 6, 20)),

                // In LabVIEW 5.1.0d0 automation Literals get a cleanup
                new AutomationLiteralUnnecessaryInformationRemovalMutation("5.1.0d0", new DateTime(2017, 06, 19)),

                // The timeout event source name is no longer the same as the terminal name, we no longer need the SourceName property
                new ReplaceSourceNameOfAttachedTimeoutEventMutation("5.1.0d1".Parse(), new DateTime(2017, 6, 23)),
                
                // Rename CPFrontPanel to NativeFrontPanel
                new ElementRenameMutation(XName.Get("CPFrontPanel", ParsableNamespaceName),
                                          XName.Get("NativeFrontPanel", ParsableNamespaceName),
                                          "5.2.0d0".Parse(), new DateTime(2017, 06, 27),
                                          MutationAttributes.Recursive),

                // In 5.2.0d0 we add a Windows property to CP Front Panel that needs to be DQed with other elements of the Front Panel 
                new FrontPanelAddWindowComponentMutation("5.2.0d0".Parse(), new DateTime(2017, 06, 28)),

                // In LabVIEW 5.2.0, the Close Event has been updated to also contain the configuration
                new CloseEventChangeSourceContentMutation("5.2.0d0".Parse(), new DateTime(2017, 06, 29)),

                // A control definition can now be part of a UDR definition
                new AddControlDefinitionsToUdrDefinition("5.2.0d1", new DateTime(2017,06,29)),


                // The Output Error Out terminal of Open Window has changed its type.
                new OpenWindowNodeTerminalRenameMutation("5.2.0d2".Parse(), new DateTime(2017, 07, 11)),
                
                // Rename UdrNamespace to UdrDefinition
                new ElementRenameMutation(XName.Get("UdrNamespace", ParsableNamespaceName),
                                         XName.Get("UdrDefinition", ParsableNamespaceName),
                                         "5.2.0d3".Parse(), new DateTime(2017, 7, 13),
                                         MutationAttributes.Recursive),

                // In LabVIEW 5.2.0d4, the Set SubMatrix First Chunk method has changed its terminal ids.
                new SetSubMatrixFirstChunkTerminalsHotspotMutation("5.2.0d4", new DateTime(2017, 7, 31)),

                // In LabVIEW 5.2.0d5, the terminals of Execution Control nodes to help with localization.
                new ExecutionControlNodesTerminalIdentifierRenameMutation("5.2.0d5".Parse(), new DateTime(2017, 8, 3)),

                // Generation changes for NIDAQ under RCX
                new RemoveEnvoysUnderRcxRepositoryMutation("NIDAQ", "5.2.0d6", new DateTime(2017, 8, 25)),

                // Generation changes for NI RFmx Instrument Control under RCX
                new RemoveEnvoysUnderRcxRepositoryMutation("niRFmx", "5.2.0d7", new DateTime(2017, 8, 28)),

                // Generation changes for IMAQdx, Vision, and VisionCommon under RCX
                new RemoveEnvoysUnderRcxRepositoryMutation("IMAQdx", "5.2.0d8", new DateTime(2017, 9, 1)),
                new RemoveEnvoysUnderRcxRepositoryMutation("Vision", "5.2.0d8", new DateTime(2017, 9, 1)),
                new RemoveEnvoysUnderRcxRepositoryMutation("VisionCommon", "5.2.0d8", new DateTime(2017, 9, 1)),

                // In 5.2.0f0, a UDR control can be shared across multiple UDR definitions. As a result, the namespace change checksum is no longer needed.
                new RemoveElementMutation(XName.Get("p.ControlDefinitionChecksums", ParsableNamespaceName), "5.2.0f0", new DateTime(2018,1,9)),

                // In 6.0.0, the X and Y are part of an enum rather than individual values.
                new VisionROIEventValueMutation("6.0.0f0".Parse(), new DateTime(2018, 4, 24)),

                // In LabVIEW 6.1.0d0, the qualified name encoding changes.
                new QualifiedNameEncodingMutation(Host, "6.1.0d0", new DateTime(2018, 04, 25), ParsableNamespaceName),

                // In LabVIEW 6.1.0d0, the qualified name delimiter changes from '|' to '/'.
                new QualifiedNameDelimiterMutation(Host, "6.1.0d0", new DateTime(2018, 04, 26), ParsableNamespaceName),

                // In LabVIEW 6.1.0d1, the Unflatten from byte array and Flatten to Byte array nodes both need to be able to shrink 
                new UnflattenFromByteArrayNodeBoundsMutation("6.1.0d1".Parse(), new DateTime(2018, 5, 4)),

                // In LabVIEW 2018 (LV 6.1) MXLC 19.0 under RCX, manual source changes to use WIT/WSDL codegen.
                new RemoveEnvoysUnderRcxRepositoryMutation("MXLC", "6.1.0f0", new DateTime(2018, 5, 29)),

                // In LabVIEW 2018 (LV 6.1) P2P Streams under RCX, manual source changes to use WIT/WSDL codegen.
                new RemoveEnvoysUnderRcxRepositoryMutation("P2PStream", "6.1.0f0", new DateTime(2018, 5, 29)),

                // In LabVIEW 2018 (LV 6.1) visa under RCX, manual source changes to use WIT/WSDL codegen.
                new RemoveEnvoysUnderRcxRepositoryMutation("Visa", "6.1.0f0", new DateTime(2018, 5, 29)),

                // In LabVIEW 2018 (LV 6.1) dalnoTo under rcx, manual source changes to use WIT/WSDL codegen.
                new RemoveEnvoysUnderRcxRepositoryMutation("dalnoTo", "6.1.0f1", new DateTime(2018, 6, 8)),

                // In 2018, there's a work after the fact fix to control wether build array can toggle to a concat or not
                new BuildArrayCanToggleMutation("6.2.0d0", new DateTime(2018, 07, 17)),

                // Front Panel Host Methods moved to a new type.
                new DotNetTypeMutation("LabVIEW.FrontPanelRuntime", "PanelRuntime", "6.2.0d2", new DateTime(2018, 07, 28)),

                // From 2019 Modular Instruments has a dependency on LabVIEW. Previously, wiring MI wrapper code required the MI drivers installed.
                new RemoveEnvoysUnderRcxRepositoryMutation(_modularInstrumentsRcx, "6.2.0f0", new DateTime(2019, 3, 5)),

                new RemoveEnvoysUnderRcxRepositoryMutation("DataComms", "7.0.0d0", new DateTime(2019, 3, 9)),

                new AnalysisGeneratedNodeToMethodCallMutation(Host, "7.0.0d1", new DateTime(2019, 3, 18)),

                // In 7.0.0d2, we rename all analysis nodes so that there are no acronyms that are
                // used as part of the name. This allows for better localizations as well as fewer inconsistencies.
                // It affects:
                // Various Type Conversions Functions
                RenameVINode("BooleanToInteger", "BooleanTo0Or1", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ComplexToRealImaginary", "ComplexToRealAndImaginary", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("DateTimeToTimestamp", "DateAndTimeToTimestamp", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("TimestampToDateTime", "TimestampToDateAndTime", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToByteInteger", "ToSigned8BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToWordInteger", "ToSigned16BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToLongInteger", "ToSigned32BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToQuadInteger", "ToSigned64BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToUnsignedByteInteger", "ToUnsigned8BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToUnsignedWordInteger", "ToUnsigned16BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToUnsignedLongInteger", "ToUnsigned32BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("ToUnsignedQuadInteger", "ToUnsigned64BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("TimeStampToUnsignedLongInteger", "TimeStampToUnsigned32BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("TimeStampToUnsignedQuadInteger", "TimeStampToUnsigned64BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformRoundTowardMinusInfinity", "WaveformRoundTowardNegativeInfinity", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformRoundTowardPlusInfinity", "WaveformRoundTowardPositiveInfinity", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToByteInteger", "WaveformToSigned8BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToWordInteger", "WaveformToSigned16BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToLongInteger", "WaveformToSigned32BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToQuadInteger", "WaveformToSigned64BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToUnsignedByteInteger", "WaveformToUnsigned8BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToUnsignedWordInteger", "WaveformToUnsigned16BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToUnsignedLongInteger", "WaveformToUnsigned32BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("WaveformToUnsignedQuadInteger", "WaveformToUnsigned64BitInteger", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                // Full Precision Math Functions
                RenameVINode("Exponential2", "ExponentialMinus1", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("InverseTangent2", "InverseTangentXY", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),
                RenameVINode("NaturalLogarithm2", "NaturalLogarithmXPlus1", "7.0.0d2".Parse(), new DateTime(2019, 4, 26)),

                RenameVINode("WaveformComplexToRealImaginary", "WaveformComplexToRealAndImaginary", "7.0.0d3".Parse(), new DateTime(2019, 5, 9)),

                RenameVINode("TimeStampToLongInteger", "TimestampToSigned32BitInteger", "7.0.0d3".Parse(), new DateTime(2019, 5, 9)),
                RenameVINode("TimeStampToQuadInteger", "TimeStampToSigned64BitInteger", "7.0.0d3".Parse(), new DateTime(2019, 5, 9)),

                // We've changed UDR serialization, so this attribute is no longer needed.
                new RemoveAttributeMutation(XName.Get("UdrClass", ParsableNamespaceName), "DeploymentDependencyName", "7.0.0f0", new DateTime(2019, 6, 10)),
                // In 7.1.0d1, whether a front panel window can be specified as allow minimize, can be specified is determined by a
                // specific checkbox rather than being the default if allow maximize is disabled.
                new AddAllowMaximizePropertyMutation("7.1.0d1", new DateTime(2019, 6, 19)),

                new UnbundleBundlePoserOuterTunnelTerminalMutation("7.1.0d2", new DateTime(2019, 6, 19)),

                new DeleteVariantAttributeTerminalIdentifierRenameMutation("7.1.0d3".Parse(), new DateTime(2019, 6, 20)),

                // In 7.1, Event structures have their event's names displayed, which no longer need to be saved.
                new RemoveAttributeMutation(XName.Get("EventStructure.AttachedEvent", ParsableNamespaceName), "EventName", "7.1.0d4", new DateTime(2019, 7, 15)),

                // In 7.1.0d5, it's possible to specify the maximum size of a front panel window.
                new AddEnforceMaximumSizePropertyMutation("7.1.0d5", new DateTime(2019, 8, 1)),

                // Add WindowTitleOption to natives front panel, with None being the default.
                new AddAttributeForwardMutation(XName.Get("NativeFrontPanel", ParsableNamespaceName), "WindowTitleOption", "[WindowTitleOption]None", "7.1.0d6", new DateTime(2019, 8, 5)),

                // VI names changed
                RenameVINode("FlattenToJSON", "FlattenToJson", "7.1.0f9".Parse(), new DateTime(2019, 8, 30)),
                RenameVINode("UnflattenFromJSON", "UnflattenFromJson", "7.1.0f9".Parse(), new DateTime(2019, 8, 30)),
                RenameVINode("FlattenToXML", "FlattenToXml", "7.1.0f9".Parse(), new DateTime(2019, 8, 30)),
                RenameVINode("UnflattenFromXML", "UnflattenFromXml", "7.1.0f9".Parse(), new DateTime(2019, 8, 30)),
                
                // In 8.0.0d0 we renamed a handful of VIs to use Timestamp where appropriate. 
                // This mutation ensures the new VI names are used.
                RenameVINode("TimeStampAdd", "TimestampAdd", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                RenameVINode("TimeStampSubtract", "TimestampSubtract", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                RenameVINode("ToTimeStamp", "ToTimestamp", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                RenameVINode("TimeStampToSigned64BitInteger", "TimestampToSigned64BitInteger", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                RenameVINode("TimeStampToUnsigned32BitInteger", "TimestampToUnsigned32BitInteger", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                RenameVINode("TimeStampToUnsigned64BitInteger", "TimestampToUnsigned64BitInteger", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                RenameVINode("TimeStampToDoublePrecisionFloat", "TimestampToDoublePrecisionFloat", "8.0.0d0".Parse(), new DateTime(2019, 10, 21)),
                new RemoveAttributeMutation(XName.Get("VirtualInstrument", ParsableNamespaceName), "ShowTypes", "8.0.0f0", new DateTime(2019, 11, 14))
            };
        }

        /// <summary>
        /// Shorthand for a recursive rename whose old and new names both stay in this schema's
        /// namespace, so callers pass only local names. A name that moves into a different
        /// namespace needs ElementRenameMutation directly, because this helper cannot express that.
        /// </summary>
        private IXmlMutation RenameVINode(string oldName, string newName, Version version, DateTime dateAdded)
        {
            // MutationAttributes.Recursive is always passed here, so every rename made through
            // this helper applies to nested elements as well; none of them carries the extra
            // trailing version argument.
            return new ElementRenameMutation(XName.Get(oldName, ParsableNamespaceName),
                                             XName.Get(newName, ParsableNamespaceName),
                                             version, dateAdded,
                                             MutationAttributes.Recursive);
        }
    }
}
