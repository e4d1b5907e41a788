/*
 * Defines a dataflow plugin node with eleven fixed terminals (eight inputs, then three outputs)
 * plus a set of configuration values captured when it is constructed. The terminal list handed to
 * the base constructor and the index constants below must stay in the same order, because each
 * terminal property reads Terminals by position. During decomposition the node resolves two
 * dependencies by qualified name and creates a method call for each. It forwards its own terminals
 * to those calls by name and turns every configuration value into a constant wired into the first
 * call. The second call's output feeds the first, and the comma-separated NewFileOptions string
 * becomes five flag-and-integer clusters nested inside one larger cluster.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

using Path = NationalInstruments.DataTypes.Path;

namespace NationalInstruments.VI.Dfir
{
    public class WriteToMeasurementFile: PluginNode
    {

        /// <summary>
        /// Builds the terminal descriptions for the base constructor. Position in the list becomes
        /// the terminal index, so Reset is 0 and error out is 10, matching the *TerminalIndex
        /// constants. The name strings it reads are static readonly fields declared further down;
        /// C# runs static field initializers before any static field is first accessed, so they are
        /// set when this method reads them.
        /// </summary>
        private static PluginNodeTerminalInfo FormPluginNodeTerminalInfo()
        {
            List<CommonPluginNodeTerminalInfo> terminalInfo = new List<CommonPluginNodeTerminalInfo>()
            {
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Boolean, Direction = Direction.Input, Name = ResetTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Boolean, Direction = Direction.Input, Name = EnableTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Boolean, Direction = Direction.Input, Name = NewFileTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Input, Name = ErrorInTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.String, Direction = Direction.Input, Name = DaqmxTaskTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.String, Direction = Direction.Input, Name = CommentTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Path, Direction = Direction.Input, Name = FileNameTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.DoubleAnalogWaveformArray1D, Direction = Direction.Input, Name = SignalsTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Path, Direction = Direction.Output, Name = FileNameOutTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Boolean, Direction = Direction.Output, Name = SaveDataTerminalName},
                        new CommonPluginNodeTerminalInfo() { DataType = PFTypes.Error, Direction = Direction.Output, Name = ErrorOutTerminalName}
                    };

            // Adding, removing or reordering an entry above shifts the indices. Each affected
            // index constant, and the matching type in DoTypePropagationAsync, must change along
            // with it.
            return new PluginNodeTerminalInfo(terminalInfo);
        }

        /// <summary>
        /// These names serve twice: as the terminal names when the node is built, and as the keys
        /// passed to AssociateTerminalByName in DecomposeAsync. Editing a string here therefore
        /// changes both uses together.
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
        /// Each index constant must equal the position of its entry in FormPluginNodeTerminalInfo.
        /// The getters do no name lookup, so a mismatched constant quietly returns a different
        /// terminal.
        /// </summary>
        private const int ResetTerminalIndex = 0;
        public Terminal ResetTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[ResetTerminalIndex];
            }
        }

        private const int EnableTerminalIndex = 1;
        public Terminal EnableTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[EnableTerminalIndex];
            }
        }

        private const int NewFileTerminalIndex = 2;
        public Terminal NewFileTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[NewFileTerminalIndex];
            }
        }

        private const int ErrorInTerminalIndex = 3;
        public Terminal ErrorInTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[ErrorInTerminalIndex];
            }
        }

        /// <summary>
        /// The property is named DaqmxTerminal, but it reads index 4, the entry named by
        /// DaqmxTaskTerminalName.
        /// </summary>
        private const int DaqmxTerminalIndex = 4;
        public Terminal DaqmxTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[DaqmxTerminalIndex];
            }
        }

        private const int CommentTerminalIndex = 5;
        public Terminal CommentTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[CommentTerminalIndex];
            }
        }

        private const int FileNameTerminalIndex = 6;
        public Terminal FileNameTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[FileNameTerminalIndex];
            }
        }

        private const int SignalsTerminalIndex = 7;
        public Terminal SignalsTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[SignalsTerminalIndex];
            }
        }

        /// <summary>
        /// Output indices 8 to 10 follow the eight inputs, mirroring the input-then-output order of
        /// the terminal list.
        /// </summary>
        private const int FileNameOutTerminalIndex = 8;
        public Terminal FileNameOutTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[FileNameOutTerminalIndex];
            }
        }

        private const int SaveDataTerminalIndex = 9;
        public Terminal SaveDataTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[SaveDataTerminalIndex];
            }
        }

        private const int ErrorOutTerminalIndex = 10;
        public Terminal ErrorOutTerminal
        {
            [DebuggerHelper]
            get
            {
                return Terminals[ErrorOutTerminalIndex];
            }
        }

        /// <summary>
        /// These fields are readonly: one of the two constructors sets them once, and
        /// DecomposeAsync later reads them, mostly through the properties below. Each one ends up
        /// as a constant on the generated diagram.
        /// </summary>
        private readonly XColumnsSelectionMode _timeColumns;
        private readonly bool _allowChooseFile;
        private readonly string _configureProps;
        private readonly string _description;

        private readonly ColumnHeadingsSelectionMode _columnHeadings;
        private readonly bool _multipleFile;
        private readonly bool _fixedWidth;
        private readonly int _serialNumberDigits;
        private readonly string _timeFormatValue;
        private readonly OverwriteMultipleSelectionMode _overwriteModeMultiple;
        private readonly NewFileSelectionMode _newFileMode;
        private readonly OverwriteSelectionMode _overwriteMode;
        private readonly string _staticFilePath;
        private readonly bool _askEachIteration;
        private readonly bool _lockFile;

        /// <summary>
        /// Holds the new-file settings as one comma-separated string. DecomposeAsync expects
        /// exactly ten elements, alternating a flag and an invariant-culture integer, and falls
        /// back to its own defaults for any other element count.
        /// </summary>
        private readonly string _newFileOptions;

        /// <summary>
        /// Stores every argument without validation or conversion. Note that configureProp is kept
        /// as _configureProps, and timeColumns is exposed as XColumns. The base call builds the
        /// eleven terminals before the body runs.
        /// </summary>
        public WriteToMeasurementFile(Node parent, XColumnsSelectionMode timeColumns, bool allowChooseFile, string configureProp, string description, ColumnHeadingsSelectionMode columnHeadings, bool multipleFile, bool fixedWidth,
                                      int serialNumberDigits, string timeFormatValue, OverwriteMultipleSelectionMode overwriteModeMultiple, NewFileSelectionMode newFileMode, OverwriteSelectionMode overwriteMode, string staticFilePath, bool askEachIteration, bool lockFile, string newFileOptions)
        : base(parent, FormPluginNodeTerminalInfo())
        {
            _timeColumns = timeColumns;
            _allowChooseFile = allowChooseFile;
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
        /// Copy constructor used by CopyNodeInto. The base call copies node state according to
        /// nodeCopyInfo, and the body copies each configuration field so the copy decomposes into
        /// the same constants. A field added to the class must also be copied here, or the copy
        /// keeps that field's default value.
        /// </summary>
        protected WriteToMeasurementFile(Node parentNode, WriteToMeasurementFile nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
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
        /// Read-only accessors over the configuration fields. DecomposeAsync reads most of them,
        /// though it reads _allowChooseFile directly instead of through AllowChooseFile.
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
        /// Makes a copy under a new parent keep its concrete type and its full configuration, by
        /// routing through the protected copy constructor.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WriteToMeasurementFile(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Expands the node into generated diagram content. The first call is created before any
        /// association or wiring, because those steps need its terminals. The second call is
        /// created later, and its R0 output feeds the first call's L3.
        /// </summary>
        public async override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Resolves the first dependency by qualified name. Item1 of the returned tuple becomes
            // the call's type, and Item2 is passed on to MethodCall.Create.
            var writeMeasurementFileTuple = await ResolveUtilities.ResolveDependencyAsync(diagram, new QualifiedName("NI", "G Core", "File IO (General)", "Legacy", "ex_subFileWrite.gvi"));
            ValriTor suMeasurementFileType = writeMeasurementFileTuple.Item1;
            MethodCall setUp1 = MethodCall.Create(diagram, suMeasurementFileType, writeMeasurementFileTuple.Item2);
            // Each association forwards whatever is wired to this node's named terminal onto the
            // given terminal of setUp1, so outside wires survive decomposition. Nine of the eleven
            // terminals go to setUp1; Comment and DAQmx Task go to setUp2 further down.
            terminalAssociator.AssociateTerminalByName(ResetTerminalName, setUp1.GetTerminalByName("R2"));
            terminalAssociator.AssociateTerminalByName(EnableTerminalName, setUp1.GetTerminalByName("L4"));
            terminalAssociator.AssociateTerminalByName(NewFileTerminalName, setUp1.GetTerminalByName("L6"));
            terminalAssociator.AssociateTerminalByName(ErrorInTerminalName, setUp1.GetTerminalByName("L1"));
            terminalAssociator.AssociateTerminalByName(FileNameTerminalName, setUp1.GetTerminalByName("L7"));
            terminalAssociator.AssociateTerminalByName(FileNameOutTerminalName, setUp1.GetTerminalByName("L5"));
            terminalAssociator.AssociateTerminalByName(SaveDataTerminalName, setUp1.GetTerminalByName("R1"));
            terminalAssociator.AssociateTerminalByName(ErrorOutTerminalName, setUp1.GetTerminalByName("L2"));
            terminalAssociator.AssociateTerminalByName(SignalsTerminalName, setUp1.GetTerminalByName("L0"));

            // Enum settings are cast to uint and emitted as UInt32 constants. The call therefore
            // receives each enum member's numeric value, not its name, so renumbering enum members
            // changes what gets wired.
            WiringHelpers.WireTogether(Constant.Create(diagram, (uint)XColumns, PFTypes.UInt32).OutputTerminal,
                                       setUp1.GetTerminalByName("B1"),
                                       SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, (uint)ColumnHeadings, PFTypes.UInt32).OutputTerminal,
                                       setUp1.GetTerminalByName("B0"),
                                       SourceModelIdCollection.Empty);

            // This constant is created without an explicit type argument, while its neighbours
            // pass a type explicitly.
            WiringHelpers.WireTogether(Constant.Create(diagram, _allowChooseFile).OutputTerminal,
                                       setUp1.GetTerminalByName("T0"),
                                       SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, MultipleFile, PFTypes.Boolean).OutputTerminal,
                                       setUp1.GetTerminalByName("T2"),
                                       SourceModelIdCollection.Empty);

            // unpack the new file configure parameters from NewFileOptions
            bool newFileChkSize = false;
            bool newFileChkPts = false;
            bool newFileChkTime = false;
            bool newFileChkHours = false;
            bool newFileChkTodays = false;

            // These defaults apply when NewFileOptions does not split into exactly ten elements.
            // In that case all five flags also stay false.
            int newFileKBytes = 1;
            int newFilePts = 10000;
            int newFileMins = 100;
            int newFileHours = 3600;
            int newFileTodays = 0;

            // Example: "True,5,False,200,False,30,True,2,False,0" splits into ten elements. It
            // yields a size flag of true with 5 kilobytes, the points flag false with 200, and the
            // hours flag true with 2. A string with nine or eleven elements leaves every default
            // in place.
            string[] elements = NewFileOptions.Split(',');

            if (elements.Length == 10)
            {
                // Flags use exact, case-sensitive equality with "True", so "true" or " True" with
                // a leading space reads as false. Integers are parsed with the invariant culture.
                // A non-numeric or out-of-range element makes int.Parse throw, and that exception
                // propagates out of DecomposeAsync.
                newFileChkSize = (elements[0] == "True");
                newFileKBytes = int.Parse(elements[1], CultureInfo.InvariantCulture);
                newFileChkPts = (elements[2] == "True");
                newFilePts = int.Parse(elements[3], CultureInfo.InvariantCulture);
                newFileChkTime = (elements[4] == "True");
                newFileMins = int.Parse(elements[5], CultureInfo.InvariantCulture);
                newFileChkHours = (elements[6] == "True");
                newFileHours = int.Parse(elements[7], CultureInfo.InvariantCulture);
                newFileChkTodays = (elements[8] == "True");
                newFileTodays = int.Parse(elements[9], CultureInfo.InvariantCulture);
            }
            
            #region NewFileOptions_sizeChk
            // Each region builds a two-element cluster, with the flag at input 0 and its Int32
            // value at input 1. The five regions repeat this for the five flag/value pairs, in the
            // order they appear in NewFileOptions.
            Constant newFileChkSizeObj = Constant.Create(diagram, newFileChkSize, PFTypes.Boolean);
            Constant newFileKBytesObj = Constant.Create(diagram, newFileKBytes, PFTypes.Int32);
            BuildClusterNode nFILEBool = BuildClusterNode.Create(diagram, 2);
            WiringHelpers.WireTogether(newFileChkSizeObj.OutputTerminal, nFILEBool.GetInputTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(newFileKBytesObj.OutputTerminal, nFILEBool.GetInputTerminal(1), SourceModelIdCollection.Empty);
            #endregion

            #region NewFileOptions_rdgPTchk
            Constant newFileChkPtsObj = Constant.Create(diagram, newFileChkPts, PFTypes.Boolean);
            Constant newFilePtsObj = Constant.Create(diagram, newFilePts, PFTypes.Int32);
            BuildClusterNode nFILEPt = BuildClusterNode.Create(diagram, 2);
            WiringHelpers.WireTogether(newFileChkPtsObj.OutputTerminal, nFILEPt.GetInputTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(newFilePtsObj.OutputTerminal, nFILEPt.GetInputTerminal(1), SourceModelIdCollection.Empty);
            #endregion

            #region NewFileOptions_nMinutesChk
            Constant newFileChkTimeObj = Constant.Create(diagram, newFileChkTime, PFTypes.Boolean);
            Constant newFileMinsObj = Constant.Create(diagram, newFileMins, PFTypes.Int32);
            BuildClusterNode nFILEtime = BuildClusterNode.Create(diagram, 2);
            WiringHelpers.WireTogether(newFileChkTimeObj.OutputTerminal, nFILEtime.GetInputTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(newFileMinsObj.OutputTerminal, nFILEtime.GetInputTerminal(1), SourceModelIdCollection.Empty);
            #endregion

            #region NewFileOptions_numHoursChk
            Constant newFileChkHoursObj = Constant.Create(diagram, newFileChkHours, PFTypes.Boolean);
            Constant newFileHoursObj = Constant.Create(diagram, newFileHours, PFTypes.Int32);
            BuildClusterNode nFILEHour = BuildClusterNode.Create(diagram, 2);
            WiringHelpers.WireTogether(newFileChkHoursObj.OutputTerminal, nFILEHour.GetInputTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(newFileHoursObj.OutputTerminal, nFILEHour.GetInputTerminal(1), SourceModelIdCollection.Empty);
            #endregion

            #region NewFileOptions_numTodayChk
            Constant newFileChkTodaysObj = Constant.Create(diagram, newFileChkTodays, PFTypes.Boolean);
            Constant newFileTodaysObj = Constant.Create(diagram, newFileTodays, PFTypes.Int32);
            BuildClusterNode nFILEToday = BuildClusterNode.Create(diagram, 2);
            WiringHelpers.WireTogether(newFileChkTodaysObj.OutputTerminal, nFILEToday.GetInputTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(newFileTodaysObj.OutputTerminal, nFILEToday.GetInputTerminal(1), SourceModelIdCollection.Empty);
            #endregion

            // The outer five-element cluster takes the inner clusters in string order, from the
            // size pair at input 0 to the last pair at input 4. This element order is what
            // setUp1's B5 receives, so it has to stay aligned with the parsing order above.
            BuildClusterNode nFILEOps = BuildClusterNode.Create(diagram, 5);
            WiringHelpers.WireTogether(nFILEBool.ClusterOutTerminal, nFILEOps.GetInputTerminal(0), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(nFILEPt.ClusterOutTerminal, nFILEOps.GetInputTerminal(1), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(nFILEtime.ClusterOutTerminal, nFILEOps.GetInputTerminal(2), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(nFILEHour.ClusterOutTerminal, nFILEOps.GetInputTerminal(3), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(nFILEToday.ClusterOutTerminal, nFILEOps.GetInputTerminal(4), SourceModelIdCollection.Empty);

            WiringHelpers.WireTogether(nFILEOps.ClusterOutTerminal, setUp1.GetTerminalByName("B5"), SourceModelIdCollection.Empty);

            // Resolves the second dependency the same way. Its call combines the Description and
            // ConfigureProps constants with the Comment and DAQmx Task terminals forwarded from
            // this node.
            var setUp2_tuple = await ResolveUtilities.ResolveDependencyAsync(diagram, new QualifiedName("NI", "G Core", "File IO (General)", "Legacy", "ex_extractProperties.gvi"));
            ValriTor dmmMeterStringType = setUp2_tuple.Item1;
            MethodCall setUp2 = MethodCall.Create(diagram, dmmMeterStringType, setUp2_tuple.Item2);
            WiringHelpers.WireTogether(Constant.Create(diagram, Description, PFTypes.String).OutputTerminal, setUp2.GetTerminalByName("L0"), SourceModelIdCollection.Empty);
            terminalAssociator.AssociateTerminalByName(CommentTerminalName, setUp2.GetTerminalByName("L1"));
            terminalAssociator.AssociateTerminalByName(DaqmxTaskTerminalName, setUp2.GetTerminalByName("L2"));
            WiringHelpers.WireTogether(Constant.Create(diagram, ConfigureProps, PFTypes.String).OutputTerminal, setUp2.GetTerminalByName("L3"), SourceModelIdCollection.Empty);
            // Wiring setUp2's R0 into setUp1's L3 makes the second call a data source for the
            // first within the generated diagram.
            WiringHelpers.WireTogether(setUp2.GetTerminalByName("R0"), setUp1.GetTerminalByName("L3"), SourceModelIdCollection.Empty);

            // Each remaining scalar setting gets its own constant and its own named terminal on
            // setUp1. The Boolean, Int32, String and UInt32 constant types are fixed here rather
            // than taken from the target terminal.
            WiringHelpers.WireTogether(Constant.Create(diagram, FixedWidth, PFTypes.Boolean).OutputTerminal, setUp1.GetTerminalByName("B2"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, SerialNumberDigits, PFTypes.Int32).OutputTerminal, setUp1.GetTerminalByName("T3"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, TimeFormatValue,PFTypes.String).OutputTerminal, setUp1.GetTerminalByName("B3"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, (uint)OverwriteModeMultiple, PFTypes.UInt32).OutputTerminal, setUp1.GetTerminalByName("T4"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, (uint)NewFileMode, PFTypes.UInt32).OutputTerminal, setUp1.GetTerminalByName("B4"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, (uint)OverwriteMode, PFTypes.UInt32).OutputTerminal, setUp1.GetTerminalByName("T5"), SourceModelIdCollection.Empty);
            // StaticFilePath is emitted as a String constant and passed through a string-to-path
            // primitive, so setUp1's R3 receives a Path rather than the raw string.
            Constant staticFilePathConstant =Constant.Create(diagram, StaticFilePath, PFTypes.String);
            StringToPathPrimitive stp = StringToPathPrimitive.Create(diagram);
            WiringHelpers.WireTogether(staticFilePathConstant.OutputTerminal,stp.StringTerminal, SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(stp.PathTerminal, setUp1.GetTerminalByName("R3"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, AskEachIteration, PFTypes.Boolean).OutputTerminal, setUp1.GetTerminalByName("R7"), SourceModelIdCollection.Empty);
            WiringHelpers.WireTogether(Constant.Create(diagram, LockFile, PFTypes.Boolean).OutputTerminal, setUp1.GetTerminalByName("R4"), SourceModelIdCollection.Empty);
        }

        /// <summary>
        /// Ignores its node, accessor and token arguments and reapplies to all eleven terminals the
        /// same fixed types that FormPluginNodeTerminalInfo declares. Changing a type in one place
        /// means changing it in the other. It returns an already completed task because nothing is
        /// awaited.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            ResetTerminal.DataType = PFTypes.Boolean;
            EnableTerminal.DataType = PFTypes.Boolean;
            NewFileTerminal.DataType = PFTypes.Boolean;
            ErrorInTerminal.DataType = PFTypes.Error;
            DaqmxTerminal.DataType = PFTypes.String;
            CommentTerminal.DataType = PFTypes.String;
            FileNameTerminal.DataType = PFTypes.Path;
            SignalsTerminal.DataType = PFTypes.DoubleAnalogWaveformArray1D;

            FileNameOutTerminal.DataType = PFTypes.Path;
            SaveDataTerminal.DataType = PFTypes.Boolean;
            ErrorOutTerminal.DataType = PFTypes.Error;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns the same strategy for every target and never consults targetInfo.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeAtCompileTimeAndWhenInlining;
        }
    }
}
