/*
 * Defines a dataflow plugin node that writes waveform signals to a measurement file and is
 * compiled by expanding itself into ordinary diagram nodes. The node exposes eleven fixed
 * terminals, and sixteen configuration values are captured at construction and carried through
 * copies. After semantic analysis, DecomposeAsync resolves two dependency definitions and creates
 * a call to each. It maps the node's own terminals onto their terminals and wires every
 * configuration value in as a constant, with some values first bundled into clusters.
 * DoTypePropagationAsync pins each terminal to the same type declared in the terminal table, so
 * the two must be edited together.
 */
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Configuration is immutable once constructed, and the terminal set is the same for every
    /// instance because it comes from FormPluginNodeTerminalInfo. Behaviour is produced only by the
    /// nodes that DecomposeAsync adds to the diagram.
    /// </summary>
    public sealed class WriteToMeasurementFile : PluginNode
	{
		/// <summary>
		/// Holds the X-columns selection; it is exposed through the XColumns property, not a
		/// property named after the field, and is cast to uint when wired into the decomposition.
		/// </summary>
		private readonly XColumnsSelectionMode _timeColumns;
		private readonly bool _allowChooseFile;
		private readonly string _configureProps;
		/// <summary>
		/// Description text that DecomposeAsync wires as a string constant into the
		/// property-extraction call, together with the configure-properties string.
		/// </summary>
		private readonly string _description;
		private readonly ColumnHeadingsSelectionMode _columnHeadings;
		private readonly bool _multipleFile;
		private readonly bool _fixedWidth;
		/// <summary>
		/// Wired as an Int32 constant as given; no range check is applied here.
		/// </summary>
		private readonly int _serialNumberDigits;
		private readonly string _timeFormatValue;
		private readonly OverwriteMultipleSelectionMode _overwriteModeMultiple;
		private readonly NewFileSelectionMode _newFileMode;
		private readonly OverwriteSelectionMode _overwriteMode;
		/// <summary>
		/// Stored as a plain string; at decomposition it is turned into a path on the diagram by a
		/// string-to-path primitive.
		/// </summary>
		private readonly string _staticFilePath;
		private readonly bool _askEachIteration;
		private readonly bool _lockFile;
		/// <summary>
		/// A comma-separated list that DecomposeAsync splits into ten fields. Any other field count
		/// leaves the built-in defaults in place.
		/// </summary>
		private readonly string _newFileOptions;

		/// <summary>
		/// These names are the identifiers passed to AssociateTerminalByIdentifier in
		/// DecomposeAsync. Each must match the Name given in FormPluginNodeTerminalInfo exactly,
		/// including spaces and case, such as "error in (no error)".
		/// </summary>
		public static readonly string ResetTerminalName = "Reset";
		public static readonly string EnableTerminalName = "Enable";
		public static readonly string NewFileTerminalName = "new file";
		public static readonly string ErrorInTerminalName = "error in (no error)";
		public static readonly string DaqmxTaskTerminalName = "DAQmx Task";
		public static readonly string CommentTerminalName = "Comment";
		public static readonly string FileNameTerminalName = "File name";
		public static readonly string SignalsTerminalName = "Signals";
		public static readonly string FileNameOutTerminalName = "File name Out";
		public static readonly string SaveDataTerminalName = "Saving Data";
		public static readonly string ErrorOutTerminalName = "error out";

		/// <summary>
		/// Each index is the position of the matching entry in the array built by
		/// FormPluginNodeTerminalInfo. For example, Signals is the eighth entry, so its index is 7.
		/// Reordering that array without renumbering these makes the terminal properties return the
		/// wrong terminal.
		/// </summary>
		private const int ResetTerminalIndex = 0;
		private const int EnableTerminalIndex = 1;
		private const int NewFileTerminalIndex = 2;
		private const int ErrorInTerminalIndex = 3;
		private const int DaqmxTerminalIndex = 4;
		private const int CommentTerminalIndex = 5;
		private const int FileNameTerminalIndex = 6;
		private const int SignalsTerminalIndex = 7;
		private const int FileNameOutTerminalIndex = 8;
		private const int SaveDataTerminalIndex = 9;
		private const int ErrorOutTerminalIndex = 10;

		/// <summary>
		/// Builds the fixed signature of eleven terminals: eight inputs followed by three outputs.
		/// It is passed to the base constructor, so it sets the order of the Terminals collection
		/// that the index constants rely on.
		/// </summary>
		private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
		{
		    return new[]
		    {
		        new CommonPluginNodeTerminalInfo
		        {
		            // These data types are repeated in DoTypePropagationAsync. A type changed here
		            // must also be changed there, or propagation will overwrite it.
		            DataType = SolvaNia.Boolean,
		            Direction = Direction.Input,
		            Name = ResetTerminalName,
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Boolean,
		            Direction = Direction.Input,
		            Name = EnableTerminalName,
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Boolean,
		            Direction = Direction.Input,
		            Name = NewFileTerminalName,
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Error,
		            Direction = Direction.Input,
		            Name = ErrorInTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.String,
		            Direction = Direction.Input,
		            Name = DaqmxTaskTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.String,
		            Direction = Direction.Input,
		            Name = CommentTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Path,
		            Direction = Direction.Input,
		            Name = FileNameTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.DoubleAnalogWaveformArray1D,
		            Direction = Direction.Input,
		            Name = SignalsTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Path,
		            Direction = Direction.Output,
		            Name = FileNameOutTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Boolean,
		            Direction = Direction.Output,
		            Name = SaveDataTerminalName
		        },
		        new CommonPluginNodeTerminalInfo
		        {
		            DataType = SolvaNia.Error,
		            Direction = Direction.Output,
		            Name = ErrorOutTerminalName
		        }
		    };
		}

		/// <summary>
		/// Gets a terminal of default type Boolean with the name Reset
		/// </summary>
		public Terminal ResetTerminal { get { return Terminals[ResetTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Boolean with the name Enable
		/// </summary>
		public Terminal EnableTerminal { get { return Terminals[EnableTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Boolean with the name new file
		/// </summary>
		public Terminal NewFileTerminal { get { return Terminals[NewFileTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Error with the name error in (no error)
		/// </summary>
		public Terminal ErrorInTerminal { get { return Terminals[ErrorInTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type String with the name DAQmx Task
		/// </summary>
		public Terminal DaqmxTerminal { get { return Terminals[DaqmxTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type String with the name Comment
		/// </summary>
		public Terminal CommentTerminal { get { return Terminals[CommentTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Path with the name File name
		/// </summary>
		public Terminal FileNameTerminal { get { return Terminals[FileNameTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type DoubleAnalogWaveformArray1D with the name Signals
		/// </summary>
		public Terminal SignalsTerminal { get { return Terminals[SignalsTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Path with the name File name Out
		/// </summary>
		public Terminal FileNameOutTerminal { get { return Terminals[FileNameOutTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Boolean with the name Saving Data
		/// </summary>
		public Terminal SaveDataTerminal { get { return Terminals[SaveDataTerminalIndex]; } }

		/// <summary>
		/// Gets a terminal of default type Error with the name error out
		/// </summary>
		public Terminal ErrorOutTerminal { get { return Terminals[ErrorOutTerminalIndex]; } }

		/// <summary>
		/// Creates the node with its full terminal signature and stores every configuration value
		/// unchanged. Nothing is validated here, so malformed values such as a NewFileOptions
		/// string with the wrong field count only take effect during decomposition.
		/// </summary>
		public WriteToMeasurementFile(
			Node parent,
			XColumnsSelectionMode timeColumns,
			bool allowChooseFile,
			string configureProp,
			string description,
			ColumnHeadingsSelectionMode columnHeadings,
			bool multipleFile,
			bool fixedWidth,
			int serialNumberDigits,
			string timeFormatValue,
			OverwriteMultipleSelectionMode overwriteModeMultiple,
			NewFileSelectionMode newFileMode,
			OverwriteSelectionMode overwriteMode,
			string staticFilePath,
			bool askEachIteration,
			bool lockFile,
			string newFileOptions) : base(parent, FormPluginNodeTerminalInfo())
		{
			_timeColumns = timeColumns;
			_allowChooseFile = allowChooseFile;
			// The parameter is named configureProp, but its value backs the ConfigureProps
			// property.
			_configureProps = configureProp;
			_description = description;
			_columnHeadings = columnHeadings;
			_multipleFile = multipleFile;
			_fixedWidth = fixedWidth;
			_serialNumberDigits = serialNumberDigits;
			_timeFormatValue = timeFormatValue;
			_overwriteModeMultiple = overwriteModeMultiple;
			_newFileMode = newFileMode;
			_overwriteMode = overwriteMode;
			_staticFilePath = staticFilePath;
			_askEachIteration = askEachIteration;
			_lockFile = lockFile;
			_newFileOptions = newFileOptions;
		}

		/// <summary>
		/// Used only through CopyNodeInto. The base constructor copies the terminals, and the
		/// sixteen configuration fields are copied here. A newly added field must be copied here as
		/// well, or copies of the node will lose it.
		/// </summary>
		private WriteToMeasurementFile(Node parentNode, WriteToMeasurementFile nodeToCopy, NodeCopyInfo nodeCopyInfo)
			: base(parentNode, nodeToCopy, nodeCopyInfo)
		{
			_timeColumns = nodeToCopy._timeColumns;
			_allowChooseFile = nodeToCopy._allowChooseFile;
			_configureProps = nodeToCopy._configureProps;
			_description = nodeToCopy._description;
			_columnHeadings = nodeToCopy._columnHeadings;
			_multipleFile = nodeToCopy._multipleFile;
			_fixedWidth = nodeToCopy._fixedWidth;
			_serialNumberDigits = nodeToCopy._serialNumberDigits;
			_timeFormatValue = nodeToCopy._timeFormatValue;
			_overwriteModeMultiple = nodeToCopy._overwriteModeMultiple;
			_newFileMode = nodeToCopy._newFileMode;
			_overwriteMode = nodeToCopy._overwriteMode;
			_staticFilePath = nodeToCopy._staticFilePath;
			_askEachIteration = nodeToCopy._askEachIteration;
			_lockFile = nodeToCopy._lockFile;
			_newFileOptions = nodeToCopy._newFileOptions;
		}

		/// <summary>
		/// Read-only accessors that DecomposeAsync uses to build its constants. Most pass the field
		/// straight through, though the allow-choose-file flag is read from its field directly.
		/// </summary>
		public bool AllowChooseFile => _allowChooseFile;
		public XColumnsSelectionMode XColumns => _timeColumns;
		public string ConfigureProps => _configureProps;
		public string Description => _description;
		public ColumnHeadingsSelectionMode ColumnHeadings => _columnHeadings;
		public bool MultipleFile => _multipleFile;
		public bool FixedWidth => _fixedWidth;
		public int SerialNumberDigits => _serialNumberDigits;
		public string TimeFormatValue => _timeFormatValue;
		public OverwriteMultipleSelectionMode OverwriteModeMultiple => _overwriteModeMultiple;
		public NewFileSelectionMode NewFileMode => _newFileMode;
		public OverwriteSelectionMode OverwriteMode => _overwriteMode;
		public string StaticFilePath => _staticFilePath;
		public bool AskEachIteration => _askEachIteration;
		public bool LockFile => _lockFile;
		public string NewFileOptions => _newFileOptions;

		/// <summary>
		/// Copies must go through the private copying constructor so that the configuration
		/// survives when the node is duplicated into another parent.
		/// </summary>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new WriteToMeasurementFile(newParentNode, this, copyInfo);
		}

		/// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.RequiresExecutionAsTask | RuntimeBehaviorFlags.RequiresInSerialDataflow; } }

		/// <summary>
		/// Decomposes this plugin node into a set of DFIR nodes.
		/// </summary>
		/// <param name="diagram">The diagram to add the decomposition nodes to.</param>
		/// <param name="terminalAssociator">Associator for decomposition terminals.
		/// Each terminal on the plugin node must be associated with a terminal on the decomposition subdiagram.
		/// Terminals can be associated using either the terminal index or the terminal name to allow the same
		/// decomposition to handle multiple signatures without having fixed terminal indexes.</param>
		/// <param name="targetInfo">ISemanticAnalysisTargetInfo for the current compilation.</param>
		/// <param name="cancellationToken">CancellationTokenthat can be used to signal cancellation.</param>
		public override async Task DecomposeAsync(
			Diagram diagram, 
			DecompositionTerminalAssociator terminalAssociator,
			ISemanticAnalysisTargetInfo targetInfo, 
			CompileCancellationToken cancellationToken)
		{
			// Resolves the write dependency by its qualified name and takes the first result.
			// Enumerable.First throws InvalidOperationException if resolution yields nothing,
			// which stops the decomposition.
			var envoy = (await ResolveUtilities.ResolveDependencyAsync(diagram, new QualifiedName("NI", "G Core", "File IO (General)", "Legacy", "ex_subFileWrite.gvi"))).First();
			var valritor = envoy.Signature;
			// Creates a call node with the resolved signature. All later GetTerminal lookups by
			// short identifier on this call depend on that signature defining those identifiers.
			var WriteSignalstoMeasurementFile = MethodCall.Create(diagram, valritor, envoy.Name.AsCompilableDefinitionName);

			// Nine of the eleven plugin terminals are mapped onto the write call. The Comment and
			// DAQmx Task terminals are mapped onto the property-extraction call further down, so
			// every plugin terminal is associated exactly once, as the associator requires.
			terminalAssociator.AssociateTerminalByIdentifier(ResetTerminalName, WriteSignalstoMeasurementFile.GetTerminal("R2"));
			terminalAssociator.AssociateTerminalByIdentifier(EnableTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L4"));
			terminalAssociator.AssociateTerminalByIdentifier(NewFileTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L6"));
			terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L1"));
			terminalAssociator.AssociateTerminalByIdentifier(FileNameTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L7"));
			terminalAssociator.AssociateTerminalByIdentifier(FileNameOutTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L5"));
			terminalAssociator.AssociateTerminalByIdentifier(SaveDataTerminalName, WriteSignalstoMeasurementFile.GetTerminal("R1"));
			terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L2"));
			terminalAssociator.AssociateTerminalByIdentifier(SignalsTerminalName, WriteSignalstoMeasurementFile.GetTerminal("L0"));

			// Enum settings are cast to uint and created as UInt32 constants so the constant's
			// value matches its declared data type.
			var constantDigitalXColumns = Constant.Create(diagram, (uint)XColumns, SolvaNia.UInt32);
			WiringHelpers.WireTogether(constantDigitalXColumns.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("B1"));

			var constantDigitalColumnHeadings = Constant.Create(diagram, (uint)ColumnHeadings, SolvaNia.UInt32);
			WiringHelpers.WireTogether(constantDigitalColumnHeadings.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("B0"));

			// Unlike the neighbouring constants, this one is created from the field value without
			// an explicit data type argument.
			var constantDigitalAllowChooseFile = Constant.Create(diagram, _allowChooseFile);
			WiringHelpers.WireTogether(constantDigitalAllowChooseFile.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("T0"));

			var constantDigitalMultipleFile = Constant.Create(diagram, MultipleFile, SolvaNia.Boolean);
			WiringHelpers.WireTogether(constantDigitalMultipleFile.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("T2"));

			// unbundle the new file options
			bool limitRowq = false;
			bool limitRowV = false;
			bool limitColq = false;
			bool limitColV = false;
			bool limitApplyq = false;
			// Defaults used when NewFileOptions does not split into exactly ten fields: every flag
			// stays false and the five numbers stay at 1, 10000, 100, 3600 and 0.
			int limitRow = 1;
			int limitCol = 10000;
			int limitApply = 100;
			int limitSecond = 3600;
			int limitLast = 0;

			// The fields alternate as flag, number, flag, number, and so on. For example,
			// "True,5,False,20,False,100,True,60,False,0" gives limitRowq true with limitRow 5,
			// limitColq false with limitCol 20, limitApplyq false with limitApply 100, limitRowV
			// true with limitSecond 60, and limitColV false with limitLast 0.
			string[] pieces = NewFileOptions.Split(',');
			// Only the field count is checked. A ten-field string with a non-integer numeric field
			// makes int.Parse throw a FormatException, which aborts the decomposition.
			if (pieces.Length == 10) //sanity check
			{
				// Flags compare against "True" by exact, case-sensitive equality. "true", " True"
				// or any other text reads as false.
				limitRowq = pieces[0] == "True";
				// Invariant culture makes the parse independent of the machine's locale settings.
				limitRow = int.Parse(pieces[1], System.Globalization.CultureInfo.InvariantCulture);

				limitColq = pieces[2] == "True";
				limitCol = int.Parse(pieces[3], System.Globalization.CultureInfo.InvariantCulture);

				limitApplyq = pieces[4] == "True";
				limitApply = int.Parse(pieces[5], System.Globalization.CultureInfo.InvariantCulture);

				// The fourth pair is read into limitRowV and limitSecond, and the fifth into
				// limitColV and limitLast. These variables feed the fourth and fifth clusters
				// below in that order.
				limitRowV = pieces[6] == "True";
				limitSecond = int.Parse(pieces[7], System.Globalization.CultureInfo.InvariantCulture);

				limitColV = pieces[8] == "True";
				limitLast = int.Parse(pieces[9], System.Globalization.CultureInfo.InvariantCulture);
			}

			// row limit
			var constantDigitalInvalidRowsLimitingEnable = Constant.Create(diagram, (object)limitRowq, SolvaNia.Boolean);
			// The values are boxed to object so that Constant.Create takes the explicit data type
			// given instead of inferring one.
			var constantDigitalInvalidRowsLimitingValue = Constant.Create(diagram, (object)limitRow, SolvaNia.Int32);
			// Each two-element cluster holds a Boolean enable at element 0 and its Int32 value at
			// element 1. Five such pairs are built the same way below.
			var buildClusterRowLimit = BuildClusterNode.Create(diagram, 2);
			WiringHelpers.WireTogether(constantDigitalInvalidRowsLimitingEnable.OutputTerminal, buildClusterRowLimit.GetElementInTerminal(0));
			WiringHelpers.WireTogether(constantDigitalInvalidRowsLimitingValue.OutputTerminal, buildClusterRowLimit.GetElementInTerminal(1));

			// col limit
			var constantDigitalInvalidColsLimitingEnable = Constant.Create(diagram, (object)limitColq, SolvaNia.Boolean);
			var constantDigitalInvalidColsLimitingValue = Constant.Create(diagram, (object)limitCol, SolvaNia.Int32);
			var buildClusterColLimit = BuildClusterNode.Create(diagram, 2);
			WiringHelpers.WireTogether(constantDigitalInvalidColsLimitingEnable.OutputTerminal, buildClusterColLimit.GetElementInTerminal(0));
			WiringHelpers.WireTogether(constantDigitalInvalidColsLimitingValue.OutputTerminal, buildClusterColLimit.GetElementInTerminal(1));

			// apply approach
			var constantDigitalInvalidApplyLimitingEnable = Constant.Create(diagram, (object)limitApplyq, SolvaNia.Boolean);
			var constantDigitalInvalidApplyLimitingValue = Constant.Create(diagram, (object)limitApply, SolvaNia.Int32);
			var buildClusterApplyLimit = BuildClusterNode.Create(diagram, 2);
			WiringHelpers.WireTogether(constantDigitalInvalidApplyLimitingEnable.OutputTerminal, buildClusterApplyLimit.GetElementInTerminal(0));
			WiringHelpers.WireTogether(constantDigitalInvalidApplyLimitingValue.OutputTerminal, buildClusterApplyLimit.GetElementInTerminal(1));

			// second approach
			var constantDigitalInvalidRowsValidatingEnable = Constant.Create(diagram, (object)limitRowV, SolvaNia.Boolean);
			var constantDigitalInvalidRowsValidatingValue = Constant.Create(diagram, (object)limitSecond, SolvaNia.Int32);
			var buildClusterRowValidate = BuildClusterNode.Create(diagram, 2);
			WiringHelpers.WireTogether(constantDigitalInvalidRowsValidatingEnable.OutputTerminal, buildClusterRowValidate.GetElementInTerminal(0));
			WiringHelpers.WireTogether(constantDigitalInvalidRowsValidatingValue.OutputTerminal, buildClusterRowValidate.GetElementInTerminal(1));

			// last approach
			var constantDigitalInvalidColsValidatingEnable = Constant.Create(diagram, (object)limitColV, SolvaNia.Boolean);
			var constantDigitalInvalidColsValidatingValue = Constant.Create(diagram, (object)limitLast, SolvaNia.Int32);
			var buildClusterColValidate = BuildClusterNode.Create(diagram, 2);
			WiringHelpers.WireTogether(constantDigitalInvalidColsValidatingEnable.OutputTerminal, buildClusterColValidate.GetElementInTerminal(0));
			WiringHelpers.WireTogether(constantDigitalInvalidColsValidatingValue.OutputTerminal, buildClusterColValidate.GetElementInTerminal(1));

			// final terminal bundle
			var buildClusterFinalNewFileMode = BuildClusterNode.Create(diagram, 5);
			// Element positions 0 to 4 follow the field order of NewFileOptions. Swapping any two
			// wires changes which setting the callee receives in each slot.
			WiringHelpers.WireTogether(buildClusterRowLimit.ClusterOutTerminal, buildClusterFinalNewFileMode.GetElementInTerminal(0));
			WiringHelpers.WireTogether(buildClusterColLimit.ClusterOutTerminal, buildClusterFinalNewFileMode.GetElementInTerminal(1));
			WiringHelpers.WireTogether(buildClusterApplyLimit.ClusterOutTerminal, buildClusterFinalNewFileMode.GetElementInTerminal(2));
			WiringHelpers.WireTogether(buildClusterRowValidate.ClusterOutTerminal, buildClusterFinalNewFileMode.GetElementInTerminal(3));
			WiringHelpers.WireTogether(buildClusterColValidate.ClusterOutTerminal, buildClusterFinalNewFileMode.GetElementInTerminal(4));
			WiringHelpers.WireTogether(buildClusterFinalNewFileMode.ClusterOutTerminal, WriteSignalstoMeasurementFile.GetTerminal("B5"));

			// A second dependency is resolved the same way and also takes the first result, so an
			// empty resolution throws here too.
			var extractPropertiesEnvoy = (await ResolveUtilities.ResolveDependencyAsync(diagram, new QualifiedName("NI", "G Core", "File IO (General)", "Legacy", "ex_extractProperties.gvi"))).First();
			var extractPropertiesType = extractPropertiesEnvoy.Signature;
			var ExtractProperties = MethodCall.Create(diagram, extractPropertiesType, extractPropertiesEnvoy.Name.AsCompilableDefinitionName);

			// create constant (description)
			var constantDescription = Constant.Create(diagram, Description, SolvaNia.String);

			// The Description constant, the Comment and DAQmx Task plugin inputs and the
			// ConfigureProps constant all enter the property-extraction call on its L0 to L3
			// terminals.
			WiringHelpers.WireTogether(constantDescription.OutputTerminal, ExtractProperties.GetTerminal("L0"));
			// The Comment and DAQmx Task terminals are associated with this call, not with the
			// write call, so their data only reaches the write call through this call's output.
			terminalAssociator.AssociateTerminalByIdentifier(CommentTerminalName, ExtractProperties.GetTerminal("L1"));
			terminalAssociator.AssociateTerminalByIdentifier(DaqmxTaskTerminalName, ExtractProperties.GetTerminal("L2"));

			var constantConfigureProp = Constant.Create(diagram, ConfigureProps, SolvaNia.String);
			WiringHelpers.WireTogether(constantConfigureProp.OutputTerminal, ExtractProperties.GetTerminal("L3"));
			// Links the two calls: the extraction output R0 feeds the write call's L3 terminal,
			// which makes this call run before the write call in dataflow.
			WiringHelpers.WireTogether(ExtractProperties.GetTerminal("R0"), WriteSignalstoMeasurementFile.GetTerminal("L3"));

			var constantDigitalFixedWidth = Constant.Create(diagram, FixedWidth, SolvaNia.Boolean);
			WiringHelpers.WireTogether(constantDigitalFixedWidth.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("B2"));

			var constantDigitalSerialNumberDigits = Constant.Create(diagram, SerialNumberDigits, SolvaNia.Int32);
			WiringHelpers.WireTogether(constantDigitalSerialNumberDigits.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("T3"));

			var constantDigitalTimeFormatValue = Constant.Create(diagram, TimeFormatValue, SolvaNia.String);
			WiringHelpers.WireTogether(constantDigitalTimeFormatValue.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("B3"));

			// The overwrite mode for multiple files and the single-file overwrite mode are wired
			// to separate terminals, T4 and T5, with the new-file mode on B4 between them in this
			// sequence.
			var constantDigitalOverwriteModeMutliple = Constant.Create(diagram, (uint)OverwriteModeMultiple, SolvaNia.UInt32);
			WiringHelpers.WireTogether(constantDigitalOverwriteModeMutliple.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("T4"));

			var constantDigitalNewFileMode = Constant.Create(diagram, (uint)NewFileMode, SolvaNia.UInt32);
			WiringHelpers.WireTogether(constantDigitalNewFileMode.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("B4"));

			var constantDigitalOverwriteMode = Constant.Create(diagram, (uint)OverwriteMode, SolvaNia.UInt32);
			WiringHelpers.WireTogether(constantDigitalOverwriteMode.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("T5"));

			// The static path is held as a String constant and converted on the diagram, not
			// stored as a path value in the node.
			var constantStaticFilePath = Constant.Create(diagram, StaticFilePath, SolvaNia.String);

			var stringToPathPrimitive = StringToPathPrimitive.Create(diagram);
			WiringHelpers.WireTogether(constantStaticFilePath.OutputTerminal, stringToPathPrimitive.StringInTerminal);
			// The converted path enters the write call on R3, independently of the File name input
			// terminal, which is associated with L7.
			WiringHelpers.WireTogether(stringToPathPrimitive.PathOutTerminal, WriteSignalstoMeasurementFile.GetTerminal("R3"));

			// The last two settings, ask-each-iteration and lock-file, are created as Boolean
			// constants and wired to R7 and R4.
			var constantDigitalAskEachIteration = Constant.Create(diagram, AskEachIteration, SolvaNia.Boolean);
			WiringHelpers.WireTogether(constantDigitalAskEachIteration.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("R7"));

			var constantDigitalLockFile = Constant.Create(diagram, LockFile, SolvaNia.Boolean);
			WiringHelpers.WireTogether(constantDigitalLockFile.OutputTerminal, WriteSignalstoMeasurementFile.GetTerminal("R4"));
		}

		/// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
			// Types are reassigned on every propagation pass regardless of what is wired, so the
			// node never adapts to its connections. Each type here mirrors the matching entry in
			// FormPluginNodeTerminalInfo.
			ResetTerminal.DataType = SolvaNia.Boolean;
			EnableTerminal.DataType = SolvaNia.Boolean;
			NewFileTerminal.DataType = SolvaNia.Boolean;
			ErrorInTerminal.DataType = SolvaNia.Error;
			DaqmxTerminal.DataType = SolvaNia.String;
			CommentTerminal.DataType = SolvaNia.String;
			FileNameTerminal.DataType = SolvaNia.Path;
			SignalsTerminal.DataType = SolvaNia.DoubleAnalogWaveformArray1D;
			FileNameOutTerminal.DataType = SolvaNia.Path;
			SaveDataTerminal.DataType = SolvaNia.Boolean;
			ErrorOutTerminal.DataType = SolvaNia.Error;
            // All work is synchronous, so an already completed task is returned and the
            // cancellation token is not consulted.
            return AsyncHelpers.CompletedTask;
        }

		/// <summary>
		/// Returns when this node should be decomposed in relation to DFIR optimization.
		/// </summary>
		/// <param name="targetInfo">Target info.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo) { return DecomposeStrategy.AfterSemanticAnalysis; }
	}
}
