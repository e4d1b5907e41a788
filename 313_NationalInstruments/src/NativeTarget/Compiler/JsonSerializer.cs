using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.NativeTarget.Serialization;
using static NationalInstruments.SourceModel.SortableDataItemExtensions;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Derives from NodeVisitor and serializes node information into a JSON string.
    /// </summary>
    public class JsonSerializer : NodeVisitor, INodeVisitorNativeTargetExtensions, IDisposable
    {
        /// <summary>
        /// Any type of key.
        /// </summary>
        internal const string JNType = "t";

        /// <summary>
        /// Hard breakpoint
        /// </summary>
        internal const string JNHardBreakpoint = "hb";

        /// <summary>
        /// An output terminal.
        /// </summary>
        internal const string JNTerminalOutput = "o";

        /// <summary>
        /// An input terminal.
        /// </summary>
        internal const string JNTerminalInput = "i";

        /// <summary>
        /// The identifier of a terminal.  This is the same as the parent node's unique id.
        /// </summary>
        internal const string JNTerminalId = "I";

        /// <summary>
        /// The runtime FDS type of a terminal.
        /// </summary>
        internal const string JNTerminalType = "T";

        /// <summary>
        /// The name of a terminal.  This ensures the name is deterministic on the native side, regardless of the name the user selects in the diagram.
        /// </summary>
        internal const string JNTerminalName = "N";

        /// <summary>
        /// The type of a private data control.
        /// </summary>
        internal const string JNPrivateDataControlType = "pdc";

        /// <summary>
        /// The type of a parent class.
        /// </summary>
        internal const string JNParentClassType = "pc";

        /// <summary>
        /// Source identifier for a node.
        /// </summary>
        internal const string JNSourceIdentifier = "S";

        /// <summary>
        /// List of child nodes
        /// </summary>
        internal const string JNDiagramNodes = "N";

        // List of border nodes
        internal const string JNDiagramBorderNodes = "B";

        /// <summary>
        /// List of diagram wires
        /// </summary>
        internal const string JNDiagramWires = "W";

        /// <summary>
        /// Terminals belonging to wire
        /// </summary>
        internal const string JNWireTerminals = "T";

        /// <summary>
        /// VI Name
        /// </summary>
        internal const string JNVIName = "name";

        /// <summary> Name of the method call. </summary>
        internal const string JNMethodCallName = "name";

        /// <summary> Whether this call needs the vi to call it's parent method. </summary>
        internal const string JNCallParentMethod = "cpm";

        /// <summary> Adaptive inplaceness is disabled for the call. </summary>
        internal const string JNAdaptiveInplacenessCall = "adapt";

        internal string JNIsConstructorReturnParameter = "constrRtP";
        internal string JNIsStaticMethod = "isStatic";
        internal const string JNMethodParameters = "mthParams";
        internal string JNParameterFlag = "prmFlag";
        internal string JNParameterTerminalInfo = "prmTrmInf";
        internal string JNIsOptionalParameter = "isOptPrm";
        internal string JNNumPyTerminals = "numPyTermList";

        /// <summary>Event code for the custom input terminals of event registration nodes.</summary>
        internal const string JNRegisterForEventsInputEventCode = "E";

        /// <summary>Number of parameters for the event for custom input terminals of event registration nodes.</summary>
        internal const string JNRegisterForEventsInputEventNumberOfParameters = "EP";

        /// <summary>
        /// Event flags for the event for custom input terminals of event registration nodes.
        /// </summary>
        internal const string JNRegisterForEventsInputEventFlags = "EF";

        /// <summary> Whether this call needs to preallocate parameter data for downcall without realloc. </summary>
        internal const string JNMethodCallShouldPreallocate = "pre";

        /// <summary>
        /// Specify if the callee is stateless, and the dynamic dispatch call site's clone allocation strategy
        /// is "PreAllocateOutputStrategy", all wired and unwired input terminals need to reserve clone that
        /// will be passed to the middleman callback.
        /// </summary>
        internal const string JNReserveCloneForStatelessCallee = "ddreserveclone";

        /// <summary> Connector pane type of the target method call. </summary>
        internal const string JNPTab = "PT";

        /// <summary> Connector pane type map flags. </summary>
        internal const string JNCPTMFlags = "CF";

        /// <summary> Connector pane position. </summary>
        internal const string JNNGPosition = "pos";

        /// <summary> Connector pane pattern of the target method call. </summary>
        internal const string JNCPTMPattern = "CP";

        /// <summary> Whether the connector pane pattern comes from an interop attribute. </summary>
        internal const string JNIsInterop = "In";

        /// <summary> Connector pane number of elements of the target method call. </summary>
        internal const string JNCPTMNumberOfElements = "nE";

        /// <summary> Reentrancy. </summary>
        internal const string JNVIReentrancy = "r";

        /// <summary> Whether the VI is debuggable. </summary>
        internal const string JNVIIsDebuggable = "d";

        /// <summary> Thrall Map. </summary>
        internal const string JNVIThrallMap = "thrallMap";

        /// <summary> Thrall map entry target terminal index. </summary>
        internal const string JNThrallMapThrallIndex = "t";

        /// <summary> Thrall map entry source terminal indices. </summary>
        internal const string JNThrallMapSourceIndices = "s";

        /// <summary> Whether the callee VI always call its caller VI's method. </summary>
        internal const string JNAlwaysCallsParent = "ACP";

        /// <summary>
        /// Data Items
        /// </summary>
        internal const string JNVIDataItems = "I";

        /// <summary>
        /// Diagram
        /// </summary>
        internal const string JNDiagram = "D";

        /// <summary>
        /// Wire
        /// </summary>
        internal const string JNWire = "w";

        /// <summary>
        /// ConstantValueId
        /// </summary>
        internal const string JNConstantValueId = "v";

        /// <summary>
        /// PrimitiveId
        /// </summary>
        internal const string JNPrimitiveId = "p";

        /// <summary>
        /// Comment
        /// </summary>
        internal const string JNComment = "c";

        /// <summary>
        /// Tunnel direction.  Args are "InputTunnel", "OutputTunnel", "LeftShiftRegister", "RightShiftRegister".
        /// </summary>
        internal const string JNTunnelDirection = "d";

        /// <summary>
        /// Tunnel mode.  Args are "Normal", "Indexing", "Concatenation"
        /// </summary>
        internal const string JNTunnelMode = "m";

        /// <summary>
        /// Tunnel, true if tunnel is conditional, false otherwise
        /// </summary>
        internal const string JNTunnelConditional = "?";

        /// <summary>
        /// JNTunnelOuter
        /// </summary>
        internal const string JNTunnelOuter = "o";

        /// <summary>
        /// JNTunnelInner
        /// </summary>
        internal const string JNTunnelInner = "i";

        /// <summary>
        /// JNDataItemName
        /// </summary>
        internal const string JNDataItemName = "n";

        /// <summary>
        /// JNDataItemType
        /// </summary>
        internal const string JNDataItemType = "T";

        /// <summary>
        /// JNDataItemId
        /// </summary>
        internal const string JNDataItemId = "I";

        /// <summary>
        /// JNDataItemConnectorPaneConfiguration
        /// </summary>
        internal const string JNDataItemConnectorPaneConfiguration = "c";

        /// <summary>
        /// JNDataItemConnectorPaneIndex
        /// </summary>
        internal const string JNDataItemConnectorPaneIndex = "i";

        /// <summary>
        /// JNDataItemConnectorPanePassingRule
        /// </summary>
        internal const string JNDataItemConnectorPanePassingRule = "p";

        /// <summary>
        /// JNDataItemBufferSize
        /// </summary>
        internal const string JNDataItemBufferSize = "b";

        /// <summary>
        /// JNDataItemDefaultValueId
        /// </summary>
        internal const string JNDataItemDefaultValueId = "v";

        /// <summary>
        /// JNDataItemIsLatched
        /// </summary>
        internal const string JNDataItemIsLatched = "l";

        /// <summary>
        /// JNCaseRange
        /// </summary>
        internal const string JNCaseRange = "r";

        /// <summary>
        /// JNCaseDefaultIndex
        /// </summary>
        internal const string JNCaseDefaultIndex = "d";

        /// <summary>
        /// Disable structure/frame active frame index.
        /// </summary>
        internal const string JNDisableActiveFrameIndex = "a";

        /// <summary>
        /// Frame code procedure
        /// </summary>
        internal const string JNFrameCodeProcedure = "cp";

        /// <summary>
        /// JNMethodCallParameters
        /// </summary>
        internal const string JNMethodCallTerminals = "P";

        /// <summary>
        /// JNMethodCallFixedTerminals
        /// </summary>
        internal const string JNMethodCallFixedTerminals = "F";

        /// <summary>
        /// JNMethodCallTerminalDirection
        /// </summary>
        internal const string JNMethodCallTerminalDirection = "d";

        /// <summary> Callee should ignore access scope. </summary>
        internal const string JNMethodCallIgnoreScope = "noscope";

        /// <summary>
        /// JNSubVITerminalConnectorPaneIndex
        /// </summary>
        internal const string JNSubVITerminalConnectorPaneIndex = "i";

        /// <summary>
        /// JNConcatenateArray
        /// </summary>
        public const string JNConcatenateArray = "c";

        /// <summary>
        /// JNLeftShiftRegister
        /// </summary>
        internal const string JNLeftShiftRegister = "l";

        /// <summary>
        /// JNRightShiftRegister
        /// </summary>
        internal const string JNRightShiftRegister = "r";

        /// <summary>
        /// JNDataValueReferenceReadPoser
        /// </summary>
        internal const string JNDataValueReferenceReadPoser = "readposr";

        /// <summary>
        /// JNDataValueReferenceWritePoser
        /// </summary>
        internal const string JNDataValueReferenceWritePoser = "writeposr";

        /// <summary>
        /// JNArrayIndexReplaceReadPoser
        /// </summary>
        internal const string JNArrayIndexReplaceReadPoser = "arrindreadposr";

        /// <summary>
        /// JNArrayIndexReplaceWritePoser
        /// </summary>
        internal const string JNArrayIndexReplaceWritePoser = "arrindwriteposr";

        /// <summary>
        /// JNArrayIndexReplaceNumberOfChunks
        /// </summary>
        internal const string JNArrayIndexReplaceNumberOfChunks = "chunks";

        /// <summary>
        /// JNUnbundleBundleReadPoser
        /// </summary>
        internal const string JNUnbundleBundleReadPoser = "unbundlereadposr";

        /// <summary>
        /// JNUnbundleBundleWritePoser
        /// </summary>
        internal const string JNUnbundleBundleWritePoser = "unbundlewriteposr";

        /// <summary>
        /// JNLoopCondition
        /// </summary>
        internal const string JNLoopCondition = "c";

        /// <summary>
        /// JNCaseStructureIgnore
        /// </summary>
        internal const string JNCaseStructureIgnore = "i";

        /// <summary>
        /// JNCompareAggregates
        /// </summary>
        internal const string JNCompareAggregates = "c";

        /// <summary>
        /// JNRegularExpression
        /// </summary>
        internal const string JNRegularExpression = "regex";

        /// <summary>
        /// JNIncludeHigh
        /// </summary>
        internal const string JNIncludeHigh = "ih";

        /// <summary>
        /// JNIncludeLow
        /// </summary>
        internal const string JNIncludeLow = "il";

        /// <summary>
        /// JNSignExtensionMode
        /// </summary>
        internal const string JNSignExtensionMode = "se";

        /// <summary>
        /// JNInplaceness
        /// </summary>
        internal const string JNInplaceness = "inplace";

        /// <summary>
        /// JNTraceErrorOutOccurred
        /// </summary>
        internal const string JNTraceErrorOutOccurred = "tra";

        /// <summary>
        /// JNLibraryPath
        /// </summary>
        internal const string JNLibraryPath = "l";

        /// <summary>
        /// JNCallingConvention
        /// </summary>
        internal const string JNCallingConvention = "c";

        /// <summary>
        /// JNErrorCheckingLevel
        /// </summary>
        internal const string JNErrorCheckingLevel = "e";

        /// <summary>
        /// JNStringEncoding
        /// </summary>
        internal const string JNStringEncoding = "strenc";

        /// <summary>
        /// JNEmbeddedLibraryDataId
        /// </summary>
        internal const string JNEmbeddedLibraryDataId = "elid";

        /// <summary>
        /// JNUseNonUIThread
        /// </summary>
        internal const string JNUseNonUIThread = "nui";

        /// <summary>
        /// JNReserveCallback
        /// </summary>
        internal const string JNReserveCallback = "rc";

        /// <summary>
        /// JNUnreserveCallback
        /// </summary>
        internal const string JNUnreserveCallback = "uc";

        /// <summary>
        /// JNAbortCallback
        /// </summary>
        internal const string JNAbortCallback = "ac";

        /// <summary>
        /// JNParameterType
        /// </summary>
        internal const string JNParameterType = "pT";

        /// <summary>
        /// JNInputTerminalId
        /// </summary>
        internal const string JNInputTerminalId = "iI";

        /// <summary>
        /// JNOutputTerminalId
        /// </summary>
        internal const string JNOutputTerminalId = "oI";

        /// <summary>
        /// JNInputTerminalSourceId
        /// </summary>
        internal const string JNInputTerminalSourceId = "iS";

        /// <summary>
        /// JNOutputTerminalSourceId
        /// </summary>
        internal const string JNOutputTerminalSourceId = "oS";

        /// <summary>
        /// JNUniqueId
        /// </summary>
        internal const string JNUniqueId = "U";

        /// <summary>
        /// JNDownstreamNodes
        /// </summary>
        internal const string JNDownstreamNodes = "O";

        /// <summary>
        /// Word length reduction mode overflow
        /// </summary>
        internal const string JNWordLengthReductionModeOverflow = "w";

        /// <summary>
        /// Word length reduction mode quantization
        /// </summary>
        internal const string JNWordLengthReductionModeQuantization = "W";

        /// <summary>
        /// PropertyItems
        /// </summary>
        internal const string JNPropertyItems = "p";

        /// <summary>
        /// Attributes
        /// </summary>
        internal const string JNAttributes = "a";

        /// <summary>
        /// t0
        /// </summary>
        internal const string JNWaveformT0 = "t0";

        /// <summary>
        /// dt
        /// </summary>
        internal const string JNWaveformDeltaTime = "dt";

        /// <summary>
        /// Y
        /// </summary>
        internal const string JNWaveformY = "Y";

        /// <summary>
        /// Json feedback input
        /// </summary>
        internal const string JNFeedbackInput = "fi";

        /// <summary>
        /// Json feedback output
        /// </summary>
        internal const string JNFeedbackOutput = "fo";

        /// <summary>
        /// Json feedback initializer
        /// </summary>
        internal const string JNFeedbackInitializer = "ft";

        /// <summary>
        /// Json has enable
        /// </summary>
        internal const string JNFeedbackHasEnable = "e";

        /// <summary>
        /// Initialization mode
        /// </summary>
        internal const string JNFeedbackInitializationMode = "n";

        /// <summary>
        /// Delay
        /// </summary>
        internal const string JNFeedbackDelay = "d";

        /// <summary>
        /// Feedback Node Index
        /// </summary>
        internal const string JNFeedbackIndex = "x";

        /// <summary>
        /// Compound arithmetic inverter input mask
        /// </summary>
        internal const string JNCpdInvertedInputs = "ci";

        /// <summary>
        /// Compound arithmetic inverter output mask
        /// </summary>
        internal const string JNCpdInvertedOutput = "co";

        /// <summary>
        /// Json is for diagram
        /// </summary>
        internal const string JNIsForDiagram = "ifd";

        /// <summary>
        /// Json has non standard diagram accessor
        /// </summary>
        internal const string JNHasNonStandardDiagramAccessor = "nsda";

        /// <summary>
        /// Json marks that a library call's constant flag is true
        /// </summary>
        internal const string JNCallLibConstant = "callLibConst";

        /// <summary>
        /// Json minimum size
        /// </summary>
        internal const string JNCallLibMinimumSize = "callLibMinSize";

        /// <summary>
        /// Json parameter name
        /// </summary>
        internal const string JNParameterName = "pN";

        /// <summary>
        /// Json invoked node reference type
        /// </summary>
        internal const string JNInvokeNodeRefnumType = "invkNdRfnm";

        /// <summary>
        /// Json Property Item Name
        /// </summary>
        internal const string JNPropertyItemName = "pN";

        /// <summary>
        /// Json Property Item Type
        /// </summary>
        internal const string JNPropertyItemDataType = "pT";

        /// <summary>
        /// Json Property Item Direction
        /// </summary>
        internal const string JNPropertyItemDirection = "pD";

        /// <summary>
        /// Json Property Node Name
        /// </summary>
        internal const string JNPropertyNodeName = "prpNdNm";

        /// <summary> Json value for matrix mode. </summary>
        public const string JNMatrix = "mtrx";

        /// <summary> Json value for matrix diagonal flag. </summary>
        public const string JNMatrixDiagonal = "diag";

        /// <summary> Json value for matrix elements flag. </summary>
        public const string JNMatrixElements = "ele";

        /// <summary> Json value for column. </summary>
        public const string JNColumn = "col";

        /// <summary> Json value for row. </summary>
        public const string JNRow = "row";

        /// <summary>Json value for assembly info.</summary>
        internal const string JNAssemblyInformation = "asmblyInfo";

        /// <summary>Json value for full name in assembly info.</summary>
        internal const string JNAssemblyFullName = "fullName";

        /// <summary>Json value for path in assembly info.</summary>
        internal const string JNAssemblyPath = "path";

        /// <summary>
        /// Json marks an element that represents a VI.
        /// </summary>
        internal const string JTVI = "vi";

        /// <summary>
        /// Json element type for diagrams.
        /// </summary>
        internal const string JTDiagram = "diagram";

        /// <summary>
        /// Json marks a native constant element.
        /// </summary>
        internal const string JTConstant = "constant";

        /// <summary>
        /// Json marks a native primitive element.
        /// </summary>
        internal const string JTPrimitive = "primitive";

        /// <summary>
        /// Json marks a native data item element.
        /// </summary>
        internal const string JTData = "data";

        /// <summary>
        /// Json marks a native while loop element.
        /// </summary>
        internal const string JTWhileLoop = "while";

        /// <summary>
        /// Json marks a native tunnel element.
        /// </summary>
        internal const string JTTunnel = "tnl";

        /// <summary>
        /// Json marks a native loop condition term element.
        /// </summary>
        internal const string JTLoopCondition = "cond";

        /// <summary>
        /// Json marks a native loop max term element.
        /// </summary>
        internal const string JTLoopMax = "max";

        /// <summary>
        /// Json marks a native loop iteration term element.
        /// </summary>
        internal const string JTLoopIteration = "idx";

        /// <summary>
        /// Json marks a native shift register term element.
        /// </summary>
        internal const string JTShiftRegister = "shft";

        /// <summary>
        /// Json marks a native frame element.
        /// </summary>
        internal const string JTFrame = "frame";

        /// <summary>
        /// Json marks a native reference constant element.
        /// </summary>
        public const string JTFrontPanelItemRefnumConstant = "fpRefConst";

        /// <summary>
        /// Json boolean specifying whether the given node is a 'This VI' reference node.
        /// </summary>
        public const string JNIsThisVIReference = "isThisVIRef";

        /// <summary>
        /// Json marks a native for loop element.
        /// </summary>
        internal const string JTForLoop = "for";

        /// <summary>
        /// Json marks a native case structure element.
        /// </summary>
        internal const string JTCaseStructure = "case";

        /// <summary>
        /// Json marks a native case selector element.
        /// </summary>
        internal const string JTCaseSelector = "sel";

        /// <summary>
        /// Json marks a native timed loop element.
        /// </summary>
        internal const string JTTimedLoop = "tl";

        /// <summary>
        /// Json marks a native timed loop alarm input element.
        /// </summary>
        internal const string JTTimedLoopAlarm = "alarm";

        /// <summary>
        /// Json marks a native timed loop default source name input element.
        /// </summary>
        internal const string JTTimedLoopDefaultSourceName = "defSrc";

        /// <summary>
        /// Json marks a native timed loop default source type input element.
        /// </summary>
        internal const string JTTimedLoopDefaultSourceType = "defSrcType";

        /// <summary>
        /// Json marks a native timed loop source wired input element.
        /// </summary>
        internal const string JTTimedLoopSourceWired = "srcWrd";

        /// <summary>
        /// Json marks a native timed loop structure name wired input element.
        /// </summary>
        internal const string JTTimedLoopStructureNameWired = "nameWrd";

        /// <summary>
        /// Json marks a native timed loop timed structure type element.
        /// </summary>
        internal const string JTTimedLoopTimedStructureType = "type";

        /// <summary>
        /// Json marks a native timed loop ear element.
        /// </summary>
        internal const string JTTimedLoopEar = "ear";

        /// <summary>
        /// Json marks a native disable structure element.
        /// </summary>
        internal const string JTDisableStructure = "disable";

        /// <summary> Json marks a call by reference node. </summary>
        internal const string JTCallByReferenceNode = "callByRef";

        internal const string JNCallByReferenceCallStyle = "callByRefStyle";
        internal const string JNCallByReferenceWaitNodeTimeoutInMilliseconds = "callByRefWaitNodeTimeout";
        internal const string JNCallByReferenceLoadType = "callByRefLoadType";

        /// <summary> Json marks a static VI reference. </summary>
        internal const string JTStaticVIReference = "staticVIRef";

        /// <summary> Json marks a strictly typed VI reference. </summary>
        internal const string JTStrictlyTyped = "strictVIRef";

        /// <summary>
        /// Json file name for a native static VI reference.
        /// </summary>
        internal const string JNStaticVIFileName = "staticVIRefFileName";

        /// <summary>
        /// Json marks a native in-place structure element.
        /// </summary>
        internal const string JTInPlaceElementStructure = "inplelem";

        /// <summary>
        /// Json marks a native data value reference read/write poser element.
        /// </summary>
        internal const string JTDataValueReferenceReadWritePoser = "inplposr";

        /// <summary>
        /// Json marks a native array index replace read/write poser element.
        /// </summary>
        internal const string JTArrayIndexReplaceReadWritePoser = "arrindposr";

        /// <summary>
        /// Json marks a native unbundle/bundle read/write poser element.
        /// </summary>
        internal const string JTUnbundleBundleReadWritePoser = "unbundleposr";

        /// <summary>
        /// Json marks a native sub-VI element.
        /// </summary>
        internal const string JTSubVI = "subvi";

        /// <summary>
        /// Json marks a native initialize array element.
        /// </summary>
        internal const string JTInitializeArray = "iniAry";

        /// <summary>
        /// Json marks a native index array element.
        /// </summary>
        internal const string JTArrayIndex = "idxAry";

        /// <summary>
        /// Json marks a native build array element.
        /// </summary>
        internal const string JTBuildArray = "bldAry";

        /// <summary>
        /// Json marks a native delete from array element.
        /// </summary>
        internal const string JTDeleteFromArray = "delAry";

        /// <summary>
        /// Json marks a native insert into array element.
        /// </summary>
        internal const string JTInsertIntoArray = "insAry";

        /// <summary>
        /// Json marks a native array subset element.
        /// </summary>
        internal const string JTArraySubset = "subAry";

        /// <summary>
        /// Json marks a native decimate array element.
        /// </summary>
        internal const string JTDecimateArray = "decAry";

        /// <summary>
        /// Json marks a native interleave array element.
        /// </summary>
        internal const string JTInterleaveArray = "intAry";

        /// <summary>
        /// Json marks a native reshape array element.
        /// </summary>
        internal const string JTReshapeArray = "resAry";

        /// <summary>
        /// Json marks a native replace array subset element.
        /// </summary>
        internal const string JTReplaceArraySubset = "repAry";

        /// <summary>
        /// Json marks a native coercion element.
        /// </summary>
        internal const string JTCoercion = "coerce";

        /// <summary>
        /// Json marks a native concatenate element.
        /// </summary>
        internal const string JTConcatenate = "concat";

        /// <summary>
        /// Json marks a native format into string element.
        /// </summary>
        internal const string JTFormatIntoString = "fmt";

        /// <summary>
        /// Json marks a native scan from string element.
        /// </summary>
        internal const string JTScanFromString = "scan";

        /// <summary>
        /// Json marks a native call library element.
        /// </summary>
        internal const string JTCallLibrary = "callLib";

        /// <summary>
        /// Json marks a native feedback element.
        /// </summary>
        internal const string JTFeedback = "feedback";

        /// <summary>
        /// Json marks a native build cluster element.
        /// </summary>
        internal const string JTBuildCluster = "bldClu";

        /// <summary>
        /// Json marks a native get property element.
        /// </summary>
        internal const string JTGetProperty = "get";

        /// <summary>
        /// Json marks a native set property element.
        /// </summary>
        internal const string JTSetProperty = "set";

        /// <summary>
        /// Json marks a native compound arithmetic element.
        /// </summary>
        internal const string JTCompoundArithmetic = "cpdArith";

        /// <summary>
        /// Json marks a native merge errors element
        /// </summary>
        internal const string JTMergeErrors = "mrgErr";

        /// <summary>
        /// Json marks a native build cluster array element.
        /// </summary>
        internal const string JTBuildClusterArray = "bldCluAry";

        /// <summary>
        /// Json marks a native build index and bundle cluster array element.
        /// </summary>
        internal const string JTBuildIndexAndBundleClusterArray = "bldIdxBdlCluAry";

        /// <summary>
        /// Json marks a native break point.
        /// </summary>
        internal const string JTDebugPoint = "dbgPt";

        /// <summary>
        /// Json marks a native error term element.
        /// </summary>
        internal const string JTAutomaticErrorHandler = "autoErrHdl";

        /// <summary>
        /// Json marks a native get runtime tmi element.
        /// </summary>
        internal const string JTGetRuntimeTMI = "getTMI";

        // Events
        /// <summary>
        /// Json marks a native Register For Event element.
        /// </summary>
        internal const string JTRegisterForEvents = "regEvent";
        /// <summary>
        /// Json marks a native Event Structure element.
        /// </summary>
        internal const string JTEventStructure = "event";
        /// <summary>
        /// Json marks a native Left Dynamic Registration element.
        /// </summary>
        internal const string JTLeftDynamicRegistration = "ldyn";
        /// <summary>
        /// Json marks a native Right Dynamic Registration element.
        /// </summary>
        internal const string JTRightDynamicRegistration = "rdyn";
        /// <summary>
        /// Json marks a native Event Data border node.
        /// </summary>
        internal const string JTEventDataNode = "EDN";
        /// <summary>
        /// Json marks a native Event Filter border node.
        /// </summary>
        internal const string JTEventFilterNode = "EFN";
        /// <summary>
        /// Json marks a native Event Timeout border node.
        /// </summary>
        internal const string JTEventTimeoutNode = "TO";

        /// <summary>
        /// Json marks a native Invoke Node element.
        /// </summary>
        internal const string JTInvokeNode = "invokeN";

        /// <summary>
        /// Json marks a native Constructor Node element.
        /// </summary>
        internal const string JTConstructorNode = "constrN";

        /// <summary>
        /// Json marks a native refnum Property Node element.
        /// </summary>
        internal const string JTRefnumProperty = "refnumProperty";

        /// <summary>
        /// Json marks a native Register Event Callback Node element.
        /// </summary>
        internal const string JTRegisterEventCallBackNode = "regEventCbN";

        /// <summary>
        /// Json marks a native Call Python Function Node element.
        /// </summary>
        internal const string JTCallPythonFunctionNode = "callPythonFnN";

        /// <summary>
        /// Json number of chunks.
        /// </summary>
        public const string JTRegisterEventCallbackNodeNumberOfChunks = "NumChnks";

        /// <summary>
        /// Json chunk data.
        /// </summary>
        public const string JTRegisterEventCallbackNodeChunkData = "ChnkDt";

        /// <summary>
        /// Json event name.
        /// </summary>
        public const string JTRegisterEventCallbackNodeEventName = "evntNm";

        /// <summary>
        /// Json event code.
        /// </summary>
        public const string JTRegisterEventCallbackNodeEventCode = "evntCd";

        /// <summary>
        /// Json lock panel flag.
        /// </summary>
        public const string JTRegisterEventCallbackNodeLockPanel = "lckPanl";

        /// <summary>
        /// Json event refnum type.
        /// </summary>
        public const string JTRegisterEventCallbackReferenceType = "evntRfnm";

        /// <summary>
        /// Json encapsulation starting character
        /// </summary>
        internal const string ObjectStart = "{";

        /// <summary>
        /// Json encapsulation ending character
        /// </summary>
        internal const string ObjectEnd = "}";

        // Overriden attribute token.
        private SparseAttributeToken<OverrideAttributes> _attributeTokenOverrides;

        /// <summary>
        /// VI output.
        /// </summary>
        internal Utf8StringBuilder VIOutput;

        /// <summary>
        /// Wires output node.
        /// </summary>
        internal Utf8StringBuilder WiresOutput;

        /// <summary>
        /// MapMapping object.
        /// </summary>
        internal IConnectorPaneInfoMapping ConnectorPaneTypeMapMapping;

        /// <summary>
        /// Is the serializer exporting a debug version of FDS?
        /// </summary>
        internal bool Debug;

        /// <summary>
        /// Json generation mode, strict or non-strict.
        /// </summary>
        internal bool Strict;

        /// <summary>
        /// The qualified name of compiled VI.
        /// </summary>
        private QualifiedName _targetName;

        /// <summary> The type serializer. </summary>
        internal IJsonTypeSerialization TypeSerializer;

        /// <summary>
        /// The type information from the C# runtime, for the LabVIEW class in the current library.
        /// </summary>
        private IJsonSourceBasedTypeInfo TypeInfo { get; set; }

        private readonly HashSet<string> _methodCallJsonIds = new HashSet<string>();
        private readonly Func<ValriTor, ValriTor> _noTypeTransformation = x => x; // nop
        #region Marshaling
        private NativeMarshal _marshaler;
        private readonly List<object> _valuesToMarshal = new List<object>();
        private Dictionary<DataItem, int> _uniqueIdFromDataItem;
        #endregion
        /// <summary>
        /// Three fixed names used, in order, for the terminals of a call made by reference; a
        /// fourth such terminal would make ElementAt throw.
        /// </summary>
        private static List<string> _dummyNames = new List<string>() { "param0", "param1", "param2" };
        private readonly Dictionary<string, byte[]> _externalLibraryDataToEmbed = new Dictionary<string, byte[]>();

        /// <summary>
        /// Register external library flattened bytes to embed in the native binary,
        /// using the specified id to uniquely identify the library.
        /// </summary>
        /// <param name="libraryUniqueId">id to uniquely identify library to the runtime</param>
        /// <param name="flattenedBytes">flattened bytes of external library</param>
        internal void RegisterExternalLibraryFlattenedBytes(string libraryUniqueId, byte[] flattenedBytes)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(libraryUniqueId, nameof(libraryUniqueId));
            Verifier.VerifyArgumentIsNotNullOrEmpty(flattenedBytes, nameof(flattenedBytes));
            _externalLibraryDataToEmbed[libraryUniqueId] = flattenedBytes;
        }

        /// <summary>
        /// Looks up bytes registered earlier through RegisterExternalLibraryFlattenedBytes and
        /// queues them as a one-dimensional UInt8 array; throws if no library was registered under
        /// this id.
        /// </summary>
        private int RegisterFlattenedBytesOfLibraryForMarshaling(string libraryUniqueId)
        {
            if (!_externalLibraryDataToEmbed.ContainsKey(libraryUniqueId))
            {
                throw new InvalidOperationException("Could not find built package for id " +
                                                    libraryUniqueId);
            }

            var embeddedLibraryData = _externalLibraryDataToEmbed[libraryUniqueId];
            var embeddedLibraryArrayType = SolvaNia.UInt8Array1D;
            return RegisterValueForMarshaling(embeddedLibraryArrayType, embeddedLibraryData);
        }

        /// <summary>
        /// The returned id is the value's index in _valuesToMarshal, so ids run 0, 1, 2 in
        /// registration order and stay valid only until SerializeAsync clears the list.
        /// </summary>
        private int RegisterValueForMarshaling(ValriTor type, object value)
        {
            DataServices.VerifyValueForValriTor(value, type);
            _valuesToMarshal.Add(value);
            return _valuesToMarshal.Count - 1;
        }

        /// <summary>
        /// This method assumes that memory represented by tdr has already been allocated.
        /// </summary>
        public void MarshalValue(int id, IntPtr buffer, TdrPointer tdr)
        {
            _marshaler.Write(buffer, tdr, _valuesToMarshal[id]);
        }

        /// <summary>
        /// Filled while a loop is visited and read by the feedback input nodes inside that loop, so
        /// a loop must be visited before its feedback input nodes.
        /// </summary>
        private readonly Dictionary<Loop, int> _loopWithFeedbackInitializerIndices = new Dictionary<Loop, int>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetName">Target VI's qualified name.</param>
        public JsonSerializer(QualifiedName targetName) : this(JsonTypeSerialization.Default, targetName)
        {
        }

        /// <summary>
        /// Dependency-injecting constructor.
        /// </summary>
        public JsonSerializer(
            IJsonTypeSerialization typeSerializer,
            QualifiedName targetName)
        {
            Verifier.VerifyArgumentIsNotNull(typeSerializer, nameof(typeSerializer));
            TypeSerializer = typeSerializer;
            VIOutput = new Utf8StringBuilder();
            WiresOutput = new Utf8StringBuilder();
            Debug = false;
            Strict = true;
            _marshaler = new NativeCompilerMarshal(NativeCompilerLibrary.Instance, 
                typeSerializer,
                NativeCompilerLibrary.Instance.CompileLVContext);
            _targetName = targetName;
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~JsonSerializer()
        {
            Dispose(false);
        }

        /// <summary>
        /// A dictionary of "library support methods" to the resource ID used for them.
        /// </summary>
        private IDictionary<Type, string> _supportedPlugins = new Dictionary<Type, string>
        {
            {typeof (BuildMatrixNode), "bldAry"},
            {typeof (FormatIntoFileNode), "fmtFile"},
            {typeof (GetMatrixDiagonalNode), "idxAry"},
            {typeof (GetMatrixElementsNode), "idxAry"},
            {typeof (ScanFromFileNode), "scanFile"},
            {typeof (SetMatrixDiagonalNode), "repAry"},
            {typeof (SetMatrixElementsNode), "repAry"},
            {typeof (SetSubMatrixNode), "repAry"},
            {typeof (GetSubMatrixPrimitive), "subAry"}
        };

        private IDictionary<string, object> _emptyAttributeDictionary = new Dictionary<string, object>();

        /// <summary>
        /// Serializes the current object hierarchy to a string.
        /// </summary>
        public async Task SerializeAsync(DfirRoot virtualInstrument, IConnectorPaneInfoMapping connectorPaneTypeMapMapping, IJsonSourceBasedTypeInfo sourceBasedTypeInfo)
        {
            // Runs first so the data item id map exists and the override token matches this root
            // before any node is visited.
            PrepareToSerialize(virtualInstrument);

            // Clears values and output from an earlier run so marshaling ids and JSON start fresh
            // for this root.
            _valuesToMarshal.Clear();
            VIOutput.Clear();
            WiresOutput.Clear();

            ConnectorPaneTypeMapMapping = connectorPaneTypeMapMapping;
            TypeInfo = sourceBasedTypeInfo;

            await virtualInstrument.AcceptVisitorAsync(this);
        }

        internal void PrepareToSerialize(DfirRoot virtualInstrument)
        {
            _attributeTokenOverrides = null;
            _uniqueIdFromDataItem = new Dictionary<DataItem, int>();
            if (virtualInstrument.HasNamedBaseAttributeToken(OverrideAttributes.DefaultTokenName))
            {
                _attributeTokenOverrides = virtualInstrument.GetNamedSparseAttributeToken<OverrideAttributes>(OverrideAttributes.DefaultTokenName);
            }
        }

        /// <summary>
        /// Returns the builder of the JSON string.
        /// </summary>
        public Utf8StringBuilder JsonString => VIOutput;

        /// <summary>
        /// Converts an ValriTor and wraps it in an array.
        /// </summary>
        public string SerializeValriTorAndWrapInJsonArray(ValriTor type)
        {
            return MakeArray(TypeSerializer.BasicTypeFromValriTor(type, TypeInfo));
        }

        /// <summary>
        /// Converts an ValriTor to a string serialized JSON type
        /// </summary>
        public static string SerializeValriTor(ValriTor type, IJsonTypeSerialization serializer)
        {
            serializer = serializer ?? JsonTypeSerialization.Default;
            return serializer.BasicTypeFromValriTor(type, NativeDataType.RuntimeTypeInfo);
        }

        /// <summary>
        /// Escapes a string.
        /// </summary>
        internal static string QuoteAndEscape(string input)
        {
            return JsonSerializationHelper.EscapeStringLiteral(input, true);
        }

        /// <summary>
        /// Converts a string to a JSON array string.
        /// </summary>
        internal static string MakeArray(string input)
        {
            return "[" + input + "]";
        }

        /// <summary>
        /// Converts a string to a comment
        /// </summary>
        internal Utf8StringBuilder AppendComment(string comment, bool appendCommaIfNeeded)
        {
            // Strict mode writes the comment as a "c" key/value pair; non-strict mode writes a '#'
            // line, which is not valid JSON.
            if (Strict)
            {
                AppendPair(JNComment, JsonSerializationHelper.Quote(comment));
                if (appendCommaIfNeeded)
                    VIOutput.Append(",");
            }
            else
            {
                VIOutput.Append("#" + comment + "\n");
            }
            return VIOutput;
        }

        /// <summary>
        /// Appends a (string, int) key/value pair with the given direction.
        /// </summary>
        internal Utf8StringBuilder AppendPair(string s, Direction direction)
        {
            // This dictionary happens to match runtime values.
            Dictionary<Direction, int> directionValues = new Dictionary<Direction, int>
            {
                {Direction.Unknown, 0},
                {Direction.Constant, 1},
                {Direction.Input, 3},
                {Direction.Output, 4},
                {Direction.InOut, 5}
            };
            // Throws KeyNotFoundException for a Direction value that is not in the table.
            return AppendPair(s, directionValues[direction]);
        }

        /// <summary>
        /// Appends a (string, int) key/value pair.
        /// </summary>
        internal Utf8StringBuilder AppendPair(string s, int v)
        {
            return VIOutput.Append(JsonSerializationHelper.Quote(s)).Append(":").Append(v);
        }

        /// <summary>
        /// Appends a (string, int) key/value pair.
        /// </summary>
        internal Utf8StringBuilder AppendPair(string s, uint v)
        {
            return VIOutput.Append(JsonSerializationHelper.Quote(s)).Append(":").Append(v);
        }

        /// <summary>
        /// Appends a (string, string) key/value pair.
        /// </summary>
        internal Utf8StringBuilder AppendPair(string s, string v)
        {
            return VIOutput.Append(JsonSerializationHelper.Quote(s)).Append(":").Append(v);
        }

        /// <summary>
        /// Appends a (string, bool) key/value pair.
        /// </summary>
        internal Utf8StringBuilder AppendPair(string s, bool v)
        {
            return AppendPair(s, v ? "true" : "false");
        }

        /// <summary>
        /// Appends a (string, LoopConditionType) key/value pair.
        /// </summary>
        internal Utf8StringBuilder AppendPair(string s, LoopConditionType v)
        {
            var encodedValue = (int)v;
            return AppendPair(s, encodedValue);
        }

        /// <summary>
        /// Appends common node properties
        /// </summary>
        /// <param name="node"></param>
        /// <param name="t">A string containing the node's type.</param>
        internal Utf8StringBuilder AppendNodeTypeAndSourceId(Node node, string t)
        {
            AppendNodeType(t).Append(",");
            if (node.HardBreakpoint)
            {
                AppendPair(JNHardBreakpoint, true).Append(",");
            }
            return AppendNodeSourceId(node);
        }

        /// <summary>
        /// Appends type information for node.
        /// </summary>
        internal Utf8StringBuilder AppendNodeType(string t)
        {
            return AppendPair(JNType, JsonSerializationHelper.Quote(t));
        }

        /// <summary>
        /// Appends source identifier information for this node
        /// </summary>
        internal Utf8StringBuilder AppendNodeSourceId(Node node)
        {
            // We need to avoid duplicate IDs for MethodCalls. To do this, we have to track
            // the ones we've seen, and if we see a duplicate, we append "#1" to the end of it.
            // If seen again, "#2", etc.
            string id = node.SourceModelIdentifierString;
            // Only method calls get duplicate ids renamed: the second use of "X" becomes "X#1",
            // the third "X#2". Null or empty ids are written unchanged.
            if (node is MethodCall && !string.IsNullOrEmpty(id))
            {
                string baseId = id;
                int dupeCount = 1;
                while (_methodCallJsonIds.Contains(id))
                {
                    id = baseId + "#" + dupeCount;
                    ++dupeCount;
                }
                _methodCallJsonIds.Add(id);
            }
            return AppendPair(JNSourceIdentifier, JsonSerializationHelper.MakeStringLiteral(id));
        }

        /// <summary>
        /// Appends downstream node information.
        /// </summary>
        internal Utf8StringBuilder AppendDownstreamNodes(Node node)
        {
            // A node with no order links at all gets neither "U" nor "O". A node with only
            // upstream links gets "U" so that other nodes can name it.
            if (!node.OrderDownstreamNodes.Any() && !node.OrderUpstreamNodes.Any())
                return VIOutput;
            VIOutput.Append(",");
            AppendPair(JNUniqueId, node.UniqueId);
            if (!node.OrderDownstreamNodes.Any())
                return VIOutput;
            VIOutput.Append(",").Append(JsonSerializationHelper.Quote(JNDownstreamNodes)).Append(":");
            VIOutput.Append("[");
            var first = true;
            foreach (Node downstreamNode in node.OrderDownstreamNodes)
            {
                if (!first)
                    VIOutput.Append(",");
                first = false;
                VIOutput.Append(downstreamNode.UniqueId);
            }
            VIOutput.Append("]");
            return VIOutput;
        }

        /// <summary>
        /// Appends the contents of a typical node.
        /// </summary>
        internal Utf8StringBuilder AppendSimpleNode(Node node, string t)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(node, t).Append(",");
            AppendNodeTerminals(node);
            AppendDownstreamNodes(node);
            return VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Appends the input and output terminal lists of a node.
        /// </summary>
        internal void AppendNodeTerminals(Node node)
        {
            AppendTerminalLists(node.InputTerminals, node.OutputTerminals);
        }

        /// <summary>
        /// Appends the input and output terminal lists.
        /// </summary>
        internal void AppendTerminalLists(IEnumerable<Terminal> inputs, IEnumerable<Terminal> outputs)
        {
            AppendTerminalLists(
                TerminalSerializationInfo.FromTerminals(inputs),
                TerminalSerializationInfo.FromTerminals(outputs));
        }

        private void AppendTerminalLists(IEnumerable<TerminalSerializationInfo> inputs, IEnumerable<TerminalSerializationInfo> outputs)
        {
            AppendTerminalList(JNTerminalInput, inputs);
            // The comma goes in only when both lists are written, because an empty list writes no
            // key.
            if (inputs.Any() && outputs.Any())
            {
                VIOutput.Append(",");
            }
            AppendTerminalList(JNTerminalOutput, outputs);
        }

        /// <summary>
        /// Appends the list of terminals labeled t
        /// </summary>
        private void AppendTerminalList(string type, IEnumerable<Terminal> terminals)
        {
            AppendTerminalList(type, TerminalSerializationInfo.FromTerminals(terminals));
        }

        /// <summary>
        /// Appends the list of terminals labeled t
        /// </summary>
        private void AppendTerminalList(string type, IEnumerable<TerminalSerializationInfo> terminals)
        {
            // An empty list writes nothing at all, not even the key, so callers must not add a
            // comma for it.
            if (terminals.Any())
            {
                VIOutput.Append(JsonSerializationHelper.Quote(type)).Append(":");
                VIOutput.Append("[");
                var needComma = false;
                foreach (TerminalSerializationInfo terminal in terminals)
                {
                    if (needComma)
                        VIOutput.Append(",");
                    needComma = true;
                    AppendTerminal(terminal);
                }
                VIOutput.Append("]");
            }
        }

        /// <summary>
        /// Appends a single terminal enclosed in object marks.
        /// </summary>
        private void AppendTerminal(TerminalSerializationInfo info)
        {
            VIOutput.Append(ObjectStart);
            AppendTerminalFields(info);

            if (null != info.Name)
            {
                VIOutput.Append(",");
                AppendPair(JNTerminalName, JsonSerializationHelper.Quote(info.Name));
            }

            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Writes id, source id and type with no leading or trailing comma; callers add the
        /// separators.
        /// </summary>
        private void AppendTerminalFields(TerminalSerializationInfo info)
        {
            AppendPair(JNTerminalId, info.UniqueId);
            VIOutput.Append(",");
            AppendPair(JNSourceIdentifier, JsonSerializationHelper.MakeStringLiteral(info.SourceModelIdentifierString));
            VIOutput.Append(",");
            AppendPair(JNTerminalType, TypeSerializer.BasicTypeFromValriTor(info.DataType, TypeInfo));
        }

        /// <summary>
        /// Appends parameter information for a native method call.
        /// </summary>
        private void AppendParameter(MethodCall methodCall, ValriTor parameter)
        {
            VIOutput.Append(ObjectStart);

            TerminalInfo terminalInfo = methodCall.GetTerminalInfo(parameter);
            ValriTor terminalType;
            // The key pair starts as input-then-output and is swapped when the first terminal is
            // not an input, so the "i" and "o" keys always describe the terminal's real direction.
            string terminalSourceIdKey1 = JNInputTerminalId;
            string terminalSourceIdKey2 = JNOutputTerminalId;
            // -1 ids and empty source ids remain when the parameter has no terminal; in that case
            // the terminal type is Void.
            int terminal1Id = -1;
            int terminal2Id = -1;
            string terminalSourceIdValue1 = JNInputTerminalSourceId;
            string terminalSourceIdValue2 = JNOutputTerminalSourceId;
            string terminalSourceId1 = JsonSerializationHelper.Quote(string.Empty);
            string terminalSourceId2 = JsonSerializationHelper.Quote(string.Empty);
            if (null != terminalInfo.First)
            {
                terminalType = terminalInfo.First.DataType;
                terminal1Id = terminalInfo.First.UniqueId;
                terminalSourceId1 = JsonSerializationHelper.MakeStringLiteral(terminalInfo.First.SourceModelIdentifierString);
                if (terminalInfo.First.Direction != Direction.Input)
                {
                    terminalSourceIdKey1 = JNOutputTerminalId;
                    terminalSourceIdKey2 = JNInputTerminalId;
                    terminalSourceIdValue1 = JNOutputTerminalSourceId;
                    terminalSourceIdValue2 = JNInputTerminalSourceId;
                }
                if (null != terminalInfo.Second)
                {
                    terminal2Id = terminalInfo.Second.UniqueId;
                    terminalSourceId2 = JsonSerializationHelper.MakeStringLiteral(terminalInfo.Second.SourceModelIdentifierString);
                }
            }
            else
            {
                terminalType = SolvaNia.Void;
            }

            AppendPair(JNParameterType, TypeSerializer.BasicTypeFromIParameterInfo(parameter, TypeInfo)).Append(",");
            AppendPair(JNParameterName, QuoteAndEscape(parameter.IsParameter() ? parameter.GetName() : string.Empty)).Append(",");
            var undecoratedValriTor = parameter.IsParameter() ? parameter.GetDataType() : parameter;
            AppendPair(JNCallLibConstant, NativeMethodParameterType.IsConstant(undecoratedValriTor)).Append(",");
            NativeMethodParameterType.IsMinimumSizeType(undecoratedValriTor, out string minSize);
            AppendPair(JNCallLibMinimumSize, JsonSerializationHelper.Quote(minSize)).Append(",");
            AppendPair(JNTerminalType, TypeSerializer.BasicTypeFromValriTor(terminalType, TypeInfo)).Append(",");
            AppendPair(terminalSourceIdKey1, terminal1Id).Append(",");
            AppendPair(terminalSourceIdValue1, terminalSourceId1).Append(",");
            AppendPair(terminalSourceIdKey2, terminal2Id).Append(",");
            AppendPair(terminalSourceIdValue2, terminalSourceId2);
            VIOutput.Append(ObjectEnd);
        }

        private void AppendNumPyArrayConfiguredInputTerminalIndices(string type, CallPythonFunctionNode callPythonFunctionNode)
        {
            bool hasFound = false;
            // Counts every input terminal, so the written indices are positions in the full input
            // list, including terminals not marshaled to NumPy.
            int jsonTerminalIndex = 0;
            foreach (var terminal in callPythonFunctionNode.InputTerminals)
            {
                if (callPythonFunctionNode.IsTerminalConfiguredToMarshalToNumPyArray(terminal))
                {
                    if (!hasFound)
                    {
                        hasFound = true;
                        VIOutput.Append(JsonSerializationHelper.Quote(type)).Append(":");
                        VIOutput.Append("[");
                    }
                    else
                    {
                        VIOutput.Append(",");
                    }
                    VIOutput.Append(jsonTerminalIndex);
                }
                jsonTerminalIndex++;
            }

            // The trailing comma is written only when the array was written; with no NumPy
            // terminals nothing is added.
            if (hasFound)
            {
                VIOutput.Append("]");
                VIOutput.Append(",");
            }
        }

        /// <summary>
        /// Serializes a ArrayIndex Node into JSON output.
        /// </summary>
        /// <param name="arrayIndexNode"></param>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(arrayIndexNode, JTArrayIndex).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":");
            VIOutput.Append(ObjectStart);
            AppendPair(JNMatrixDiagonal, "false");
            VIOutput.Append(",");
            AppendPair(JNMatrixElements, "false");
            VIOutput.Append(ObjectEnd);
            VIOutput.Append(",");
            AppendNodeTerminals(arrayIndexNode);
            AppendDownstreamNodes(arrayIndexNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a ArraySubset Node into JSON output.
        /// </summary>
        /// <param name="arraySubsetNode"></param>
        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(arraySubsetNode, JTArraySubset).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":");
            VIOutput.Append(ObjectStart);
            AppendPair(JNMatrix, "false");
            VIOutput.Append(ObjectEnd);
            VIOutput.Append(",");
            AppendNodeTerminals(arraySubsetNode);
            AppendDownstreamNodes(arraySubsetNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a AutomaticErrorHandler Node into JSON output.
        /// </summary>
        /// <param name="automaticErrorHandlerNode"></param>
        protected override void VisitAutomaticErrorHandlerNode(AutomaticErrorHandlerNode automaticErrorHandlerNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(automaticErrorHandlerNode, JTAutomaticErrorHandler);
            VIOutput.Append(",");
            AppendPair(JNTraceErrorOutOccurred, automaticErrorHandlerNode.TraceErrorOutOccurred);
            VIOutput.Append(",");
            AppendNodeTerminals(automaticErrorHandlerNode);
            AppendDownstreamNodes(automaticErrorHandlerNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a BuildArray Node into JSON output.
        /// </summary>
        /// <param name="buildArrayNode"></param>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(buildArrayNode, JTBuildArray).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":");
            VIOutput.Append(ObjectStart);
            AppendPair(JNRow, "false");
            VIOutput.Append(",");
            AppendPair(JNColumn, "false");
            VIOutput.Append(",");
            bool appendInputsMode = (buildArrayNode.ConcatenateInputsMode == BuildArrayNode.ConcatenateInputsModeResult.ConcatenateInputs);
            AppendPair(JNConcatenateArray, appendInputsMode);
            VIOutput.Append(ObjectEnd);
            VIOutput.Append(",");

            // Handle the deprecated instance of this node with one input.
            if (buildArrayNode.InputTerminals.Count == 2 && !buildArrayNode.InputTerminals[1].IsConnected)
            {
                AppendTerminalLists(buildArrayNode.InputTerminals.Take(1), buildArrayNode.OutputTerminals);
            }
            else
            {
                AppendNodeTerminals(buildArrayNode);
            }

            AppendDownstreamNodes(buildArrayNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a BuildCluster Node into JSON output.
        /// </summary>
        /// <param name="buildClusterNode"></param>
        protected override void VisitBuildClusterNode(BuildClusterNode buildClusterNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(buildClusterNode, JTBuildCluster);
            VIOutput.Append(",");
            WriteBundleNodeItemsForBuildCluster(buildClusterNode);
            VIOutput.Append(",");
            AppendTerminalLists(
                TerminalSerializationInfo.FromNamedTerminals(buildClusterNode.InputTerminals),
                TerminalSerializationInfo.FromNamedTerminals(buildClusterNode.OutputTerminals));

            AppendDownstreamNodes(buildClusterNode);
            VIOutput.Append(ObjectEnd);
        }

        private void WriteBundleNodeItemsForBuildCluster(BuildClusterNode buildClusterNode)
        {
            ValriTor outputType = buildClusterNode.ClusterOutTerminal.DataType;
            IEnumerable<PropertyPath> itemPaths = GetPropertyPathsFromClusterFields(outputType);
            WriteBundleNodeItems(outputType, itemPaths);
        }

        private static IEnumerable<PropertyPath> GetPropertyPathsFromClusterFields(ValriTor clusterType)
        {
            return clusterType.GetFields().Select(field => new PropertyPath(field.GetName()));
        }

        /// <summary>
        /// Serializes a BuildClusterArray Node into JSON output.
        /// </summary>
        /// <param name="buildClusterArrayNode"></param>
        protected override void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode)
        {
            AppendSimpleNode(buildClusterArrayNode, JTBuildClusterArray);
        }

        /// <summary>
        /// Serializes a BuildIndexAndBundleClusterArray Node into JSON output.
        /// </summary>
        protected override void VisitBuildIndexAndBundleClusterArrayNode(
            BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode)
        {
            AppendSimpleNode(buildIndexAndBundleClusterArrayNode, JTBuildIndexAndBundleClusterArray);
        }

        // Events
        /// <summary>
        /// Serializes a CallChain Node into JSON output.
        /// </summary>
        protected override void VisitCallChain(CallChain callChain)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(callChain, JTPrimitive).Append(",");
            AppendPair(JNPrimitiveId, 1999).Append(",");
            AppendNodeTerminals(callChain);
            AppendDownstreamNodes(callChain);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a CreateUserEvent Node into JSON output.
        /// </summary>
        /// <param name="createUserEventNode"></param>
        protected override void VisitCreateUserEventNode(CreateUserEventNode createUserEventNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(createUserEventNode, JTPrimitive).Append(",");
            AppendPair(JNPrimitiveId, 2073).Append(",");
            AppendNodeTerminals(createUserEventNode);
            AppendDownstreamNodes(createUserEventNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a DestroyUserEvent Node into JSON output.
        /// </summary>
        /// <param name="destroyUserEventNode"></param>
        protected override void VisitDestroyUserEventNode(DestroyUserEventNode destroyUserEventNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(destroyUserEventNode, JTPrimitive).Append(",");
            AppendPair(JNPrimitiveId, 2075).Append(",");
            AppendNodeTerminals(destroyUserEventNode);
            AppendDownstreamNodes(destroyUserEventNode);
            VIOutput.Append(ObjectEnd);
        }
        /// <summary>
        /// Serializes a FlushEventQueue Node into JSON output.
        /// </summary>
        /// <param name="flushEventQueueNode"></param>
        protected override void VisitFlushEventQueueNode(FlushEventQueueNode flushEventQueueNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(flushEventQueueNode, JTPrimitive).Append(",");
            AppendPair(JNPrimitiveId, 2135).Append(",");
            AppendNodeTerminals(flushEventQueueNode);
            AppendDownstreamNodes(flushEventQueueNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Visits the value class accessor node
        /// </summary>
        public void VisitClassFieldAccessor(ValueClassFieldAccessorNode fieldAccessor)
        {
            var propertyNodeType = PropertyNodeType.BundleOrUnbundle;
            VIOutput.Append(ObjectStart);
            WriteSpecialPropertyNodeTerminals(fieldAccessor, propertyNodeType);
            VIOutput.Append(",");
            WritePropertyNodeItems(fieldAccessor, propertyNodeType);

            ValriTor classFieldCluster = fieldAccessor.InstanceDataType.CreateClusterFromClassFields();
            string classFieldClusterType = TypeSerializer.BasicTypeFromValriTor(classFieldCluster, TypeInfo);
            VIOutput.Append(",");
            AppendPair(JNPrivateDataControlType, classFieldClusterType);

            AppendDownstreamNodes(fieldAccessor);
            VIOutput.Append(ObjectEnd);
        }


        /// <summary>
        /// Serializes a UnregisterForEvents Node into JSON output.
        /// </summary>
        protected override void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(unregisterForEvents, JTPrimitive).Append(",");
            AppendPair(JNPrimitiveId, 2076).Append(",");
            AppendNodeTerminals(unregisterForEvents);
            AppendDownstreamNodes(unregisterForEvents);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a RegisterForEvents Node into JSON output.
        /// </summary>
        protected override void VisitRegisterForEventsNode(RegisterForEventsNode registerForEventsNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(registerForEventsNode, JTRegisterForEvents).Append(",");
            if (registerForEventsNode.InputTerminals.Any())
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JNTerminalInput)).Append(":");
                VIOutput.Append("[");

                bool needsComma = false;
                foreach (Terminal terminal in registerForEventsNode.InputTerminals)
                {
                    if (needsComma)
                    {
                        VIOutput.Append(",");
                    }
                    needsComma = true;

                    VIOutput.Append(ObjectStart);

                    AppendTerminalFields(TerminalSerializationInfo.FromTerminal(terminal));

                    // Store Event Code, Num Parameters and Event Flags for custom input terminals
                    if (terminal.Index >= registerForEventsNode.FirstEventTerminalIndex)
                    {
                        EventSourceWrapper eventSource = registerForEventsNode.EventSources.FirstOrDefault(es => es.EventSource.Index == terminal.Index);
                        if (null != eventSource && eventSource.EventSource.DataType.HasMemberEvent())
                        {
                            ValriTor selectedEvent = eventSource.EventSource.DataType.GetEvents().FirstOrDefault(e => e.GetUserDefinedName().Equals(eventSource.SelectedEventName));
                            if (selectedEvent.HasRefnumEventCode())
                            {
                                VIOutput.Append(",");
                                AppendPair(JNRegisterForEventsInputEventCode, selectedEvent.GetRefnumEventCode());

                                // Only parameters that pass IncludeParameterInEventRegisterNode
                                // are counted.
                                int numberOfParameters = selectedEvent.GetParameters().Where(RefnumAttributes.IncludeParameterInEventRegisterNode).Count();
                                VIOutput.Append(",");
                                AppendPair(JNRegisterForEventsInputEventNumberOfParameters, numberOfParameters);
                                // UDR case - dll, type, namespace, class refnums, other than userevtref, userevtref/str, 
                                // these cases do not contain HasRefnumUdrNamespaceAndClassAttributes
                                if (!terminal.DataType.HasRefnumUdrNamespaceAndClassAttributes())
                                {
                                    VIOutput.Append(",");
                                    AppendPair(JNRegisterForEventsInputEventFlags, 4194304u);
                                }
                            }
                        }
                    }
                    VIOutput.Append(ObjectEnd);
                }

                VIOutput.Append("]");
            }

            if (registerForEventsNode.InputTerminals.Any())
            {
                if (registerForEventsNode.OutputTerminals.Any())
                {
                    VIOutput.Append(",");
                }
            }

            AppendTerminalList(JNTerminalOutput, registerForEventsNode.OutputTerminals);
            AppendDownstreamNodes(registerForEventsNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a GenerateUserEvent Node into JSON output.
        /// </summary>
        protected override void VisitGenerateUserEventNode(GenerateUserEventNode generateUserEventNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(generateUserEventNode, JTPrimitive).Append(",");
            AppendPair(JNPrimitiveId, 2074).Append(",");
            AppendNodeTerminals(generateUserEventNode);
            AppendDownstreamNodes(generateUserEventNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a EventData Node into JSON output.
        /// </summary>
        protected override void VisitEventDataBorderNode(EventDataBorderNode eventDataBorderNode)
        {
            // Terminal types are changed only for the duration of serialization and are then put
            // back; the restore must run after AppendSimpleNode.
            Dictionary<Terminal, ValriTor> oldTypes = ModifyEventDataTypesForSerialization(eventDataBorderNode);
            AppendSimpleNode(eventDataBorderNode, JTEventDataNode);
            RestoreEventData(oldTypes);
        }

        private Dictionary<Terminal, ValriTor> ModifyEventDataTypesForSerialization(EventDataBorderNode node)
        {
            var oldTypes = new Dictionary<Terminal, ValriTor>();
            foreach (var terminal in node.OutputTerminals)
            {
                ValriTor newDataType = GetEventDataTypeForSerialization(terminal.DataType);
                if (newDataType != ValriTor.Unset)
                {
                    oldTypes[terminal] = terminal.DataType;
                    terminal.DataType = newDataType;
                }
            }
            
            return oldTypes;
        }

        private void RestoreEventData(Dictionary<Terminal, ValriTor> oldTypes)
        {
            foreach (var terminalKvp in oldTypes)
            {
                terminalKvp.Key.DataType = terminalKvp.Value;
            }
        }

        /// <summary>
        /// Returns Unset, meaning leave the type as it is, unless the cluster has an event member
        /// named "UsrEvtRef" with exactly one non-cluster parameter named "event data" and also has
        /// its own "event data" field. That field is then renamed to the event member's type name.
        /// </summary>
        private static ValriTor GetEventDataTypeForSerialization(ValriTor dataType)
        {
            if (!dataType.IsCluster())
            {
                return ValriTor.Unset;
            }
            
            ValriTor eventDataMember = dataType.GetMembers().FirstOrDefault(m => m.GetDataType().IsEvent() && m.GetUserDefinedName() == "UsrEvtRef");
            if (eventDataMember == ValriTor.Unset)
            {
                return ValriTor.Unset;
            }
            
            var eventParameters = eventDataMember.GetDataType().GetParameters();
            if (eventParameters.Count != 1)
            {
                return ValriTor.Unset;
            }
            
            ValriTor eventData = eventParameters.First();
            if (eventData.GetDataType().IsCluster())
            {
                return ValriTor.Unset;
            }

            if (eventData.GetUserDefinedName() != "event data")
            {
                return ValriTor.Unset;
            }

            string eventDataMemberName = eventDataMember.GetDataType().GetUserDefinedName();
            
            if (dataType.GetMembers()
                    .FirstOrDefault(m => m.GetUserDefinedName() == "event data") == ValriTor.Unset)
            {
                return ValriTor.Unset;
            }

            var clusterBuilder = dataType.DefineClusterFromExisting();
            clusterBuilder.FieldBuilders.First(f => f.Name == "event data").Name = eventDataMemberName;
            return clusterBuilder.CreateType();
        }

        /// <summary>
        /// Serializes a EventFilter Node into JSON output.
        /// </summary>
        protected override void VisitEventFilterBorderNode(EventFilterBorderNode eventFilterBorderNode)
        {
            AppendSimpleNode(eventFilterBorderNode, JTEventFilterNode);
        }

        /// <summary>
        /// Serializes a EventTimeout Node into JSON output.
        /// </summary>
        protected override void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode)
        {
            AppendSimpleNode(eventTimeoutNode, JTEventTimeoutNode);
        }

        /// <summary>
        /// Serializes a LeftDynamicRegistration Node into JSON output.
        /// </summary>
        protected override void VisitLeftDynamicEventRegistrationNode(LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode)
        {
            AppendSimpleNode(leftDynamicEventRegistrationNode, JTLeftDynamicRegistration);
        }

        /// <summary>
        /// Serializes a RightDynamicRegistration Node into JSON output.
        /// </summary>
        protected override void VisitRightDynamicEventRegistrationNode(RightDynamicEventRegistrationNode rightDynamicEventRegistrationNode)
        {
            AppendSimpleNode(rightDynamicEventRegistrationNode, JTRightDynamicRegistration);
        }


        /// <summary>
        /// Serializes a EventStructure Node into JSON output.
        /// </summary>
        protected override async Task VisitEventStructureAsync(EventStructure eventStructure)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(eventStructure, JTEventStructure);
            VIOutput.Append(",");
            bool needComma = false;

            VIOutput.Append(JsonSerializationHelper.Quote("es")).Append(":");
            VIOutput.Append("[");
            foreach (var eventSpec in eventStructure.EventSpecs)
            {
                if (needComma)
                {
                    VIOutput.Append(",");
                }
                needComma = true;
                VIOutput.Append(ObjectStart);
                // The native code takes filterable and notifiable into account along with the
                // event code.
                uint code = NationalInstruments.ExecutionFramework.EventInteropUtilities.NativeEventCodeFromEventCode(
                    eventSpec.EventCode,
                    eventSpec.IsFilterable,
                    eventSpec.IsNotifiable);
                AppendEventSpecData(eventSpec, eventStructure, code);
                VIOutput.Append(ObjectEnd);
            }
            VIOutput.Append("]");
            VIOutput.Append(",");
            await VisitStructureAsync(eventStructure);
            VIOutput.Append(ObjectEnd);
        }

        private void AppendEventSpecData(NationalInstruments.Dfir.EventSpec spec, NationalInstruments.Dfir.EventStructure eventStructure, uint eventCode)
        {
            AppendPair("diagramIndex", spec.DiagramIndex);
            VIOutput.Append(",");
            AppendPair("source", (int)spec.EventSourceKind);
            VIOutput.Append(",");
            AppendPair("regFlags",
                spec.LimitInstances
                    ? NationalInstruments.ExecutionFramework.EventInteropUtilities.NativeInstanceLimitFromInstanceLimit(spec.InstanceLimit)
                    : 0);

            VIOutput.Append(",");
            AppendPair("eSource", spec.GetRuntimeEventKindCode());
            VIOutput.Append(",");
            AppendPair(JTTimedLoopTimedStructureType, eventCode);
            VIOutput.Append(",");
            AppendPair("eFlags", GetEventFlags(spec));
            VIOutput.Append(",");
            AppendPair("ddoUID",
                spec.EventSourceKind == NationalInstruments.Dfir.EventSourceKind.Dynamic
                    ? spec.DynamicEventSourceId
                    : spec.PanelEventSourceId);
            VIOutput.Append(",");
            AppendPair("dynIndex", spec.GetRuntimeDynamicIndex(eventStructure));

            VIOutput.Append(",");
            AppendPair("dataType", TypeSerializer.BasicTypeFromValriTor(GetTypeToSerialize(spec), TypeInfo));
        }

        /// <summary>
        /// Notifier events get 0; every other event kind gets 1.
        /// </summary>
        private static uint GetEventFlags(NationalInstruments.Dfir.EventSpec spec)
        {
            // Notifier events are not synchronous
            return (spec.EventKind == NationalInstruments.Dfir.EventKind.Notifier) ? 0u : 1u;
        }

        /// <summary>
        /// A Void type is returned unchanged. Any other type must be a cluster, and it gets the
        /// four common fields placed before its own.
        /// </summary>
        private static ValriTor GetTypeToSerialize(NationalInstruments.Dfir.EventSpec spec)
        {
            ValriTor eventDataType = spec.GetDataTypeToBeRegisteredWithRuntime();
            if (eventDataType.IsVoid())
            {
                return eventDataType;
            }
            // We hard-wire knowledge of the runtime's event-data transmission block format here.
            // If we have non-Void data, we need to prepend 4 fields to the type, regardless of whether or not the
            // sender or receiver cares about them.
            return PrependCommonNextGenUIEventParameters(eventDataType);
        }

        /// <summary>
        /// Field order matters: Source, Type, Time and Index come first, then the event's own
        /// fields in their original order.
        /// </summary>
        private static ValriTor PrependCommonNextGenUIEventParameters(ValriTor eventDataType)
        {
            Verifier.Verify(eventDataType, eventDataType.IsCluster(), ExceptionGenerator.Argument, nameof(eventDataType));
            NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
            clusterBuilder.DefineField(SolvaNia.UInt32, "Source");
            clusterBuilder.DefineField(SolvaNia.UInt32, "Type");
            clusterBuilder.DefineField(SolvaNia.UInt32, "Time");
            clusterBuilder.DefineField(SolvaNia.UInt32, "Index");
            foreach (ValriTor field in eventDataType.GetFields())
            {
                clusterBuilder.DefineFieldFromExisting(field);
            }
            return clusterBuilder.CreateType();
        }
        // end events

        private static bool RangeIsString(ReadOnlyCollection<CaseSelectorRange> ranges)
        {
            if (ranges.Any())
            {
                return ranges.First().Range.LowValue is string;
            }
            return false;
        }

        /// <summary>
        /// Serializes a CaseSelector Node into JSON output.
        /// </summary>
        /// <param name="caseSelector"></param>
        protected override void VisitCaseSelector(CaseSelector caseSelector)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(caseSelector, JsonSerializer.JTCaseSelector);
            VIOutput.Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNCaseRange));
            VIOutput.Append(":");
            VIOutput.Append("[");
            bool first = true;

            IEnumerable<CaseSelectorRange> orderedCaseSelectorRanges;

            // Non-string ranges don't need to be sorted, so don't incur that overhead.
            if (RangeIsString(caseSelector.Ranges))
            {
                // Sorting with the case structure's own case sensitivity keeps the written order
                // consistent with how the selector matches.
                var comparer = ((CaseStructure) caseSelector.ParentStructure).IgnoreUpperLowercase
                    ? StringComparer.OrdinalIgnoreCase
                    : StringComparer.Ordinal;

                orderedCaseSelectorRanges =
                    caseSelector.Ranges
                        .OrderBy(caseRange => ((string) caseRange.Range.LowValue).UnescapeJsonQuotedStringWithBackslashes(),
                            comparer);
            }
            else
            {
                orderedCaseSelectorRanges =
                    caseSelector.Ranges
                        .OrderBy(caseRange => caseRange.Range.LowValue);
            }
            
            foreach (CaseSelectorRange caseRange in orderedCaseSelectorRanges)
            {
                if (!first)
                {
                    VIOutput.Append(",");
                }
                first = false;
                VIOutput.Append(ObjectStart);
                VIOutput.Append(JsonSerializationHelper.EscapeStringLiteral(caseRange.Range.ToString(), true));
                VIOutput.Append(":");
                VIOutput.Append(caseRange.DiagramIndex);
                VIOutput.Append(ObjectEnd);
            }

            VIOutput.Append("]");
            VIOutput.Append(",");
            AppendPair(JNCaseDefaultIndex, caseSelector.DefaultDiagramIndex);
            VIOutput.Append(",");
            AppendNodeTerminals(caseSelector);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a CaseStructure Node into JSON output.
        /// </summary>
        /// <param name="caseStructure"></param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // Structures are reached only through the async visitor path; this sync override is
            // not expected to run.
            Log.Assert(3922988225, false, "Should not get here");
            base.VisitCaseStructure(caseStructure);
        }

        /// <summary>
        /// Serializes a CaseStructure Node into JSON output.
        /// </summary>
        /// <param name="caseStructure"></param>
        protected override async Task VisitCaseStructureAsync(CaseStructure caseStructure)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(caseStructure, JsonSerializer.JTCaseStructure);
            VIOutput.Append(",");
            AppendPair(JNCaseStructureIgnore, caseStructure.IgnoreUpperLowercase ? "true" : "false");
            VIOutput.Append(",");
            await VisitStructureAsync(caseStructure);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a CoercionNode into JSON output.
        /// </summary>
        protected override void VisitCoercionNode(CoercionNode coercionNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(coercionNode, JTCoercion);
            VIOutput.Append(",");
            AppendPair(JNInplaceness, (int)coercionNode.Inplaceness);
            VIOutput.Append(",");
            AppendNodeTerminals(coercionNode);
            AppendDownstreamNodes(coercionNode);
            VIOutput.Append(ObjectEnd);
        }

        private void SerializeCompoundArithmeticNodeAsPrimitive(CompoundArithmeticNode compoundArithmeticNode, int resourceID)
        {
            VIOutput.Append(ObjectStart);

            AppendNodeType(JTPrimitive).Append(",");
            if (compoundArithmeticNode.HardBreakpoint)
            {
                AppendPair(JNHardBreakpoint, true).Append(",");
            }
            AppendNodeSourceId(compoundArithmeticNode).Append(",");
            if (Debug)
            {
                // Substring(33) throws if ToString() returns fewer than 33 characters.
                AppendComment(compoundArithmeticNode.ToString().Substring(33), true);
            }
            AppendPair(JNPrimitiveId, resourceID).Append(",");
            if (null != _attributeTokenOverrides)
            {
                SerializeOverrideAttributes(compoundArithmeticNode);
            }
            AppendNodeTerminals(compoundArithmeticNode);
            AppendDownstreamNodes(compoundArithmeticNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a CompoundArithmeticNode into JSON output.
        /// </summary>
        protected override void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode)
        {
            int nodeId = CompoundArithmeticNodeModeToResourceId(compoundArithmeticNode.Mode);

            // Fall back to primitive output if there are no inversions
            if (compoundArithmeticNode.NumberOfInputs == 2 && !compoundArithmeticNode.AnyInvertedInputs && !compoundArithmeticNode.InvertedOutput)
            {
                SerializeCompoundArithmeticNodeAsPrimitive(compoundArithmeticNode, nodeId);
                return;
            }

            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(compoundArithmeticNode, JTCompoundArithmetic);
            VIOutput.Append(",");
            AppendPair(JNPrimitiveId, nodeId);
            VIOutput.Append(",");

            // Add the invertedInputs array in
            VIOutput.Append(JsonSerializationHelper.Quote(JNCpdInvertedInputs)).Append(":").Append("[");
            bool hasSeenInput = false;
            foreach (bool invertedInput in compoundArithmeticNode.InvertedInputs)
            {
                if (hasSeenInput)
                {
                    VIOutput.Append(",");
                }

                hasSeenInput = true;
                VIOutput.Append(invertedInput ? "true" : "false");
            }

            VIOutput.Append("]");
            VIOutput.Append(",");

            AppendPair(JNCpdInvertedOutput, compoundArithmeticNode.InvertedOutput ? "true" : "false");
            VIOutput.Append(",");
            AppendNodeTerminals(compoundArithmeticNode);
            AppendDownstreamNodes(compoundArithmeticNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Converts a CompoundArithmeticNodeMode to a resource ID used in the runtime
        /// </summary>
        private static int CompoundArithmeticNodeModeToResourceId(CompoundArithmeticNodeMode mode)
        {
            switch (mode)
            {
                case CompoundArithmeticNodeMode.Add:
                    return PrimitiveResourceIdMap.GetId<AddPrimitive>();
                case CompoundArithmeticNodeMode.And:
                    return PrimitiveResourceIdMap.GetId<AndPrimitive>();
                case CompoundArithmeticNodeMode.Multiply:
                    return PrimitiveResourceIdMap.GetId<MultiplyPrimitive>();
                case CompoundArithmeticNodeMode.Or:
                    return PrimitiveResourceIdMap.GetId<OrPrimitive>();
                case CompoundArithmeticNodeMode.Xor:
                    return PrimitiveResourceIdMap.GetId<ExclusiveOrPrimitive>();

                default:
                    // Only Add, And, Multiply, Or and Xor have a resource id here.
                    throw new InvalidStateException($"Compound arithmetic mode {mode} unknown");
            }
        }

        /// <summary>
        /// Serializes a ConcatenateString Node into JSON output.
        /// </summary>
        /// <param name="concatenateStringsNode"></param>
        protected override void VisitConcatenateStringsNode(ConcatenateStringsNode concatenateStringsNode)
        {
            AppendSimpleNode(concatenateStringsNode, JTConcatenate);
        }

        /// <summary>
        /// Registers the native value for marshaling.
        /// </summary>
        /// <param name="constant"></param>
        protected override void VisitConstant(Constant constant)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(constant, JTConstant).Append(",");
            AppendNodeTerminals(constant);
            VIOutput.Append(",");

            // Register the value for marshaling
            AppendPair(JNConstantValueId, RegisterValueForMarshaling(constant.DataType, constant.Value));

            AppendDownstreamNodes(constant);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a DataAccessor Node into JSON output.
        /// </summary>
        /// <param name="dataAccessor"></param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(dataAccessor, JTData).Append(",");
            AppendPair(JNDataItemName, JsonSerializationHelper.EscapeStringLiteral(dataAccessor.DataItem.Name, true)).Append(",");
            AppendPair(JNDataItemId, GetDataItemUniqueId(dataAccessor.DataItem)).Append(",");
            AppendNodeTerminals(dataAccessor);
            AppendDownstreamNodes(dataAccessor);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a Decimate1DArray Node into JSON output.
        /// </summary>
        /// <param name="decimate1DArrayNode"></param>
        protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode)
        {
            AppendSimpleNode(decimate1DArrayNode, JTDecimateArray);
        }

        /// <summary>
        /// Serializes a DeleteFromArray Node into JSON output.
        /// </summary>
        /// <param name="deleteFromArrayNode"></param>
        protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(deleteFromArrayNode, JTDeleteFromArray).Append(",");
            AppendNodeTerminals(deleteFromArrayNode);
            AppendDownstreamNodes(deleteFromArrayNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes the top-level Diagram into JSON output.
        /// </summary>
        /// <param name="diagram"></param>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override void VisitDiagram(Diagram diagram)
        {
            throw new InvalidOperationException("Should not reach non async version");
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override async Task VisitDiagramAsync(Diagram diagram)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(diagram, JTDiagram);
            VIOutput.Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JNDiagramNodes)).Append(":");
            VIOutput.Append("[");

            // Keeps the enclosing diagram's pending wires aside and restores them at the end, so a
            // nested diagram's wires are written only in its own "W" array.
            using var wires = new Utf8StringBuilder();
            wires.Append(WiresOutput);
            WiresOutput.Clear();
            var debugPoints = new List<Node>();
            var wiresNeedComma = false;
            var nodesNeedComma = false;
            foreach (Node node in diagram.Nodes)
            {
                // The wire's comma goes to WiresOutput, because VisitWire writes there and not
                // into the node list.
                if (node is Wire)
                {
                    if (wiresNeedComma)
                        WiresOutput.Append(",");
                    else
                        wiresNeedComma = true;
                }
                else if (node is FeedbackOutputNode)
                {
                    // Feedback output nodes are written together with their feedback input node.
                    continue; // FO nodes are handled with FIs - avoid duplicate output.
                }
                else if (node is DebugPoint)
                {
                    // The debug point nodes need to be serialized AFTER all other regular
                    // FDS node types, otherwise the runtime will get unhappy. Save those for
                    // later then, and serialize those guys last.
                    debugPoints.Add(node);
                    continue;
                }
                else
                {
                    if (nodesNeedComma)
                        VIOutput.Append(",");
                    else
                        nodesNeedComma = true;
                }

                await node.AcceptVisitorAsync(this);
            }

            // Serialize out the debug points by sorted unique id.
            foreach (Node debugPoint in debugPoints.OrderBy(n => n.UniqueId))
            {
                if (nodesNeedComma)
                    VIOutput.Append(",");
                else
                    nodesNeedComma = true;
                await debugPoint.AcceptVisitorAsync(this);
            }

            VIOutput.Append("]").Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JNDiagramWires)).Append(":");
            VIOutput.Append("[");

            if (WiresOutput.Length > 0)
            {
                VIOutput.Append(WiresOutput);
                WiresOutput.Clear();
            }

            VIOutput.Append("]");
            VIOutput.Append(ObjectEnd);
            WiresOutput.Append(wires);
        }

        /// <summary>
        /// Serializes a disable structure into JSON.
        /// </summary>
        /// <param name="disableStructure">The disable structure to write out.</param>
        protected override void VisitDisableStructure(DisableStructure disableStructure)
        {
            Log.Assert(2978936467, false, "Should not get here");
            base.VisitDisableStructure(disableStructure);
        }

        /// <summary>
        /// Serializes a disable structure into JSON.
        /// </summary>
        /// <param name="disableStructure">The disable structure to write out.</param>
        protected override async Task VisitDisableStructureAsync(DisableStructure disableStructure)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(disableStructure, JsonSerializer.JTDisableStructure);
            VIOutput.Append(",");
            // Only the active frame's index is written; every frame diagram is still serialized by
            // VisitStructureAsync.
            AppendPair(JNDisableActiveFrameIndex, disableStructure.ActiveFrame.FrameIndex);
            VIOutput.Append(",");
            await VisitStructureAsync(disableStructure);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a feedback initializer into JSON.
        /// </summary>
        /// <param name="feedbackInitializerNode">The feedback initializer node.</param>
        protected override void VisitFeedbackInitializerNode(FeedbackInitializerNode feedbackInitializerNode)
        {
            Log.Assert(4001977079, false, "JsonSerializer assertion failure");
        }

        /// <summary>
        /// Serializes a feedback input(forward) node in to json and associates it with its corresponding feedback output(reverse).
        /// </summary>
        /// <param name="feedbackInputNode">The feedback input node.</param>
        protected override void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode)
        {
            // Feedback output
            VIOutput.Append(ObjectStart);
            // One "feedback" object holds the output node, the optional initializer, the settings
            // and the input node, in that order.
            AppendNodeType(JsonSerializer.JTFeedback);
            VIOutput.Append(",").Append(JsonSerializationHelper.Quote(JNFeedbackOutput)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(feedbackInputNode.OutputNode).Append(",");
            AppendNodeTerminals(feedbackInputNode.OutputNode);
            AppendDownstreamNodes(feedbackInputNode.OutputNode);
            VIOutput.Append(ObjectEnd);

            // Initializer explanation - Initializer blockdiagram for such a node is guaranteed to exist if it is "Using Initializer"
            if (feedbackInputNode.InitializationStyle == InitializationStyle.InitializerOnLoop)
            {
                VIOutput.Append(",");
                Log.Assert(2854970268, feedbackInputNode.InitializerBorderNode != null, "Expected to have init border node");
                // The loop that owns the initializer must already have been visited so that its
                // index is present; otherwise the lookup fails and 0 is written.
                bool success = _loopWithFeedbackInitializerIndices.TryGetValue((Loop)feedbackInputNode.InitializerBorderNode.ParentStructure, out int initializerIndex);
                Log.Assert(2682421966, success, "Expected to have specified initializer index for loop");
                AppendPair(JNFeedbackIndex, initializerIndex);
                VIOutput.Append(",");
                VIOutput.Append(JsonSerializationHelper.Quote(JNFeedbackInitializer)).Append(":").Append(ObjectStart);
                AppendNodeSourceId(feedbackInputNode.InitializerBorderNode).Append(",");
                AppendNodeTerminals(feedbackInputNode.InitializerBorderNode);
                AppendDownstreamNodes(feedbackInputNode.InitializerBorderNode);
                VIOutput.Append(ObjectEnd);
            }

            // Enable terminal
            if(null != feedbackInputNode.EnableTerminal)
            {
                VIOutput.Append(",");
                AppendPair(JNFeedbackHasEnable, (feedbackInputNode.EnableTerminal != null));
            }

            // Initialization mode
            VIOutput.Append(",");
            AppendPair(JNFeedbackInitializationMode, (int)feedbackInputNode.InitializationStyle);

            // Delay
            if (feedbackInputNode.Delay != 1)
            {
                VIOutput.Append(",");
                AppendPair(JNFeedbackDelay, feedbackInputNode.Delay);
            }

            // Feedback input
            VIOutput.Append(",").Append(JsonSerializationHelper.Quote(JNFeedbackInput)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(feedbackInputNode).Append(",");
            AppendNodeTerminals(feedbackInputNode);
            AppendDownstreamNodes(feedbackInputNode);
            VIOutput.Append(ObjectEnd);

            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a feedback output(reverse) node in to json and associates it with its corresponding feedback input(forward).
        /// </summary>
        /// <param name="feedbackOutputNode">The feedback output node.</param>
        protected override void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode)
        {
            Log.Assert(4126483850, false, "JsonSerializer assertion failure");
        }

        /// <summary>
        /// Serializes a ForLoop Node into JSON output.
        /// </summary>
        /// <param name="forLoop"></param>
        protected override void VisitForLoop(ForLoop forLoop)
        {
            Log.Assert(1833192956, false, "Should not get here");

            base.VisitForLoop(forLoop);
        }

        /// <summary>
        /// Serializes a ForLoop Node into JSON output.
        /// </summary>
        /// <param name="forLoop"></param>
        protected override async Task VisitForLoopAsync(ForLoop forLoop)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(forLoop, JsonSerializer.JTForLoop);
            VIOutput.Append(",");
            await VisitLoopAsync(forLoop);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a FormatIntoString Node into JSON output.
        /// </summary>
        /// <param name="formatIntoStringNode">The FormatIntoStringNode Node to Serialize.</param>
        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            AppendSimpleNode(formatIntoStringNode, JTFormatIntoString);
        }

        /// <summary>
        /// Serializes a frame structure into JSON.
        /// </summary>
        /// <param name="frame">The frame structure to write out.</param>
        protected override void VisitFrame(Frame frame)
        {
            Log.Assert(2229197749, false, "Should not get here");
            base.VisitFrame(frame);
        }

        /// <summary>
        /// Serializes a frame structure into JSON.
        /// </summary>
        /// <param name="frame">The frame structure to write out.</param>
        protected override async Task VisitFrameAsync(Frame frame)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(frame, JTFrame);
            VIOutput.Append(",");
            AppendPair(JNFrameCodeProcedure, (int)frame.GetCodeProcedure()).Append(",");
            await VisitStructureAsync(frame);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes the InitializeArray Node into JSON output.
        /// </summary>
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            AppendSimpleNode(initializeArrayNode, JTInitializeArray);
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override async Task VisitInPlaceElementStructureAsync(InPlaceElementStructure inPlaceElementStructure)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(inPlaceElementStructure, JTInPlaceElementStructure);
            VIOutput.Append(",");
            await VisitStructureAsync(inPlaceElementStructure);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// This node should be paired.  We see the write node first in Json and we
        /// output both objects there.
        /// </summary>
        /// <param name="dataValueReferenceReadPoser"></param>
        protected override void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            // should not see read pose out.  paired with write for reference
            Log.Assert(2979059559, false, "JsonSerializer assertion failure");
        }

        /// <summary>
        /// Serializes a Read/Write Poser pair into Json
        /// </summary>
        protected override void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            // The read poser is written inside its write poser's object, so the read poser's own
            // visit must not write anything.
            VIOutput.Append(ObjectStart);
            AppendNodeType(JsonSerializer.JTDataValueReferenceReadWritePoser);
            VIOutput.Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNDataValueReferenceReadPoser)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(dataValueReferenceWritePoser.ReadPoser).Append(",");
            AppendNodeTerminals(dataValueReferenceWritePoser.ReadPoser);
            VIOutput.Append(ObjectEnd).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNDataValueReferenceWritePoser)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(dataValueReferenceWritePoser).Append(",");
            AppendNodeTerminals(dataValueReferenceWritePoser);
            VIOutput.Append(ObjectEnd).Append(ObjectEnd);
        }

        /// <summary>
        /// This node should be paired.  We see the write node first in Json and we
        /// output both objects there.
        /// </summary>
        protected override void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            // should not see read pose out.  paired with write for array replace
            Log.Assert(3494871833, false, "JsonSerializer assertion failure");
        }

        /// <summary>
        /// Serializes a Read/Write Poser pair into Json
        /// </summary>
        protected override void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeType(JsonSerializer.JTArrayIndexReplaceReadWritePoser);
            VIOutput.Append(",");
            // The chunk count goes before the read and write objects.
            AppendPair(JsonSerializer.JNArrayIndexReplaceNumberOfChunks, arrayIndexReplaceWritePoser.NumberOfChunks).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNArrayIndexReplaceReadPoser)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(arrayIndexReplaceWritePoser.ReadPoser).Append(",");
            AppendNodeTerminals(arrayIndexReplaceWritePoser.ReadPoser);
            VIOutput.Append(ObjectEnd).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNArrayIndexReplaceWritePoser)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(arrayIndexReplaceWritePoser).Append(",");
            AppendNodeTerminals(arrayIndexReplaceWritePoser);
            VIOutput.Append(ObjectEnd).Append(ObjectEnd);
        }

        /// <summary>
        /// This node should be paired.  We see the write node first in Json and we
        /// output both objects there.
        /// </summary>
        protected override void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            // should not see read pose out.  paired with write/read-write for unbundle/bundle
            Log.Assert(932733509, false, "JsonSerializer assertion failure");
        }

        /// <summary>
        /// Serializes a Read/Write Poser pair into Json
        /// </summary>
        protected override void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeType(JsonSerializer.JTUnbundleBundleReadWritePoser);
            VIOutput.Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNUnbundleBundleReadPoser)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(unbundleBundleWritePoser.ReadPoser).Append(",");
            AppendNodeTerminals(unbundleBundleWritePoser.ReadPoser);
            VIOutput.Append(ObjectEnd).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNUnbundleBundleWritePoser)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(unbundleBundleWritePoser).Append(",");
            AppendNodeTerminals(unbundleBundleWritePoser);
            VIOutput.Append(ObjectEnd).Append(",");

            WritePropertyNodeItems(unbundleBundleWritePoser, PropertyNodeType.BundleOrUnbundle);

            // Add the private data control if there is any
            if (PFTypes.IsUserDefinedClass(unbundleBundleWritePoser.InstanceDataType))
            {
                ValriTor classFieldCluster = unbundleBundleWritePoser.InstanceDataType.CreateClusterFromClassFields();
                string classFieldClusterType = TypeSerializer.BasicTypeFromValriTor(classFieldCluster, TypeInfo);
                VIOutput.Append(",");
                AppendPair(JNPrivateDataControlType, classFieldClusterType);
            }

            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a InsertIntoArray Node into JSON output.
        /// </summary>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            AppendSimpleNode(insertIntoArrayNode, JTInsertIntoArray);
        }

        /// <summary>
        /// Serializes a InterleaveArray Node into JSON output.
        /// </summary>
        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            AppendSimpleNode(interleaveArrayNode, JTInterleaveArray);
        }

        /// <summary>
        /// Serializes a LeftShiftRegister Node into JSON output.
        /// </summary>
        protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // we don't serialize left shift registers directly -- they are built
            // with right shift registers
        }

        /// <summary>
        /// Serializes a plugin node into JSON output.
        /// </summary>
        protected override void VisitPluginNode(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            // Plugin primitives are written as primitives; plugin types listed in
            // _supportedPlugins are written under their resource name; anything else goes to the
            // base visitor.
            var libPrim = pluginNode as PluginPrimitiveNode;
            if (null != libPrim)
                SerializeAsLegacyPrimitive(libPrim);
            else if (_supportedPlugins.ContainsKey(pluginNode.GetType()))
                SerializeAsLegacyNode(pluginNode);
            else
                base.VisitPluginNode(pluginNode);
        }

        /// <summary>
        /// Serializes a legacy node into JSON output.
        /// </summary>
        public void SerializeAsLegacyPrimitive(PluginPrimitiveNode pluginPrimitive)
        {
            VIOutput.Append(ObjectStart);

            AppendNodeTypeAndSourceId(pluginPrimitive, JTPrimitive).Append(",");
            int primitiveIndex;
            // A node that supplies its own native resource id takes priority over the id map.
            var primLegacy = pluginPrimitive as INativeResourceIdProvider;
            if (null != primLegacy)
                primitiveIndex = primLegacy.NativeResourceId;
            else
                primitiveIndex = PrimitiveResourceIdMap.GetId(pluginPrimitive);
            AppendPair(JsonSerializer.JNPrimitiveId, primitiveIndex).Append(",");
            SerializeLegacyCommon(pluginPrimitive, GetPluginNodeAttributes(pluginPrimitive));
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Visits a LegacyPrimitive
        /// </summary>
        public void VisitLegacyPrimitive(LegacyPrimitive legacyPrimitive)
        {
            VIOutput.Append(ObjectStart);

            AppendNodeTypeAndSourceId(legacyPrimitive, JTPrimitive).Append(",");
            AppendPair(JsonSerializer.JNPrimitiveId, legacyPrimitive.ResourceId).Append(",");
            SerializeLegacyCommon(legacyPrimitive, legacyPrimitive.Attributes);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a legacy node into JSON output.
        /// </summary>
        public void SerializeAsLegacyNode(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            string resourceId = _supportedPlugins[pluginNode.GetType()];

            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(pluginNode, resourceId).Append(",");

            SerializeLegacyCommon(pluginNode, GetPluginNodeAttributes(pluginNode));

            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Visits a LegacyNode
        /// </summary>
        public void VisitLegacyNode(LegacyNode legacyNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(legacyNode, legacyNode.ResourceName).Append(",");
            SerializeLegacyCommon(legacyNode, legacyNode.Attributes);
            VIOutput.Append(ObjectEnd);
        }

        private void SerializeLegacyCommon(Node node, IDictionary<string, object> attributes)
        {
            if (null != _attributeTokenOverrides)
            {
                SerializeOverrideAttributes(node);
            }
            SerializeNodeSpecificAttributes(attributes);
            AppendNodeTerminals(node);
            AppendDownstreamNodes(node);
        }

        private void SerializeNodeSpecificAttributes(IDictionary<string, object> attributes)
        {
            if (attributes.Any())
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":").Append(ObjectStart);
                var needComma = false;
                foreach (var attributePair in attributes)
                {
                    if (needComma)
                        VIOutput.Append(",");
                    needComma = true;

                    // Only bool, int and string values can be written; any other type throws. A
                    // non-empty list ends with a comma because terminal lists follow it.
                    if (attributePair.Value is bool)
                        AppendPair(attributePair.Key, (bool)attributePair.Value);
                    else if (attributePair.Value is int)
                        AppendPair(attributePair.Key, (int)attributePair.Value);
                    else if (attributePair.Value is string)
                        AppendPair(attributePair.Key, QuoteAndEscape((string)attributePair.Value));
                    else
                        throw new NotImplementedException("unhandled attribute type: " + attributePair.Value);
                }
                VIOutput.Append(ObjectEnd).Append(",");
            }
        }

        /// <summary>
        /// Serializes a call python function node to a JSON output.
        /// </summary>
        public void VisitCallPythonFunctionNode(CallPythonFunctionNode callPythonFunctionNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(callPythonFunctionNode, JTCallPythonFunctionNode).Append(",");
            AppendTerminalList(JNTerminalInput, callPythonFunctionNode.InputTerminals);
            VIOutput.Append(",");
            AppendNumPyArrayConfiguredInputTerminalIndices(JNNumPyTerminals, callPythonFunctionNode);

            var outputTerminalsSerializationInfo = TerminalSerializationInfo.FromTerminals(callPythonFunctionNode.OutputTerminals)
                .ToList();

            // Two placeholder outputs with id -1 are added: a Path at position 0, and a String at
            // position 2 counting from after that insert.
            TerminalSerializationInfo parentPath = new TerminalSerializationInfo
            {
                DataType = SolvaNia.Path,
                UniqueId = -1
            };
            TerminalSerializationInfo pythonFilePath = new TerminalSerializationInfo
            {
                DataType = SolvaNia.String,
                UniqueId = -1
            };
            outputTerminalsSerializationInfo.Insert(0, parentPath);
            outputTerminalsSerializationInfo.Insert(2, pythonFilePath);

            AppendTerminalList(JNTerminalOutput, outputTerminalsSerializationInfo);

            AppendDownstreamNodes(callPythonFunctionNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a Loop Node into JSON output.
        /// </summary>
        protected override void VisitLoop(Loop loop)
        {
            Log.Assert(3157080986, false, "Should not get here");
            base.VisitLoop(loop);
        }

        /// <summary>
        /// Serializes a Timed Loop Node into JSON output
        /// </summary>
        /// <param name="nativeTimedLoop"></param>
        public void VisitNativeTimedLoop(NativeTimedLoop nativeTimedLoop)
        {
            Log.Assert(3136666086, false, "Should not get here");
        }

        /// <summary>
        /// Serializes a Timed Loop Node into JSON output
        /// </summary>
        /// <param name="nativeTimedLoop"></param>
        public async Task VisitNativeTimedLoopAsync(NativeTimedLoop nativeTimedLoop)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(nativeTimedLoop, JTTimedLoop);
            VIOutput.Append(",");
            AppendPair(JTTimedLoopAlarm, QuoteAndEscape(nativeTimedLoop.AlarmName)).Append(",");
            AppendPair(JTTimedLoopDefaultSourceName, QuoteAndEscape(nativeTimedLoop.DefaultSourceName)).Append(",");
            AppendPair(JTTimedLoopDefaultSourceType, QuoteAndEscape(nativeTimedLoop.DefaultSourceType)).Append(",");
            AppendPair(JTTimedLoopSourceWired, nativeTimedLoop.IsSourceWired).Append(",");
            AppendPair(JTTimedLoopStructureNameWired, nativeTimedLoop.IsStructureNameWired).Append(",");
            AppendPair(JTTimedLoopTimedStructureType, (uint)nativeTimedLoop.StructureType).Append(",");
            await VisitLoopAsync(nativeTimedLoop);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a Loop Node into JSON output.
        /// </summary>
        protected override async Task VisitLoopAsync(Loop loop)
        {
            // for loops do not have conditions.  Just set the condition
            // here permenantly to the "Stop When True" value.
            LoopConditionType condition = LoopConditionType.StopIfTrue;
            // Loops with no condition terminal, such as for loops, are written with StopIfTrue.
            if (null != loop.LoopCondition)
            {
                condition = loop.LoopCondition.LoopConditionMode;
            }
            AppendPair(JNLoopCondition, condition).Append(",");

            // If the loop has a feedback node initializer, store the index of the initializer to be referenced by the feedback input node
            if (loop.BorderNodes.OfType<FeedbackInitializerNode>().Any())
            {
                // Indices start at 1 and increase in the order loops are visited: the first loop
                // with an initializer gets 1, the second gets 2.
                int loopIndex = _loopWithFeedbackInitializerIndices.Count + 1;
                _loopWithFeedbackInitializerIndices[loop] = loopIndex;
                AppendPair(JNFeedbackIndex, loopIndex).Append(",");
            }

            await VisitStructureAsync(loop);
        }

        /// <summary>
        /// Serializes a LoopCondition Node into JSON output.
        /// </summary>
        protected override void VisitLoopCondition(LoopCondition loopCondition)
        {
            AppendSimpleNode(loopCondition, JTLoopCondition);
        }

        /// <summary>
        /// Serializes a LoopIteration Node into JSON output.
        /// </summary>
        protected override void VisitLoopIteration(LoopIteration loopIteration)
        {
            AppendSimpleNode(loopIteration, JTLoopIteration);
        }

        /// <summary>
        /// Serializes a LoopMax Node into JSON output.
        /// </summary>
        protected override void VisitLoopMax(LoopMax loopMax)
        {
            AppendSimpleNode(loopMax, JTLoopMax);
        }

        private IDictionary<string, object> GetPluginNodeAttributes(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            if (pluginNode is BuildMatrixNode)
            {
                var isRow = (((BuildMatrixNode)pluginNode).AppendMode == BuildMatrixMode.AppendByRows);
                return new Dictionary<string, object> {
                    // old way
                    {JsonSerializer.JNColumn, isRow},
                    {JsonSerializer.JNRow, !isRow},

                    // new way
                    {"c", false},
                };
            }
            if (pluginNode is SetSubMatrixNode)
            {
                return new Dictionary<string, object> {
                    {JsonSerializer.JNMatrixDiagonal, true},
                    {JsonSerializer.JNMatrixElements, true}
                };
            }
            if (pluginNode is SetMatrixElementsNode || pluginNode is GetMatrixElementsNode)
            {
                return new Dictionary<string, object> {
                    {JsonSerializer.JNMatrixDiagonal, false},
                    {JsonSerializer.JNMatrixElements, true}
                };
            }
            if (pluginNode is SetMatrixDiagonalNode || pluginNode is GetMatrixDiagonalNode)
            {
                return new Dictionary<string, object> {
                    {JsonSerializer.JNMatrixDiagonal, true},
                    {JsonSerializer.JNMatrixElements, false}
                };
            }
            if (pluginNode is GetSubMatrixPrimitive)
            {
                return new Dictionary<string, object> {
                    {JsonSerializer.JNMatrix, true}
                };
            }
            if (pluginNode is WriteToTextFilePrimitive)
            {
                return new Dictionary<string, object>
                {
                    {"eol", ((WriteToTextFilePrimitive)pluginNode).ConvertEndOfLine}
                };
            }
            if (pluginNode is ReadFromTextFilePrimitive)
            {
                return new Dictionary<string, object>
                {
                    {"rl", ((ReadFromTextFilePrimitive)pluginNode).ReadLines},
                    {"eol", ((ReadFromTextFilePrimitive)pluginNode).ConvertEndOfLine}
                };
            }
            return _emptyAttributeDictionary;
        }

        private struct TerminalSerializationInfo
        {
            public int UniqueId { get; set; }

            public string SourceModelIdentifierString { get; set; }

            public ValriTor DataType { get; set; }

            public string Name { get; set; }

            public static IEnumerable<TerminalSerializationInfo> FromTerminals(IEnumerable<Terminal> terminals)
            {
                return terminals.Select(t => FromTerminal(t));
            }

            public static IEnumerable<TerminalSerializationInfo> FromTerminals(IEnumerable<Terminal> terminals, Func<ValriTor, ValriTor> typeTransformFunction)
            {
                return terminals.Select(t => FromTerminal(t, typeTransformFunction));
            }

            public static IEnumerable<TerminalSerializationInfo> FromNamedTerminals(IEnumerable<Terminal> terminals)
            {
                return terminals.Select(t => FromNamedTerminal(t));
            }

            public static TerminalSerializationInfo FromTerminal(Terminal terminal)
            {
                var ret = new TerminalSerializationInfo()
                {
                    UniqueId = terminal.UniqueId,
                    SourceModelIdentifierString = terminal.SourceModelIdentifierString,
                    DataType = terminal.DataType,
                };
                return ret;
            }

            private static TerminalSerializationInfo FromNamedTerminal(Terminal terminal)
            {
                TerminalSerializationInfo ret = FromTerminal(terminal);
                ret.Name = terminal.Identifier;
                return ret;
            }

            private static TerminalSerializationInfo FromTerminal(Terminal terminal, Func<ValriTor, ValriTor> typeTransformFunction)
            {
                TerminalSerializationInfo ret = FromTerminal(terminal);
                ret.DataType = typeTransformFunction(terminal.DataType);
                return ret;
            }
        }

        /// <summary>
        /// Terminals keep their created order unless, within the first terminal-count parameters,
        /// some call index is lower than the one before it. Only then are they sorted.
        /// </summary>
        private static IEnumerable<Terminal> ReorderTerminalsInPositionOrder(MethodCall methodCall)
        {
            int callIndexNumber = 0;
            // Check whether the CallPos attribute reordering should be performed at all or should the terminals be serialized in the order they were created.
            bool performCallIndexReordering = false;
            ValriTor[] parameters = null;

            ValriTor methodDescriptor = methodCall.MethodSignature;
            ValriTor callPositionPropertyName = ParameterCallIndex.ContainsCallIndexAttribute(methodDescriptor) ? methodDescriptor : ValriTor.Unset;
            if (!callPositionPropertyName.IsUnset())
            {
                parameters = methodDescriptor.GetParameters().ToArray();

                int terminalCount = methodCall.Terminals.Count;

                // When there are fewer parameters than terminals the check is skipped, so the
                // created order is kept.
                if (parameters.Length >= terminalCount)
                {
                    for (int terminalIndex = 0; terminalIndex < terminalCount; terminalIndex++)
                    {
                        int callIndex = ParameterCallIndex.GetCallIndex(callPositionPropertyName, parameters[terminalIndex]);

                        if (callIndex < callIndexNumber)
                        {
                            performCallIndexReordering = true;
                            break;
                        }
                        callIndexNumber = callIndex;
                    }
                }
            }

            if (!performCallIndexReordering)
            {
                return methodCall.Terminals;
            }

            List<Terminal> orderedTerminalList = new List<Terminal>(methodCall.Terminals);
            var comparer = new CompareMethodCallTerminals(callPositionPropertyName, parameters);
            orderedTerminalList.Sort(comparer);

            return orderedTerminalList;
        }

        /// <summary>
        /// Inputs always come before outputs. Within the same direction terminals are ordered by
        /// the call index of the parameter at each terminal's Index.
        /// </summary>
        private sealed class CompareMethodCallTerminals : IComparer<Terminal>
        {
            // Parameter list in the same order as the terminal instances
            private readonly ValriTor[] _parameters;
            private readonly ValriTor _callIndex;

            public CompareMethodCallTerminals(ValriTor callIndex, ValriTor[] parameters)
            {
                _parameters = parameters;
                _callIndex = callIndex;
            }

            public int Compare(Terminal item1, Terminal item2)
            {
                if (ReferenceEquals(item1, item2))
                {
                    return 0;
                }

                // Inputs always go before outputs, regardless of their position attribute.
                if (item1.IsInput && item2.IsOutput)
                {
                    return -1;
                }

                // Outputs always go after inputs, regardless of their position attribute.
                if (item1.IsOutput && item2.IsInput)
                {
                    return 1;
                }

                int callIndex = ParameterCallIndex.GetCallIndex(_callIndex, _parameters[item1.Index]) - ParameterCallIndex.GetCallIndex(_callIndex, _parameters[item2.Index]);

                if (callIndex != 0)
                {
                    return callIndex;
                }

                // Equal call indices keep the terminals in their index order.
                return item1.Index.CompareTo(item2.Index);
            }
        }

        /// <summary>
        /// Serializes a MergeErrors Node into JSON output.
        /// </summary>
        protected override void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(mergeErrorsNode, JTMergeErrors);
            VIOutput.Append(",");

            // Handle the deprecated instance of this node with one input.
            if (mergeErrorsNode.InputTerminals.Count == 2 && !mergeErrorsNode.ErrorInTerminals.ElementAt(1).IsConnected)
            {
                AppendTerminalLists(mergeErrorsNode.InputTerminals.Take(1), mergeErrorsNode.OutputTerminals);
            }
            else
            {
                AppendNodeTerminals(mergeErrorsNode);
            }

            AppendDownstreamNodes(mergeErrorsNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a breakpoint node into JSON.
        /// </summary>
        /// <param name="debugPoint">The breakpoint node.</param>
        protected override void VisitDebugPoint(DebugPoint debugPoint)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(debugPoint, JTDebugPoint).Append(",");
            AppendPair(JNIsForDiagram, debugPoint.IsForDiagram);
            if (debugPoint.Terminals.Any())
            {
                VIOutput.Append(",");
                AppendNodeTerminals(debugPoint);
            }
            AppendDownstreamNodes(debugPoint);
            VIOutput.Append(ObjectEnd);
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            throw new InvalidOperationException("Should not reach non async version");
        }

        private void AppendAssemblyInformationForNode(Node node)
        {
            // Only .NET reference terminals count. Each assembly is written once, however many
            // terminals use it.
            IEnumerable<ValriTor> dotNetReferenceTypes = node.Terminals
                                                            .Where(x => x.DataType.IsDotNetReference())
                                                            .Select(x => x.DataType);
            if (dotNetReferenceTypes.Any())
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAssemblyInformation)).Append(":");
                VIOutput.Append("[");

                var uniqueAssemblyFullNames = new HashSet<string>();
                bool hasAddedAssemblyElement = false;
                foreach (ValriTor refType in dotNetReferenceTypes)
                {
                    string assemblyFullName = DotNetTypeParseHelperDeprecated.GetAssemblyFullName(refType);
                    if (!uniqueAssemblyFullNames.Contains(assemblyFullName))
                    {
                        uniqueAssemblyFullNames.Add(assemblyFullName);
                        if (hasAddedAssemblyElement)
                        {
                            VIOutput.Append(",");
                        }
                        VIOutput.Append(ObjectStart);
                        AppendPair(JsonSerializer.JNAssemblyFullName, JsonSerializationHelper.MakeStringLiteral(assemblyFullName));
                        VIOutput.Append(",");
                        AppendPair(JsonSerializer.JNAssemblyPath, QuoteAndEscape(DotNetTypeParseHelperDeprecated.GetAssemblyPath(refType)));
                        VIOutput.Append(ObjectEnd);
                        hasAddedAssemblyElement = true;
                    }
                }
                VIOutput.Append("]");
                VIOutput.Append(",");
            }
        }

        /// <summary>
        /// Enums become their underlying type, including inside arrays of any rank. Other types are
        /// returned unchanged.
        /// </summary>
        private static ValriTor GetTypeExpectedByRuntimeForDotNet(ValriTor currentType)
        {
            ValriTor typeToReturn = currentType;
            if (currentType.IsEnumeration())
            {
                typeToReturn = currentType.GetDataType();
            }

            if (currentType.IsArray())
            {
                ValriTor elementType = currentType.GetElementType();
                ValriTor transformedNestedType = GetTypeExpectedByRuntimeForDotNet(elementType);
                if (transformedNestedType != elementType)
                {
                    typeToReturn = transformedNestedType.MakeArray(currentType.GetRank());
                }
            }

            return typeToReturn;
        }

        /// <summary>
        /// Serializes a method call into JSON output.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override async Task VisitMethodCallAsync(MethodCall methodCall)
        {
            // ActiveX and .NET methods are written as invoke nodes, native methods as library
            // calls, and everything else as a sub-VI.
            if (ShouldSerializeAsInvokeNode(methodCall))
            {
                SerializeAsInvokeNode(methodCall);
            }
            else if(ShouldSerializeAsNativeMethodCall(methodCall))
            {
                SerializeAsNativeMethodCall(methodCall);                
            }
            else
            {
                await SerializeAsSubVIAsync(methodCall);
            }
        }

        private void SerializeAsInvokeNode(MethodCall methodCall)
        {
            bool isConstuctor = methodCall.MethodSignature.GetIsConstructor();
            ValriTor invokedType = methodCall.MethodSignature.GetDeclaringType();

            // write out VIO and Invoke Node Refnum ins and outs
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(methodCall,
                isConstuctor ? JsonSerializer.JTConstructorNode : JsonSerializer.JTInvokeNode);
            VIOutput.Append(",");
            AppendPair(JNMethodCallName, JsonSerializationHelper.Quote(methodCall.MethodSignature.GetUserDefinedName()));
            VIOutput.Append(",");
            AppendPair(JsonSerializer.JNInvokeNodeRefnumType, TypeSerializer.BasicTypeFromValriTor(invokedType, TypeInfo));
            VIOutput.Append(",");

            Func<ValriTor, ValriTor> typeTransform = _noTypeTransformation;
            if (invokedType.IsDotNetReference())
            {
                AppendAssemblyInformationForNode(methodCall);
                typeTransform = GetTypeExpectedByRuntimeForDotNet;
            }

            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNMethodCallFixedTerminals)).Append(":");
            VIOutput.Append(ObjectStart);
            var borderTerminals = new List<Terminal>();
            // A constructor has no instance input, so only instance out and the error terminals
            // are fixed.
            if (!isConstuctor)
            {
                borderTerminals.Add(methodCall.InstanceInTerminal);
            }
            borderTerminals.Add(methodCall.InstanceOutTerminal);
            borderTerminals.Add(methodCall.ErrorInTerminal);
            borderTerminals.Add(methodCall.ErrorOutTerminal);
            AppendTerminalLists(
                TerminalSerializationInfo.FromTerminals(borderTerminals.Where(term => term.IsInput), typeTransform),
                TerminalSerializationInfo.FromTerminals(borderTerminals.Where(term => term.IsOutput), typeTransform));

            VIOutput.Append(ObjectEnd);
            VIOutput.Append(",");

            // write out method's returns and parameters
            var returnType = methodCall.MethodSignature.GetReturnType();
            var parameters = methodCall.MethodSignature.GetParameters();

            // Surround the below in a "faux" parameters", which more closely matches the other node kinds.
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNMethodParameters)).Append(":");
            VIOutput.Append("[");
            // The return parameter is always element 0 and the declared parameters follow it.
            AddParameterInfoToArray(methodCall, returnType, true); // return parameter

            for (int parameterIndex = 0, parameterCount = parameters.Count;
                 parameterIndex < parameterCount;
                 ++parameterIndex)
            {
                VIOutput.Append(",");
                AddParameterInfoToArray(methodCall, parameters.ElementAt(parameterIndex), false);
            }
            VIOutput.Append("]");

            AppendDownstreamNodes(methodCall);
            VIOutput.Append(ObjectEnd);
        }

        private async Task SerializeAsSubVIAsync(MethodCall methodCall)
        {
            ValriTor methodSignature = methodCall.MethodSignature;

            VIOutput.Append(ObjectStart);
            if (methodSignature.DoesNotImplementMocCompilerAttribute())
            {
                throw new NotImplementedException(methodCall.ToString());
            }

            AppendNodeTypeAndSourceId(methodCall, JTSubVI);
            // More than 512 terminals throws before any terminal data is written.
            if (methodCall.Terminals.Count > 512)
            {
                throw new NotSupportedException("Sub-VI call can't have more than 512 terminals in NCG.");
            }

            VIOutput.Append(",");

            var subVIName = GetMethodCallTargetNameAsString(methodCall, methodSignature);
            AppendPair(JNMethodCallName, QuoteAndEscape(subVIName)).Append(",");
            AppendPair(JNMethodCallShouldPreallocate, SharedCloneAllocationStrategyHelpers.GetShouldPreallocate(methodCall)).Append(",");
            if (methodCall.GetShouldReserveClonePerDynamicCallSite())
            {
                AppendPair(JNReserveCloneForStatelessCallee, true).Append(",");
            }

            var cpcSettings = await ConnectorPaneTypeMapMapping.GetConnectorPaneSettingsAsync(methodCall.TargetName, methodSignature);
            AppendPair(JNCPTMFlags, cpcSettings.Value).Append(",");
            var cpcPosition = VIRefnumJsonSerializationHelpers.EncodeConnectorPaneSize(
                methodSignature.GetConnectorPaneHeight(), methodSignature.GetConnectorPaneWidth());

            AppendPair(JNCPTMPattern, cpcPosition);

            VIOutput.Append(",");
            AppendPair(JNCallParentMethod, methodCall.IsCallParentMethod).Append(",");
            if (methodCall.IsCallParentMethod)
            {
                // Serialize the parent class data type.
                AppendPair(JNParentClassType, TypeSerializer.BasicTypeFromValriTor(methodCall.DfirRoot.GetDeclaringType().GetBaseType(), TypeInfo)).Append(",");
            }

            // Adaptive inplaceness is on only when the callee belongs to another named component
            // and the call has no more than 28 terminals.
            bool doAdaptiveInplaceness = !string.IsNullOrEmpty(methodCall.TargetName.OwningComponentRuntimeName) &&
                    methodCall.TargetName.OwningComponentRuntimeName != methodCall.DfirRoot.Name.OwningComponentRuntimeName &&
                    methodCall.Terminals.Count <= 28;

            AppendPair(JNAdaptiveInplacenessCall, doAdaptiveInplaceness).Append(",");

            VIOutput.Append(JsonSerializationHelper.Quote(JNVIThrallMap)).Append(":");
            VIOutput.Append("[");
            ThrallMap thrallMap = methodSignature.GetThrallMapAttribute();
            if (thrallMap != null)
            {
                Dictionary<string, int> connectorPaneDataItemIdByName =
                    CreateParameterConnectorPaneNameToDataItemIndexMap(methodSignature);

                AppendThrallMapEntries(thrallMap, connectorPaneDataItemIdByName);
            }

            VIOutput.Append("]")
                    .Append(",");

            VIOutput.Append(JsonSerializationHelper.Quote(JNMethodCallTerminals)).Append(":");
            VIOutput.Append("[");

            IEnumerable<Terminal> terminalListOrdered = ReorderTerminalsInPositionOrder(methodCall);
            await AppendMethodCallTerminalsAsync(terminalListOrdered, methodCall, methodSignature);

            VIOutput.Append("]");

            AppendDownstreamNodes(methodCall);
            VIOutput.Append(ObjectEnd);
        }

        private string GetMethodCallTargetNameAsString(MethodCall methodCall, ValriTor methodSignature)
        {
            string targetName;
            if(!methodSignature.DoesNotImplementMocCompilerAttribute())
            {
                // A relative target name is made absolute by putting the compiled VI's identifiers
                // in front of it.
                if (!methodCall.TargetName.SourceName.IsAbsolute)
                {
                    targetName = ConvertRelativeNameToAssumedAbsoluteName(methodCall.TargetName).ConvertToEncodedRuntimeName(_targetName);
                }
                else
                {
                    targetName = methodCall.TargetName.ConvertToEncodedRuntimeName(_targetName);
                }
            }
            else
            {
                targetName = methodSignature.GetName();
            }
            return targetName;
        }

        private CompilableDefinitionName ConvertRelativeNameToAssumedAbsoluteName(CompilableDefinitionName relativeName)
        {
            var combinedSourceNames = new List<string>();
            combinedSourceNames.AddRange(_targetName.Identifiers);
            combinedSourceNames.AddRange(relativeName.SourceName.Identifiers);

            string owningComponentName = relativeName.OwningComponentRuntimeName;

            return new CompilableDefinitionName(
                new QualifiedName(combinedSourceNames),
                owningComponentName);
        }

        private void AppendCallByReferenceTargetTerminals(CallByReferenceNode callByRefNode)
        {
            bool hasAppended = false;
            var parameterIndex = 0;

            foreach (ValriTor parameter in callByRefNode.MethodSignature.GetParameters())
            {
                string parameterName = parameter.GetUserDefinedName();
                Terminal terminal = callByRefNode.GetTerminal(parameterName);

                if (terminal != null)
                {
                    if (hasAppended)
                    {
                        VIOutput.Append(",");
                    }
                    hasAppended = true;

                    VIOutput.Append(ObjectStart);
                    AppendPair(JNTerminalId, terminal.UniqueId).Append(",");
                    AppendPair(JNTerminalName, JsonSerializationHelper.Quote(parameterName)).Append(",");
                    AppendPair(JNSourceIdentifier, JsonSerializationHelper.MakeStringLiteral(terminal.SourceModelIdentifierString)).Append(",");

                    var parameterType = terminal.DataType;
                    AppendPair(JNTerminalType, TypeSerializer.BasicTypeFromValriTor(parameterType, TypeInfo)).Append(",");
                    AppendPair(JNMethodCallTerminalDirection, terminal.Direction).Append(",");

                    AttributeValue? ptabAttribute = parameter.TryGetAttributeValue(NativeDataLibrary.PtabAttributeName);

                    // A ptab attribute takes priority over the ptab derived from the parameter;
                    // "pos" is written only when the attribute is missing.
                    string ptabValue = ptabAttribute.HasValue ? ptabAttribute.Value.Value.ToString() : VIRefnumJsonSerializationHelpers.GetPtabValue(parameter).ToString(CultureInfo.InvariantCulture);
                    AppendPair(JNPTab, ptabValue);
                    VIOutput.Append(",");

                    // Only add the connector pane position from the name map if we didn't find the ptab in our attribute.
                    if (!ptabAttribute.HasValue)
                    {
                        AppendPair(JNNGPosition, VIRefnumJsonSerializationHelpers.EncodeConnectorPanePositionValue(parameterName)).Append(",");
                    }

                    AttributeValue? callPosAttribute = parameter.TryGetAttributeValue(NativeDataLibrary.IndexAttributeName);

                    // Without an index attribute, the parameter's position in the signature is
                    // used, counting parameters that have no terminal.
                    AppendPair(JNSubVITerminalConnectorPaneIndex, callPosAttribute.HasValue ? callPosAttribute.Value.Value.ToString() : parameterIndex.ToString(CultureInfo.InvariantCulture));

                    VIOutput.Append(ObjectEnd);
                }

                ++parameterIndex;
            }
        }

        private async Task AppendMethodCallTerminalsAsync(IEnumerable<Terminal> terminalListOrdered, MethodCall methodCall, ValriTor methodSignature)
        {
            var needComma = false;
            int connectorPaneIndex = 0;

            // Call by reference node methodCall.GetParameterInfo(terminal) doesn't honor the positional order and returns InOut for all dynamically dispatched parameters.
            // In an absence of formal spec defining what "dummy" parameter names VI Server offers, we provide three incrementing dummy names just like
            // the runtime does.
            int index = 0;

            foreach (Terminal terminal in terminalListOrdered)
            {
                if (needComma)
                {
                    VIOutput.Append(",");
                }
                needComma = true;

                VIOutput.Append(ObjectStart);
                AppendPair(JNTerminalId, terminal.UniqueId).Append(",");
                string parameterConnectorPaneName = string.Empty;
                if (!methodCall.IsCalledByReference)
                {
                    parameterConnectorPaneName = await ConnectorPaneTypeMapMapping.GetParameterNameAsync(methodCall.TargetName, methodSignature, connectorPaneIndex);
                }
                else
                {
                    parameterConnectorPaneName = _dummyNames.ElementAt(index++);
                }

                AppendPair(JNTerminalName, QuoteAndEscape(parameterConnectorPaneName)).Append(",");
                AppendPair(JNSourceIdentifier, JsonSerializationHelper.MakeStringLiteral(terminal.SourceModelIdentifierString)).Append(",");

                // A reference wire terminal on a call to the parent method is given the type of
                // the caller's first InOut data item; First throws if there is none.
                var terminalType = (methodCall.IsCallParentMethod && terminal.Usage == TerminalUsage.Reference)
                                       ? methodCall.DfirRoot.DataItems.First(dataItem => dataItem.ConnectorPaneInputPassingRule == NIParameterPassingRule.InputOutput).DataType
                                       : terminal.DataType;
                AppendPair(JNTerminalType, TypeSerializer.BasicTypeFromValriTor(terminalType, TypeInfo)).Append(",");
                AppendPair(JNMethodCallTerminalDirection, terminal.Direction).Append(",");

                if (!methodCall.IsCalledByReference)
                {
                    ValriTor parameter = methodCall.GetParameterInfo(terminal);
                    var parameterPassingRule = terminal.IsOutput
                        ? parameter.GetOutputParameterPassingRule()
                        : parameter.GetInputParameterPassingRule();
                    uint paddingValue = await ConnectorPaneTypeMapMapping.GetParameterSettingsAsync(methodCall.TargetName, methodSignature, connectorPaneIndex, terminal.IsOutput, parameterPassingRule);
                    paddingValue |= GetPTab(parameterPassingRule);
                    AppendPair(JNPTab, paddingValue);
                }
                else
                {
                    // Calls made by reference get a fixed padding value of 512 and no passing rule
                    // bits.
                    int describeOnlyPaddingValue = 512;
                    AppendPair(JNPTab, describeOnlyPaddingValue);
                }
                VIOutput.Append(",");
                AppendPair(JsonSerializer.JNNGPosition, VIRefnumJsonSerializationHelpers.EncodeConnectorPanePositionValue(terminal.Identifier));

                // For VIs, add the connector pane index as well.
                if (!methodSignature.DoesNotImplementMocCompilerAttribute())
                {
                    VIOutput.Append(",");
                    AppendPair(JNSubVITerminalConnectorPaneIndex, connectorPaneIndex++);
                }
                VIOutput.Append(ObjectEnd);
            }
        }

        private static bool ShouldSerializeAsInvokeNode(MethodCall methodCall)
        {
            ValriTor signature = methodCall.MethodSignature;
            return signature.IsActiveXMethod() || MethodCall.IsDotNetMethodTypeHack(signature) ;
        }

        private static bool ShouldSerializeAsNativeMethodCall(MethodCall methodCall)
        {
            return NativeMethodType.IsNativeMethodType(methodCall.MethodSignature);
        }

        /// <summary>
        /// Serializes a call by reference node into JSON output.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override Task VisitCallByReferenceNodeAsync(CallByReferenceNode callByReferenceNode)
        {
            VIOutput.Append(ObjectStart);

            ValriTor methodSignature = callByReferenceNode.MethodSignature;
            AppendNodeTypeAndSourceId(callByReferenceNode, JsonSerializer.JTCallByReferenceNode);

            VIOutput.Append(",");
            AppendPair(JsonSerializer.JNCallByReferenceCallStyle, QuoteAndEscape(callByReferenceNode.CallByReferenceStyle.ToString()));

            VIOutput.Append(",");
            AppendPair(JsonSerializer.JNCallByReferenceLoadType, QuoteAndEscape(callByReferenceNode.CallByReferenceLoadType.ToString()));

            VIOutput.Append(",");
            AppendPair(JsonSerializer.JNCallByReferenceWaitNodeTimeoutInMilliseconds, callByReferenceNode.WaitOnAsynchronousTimeoutInMilliseconds);

            VIOutput.Append(",");
            Terminal[] callByReferenceFixedTerminals = callByReferenceNode.Terminals.Take(callByReferenceNode.FixedTerminalCount).ToArray();

            AppendTerminalLists(TerminalSerializationInfo.FromNamedTerminals(callByReferenceFixedTerminals.Where(t => t.IsInput)),
                                TerminalSerializationInfo.FromNamedTerminals(callByReferenceFixedTerminals.Where(t => t.IsOutput)));

            VIOutput.Append(",");

            ValriTor attributeCluster = methodSignature;
            AttributeValue? flagsAttribute = attributeCluster.TryGetAttributeValue(NativeDataLibrary.FlagsAttributeName);

            // Without a flags attribute, 512 is used, the same value as for terminals of calls
            // made by reference.
            string flagValue = flagsAttribute.HasValue ? flagsAttribute.Value.Value.ToString() : 512u.ToString(CultureInfo.InvariantCulture);
            AppendPair(JsonSerializer.JNCPTMFlags, flagValue);
            VIOutput.Append(",");

            AttributeValue? patternAttribute = attributeCluster.TryGetAttributeValue(NativeDataLibrary.PatternAttributeName);

            if (patternAttribute.HasValue)
            {
                AppendPair(JsonSerializer.JNIsInterop, "1");
                VIOutput.Append(",");
                AppendPair(JsonSerializer.JNCPTMPattern, patternAttribute.Value.Value.ToString());
            }
            else
            {
                AppendPair(JsonSerializer.JNIsInterop, "0");
                VIOutput.Append(",");
                AppendPair(JsonSerializer.JNCPTMPattern, VIRefnumJsonSerializationHelpers.EncodeConnectorPaneSize(
                    methodSignature.GetConnectorPaneHeight(), methodSignature.GetConnectorPaneWidth()));
            }
            VIOutput.Append(",");

            AttributeValue? numberOfElementsAttribute = attributeCluster.TryGetAttributeValue(NativeDataLibrary.NumberOfElementsName);

            AppendPair(JsonSerializer.JNCPTMNumberOfElements, numberOfElementsAttribute.HasValue ? numberOfElementsAttribute.Value.Value.ToString() : methodSignature.GetParameters().Count.ToString(CultureInfo.InvariantCulture));
            VIOutput.Append(",");

            // Even though we're not using the result of ReorderTerminalsInPositionOrder, we still need to
            // perform the reordering to force persisted UDR terminal instances into the right order.
            ReorderTerminalsInPositionOrder(callByReferenceNode);

            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNMethodCallTerminals)).Append(":");
            VIOutput.Append("[");

            AppendCallByReferenceTargetTerminals(callByReferenceNode);

            VIOutput.Append("]");

            AppendDownstreamNodes(callByReferenceNode);
            VIOutput.Append(ObjectEnd);
            return AsyncHelpers.CompletedTask;
        }

        private ParameterFlags GetParameterFlag(MethodCall methodCall, ValriTor parameterType, bool isReturnType)
        {
            ParameterFlags flags;

            // The return value is always treated as output. A type that is not a parameter falls
            // through to output as well.
            if (isReturnType)
            {
                flags = ParameterFlags.ParameterOut;
            }
            else if (parameterType.IsInputOnlyParameter())
            {
                flags = ParameterFlags.ParameterIn;
            }
            else if (parameterType.IsOutputOnlyParameter())
            {
                flags = ParameterFlags.ParameterOut;
            }
            else if (parameterType.IsParameter())
            {
                flags = ParameterFlags.ParameterInOut;
            }
            else
            {
                flags = ParameterFlags.ParameterOut;
            }

            if (ShouldSetEnumParameterFlag(methodCall, parameterType))
            {
                flags |= ParameterFlags.ParameterIsEnumType;
            }

            return flags;
        }

        private static bool ShouldSetEnumParameterFlag(MethodCall methodCall, ValriTor parameterType)
        {
            bool isParameterType = parameterType.IsParameter();
            ValriTor undecoratedParameterType = parameterType;
            bool isActiveXEnumAsInt = parameterType.HasEnumTypeAttribute();

            bool isDotNetEnumAsInt = false;
            Terminal terminal = methodCall.GetTerminalInfo(parameterType).First;
            if (terminal != null && terminal.IsDotNetEnumerationExposedAsInteger())
            {
                 isDotNetEnumAsInt = true;
            }
            if (isParameterType)
            {
                undecoratedParameterType = parameterType.GetDataType();
            }

            // Recurses into array element types, so an array of enums is flagged too.
            return isActiveXEnumAsInt || isDotNetEnumAsInt
                || undecoratedParameterType.IsEnumeration()
                || (undecoratedParameterType.IsArray() && ShouldSetEnumParameterFlag(methodCall, undecoratedParameterType.GetElementType()));
        }

        private bool IsParameterIsOptional(ValriTor parameterType, bool isReturnType)
        {
            // For return types of constructor nodes, the passing rule annotation isn't there, but the node always allocates.
            if (isReturnType && !parameterType.IsParameter())
            {
                return false;
            }
            // The check for AllocatingInput is for the hub and spoke case, while the check for AllocatingOutput is for the simple output hub case.
            return parameterType.GetInputParameterPassingRule() == NIParameterPassingRule.AllocatingInput
                || parameterType.GetOutputParameterPassingRule() == NIParameterPassingRule.AllocatingOutput;
        }

        private void AddParameterInfoToArray(MethodCall invokeNodeRef, ValriTor parameterType, bool isReturnType)
        {
            VIOutput.Append(ObjectStart);
            bool isConstructorReturnParameter = false;

            ValriTor methodDeclaringType = invokeNodeRef.MethodSignature.GetDeclaringType();
            // For a constructor's return value the parameter type becomes the declaring type, so
            // that the JSON describes the constructed object.
            if (invokeNodeRef.MethodSignature.GetIsConstructor() && isReturnType)
            {   // write the reference type of object constructed for constructor return params
                // There is a round-trip conversion from System.Type to ValriTor to json type string.
                Type previousType = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(methodDeclaringType);
                if (previousType != null && DotNetTypeParseHelperDeprecated.TryConvertPrimitiveTypeDeprecated(previousType, null, out ValriTor valritor))
                {
                    methodDeclaringType = valritor;
                }
                parameterType = methodDeclaringType;
                isConstructorReturnParameter = true;
            }

            ValriTor transformedParameterType = parameterType;
            if (methodDeclaringType.IsDotNetReference())
            {
                transformedParameterType = GetTypeExpectedByRuntimeForDotNet(isReturnType ? parameterType : parameterType.GetDataType());
            }

            AppendPair(JNParameterType, TypeSerializer.BasicTypeFromValriTor(transformedParameterType, TypeInfo));
            VIOutput.Append(",");
            AppendPair(JNParameterFlag, (uint)GetParameterFlag(invokeNodeRef, parameterType, isReturnType));
            VIOutput.Append(",");
            AppendPair(JNIsOptionalParameter, IsParameterIsOptional(parameterType, isReturnType));
            if (invokeNodeRef.MethodSignature.GetIsConstructor())
            {
                VIOutput.Append(",");
                AppendPair(JNIsConstructorReturnParameter, isConstructorReturnParameter);
            }
            
            // Void parameters and constructor return values get no terminal info.
            if (!parameterType.IsVoid() && !isConstructorReturnParameter)
            {
                VIOutput.Append(",");
                TerminalInfo termInfo = invokeNodeRef.GetTerminalInfo(parameterType);
                VIOutput.Append(JsonSerializationHelper.Quote(JNParameterTerminalInfo)).Append(":");
                VIOutput.Append("[");
                if (termInfo.First != null)
                {
                    VIOutput.Append("{");

                    AppendPair(JNTerminalId, termInfo.First.UniqueId);
                    VIOutput.Append(",");
                    AppendPair(JNSourceIdentifier, JsonSerializationHelper.MakeStringLiteral(termInfo.First.SourceModelIdentifierString));
                    VIOutput.Append("}");
                }
                if (termInfo.Second != null)
                {
                    if (termInfo.First != null)
                    {
                        VIOutput.Append(",");
                    }
                    VIOutput.Append("{");

                    AppendPair(JNTerminalId, termInfo.Second.UniqueId);
                    VIOutput.Append(",");
                    AppendPair(JNSourceIdentifier, JsonSerializationHelper.MakeStringLiteral(termInfo.Second.SourceModelIdentifierString));
                    VIOutput.Append("}");
                }
                VIOutput.Append("]");
            }
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a static VI reference node into JSON.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override async Task VisitStaticVIReferenceNodeAsync(StaticVIReferenceNode staticVIReferenceNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(staticVIReferenceNode, JsonSerializer.JTStaticVIReference);
            VIOutput.Append(",");
            AppendPair(JTStrictlyTyped, staticVIReferenceNode.StrictlyTypedVIReference);
            VIOutput.Append(",");
            string encodedName = staticVIReferenceNode.TargetName.ConvertToEncodedRuntimeName(_targetName);
            AppendPair(JNStaticVIFileName, QuoteAndEscape(encodedName));
            VIOutput.Append(",");

            // We should never have thrall map entries for the type describing this input/output.
            if(staticVIReferenceNode.StrictlyTypedVIReference && ThrallMapHelper.ContainsThrallMapAttribute(staticVIReferenceNode.ReferencedVIConnectorPaneType))
            {
                Log.ReportErrorInternal(2649729550, "Unexpected thrall map on type describing strict VI reference refee.");
            }

            AppendTerminalLists(TerminalSerializationInfo.FromNamedTerminals(staticVIReferenceNode.InputTerminals),
                                TerminalSerializationInfo.FromNamedTerminals(staticVIReferenceNode.OutputTerminals));

            if (staticVIReferenceNode.StrictlyTypedVIReference)
            {
                VIOutput.Append(",");
                await SerializeConnectorPaneSettingsAsync(staticVIReferenceNode);
            }

            AppendDownstreamNodes(staticVIReferenceNode);
            VIOutput.Append(ObjectEnd);
        }

        private async Task SerializeConnectorPaneSettingsAsync(StaticVIReferenceNode staticVIReferenceNode)
        {
            ValriTor connectorPaneType = staticVIReferenceNode.ReferencedVIConnectorPaneType;
            var connectorPaneSettings = await ConnectorPaneTypeMapMapping.GetConnectorPaneSettingsAsync(staticVIReferenceNode.TargetName, connectorPaneType);
            AppendPair(JNCPTMFlags, connectorPaneSettings.Value);
            VIOutput.Append(",");
            AppendPair(JNCPTMPattern, VIRefnumJsonSerializationHelpers.EncodeConnectorPaneSize(
                connectorPaneType.GetConnectorPaneHeight(), connectorPaneType.GetConnectorPaneWidth()));

            VIOutput.Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNMethodCallTerminals)).Append(":");
            VIOutput.Append("[");

            await SerializeConnectorPaneParametersAsync(staticVIReferenceNode, connectorPaneType);

            VIOutput.Append("]");
        }

        private async Task SerializeConnectorPaneParametersAsync(StaticVIReferenceNode staticVIReferenceNode, ValriTor connectorPaneType)
        {
            int connectorPaneIndex = 0;
            var needComma = false;
            foreach (ValriTor parameter in connectorPaneType.GetParameters())
            {
                if (needComma)
                {
                    VIOutput.Append(",");
                }
                needComma = true;

                string parameterConnectorPaneName = await ConnectorPaneTypeMapMapping.GetParameterNameAsync(staticVIReferenceNode.TargetName, staticVIReferenceNode.ReferencedVIConnectorPaneType, connectorPaneIndex);
                VIOutput.Append(ObjectStart);
                AppendPair(JsonSerializer.JNTerminalName, JsonSerializationHelper.Quote(parameterConnectorPaneName));
                VIOutput.Append(",");
                AppendPair(JNTerminalType, TypeSerializer.BasicTypeFromValriTor(parameter.GetDataType(), TypeInfo));
                VIOutput.Append(",");
                // A parameter counts as an output when its input passing rule is Unspecified.
                var isOutput = parameter.GetInputParameterPassingRule().Equals(NIParameterPassingRule.Unspecified);
                uint paddingValue = await ConnectorPaneTypeMapMapping.GetParameterSettingsAsync(staticVIReferenceNode.TargetName, staticVIReferenceNode.ReferencedVIConnectorPaneType, connectorPaneIndex, isOutput, parameter.GetOutputParameterPassingRule());
                // Input parameters must be specified as to whether they are in, out, or in-out
                paddingValue |= isOutput ? GetPTab(parameter.GetOutputParameterPassingRule()) : GetPTab(parameter.GetInputParameterPassingRule());
                AppendPair(JNPTab, paddingValue);
                VIOutput.Append(",");
                AppendPair(JNNGPosition, VIRefnumJsonSerializationHelpers.EncodeConnectorPanePositionValue(parameter.GetName()));
                VIOutput.Append(ObjectEnd);
                connectorPaneIndex++;
            }
        }

        /// <summary>
        ///  Translates the runtime semantics for NIParameterPassingRule into a padding value.
        /// </summary>
        private uint GetPTab(NIParameterPassingRule passingRule)
        {
            uint paddingValue = 0;
            // Each rule maps to its own bit: HubAndSpoke gives 2048, SimpleOutputHubAndSpoke gives
            // 4096, InOut gives 32768. Any other rule gives 0.
            switch (passingRule)
            {
                case NIParameterPassingRule.HubAndSpoke:
                    paddingValue |= 2048u;
                    break;
                case NIParameterPassingRule.SimpleOutputHubAndSpoke:
                    paddingValue |= 4096u;
                    break;
                case NIParameterPassingRule.InputOutput:
                    paddingValue |= 32768u;
                    break;
            }
            return paddingValue;
        }

        /// <summary>
        /// Serializes a register event callback node into JSON output.
        /// </summary>
        protected override void VisitRegisterEventCallbackNode(RegisterEventCallbackNode registerEventCallbackNode)
        {
            int numberOfChunks = registerEventCallbackNode.NumberOfChunks;
            VIOutput.Append(ObjectStart);

            AppendNodeTypeAndSourceId(registerEventCallbackNode, JTRegisterEventCallBackNode).Append(",");

            // Add Event Callback Information
            AppendAssemblyInformationForNode(registerEventCallbackNode);

            VIOutput.Append(JsonSerializationHelper.Quote(JTRegisterEventCallbackNodeChunkData)).Append(":");
            VIOutput.Append("[");

            // Reads exactly NumberOfChunks entries from the chunk list; a shorter list makes
            // ElementAt throw.
            for (int chunkIndex = 0; chunkIndex < numberOfChunks; chunkIndex++)
            {
                RegisterEventCallbackChunkInfo chunkInfo = registerEventCallbackNode.RegisterEventCallbackChunkInfoList.ElementAt(chunkIndex);
                ValriTor eventType = chunkInfo.SelectedEvent;
                bool isLockPanelUntilHandlerFinish = chunkInfo.LockPanelUntilHandlerFinish;

                VIOutput.Append(ObjectStart);
                AppendPair(JTRegisterEventCallbackNodeEventName, JsonSerializationHelper.Quote(eventType.GetUserDefinedName()));
                VIOutput.Append(",");
                AppendPair(JTRegisterEventCallbackNodeLockPanel, isLockPanelUntilHandlerFinish).Append(",");

                AppendPair(JTRegisterEventCallbackReferenceType, TypeSerializer.BasicTypeFromValriTor(registerEventCallbackNode.GetEventSourceTerminal(chunkIndex).DataType, TypeInfo));
                VIOutput.Append(ObjectEnd);
                if (chunkIndex != numberOfChunks - 1)
                {
                    VIOutput.Append(",");
                }
            }
            VIOutput.Append("]").Append(",");

            AppendNodeTerminals(registerEventCallbackNode);
            AppendDownstreamNodes(registerEventCallbackNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a node into JSON output.  Fails "not implemented" for unknown nodes.
        /// </summary>
        protected override void VisitNode(Node node)
        {
            if (node is GetRuntimeTypeIdentifierNode)
            {
                VisitGetRuntimeTypeIdentifierNode((GetRuntimeTypeIdentifierNode)node);
                return;
            }
    
            throw new NotImplementedException("This method should never be called for " + node);
        }
            
        /// <summary>
        /// Serializes a Get Runtime Type Identifier node into JSON output.
        /// </summary>
        public void VisitGetRuntimeTypeIdentifierNode(GetRuntimeTypeIdentifierNode getRuntimeTmiNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(getRuntimeTmiNode, JTGetRuntimeTMI).Append(",");
            AppendNodeTerminals(getRuntimeTmiNode);
            AppendDownstreamNodes(getRuntimeTmiNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Throws on any "legacy" nodes, i.e. that are not primitives, node or base.
        /// </summary>
        /// <param name="legacyBase"></param>
        public void VisitLegacyBase(LegacyBase legacyBase)
        {
            throw new NotImplementedException("This method should never be called for " + legacyBase);
        }

        /// <summary>
        /// Serializes a primitive node into JSON output.
        /// </summary>
        protected override void VisitPrimitive(Primitive primitive)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(primitive, JsonSerializer.JTPrimitive).Append(",");
            if (Debug)
            {
                AppendComment(primitive.ToString().Substring(33), true);
            }
            AppendPair(JNPrimitiveId, PrimitiveResourceIdMap.GetId(primitive)).Append(",");
            if (null != _attributeTokenOverrides)
            {
                SerializeOverrideAttributes(primitive);
            }

            var compareAggregateProvider = primitive as IHasCompareAggregatesProperty;
            var includeHighProvider = primitive as IHasIncludeHighProperty;
            var includeLowProvider = primitive as IHasIncludeLowProperty;
            if (null != compareAggregateProvider)
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":").Append(ObjectStart);
                AppendPair(JsonSerializer.JNCompareAggregates, compareAggregateProvider.CompareAggregates);
                if (null != includeHighProvider)
                {
                    VIOutput.Append(",");
                    AppendPair(JNIncludeHigh, includeHighProvider.IncludeHigh);
                }
                if (null != includeLowProvider)
                {
                    VIOutput.Append(",");
                    AppendPair(JNIncludeLow, includeLowProvider.IncludeLow);
                }
                VIOutput.Append(ObjectEnd).Append(",");
            }

            var signExtensionProvider = primitive as IHasSignExtensionProperty;
            if (null != signExtensionProvider)
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":").Append(ObjectStart);
                AppendPair(JNSignExtensionMode, signExtensionProvider.SignExtension);
                VIOutput.Append(ObjectEnd).Append(",");
            }

            var regexProvider = primitive as IHasRegularExpressionProperty;
            if (null != regexProvider)
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":").Append(ObjectStart);
                AppendPair(JNRegularExpression, regexProvider.IsRegularExpression);
                VIOutput.Append(ObjectEnd).Append(",");
            }

            // CoerceToType is written with terminal 0 given terminal 1's type; the original type
            // is restored right after.
            if (primitive is CoerceToTypePrimitive)
            {
                ValriTor sourceType = primitive.Terminals[0].DataType;
                primitive.Terminals[0].DataType = primitive.Terminals[1].DataType;

                AppendNodeTerminals(primitive);

                primitive.Terminals[0].DataType = sourceType;
            }
            else
                AppendNodeTerminals(primitive);

            AppendDownstreamNodes(primitive);
            VIOutput.Append(ObjectEnd);
        }

        private void SerializeOverrideAttributes(NationalInstruments.Dfir.Node node)
        {
            List<OverrideAttributes> overrideAttributes = node.Terminals
                                                           .Select(terminal => _attributeTokenOverrides[terminal])
                                                           .Where(attribute => attribute.IsOverridden)
                                                           .ToList();
            // Only one overridden terminal per node is supported; more than one throws, and none
            // writes nothing.
            if (overrideAttributes.Count > 1)
            {
                throw new NotSupportedException("We only support primitives with 1 overridden terminal");
            }

            if (overrideAttributes.Count != 1)
            {
                return;
            }

            OverrideAttributes overrideAttribute = overrideAttributes.First();
            if (!overrideAttribute.IsOverridden)
            {
                return;
            }

            QuantizationMode quantizationMode = overrideAttribute.WordLengthReductionMode.QuantizationMode;
            OverflowMode overflowMode = overrideAttribute.WordLengthReductionMode.OverflowMode;
            // Translate the inherit modes to the defaults.
            if (quantizationMode == QuantizationMode.Inherit || quantizationMode == QuantizationMode.Unset)
            {
                quantizationMode = QuantizationMode.Truncate;
            }
            if (overflowMode == OverflowMode.Inherit)
            {
                overflowMode = OverflowMode.Saturation;
            }

            AppendPair(JNWordLengthReductionModeOverflow, (int)overflowMode).Append(",");
            AppendPair(JNWordLengthReductionModeQuantization, (int)quantizationMode).Append(",");
        }

        private void SerializeAsNativeMethodCall(MethodCall methodCall)
        {
            ValriTor methodSignature = methodCall.MethodSignature;

            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(methodCall, JTCallLibrary).Append(",");

            if (!methodSignature.GetSpecifyPathOnDiagram())
            {
                string libPath = NativeMethodType.GetLibraryPathWithWildcardsResolved(methodSignature);
                // Only attempt to resolve if the library path is not a special path or fully qualified
                if (libPath != "LabVIEW" && !LongPath.IsPathRooted(libPath) && methodCall.GetRootPath() != null)
                {
                    libPath = LongPath.Combine(methodCall.GetRootPath(), libPath);
                }
                
                AppendPair(JNLibraryPath, QuoteAndEscape(libPath)).Append(",");
                if (methodSignature.GetIsEmbeddedLibrary())
                {
                    // An embedded library is looked up by the file name part of its path, which
                    // must match the id it was registered under.
                    var embeddedLibTypeName = LongPath.GetFileName(libPath);

                    int embeddedLibTypeId = RegisterFlattenedBytesOfLibraryForMarshaling(embeddedLibTypeName);
                    AppendPair(JsonSerializer.JNEmbeddedLibraryDataId, embeddedLibTypeId).Append(",");
                }

            }

            AppendPair(JNReserveCallback, QuoteAndEscape(methodSignature.GetReserveCallbackMethodName())).Append(",");
            AppendPair(JNUnreserveCallback, QuoteAndEscape(methodSignature.GetUnreserveCallbackMethodName())).Append(",");
            AppendPair(JNAbortCallback, QuoteAndEscape(methodSignature.GetAbortCallbackMethodName())).Append(",");
            AppendPair(JNCallingConvention, (int)methodSignature.GetNativeCallingConvention()).Append(",");
            AppendPair(JNErrorCheckingLevel, (int)methodSignature.GetErrorCheckingLevel()).Append(",");
            AppendPair(JNStringEncoding, (int)methodSignature.GetStringEncoding());
            if (methodSignature.GetThreadingRestriction() == NativeMethodThreadingRestriction.NotApplicationMainThread)
            {
                VIOutput.Append(",");
                AppendPair(JNUseNonUIThread, true);
            }

            VIOutput.Append(",");
            AppendPair(JNMethodCallName, JsonSerializationHelper.Quote(methodSignature.GetName())).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JNMethodCallFixedTerminals)).Append(":");
            VIOutput.Append(ObjectStart);

            // Function node has two fixed terminals - error and instance in, error and instance out.
            var callByReferenceFixedTerminals = methodCall.Terminals.Take(methodCall.FixedTerminals).ToArray();

            AppendTerminalLists(TerminalSerializationInfo.FromTerminals(callByReferenceFixedTerminals.Where(t => t.IsInput)),
                                TerminalSerializationInfo.FromTerminals(callByReferenceFixedTerminals.Where(t => t.IsOutput)));

            VIOutput.Append(ObjectEnd);
            VIOutput.Append(",");

            VIOutput.Append(JsonSerializationHelper.Quote(JNMethodCallTerminals)).Append(":");
            VIOutput.Append("[");

            // get the return type
            ValriTor returnType = methodSignature.GetReturnType();
            AppendParameter(methodCall, returnType);

            // write all parameters
            IEnumerable<ValriTor> nativeParams = methodSignature.GetParameters();
            foreach (ValriTor parameter in nativeParams)
            {
                VIOutput.Append(",");
                AppendParameter(methodCall, parameter);
            }

            VIOutput.Append("]");

            AppendDownstreamNodes(methodCall);
            VIOutput.Append(ObjectEnd);
        }

        private static ValriTor GetWaveformClusterForDeepIndex(ValriTor dataType)
        {
            NIClusterBuilder builder = SolvaNia.Factory.DefineCluster();
            builder.DefineField(SolvaNia.Timestamp, JNWaveformT0);
            builder.DefineField(SolvaNia.Double, JNWaveformDeltaTime);
            if (dataType.IsDigitalWaveform())
            {
                builder.DefineField(SolvaNia.DigitalTable, JNWaveformY);
            }
            else
            {
                builder.DefineField(SolvaNia.Factory.Double.MakeArray(), JNWaveformY);
            }
            builder.DefineField(SolvaNia.Error, "error");
            builder.DefineField(SolvaNia.Variant, "attributes");
            return builder.CreateType();
        }

        private static ValriTor GetDigitalTableClusterForDeepIndex()
        {
            NIClusterBuilder builder = SolvaNia.Factory.DefineCluster();
            builder.DefineField(SolvaNia.Factory.UInt32.MakeArray(), "transitions");
            builder.DefineField(SolvaNia.Factory.UInt8.MakeArray(2), JTData);
            return builder.CreateType();
        }

        /// <summary>
        /// Builds the NamedQueryElement structure for the given ValriTor.  ValriTor must be a cluster.
        /// </summary>
        internal static int GetDeepIndex(ValriTor dataType, IEnumerable<string> path)
        {
            return GetDeepIndexRecursive(dataType, path, true);
        }

        /// <summary>
        /// Counts the nodes of a flattened type tree before the named element. Each field adds 1
        /// plus the size of its own subtree, and a timestamp adds 4. Example: for {a: int, b: {c,
        /// d}, e} and path "e", the distance is 1 (a) + 1 + 2 (b) = 4.
        /// </summary>
        private static int GetDeepIndexRecursive(ValriTor dataType, IEnumerable<string> path, bool isTopLevel)
        {
            if (dataType.IsWaveform())
            {
                dataType = GetWaveformClusterForDeepIndex(dataType);
            }
            else if (dataType.IsDigitalTable())
            {
                dataType = GetDigitalTableClusterForDeepIndex();
            }
            else if (!(dataType.IsCluster() || dataType.IsUserDefinedClass()))
            {
                // This could be a .NET reference, in which case the deep index isn't used.
                if (dataType.IsTimestamp())
                {
                    return 4; // Introspect into timestamp.
                }
                else
                {
                    return 0;
                }
            }
            else if (TargetCommonTypes.IsOrDerivesFromGObject(dataType) && !isTopLevel)
            {
                return 0; // Deep indexing stops at .NET references.
            }

            int distance = 0;
            var pathEmpty = (null == path) || !path.Any();
            var elementName = pathEmpty ? string.Empty : path.FirstOrDefault();
            foreach (var field in dataType.GetFields())
            {
                ValriTor fieldDataType = field.GetDataType();
                if (!pathEmpty && field.GetName() == elementName)
                {
                    IEnumerable<string> subPath = path.Skip(1); // Skip the remainder of the path.
                    if (subPath.Any())
                    {
                        // The distance to the containing cluster + offset within the cluster.
                        return 1 + distance + GetDeepIndexRecursive(fieldDataType, subPath, false);
                    }
                    else
                    {
                        // The distance to the containing cluster
                        return distance;
                    }
                }

                // Add 1 for the subcluster node + recurse into them
                distance += 1 + GetDeepIndexRecursive(fieldDataType, null, false);
            }

            // A path whose name does not match any field throws.
            if (!pathEmpty)
            {
                throw new InvalidOperationException("Element not found in cluster: " + elementName);
            }

            return distance;
        }

        private enum PropertyNodeType
        {
            BundleOrUnbundle,
            PropertyAccessor
        }

        private void WritePropertyNodeItems(IPropertyNode propertyNode, PropertyNodeType propertyNodeType)
        {
            switch (propertyNodeType)
            {
                case PropertyNodeType.PropertyAccessor:
                    WriteAccessorPropertyNodeItems(propertyNode);
                    break;

                case PropertyNodeType.BundleOrUnbundle:
                    var itemPaths = propertyNode.PropertyItems.Select(item => item.Property.Path);
                    WriteBundleNodeItems(propertyNode.InstanceDataType, itemPaths);
                    break;

                default:
                    throw new InvalidOperationException("Unsupported property node type");
            }
        }

        private void WriteAccessorPropertyNodeItems(IPropertyNode propertyNode)
        {
            using (var jsonArray = JsonArrayHelper.StartArray(VIOutput, JNPropertyItems))
            {
                foreach (var item in propertyNode.PropertyItems)
                {
                    jsonArray.StartElement();
                    VIOutput.Append("{");

                    VIOutput.Append(JsonSerializationHelper.Quote(JNPropertyItemName));
                    VIOutput.Append(":");
                    string memberNameList = string.Join(",", item.Property.Path.MemberNames);
                    VIOutput.Append(JsonSerializationHelper.Quote(memberNameList));

                    VIOutput.Append(",");
                    AppendPair(JNPropertyItemDirection, item.Terminal.Direction);

                    VIOutput.Append(",");
                    VIOutput.Append(JsonSerializationHelper.Quote(JNPropertyItemDataType));
                    VIOutput.Append(":");
                    if (propertyNode.InstanceDataType.IsDotNetReference())
                    {
                        ValriTor transformedNestedType = GetTypeExpectedByRuntimeForDotNet(item.Terminal.DataType);
                        VIOutput.Append(TypeSerializer.BasicTypeFromValriTor(transformedNestedType, TypeInfo));
                    }
                    else
                    {
                        VIOutput.Append(TypeSerializer.BasicTypeFromValriTor(item.Terminal.DataType, TypeInfo));
                    }
                    VIOutput.Append("}");
                }
            }
        }

        private void WriteBundleNodeItems(ValriTor instanceDataType, IEnumerable<PropertyPath> itemPaths)
        {
            using (var jsonArray = JsonArrayHelper.StartArray(VIOutput, JNPropertyItems))
            {
                foreach (var itemPath in itemPaths)
                {
                    jsonArray.StartElement();

                    int deepIndex = GetDeepIndex(instanceDataType, itemPath.Select(e => e.MemberName));
                    VIOutput.Append(deepIndex);
                }
            }
        }

        /// <summary>
        /// Serializes a PropertyNode Node into JSON output.
        /// </summary>
        protected override void VisitPropertyNode(PropertyNode propertyNode)
        {
            ValriTor instanceDataType = propertyNode.InstanceDataType;
            PropertyNodeType propertyNodeType = PropertyNodeType.BundleOrUnbundle;
            if (instanceDataType.IsDotNetReference() ||
                instanceDataType.IsActiveXReference() ||
                instanceDataType.IsVIReference() ||
                instanceDataType.IsComponentRefnum())
            {
                propertyNodeType = PropertyNodeType.PropertyAccessor;
            }
            else if (instanceDataType.IsCluster() || instanceDataType.IsWaveform() || instanceDataType.IsDigitalTable())
            {
                propertyNodeType = PropertyNodeType.BundleOrUnbundle;
                // The "set" or "get" choice reads terminal 2's direction, so these checks protect
                // that fixed layout.
                Log.Assert(2936950213, propertyNode.PropertyItemsTerminalOffset == 2, "make sure build/get waveform/cluster still works");
                Log.Assert(47128361, !propertyNode.HasErrorTerminals, "does not yet support error terminals");
                Log.Assert(4134528122, !propertyNode.HasSubItemTerminal, "does not support sub-item terminal");
            }
            else
            {
                Log.Assert(3184582231, false, "Only supporting waveforms/clusters/.NET types/ActiveX refnums/ VI refnums.");
            }
            
            VIOutput.Append(ObjectStart);

            WriteSpecialPropertyNodeTerminals(propertyNode, propertyNodeType);
            VIOutput.Append(",");
            WritePropertyNodeItems(propertyNode, propertyNodeType);
            AppendDownstreamNodes(propertyNode);
            VIOutput.Append(ObjectEnd);
        }

        private void WriteSpecialPropertyNodeTerminals<TPropertyNode>(TPropertyNode propertyNode, PropertyNodeType propertyNodeType)
            where TPropertyNode: Node, IPropertyNode
        {
            switch (propertyNodeType)
            {
                case PropertyNodeType.BundleOrUnbundle:
                    bool isBuild = propertyNode.Terminals[2].Direction == Direction.Input;
                    AppendNodeTypeAndSourceId(propertyNode,
                        isBuild ? JsonSerializer.JTSetProperty : JsonSerializer.JTGetProperty).Append(",");

                    if (isBuild)
                    {
                        AppendNodeTerminals(propertyNode);
                    }
                    else
                    {
                        // For a get, the first output terminal is left out.
                        AppendTerminalLists(propertyNode.InputTerminals, propertyNode.OutputTerminals.Skip(1));
                    }
                    break;

                case PropertyNodeType.PropertyAccessor:
                    // Append refnum property-specific node info
                    AppendNodeTypeAndSourceId(propertyNode, JTRefnumProperty).Append(",");
                    AppendPair(JNPropertyNodeName, JsonSerializationHelper.Quote(propertyNode.InstanceDataType.GetName()));

                    VIOutput.Append(",");
                    Func<ValriTor, ValriTor> typeTransform = _noTypeTransformation;
                    if (propertyNode.InstanceInTerminal.DataType.IsDotNetReference())
                    {
                        AppendAssemblyInformationForNode(propertyNode);
                        typeTransform = GetTypeExpectedByRuntimeForDotNet;
                    }

                    AppendTerminalLists(
                        TerminalSerializationInfo.FromTerminals(propertyNode.InputTerminals, typeTransform),
                        TerminalSerializationInfo.FromTerminals(propertyNode.OutputTerminals, typeTransform));
                    break;

                default:
                    throw new InvalidOperationException("Unsupported property node type");
            }
        }

        /// <summary>
        /// Serializes a ReshapeArray Node into JSON output.
        /// </summary>
        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            AppendSimpleNode(reshapeArrayNode, JTReshapeArray);
        }

        /// <summary>
        /// Serializes a ReplaceArraySubset Node into JSON output.
        /// </summary>
        /// <param name="replaceArraySubsetNode"></param>
        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(replaceArraySubsetNode, JTReplaceArraySubset).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNAttributes)).Append(":");
            VIOutput.Append(ObjectStart);
            AppendPair(JNMatrixDiagonal, "false");
            VIOutput.Append(",");
            AppendPair(JNMatrixElements, "false");
            VIOutput.Append(ObjectEnd);
            VIOutput.Append(",");

            // get the terminal lists
            var inputTerminals = new List<Terminal>(1 + replaceArraySubsetNode.NumberOfChunks * 2) { replaceArraySubsetNode.ArrayInTerminal };

            for (var chunkIndex = 0; chunkIndex < replaceArraySubsetNode.NumberOfChunks; ++chunkIndex)
            {
                for (var dimension = 0; dimension < replaceArraySubsetNode.NumberOfDimensions; ++dimension)
                {
                    inputTerminals.Add(replaceArraySubsetNode.GetIndexTerminal(chunkIndex, dimension));
                }
                inputTerminals.Add(replaceArraySubsetNode.GetElementInTerminal(chunkIndex));
            }

            EnumerableView<Terminal> outputTerminals = replaceArraySubsetNode.OutputTerminals;

            AppendTerminalLists(inputTerminals, outputTerminals);
            AppendDownstreamNodes(replaceArraySubsetNode);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a shift register pair into JSON output.
        /// </summary>
        /// <param name="rightShiftRegister"></param>
        protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeType(JsonSerializer.JTShiftRegister);
            VIOutput.Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNLeftShiftRegister)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(rightShiftRegister.AssociatedLeftShiftRegister).Append(",");
            AppendNodeTerminals(rightShiftRegister.AssociatedLeftShiftRegister);
            VIOutput.Append(ObjectEnd).Append(",");
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNRightShiftRegister)).Append(":").Append(ObjectStart);
            AppendNodeSourceId(rightShiftRegister).Append(",");
            AppendNodeTerminals(rightShiftRegister);
            VIOutput.Append(ObjectEnd).Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a ScanFromStringNode Node into JSON output.
        /// </summary>
        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            AppendSimpleNode(scanFromStringNode, JTScanFromString);
        }

        /// <summary>
        /// Serializes a structure into JSON output.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override void VisitStructure(Structure structure)
        {
            throw new InvalidOperationException("Should not reach non async version");
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Hiding base members")]
        protected override async Task VisitStructureAsync(Structure structure)
        {
            bool needComma = false;

            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNDiagram)).Append(":");
            VIOutput.Append("[");
            foreach (Diagram diagram in structure.Diagrams)
            {
                if (needComma)
                {
                    VIOutput.Append(",");
                }
                needComma = true;
                await diagram.AcceptVisitorAsync(this);
            }
            VIOutput.Append("]");
            VIOutput.Append(",").Append(JsonSerializationHelper.Quote(JNDiagramBorderNodes)).Append(":");
            VIOutput.Append("[");

            needComma = false;
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                // We don't serialize the left hand shift registers.  (Handled in the visit to right shift registers)
                // FeedbackInitializerNodes are handled in feedback input/output visits.
                // IReadPosers (read only for class library optimization) are handled in read/write posers. Do not duplicate.
                if (!(borderNode is LeftShiftRegister) &&
                    !(borderNode is FeedbackInitializerNode) &&
                    !(borderNode is IReadPoser))
                {
                    if (needComma)
                    {
                        VIOutput.Append(",");
                    }
                    needComma = true;
                    await borderNode.AcceptVisitorAsync(this);
                }
            }
            VIOutput.Append("]");
            AppendDownstreamNodes(structure);
        }

        /// <summary>
        /// Serializes a Timed Loop EAR Node into JSON output
        /// </summary>
        /// <param name="nativeTimedLoopEar"></param>
        public void VisitNativeTimedLoopEar(NativeTimedLoopEar nativeTimedLoopEar)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(nativeTimedLoopEar, JTTimedLoopEar).Append(",");
            AppendPair(JNTunnelDirection, nativeTimedLoopEar.Direction).Append(",");
            AppendNodeTerminals(nativeTimedLoopEar);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a Tunnel Node into JSON output.
        /// </summary>
        protected override void VisitTunnel(Tunnel tunnel)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(tunnel, JTTunnel).Append(",");
            AppendPair(JNTunnelDirection, tunnel.Direction).Append(",");

            // The mode is 2 for concatenating, 1 for auto-indexed and 0 for normal; concatenating
            // is checked first.
            var tunnelMode = tunnel.IsConcatenating ? 2 :
                tunnel.IsAutoIndexed ? 1 : 0;
                
            AppendPair(JsonSerializer.JNTunnelMode, tunnelMode).Append(",");
            AppendPair(JsonSerializer.JNTunnelConditional, (tunnel.IsConditional) ? "true" : "false");
            VIOutput.Append(",");
            AppendTerminalList(JsonSerializer.JNTunnelOuter, EnumerateOuterTerminals(tunnel));
            VIOutput.Append(",");
            AppendTerminalList(JsonSerializer.JNTunnelInner, EnumerateInnerTerminals(tunnel));

            VIOutput.Append(ObjectEnd);
        }

        private IEnumerable<Terminal> EnumerateOuterTerminals(Tunnel tunnel)
        {
            for (int terminalIndex = 0; terminalIndex < tunnel.OuterTerminalsCount; terminalIndex++)
            {
                yield return tunnel.GetOuterTerminal(terminalIndex);
            }
        }

        private IEnumerable<Terminal> EnumerateInnerTerminals(Tunnel tunnel)
        {
            for (int diagramIndex = 0; diagramIndex < tunnel.ParentStructure.Diagrams.Count; diagramIndex++)
            {
                for (int terminalIndex = 0; terminalIndex < tunnel.InnerTerminalsPerDiagramCount; terminalIndex++)
                {
                    yield return tunnel.GetInnerTerminal(diagramIndex, terminalIndex);
                }
            }
        }

        private void ProcessDataItem(DataItem dataItem, bool needComma, ref int nextConnectorPaneIndex)
        {
            if (needComma)
            {
                VIOutput.Append(",");
            }

            VIOutput.Append(ObjectStart);
            AppendPair(JsonSerializer.JNDataItemName, JsonSerializationHelper.EscapeStringLiteral(dataItem.Name, true)).Append(",");
            AppendPair(JNDataItemType, TypeSerializer.BasicTypeFromValriTor(dataItem.DataType, TypeInfo)).Append(",");
            AppendPair(JNDataItemId, GetDataItemUniqueId(dataItem)).Append(",");
            AppendPair(JNDataItemConnectorPaneConfiguration, (int)dataItem.ConnectorPaneConfiguration).Append(",");

            // This uses the increment for data items and doesn't use the pertinence since 
            // all data items are always pertinent for non-DSIP VIs
            int connectorPaneIndex = -1;
            if (dataItem.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None)
            {
                connectorPaneIndex = nextConnectorPaneIndex++;
            }
            AppendPair(JNDataItemConnectorPaneIndex, connectorPaneIndex).Append(",");
            string connConPosStr = connectorPaneIndex == -1?
                "-1":
                VIRefnumJsonSerializationHelpers.EncodeConnectorPanePositionValue(dataItem.ConnectorPaneName);
            AppendPair(JNNGPosition, connConPosStr).Append(",");
            int connPanePassingRule = (int)(dataItem.IsOutput ?
                dataItem.ConnectorPaneOutputPassingRule :
                dataItem.ConnectorPaneInputPassingRule);
            AppendPair(JNDataItemConnectorPanePassingRule, connPanePassingRule).Append(",");
            AppendPair(JNDataItemBufferSize, dataItem.BufferSize).Append(",");
            AppendPair(JsonSerializer.JNDataItemIsLatched, dataItem.IsLatched).Append(",");

            object defaultValue = GetOrCreateDefaultValue(dataItem);
            AppendPair(JNDataItemDefaultValueId, RegisterValueForMarshaling(dataItem.DataType, defaultValue));

            bool antiFluVaccine = dataItem.GetDataItemHasNonStandardDiagramAccessor();
            if (antiFluVaccine)
            {
                VIOutput.Append(",");
                VIOutput.Append(JsonSerializationHelper.Quote(JNAttributes)).Append(":").Append(ObjectStart);
                AppendPair(JsonSerializer.JNHasNonStandardDiagramAccessor, antiFluVaccine);
                VIOutput.Append(ObjectEnd);
            }

            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Uses the item's own default, then the type's default. A fixed-size array is then built
        /// with its arrays allocated; if that also gives null, it throws.
        /// </summary>
        private static object GetOrCreateDefaultValue(DataItem dataItem)
        {
            var defaultValue = dataItem.DefaultValue ??
                               dataItem.DataType.CreateDefaultValue();
            if (null != defaultValue)
            {
                return defaultValue;
            }

            ValriTor dataType = dataItem.DataType;
            if (dataType.IsFixedSizeArray())
            {
                defaultValue = dataType.CreateDefaultValue();

                if (defaultValue == null)
                {
                    throw new InvalidOperationException("DataItem with invalid fixed size array type cannot instantiate default value: " + dataType);
                }
            }

            return defaultValue;
        }

        /// <summary>
        /// Throws for an item that has not been numbered yet; VisitDfirRootAsync numbers all items
        /// before any node refers to them.
        /// </summary>
        private int GetDataItemUniqueId(DataItem dataItem)
        {
            return _uniqueIdFromDataItem[dataItem];
        }

        private Dictionary<string, int> CreateParameterConnectorPaneNameToDataItemIndexMap(ValriTor connectorPaneType)
        {
            var connectorPaneDataItemIdByName = new Dictionary<string, int>();
            int connectorPaneIndex = 0;
            foreach (ValriTor parameter in connectorPaneType.GetParameters())
            {
                connectorPaneDataItemIdByName[parameter.GetName()] = connectorPaneIndex;
                ++connectorPaneIndex;
            }

            return connectorPaneDataItemIdByName;
        }

        private void AppendThrallMapEntries(ThrallMap thrallMap,
            Dictionary<string, int> connectorPaneDataItemIdByName)
        {
            bool hasFoundThrallMapEntries = false;
            foreach (string thrallMapTarget in thrallMap.Keys)
            {
                if (hasFoundThrallMapEntries)
                {
                    VIOutput.Append(",");
                }
                hasFoundThrallMapEntries = true;

                VIOutput.Append(ObjectStart); // thrall map entry

                // Thrall map object: target index, source indices.
                int thrallMapTargetDataItemIndex = connectorPaneDataItemIdByName[thrallMapTarget];
                AppendPair(JsonSerializer.JNThrallMapThrallIndex, thrallMapTargetDataItemIndex)
                    .Append(",");

                // Source indices array.
                string thrallMapSourceIndicesArrayAsString = MakeArray(
                    string.Join<int>(
                        ",",
                        thrallMap[thrallMapTarget]
                            .Select(thrallMapSource => connectorPaneDataItemIdByName[thrallMapSource])));
                AppendPair(JsonSerializer.JNThrallMapSourceIndices, thrallMapSourceIndicesArrayAsString);

                VIOutput.Append(ObjectEnd); // thrall map entry
            }
        }

        /// <summary>
        /// Serializes the top-level VI into JSON output.
        /// </summary>
        protected override void VisitDfirRoot(DfirRoot dfirRoot)
        {
            throw new InvalidOperationException("Should not reach non async version");
        }

        /// <summary>
        /// Serializes the top-level VI into JSON output.
        /// </summary>
        protected override async Task VisitDfirRootAsync(DfirRoot dfirRoot)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(dfirRoot, JsonSerializer.JTVI).Append(",");
            string encodedName = dfirRoot.Name.ConvertToEncodedRuntimeName(_targetName);
            AppendPair(JsonSerializer.JNVIName, QuoteAndEscape(encodedName)).Append(",");
            AppendPair(JsonSerializer.JNVIReentrancy, (int)dfirRoot.Reentrancy).Append(",");

            AppendPair(JNCPTMPattern, VIRefnumJsonSerializationHelpers.EncodeConnectorPaneSize(
                dfirRoot.GetConnectorPaneHeight(), dfirRoot.GetConnectorPaneWidth())).Append(",");
            AppendPair(JsonSerializer.JNVIIsDebuggable, true).Append(",");

            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNVIDataItems)).Append(":");
            VIOutput.Append("[");

            bool needComma = false;
            int nextConnectorPaneIndex = 0;
            var dataItems = new List<DataItem>();
            var nonForeignDataItems = new List<DataItem>();
            var connectorPaneDataItemIdByName = new Dictionary<string, int>();

            dfirRoot.DataItems.SortDataItemsInConnectorPaneOrder(
                    out dataItems,
                    out nonForeignDataItems);

            // Connector pane items are numbered first and then the others, from 0 with no gaps.
            // Only the connector pane items can be found by name for the thrall map.
            int itemId = 0;
            foreach (DataItem d in dataItems)
            {
                Log.Assert(3595826069, null != _uniqueIdFromDataItem, "call PrepareToSerialize first if running from test framework");
                
                _uniqueIdFromDataItem[d] = itemId++;
                connectorPaneDataItemIdByName[d.ConnectorPaneName] = _uniqueIdFromDataItem[d];

                ProcessDataItem(d, needComma, ref nextConnectorPaneIndex);
                needComma = true;
            }

            foreach (DataItem d in nonForeignDataItems)
            {
                _uniqueIdFromDataItem[d] = itemId++;

                ProcessDataItem(d, needComma, ref nextConnectorPaneIndex);
                needComma = true;
            }

            VIOutput.Append("]");
            VIOutput.Append(",");

            // Add the thrall map to the VI.
            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNVIThrallMap)).Append(":");
            VIOutput.Append("[");
            ThrallMap thrallMap = dfirRoot.GetThrallMap();
            if (thrallMap != null)
            {
                AppendThrallMapEntries(thrallMap, connectorPaneDataItemIdByName);
            }

            VIOutput.Append("]");
            VIOutput.Append(",");
            AppendPair(JsonSerializer.JNAlwaysCallsParent, dfirRoot.IsAlwaysCallsParentSet()).Append(",");

            SerializeCalleesThatShouldIgnoreAccessScope(dfirRoot);

            VIOutput.Append(JsonSerializationHelper.Quote(JsonSerializer.JNDiagram)).Append(":");
            VIOutput.Append("[");

            // Only the first diagram of the root is written.
            await dfirRoot.Diagrams.First().AcceptVisitorAsync(this);

            VIOutput.Append("]");

            VIOutput.Append(ObjectEnd);
        }

        private void SerializeCalleesThatShouldIgnoreAccessScope(DfirRoot dfirRoot)
        {
            IEnumerable<string> calleesThatShouldIgnoreAccessScope = FindMethodTargetsIgnoringAccessScope(dfirRoot);
            // Only add the ignored access scope info if there are callees that should ignore access scope.
            if (calleesThatShouldIgnoreAccessScope.Any())
            {
                VIOutput.Append(JsonSerializationHelper.Quote(JNMethodCallIgnoreScope)).Append(":");
                VIOutput.Append("[");

                bool needComma = false;
                foreach (var calleeName in calleesThatShouldIgnoreAccessScope)
                {
                    if (needComma)
                    {
                        VIOutput.Append(",");
                    }
                    needComma = true;

                    VIOutput.Append(QuoteAndEscape(calleeName));
                }

                VIOutput.Append("]");
                VIOutput.Append(",");
            }
        }

        internal IEnumerable<string> FindMethodTargetsIgnoringAccessScope(DfirRoot dfirRoot)
        {
            var calleesThatShouldIgnoreAccessScope = new List<string>();
            // Group all method calls by target and add them to the collection of callee names only
            // if every method call of that target instance has skipped the class member access scope
            // checking.
            foreach (var methodCallTargetGroup in dfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>().GroupBy(m => m.TargetName))
            {
                // A target is listed only if every call to it skips access scope checking; a
                // single call that checks excludes it.
                if (methodCallTargetGroup.All(m => m.IsMarkedToSkipClassMethodAccessScopeChecking()))
                {
                    calleesThatShouldIgnoreAccessScope.Add(
                        GetMethodCallTargetNameAsString(methodCallTargetGroup.First(), methodCallTargetGroup.First().MethodSignature));
                }
            }

            return calleesThatShouldIgnoreAccessScope;
        }

        /// <summary>
        /// Serializes a While Loop Node into JSON output.
        /// </summary>
        protected override async Task VisitWhileLoopAsync(WhileLoop whileLoop)
        {
            VIOutput.Append(ObjectStart);
            AppendNodeTypeAndSourceId(whileLoop, JsonSerializer.JTWhileLoop);
            VIOutput.Append(",");
            await VisitLoopAsync(whileLoop);
            VIOutput.Append(ObjectEnd);
        }

        /// <summary>
        /// Serializes a wire node into JSON output.
        /// </summary>
        protected override void VisitWire(Wire wire)
        {
            WiresOutput.Append(ObjectStart);
            WiresOutput.Append(JsonSerializationHelper.Quote(JNSourceIdentifier)).Append(":")
                       .Append(JsonSerializationHelper.MakeStringLiteral(wire.SourceModelIdentifierString)).Append(",");
            WiresOutput.Append(JsonSerializationHelper.Quote(JNWireTerminals)).Append(":");
            WiresOutput.Append("[");
            // The source terminal's id comes first in "T", then each sink's connected terminal in
            // order.
            WiresOutput.Append(wire.SourceTerminal.ConnectedTerminal.UniqueId);
            WiresOutput.Append(",");
            var needComma = false;
            foreach (var terminal in wire.SinkTerminals)
            {
                if (needComma)
                    WiresOutput.Append(",");
                needComma = true;
                WiresOutput.Append(terminal.ConnectedTerminal.UniqueId);
            }
            WiresOutput.Append("]");
            // AppendDownstreamNodes writes into VIOutput, so it is pointed at WiresOutput while
            // the wire's order links are written.
            var nodesOutput = VIOutput;
            VIOutput = WiresOutput;
            try
            {
                AppendDownstreamNodes(wire);
            }
            finally
            {
                VIOutput = nodesOutput;
            }
            WiresOutput.Append(ObjectEnd);
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose implementation.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridable dispose.
        /// </summary>
        /// <param name="disposing">
        /// Are we disposing (true) or finalizing (false)?
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != VIOutput)
                {
                    VIOutput.Dispose();
                    VIOutput = null;
                }
                if (null != WiresOutput)
                {
                    WiresOutput.Dispose();
                    WiresOutput = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes the opening bracket when created and the closing bracket when disposed;
        /// StartElement adds the comma between elements.
        /// </summary>
        private class JsonArrayHelper : Disposable
        {
            private readonly Utf8StringBuilder _buffer;
            private bool _needsComma;

            private JsonArrayHelper(Utf8StringBuilder buffer)
            {
                _buffer = buffer;
            }

            public static JsonArrayHelper StartArray(Utf8StringBuilder buffer, string name)
            {
                var ret = new JsonArrayHelper(buffer);
                ret.StartArray(name);
                return ret;
            }

            private void StartArray(string name)
            {
                _buffer.Append(JsonSerializationHelper.Quote(name)).Append(":").Append("[");
            }

            public void StartElement()
            {
                ThrowIfDisposed();
                if (_needsComma)
                {
                    _buffer.Append(",");
                }
                _needsComma = true;
            }

            protected override void DisposeManagedResources()
            {
                _buffer.Append("]");
            }
        }
    }
}
