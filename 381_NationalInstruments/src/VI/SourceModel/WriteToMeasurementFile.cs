/*
 * Defines a diagram node that holds the settings for writing an array of analog waveforms to a
 * measurement file and turns those settings into a DFIR node. The static PropertySymbol fields
 * register each setting's getter, setter and serializer so it can be stored and loaded; the
 * instance setters enlist every change with the TransactionRecruiter so it can be undone. The
 * constructor builds eleven fixed terminals in a set order, and SetIconViewGeometry depends on
 * that order, by index, to place hotspots on a 40 by 40 icon. EnsureView chooses between the icon
 * geometry and the list-view layout based on the view hints it receives. BuildDfirNode passes all
 * sixteen settings, by position, to the DFIR node's constructor.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework.Callbacks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// WriteToMeasurementFile source model node
    /// </summary>
    [SuppressMessage("Microsoft.NamingConventions", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "VI")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "double", Scope = "member", Target = "NationalInstruments.VI.SourceModel.WriteToMeasurementFile.#NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilder.BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo,NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper)")]
    public class WriteToMeasurementFile : Node, Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name for the source model for this node.
        /// </summary>
		[SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public const string ElementName = "WriteToMeasurementFile";

        /// <summary>
        /// Symbol for NodeTerminalsProperty
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WriteToMeasurementFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Symbol for ConfigurePropProperty
        /// </summary>
        public static readonly PropertySymbol ConfigurePropProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "ConfigureProp",
            obj => obj.ConfigureProp,
            (obj, value) => obj.ConfigureProp = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Symbol for DescriptionProperty
        /// </summary>
        public static readonly PropertySymbol DescriptionProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "Description",
            obj => obj.Description,
            (obj, value) => obj.Description = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Symbol for AllowChooseFile
        /// </summary>
        public static readonly PropertySymbol AllowChooseFileProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "AllowChooseFile",
            obj => obj.AllowChooseFile,
            (obj, value) => obj.AllowChooseFile = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Symbol for XColumns
        /// </summary>
        public static readonly PropertySymbol XColumnsProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "XColumns",
            obj => obj.XColumns,
            (obj, value) => obj.XColumns = (XColumnsSelectionMode)value,
            PropertySerializers.CreateEnumSerializer<XColumnsSelectionMode>());

        /// <summary>
        /// Symbol for ColumnHeadings
        /// </summary>
        public static readonly PropertySymbol ColumnHeadingsProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "ColumnHeadings",
             obj => obj.ColumnHeadings,
             (obj, value) => obj.ColumnHeadings = (ColumnHeadingsSelectionMode)value,
             PropertySerializers.CreateEnumSerializer<ColumnHeadingsSelectionMode>());

        /// <summary>
        /// Symbol for MultipleFile
        /// </summary>
        public static readonly PropertySymbol MultipleFileProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "MultipleFile",
            obj => obj.MultipleFile,
            (obj, value) => obj.MultipleFile = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Symbol for FixedWidth
        /// </summary>
        public static readonly PropertySymbol FixedWidthProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "FixedWidth",
            obj => obj.FixedWidth,
            (obj, value) => obj.FixedWidth = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Symbol for SerialNumberDigits
        /// </summary>
        public static readonly PropertySymbol SerialNumberDigitsProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "SerialNumberDigits",
            obj => obj.SerialNumberDigits,
            (obj, value) => obj.SerialNumberDigits = (int)value,
            PropertySerializers.IntegerSerializer,
            0);

        /// <summary>
        /// Symbol for TimeFormatString
        /// </summary>
        public static readonly PropertySymbol TimeFormatStringProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "TimeFormatString",
             obj => obj.TimeFormatString,
             (obj, value) => obj.TimeFormatString = (string)value,
             PropertySerializers.StringSerializer,
             string.Empty);

        /// <summary>
        /// Symbol for OverwriteModeMultiple
        /// </summary>
        public static readonly PropertySymbol OverwriteModeMultipleProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "OverwriteModeMultiple",
             obj => obj.OverwriteModeMultiple,
             (obj, value) => obj.OverwriteModeMultiple = (OverwriteMultipleSelectionMode)value,
             PropertySerializers.CreateEnumSerializer<OverwriteMultipleSelectionMode>());

        /// <summary>
        /// Symbol for NewFileMode
        /// </summary>
        public static readonly PropertySymbol NewFileModeProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "NewFileMode",
             obj => obj.NewFileMode,
             (obj, value) => obj.NewFileMode = (NewFileSelectionMode)value,
             PropertySerializers.CreateEnumSerializer<NewFileSelectionMode>());

        /// <summary>
        /// Symbol for OverwriteMode
        /// </summary>
        public static readonly PropertySymbol OverwriteModeProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "OverwriteMode",
             obj => obj.OverwriteMode,
             (obj, value) => obj.OverwriteMode = (OverwriteSelectionMode)value,
             PropertySerializers.CreateEnumSerializer<OverwriteSelectionMode>());

        /// <summary>
        /// Symbol for StaticFilePath
        /// </summary>
        public static readonly PropertySymbol StaticFilePathProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "StaticFilePath",
             obj => obj.StaticFilePath,
             (obj, value) => obj.StaticFilePath = (string)value,
             PropertySerializers.StringSerializer,
             string.Empty);

        /// <summary>
        /// Symbol for AskEachIteration
        /// </summary>
        public static readonly PropertySymbol AskEachIterationProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "AskEachIteration",
            obj => obj.AskEachIteration,
            (obj, value) => obj.AskEachIteration = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Symbol for LockFile
        /// </summary>
        public static readonly PropertySymbol LockFileProperty = ExposeStaticProperty<WriteToMeasurementFile>(
            "LockFile",
            obj => obj.LockFile,
            (obj, value) => obj.LockFile = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Symbol for NewFileOptions
        /// </summary>
        public static readonly PropertySymbol NewFileOptionsProperty = ExposeStaticProperty<WriteToMeasurementFile>(
             "NewFileOptions",
             obj => obj.NewFileOptions,
             (obj, value) => obj.NewFileOptions = (string)value,
             PropertySerializers.StringSerializer,
             string.Empty);

        /// <summary>
        /// Owns the eleven terminal elements and is returned directly by Components, so its order
        /// is the order the rest of the framework sees. SetIconViewGeometry indexes into it, so
        /// inserting or reordering terminals moves their icon hotspots.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        private XColumnsSelectionMode _xColumns;
        private bool _allowChooseFile;
        /// <summary>
        /// New nodes start with one heading per segment rather than the enum's zero value, because
        /// the field initializer runs before the constructor body.
        /// </summary>
        private ColumnHeadingsSelectionMode _columnHeadings = ColumnHeadingsSelectionMode.OnePerSegment;
        private bool _multiFile;
        private bool _fixedWidth;
        /// <summary>
        /// New nodes start with three serial-number digits; the setter accepts any int without a
        /// range check.
        /// </summary>
        private int _sernoDigits = 3;
        private string _configureProp;
        private string _description;
        private string _timeFormatString;
        /// <summary>
        /// Multiple-file and single-file overwrite behaviour are kept in separate fields, and both
        /// start as OverwriteAndBackup.
        /// </summary>
        private OverwriteMultipleSelectionMode _overwriteModeMulti = OverwriteMultipleSelectionMode.OverwriteAndBackup;
        /// <summary>
        /// A newly created node defaults to serial-number naming when a new file is needed.
        /// </summary>
        private NewFileSelectionMode _newFileMode = NewFileSelectionMode.SerialNumber;
        private OverwriteSelectionMode _overwriteMode = OverwriteSelectionMode.OverwriteAndBackup;
        /// <summary>
        /// The string settings have no initializer, so they stay null until set or loaded, and
        /// BuildDfirNode passes on whatever they hold.
        /// </summary>
        private string _staticFilePath;
        private bool _askEachIteration;
        private bool _lockFile;
        /// <summary>
        /// Holds eight comma-separated values in one string. Nothing in this class parses it; it is
        /// stored, serialized and handed to the DFIR node unchanged.
        /// </summary>
        private string _newFileOptions = "false,1,false,10000,false,3600,false,0";

        /// <summary>
        /// Initializes a new instance of the WriteToMeasurementFile class.
        /// </summary>
        protected WriteToMeasurementFile()
        {
            // Inputs fill indices 0 to 7 (reset, enable, new file, error in, DAQmx task, comment,
            // file name, signals) and outputs fill 8 to 10 (file name out, save data, error out).
            // Index positions matter because SetIconViewGeometry addresses terminals by number.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, PFTypes.Boolean, Dfir.WriteToMeasurementFile.ResetTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.Boolean, Dfir.WriteToMeasurementFile.EnableTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.Boolean, Dfir.WriteToMeasurementFile.NewFileTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.Error, Dfir.WriteToMeasurementFile.ErrorInTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.String, Dfir.WriteToMeasurementFile.DaqmxTaskTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.String, Dfir.WriteToMeasurementFile.CommentTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.Path, Dfir.WriteToMeasurementFile.FileNameTerminalName),
                new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, Dfir.WriteToMeasurementFile.SignalsTerminalName),
                new NodeTerminal(Direction.Output, PFTypes.Path, Dfir.WriteToMeasurementFile.FileNameOutTerminalName),
                new NodeTerminal(Direction.Output, PFTypes.Boolean, Dfir.WriteToMeasurementFile.SaveDataTerminalName),
                new NodeTerminal(Direction.Output, PFTypes.Error, Dfir.WriteToMeasurementFile.ErrorOutTerminalName),
            };
            // Gives a freshly built node its 40 by 40 bounds and terminal hotspots before any view
            // hint arrives, so it already has usable geometry when Create calls Init.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, LabVIEWART.LvNamespace);

        /// <summary>
        /// Factory method for source model element
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info</param>
        /// <returns>WriteToMeasurementFile node</returns>
        [XmlParserFactoryMethod(ElementName, LabVIEWART.LvNamespace)]
        public static WriteToMeasurementFile Create(IElementCreateInfo elementCreateInfo)
        {
            // Create is the entry point the XML parser uses for this element name, because the
            // constructor is protected.
            var element = new WriteToMeasurementFile();
            // Init applies the creation info only after the constructor has built the terminals
            // and geometry, so that state is already in place.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint means the view type changed, so the whole layout is rebuilt. A
            // bounds hint only re-lays the list view's outputs. With neither hint, nothing is
            // changed.
            if (hints.HasTemplateHint())
            {
                // The icon view uses the fixed hard-coded geometry; every other template falls to
                // the list-view arrangement.
                if (Template == ViewElementTemplate.IconView)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // Covers every non-icon template and lets the base list-view logic position
                    // the terminals.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A resize keeps the current layout and only repositions the list view's output
                // terminals.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the fixed icon size and hotspots by array index, in the order the constructor added
        /// the terminals. A collection with fewer than eleven NodeTerminals would throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and forces a 40 by 40 size, discarding any earlier
            // width and height.
            Bounds = new SMRect(Left, Top, 40, 40);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Indices 0 to 3 (reset, enable, new file, error in) sit on the left edge at y = 5,
            // 15, 25 and 35, which is 10 units apart within the 40-unit height.
            terminals[0].Hotspot = new SMPoint(0, 5);
            terminals[1].Hotspot = new SMPoint(0, 15);
            terminals[2].Hotspot = new SMPoint(0, 25);
            terminals[3].Hotspot = new SMPoint(0, 35);
            // The DAQmx task (index 4) and signals (index 7) inputs sit on the bottom edge at y =
            // 40, with x = 15 and 25.
            terminals[4].Hotspot = new SMPoint(15, 40);
            // The comment (index 5) and file name (index 6) inputs sit on the top edge at y = 0,
            // with file name at x = 15 and comment at x = 25.
            terminals[5].Hotspot = new SMPoint(25, 0);
            terminals[6].Hotspot = new SMPoint(15, 0);
            terminals[7].Hotspot = new SMPoint(25, 40);
            // Outputs 8 to 10 (file name out, save data, error out) sit on the right edge at x =
            // 40, with y = 5, 15 and 25 to line up with the first three left-side inputs.
            terminals[8].Hotspot = new SMPoint(40, 5);
            terminals[9].Hotspot = new SMPoint(40, 15);
            terminals[10].Hotspot = new SMPoint(40, 25);
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The comparison uses FileDialog's pattern terminal name. Only a terminal whose
            // identifier matches it gets the special kind.
            if (terminal.TerminalIdentifier == FileDialog.PatternTerminalName)
            {
                // Appends a suffix to the node's own kind; for example, a SpecificKind of "K"
                // yields "K.pattern".
                return SpecificKind + ".pattern";
            }

            // Every other terminal gets the kind the base Node class assigns.
            return base.TerminalSpecificKind(terminal);
        }

        /// <inheritdoc/>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores terminalInfo and helper and builds the DFIR node from the stored settings
            // alone. The arguments are positional, so their order must match the DFIR
            // constructor's exactly. Two bools or two strings swapped here would still compile but
            // would silently exchange settings, and any new setting must be added here too.
            return new Dfir.WriteToMeasurementFile(null,
                                                   XColumns, AllowChooseFile, ConfigureProp, Description, ColumnHeadings, MultipleFile, FixedWidth, 
                                                   SerialNumberDigits, TimeFormatString, OverwriteModeMultiple, NewFileMode, OverwriteMode, StaticFilePath,
                                                   AskEachIteration, LockFile, NewFileOptions);
        }

        /// <summary>
        /// Gets or sets whether display path and option to change path at runtime
        /// </summary>
        public bool AllowChooseFile
        {
            // Every property below follows this pattern: the getter reads the backing field, and
            // the setter writes the field and then records the change for undo.
            get => _allowChooseFile;
            set
            {
                // The old value is captured before assignment so the transaction knows both
                // states. There is no equality check, so assigning the same value still enlists an
                // entry.
                bool oldValue = _allowChooseFile;
                _allowChooseFile = value;
                // The restore lambda writes the field directly rather than going through the
                // property, so undo or redo puts the value back without enlisting a new
                // transaction item.
                TransactionRecruiter.EnlistPropertyItem<bool>(this, nameof(AllowChooseFile), oldValue, _allowChooseFile, (c, _) => _allowChooseFile = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets how to write data to multiple columns
        /// </summary>
        public XColumnsSelectionMode XColumns
        {
            get => _xColumns;
            set
            {
                // The enum value is stored as given; nothing here checks that it is a defined
                // member.
                XColumnsSelectionMode oldValue = _xColumns;
                _xColumns = value;
                // The Semantic hint marks the change as one that affects the node's meaning; it is
                // passed to the DFIR node as its first setting.
                TransactionRecruiter.EnlistPropertyItem<XColumnsSelectionMode>(this, nameof(XColumns), oldValue, _xColumns, (c, _) => _xColumns = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets how to write new segment data
        /// </summary>
        public ColumnHeadingsSelectionMode ColumnHeadings
        {
            get => _columnHeadings;
            set
            {
                // Captures the previous heading mode, which starts at OnePerSegment for new nodes,
                // so the edit can be undone.
                ColumnHeadingsSelectionMode oldValue = _columnHeadings;
                _columnHeadings = value;
                TransactionRecruiter.EnlistPropertyItem<ColumnHeadingsSelectionMode>(this, nameof(ColumnHeadings), oldValue, _columnHeadings, (c, _) => _columnHeadings = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the string that configures the properties for the dialog options
        /// </summary>
        public string ConfigureProp
        {
            get => _configureProp;
            set
            {
                // ConfigureProp is an opaque string here; it is only stored, enlisted and passed
                // on to BuildDfirNode.
                string oldValue = _configureProp;
                _configureProp = value;
                TransactionRecruiter.EnlistPropertyItem<string>(this, nameof(ConfigureProp), oldValue, _configureProp, (c, _) => _configureProp = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the description to put in the TDMS file
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                // Description starts null and is passed to the DFIR node exactly as stored.
                string oldValue = _description;
                _description = value;
                TransactionRecruiter.EnlistPropertyItem<string>(this, nameof(Description), oldValue, _description, (c, _) => _description = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets whether to write to multiple files
        /// </summary>
        public bool MultipleFile
        {
            get => _multiFile;
            set
            {
                // The MultipleFile flag is separate from OverwriteModeMultiple and OverwriteMode;
                // both overwrite settings are always passed to the DFIR node, whatever this flag
                // says.
                bool oldValue = _multiFile;
                _multiFile = value;
                TransactionRecruiter.EnlistPropertyItem<bool>(this, nameof(MultipleFile), oldValue, _multiFile, (c, _) => _multiFile = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets whether to write double-precision values as 9 byte fixed-width strings representing hexadecimal values.
        /// </summary>
        public bool FixedWidth
        {
            get => _fixedWidth;
            set
            {
                // The flag is stored and forwarded unchanged; this class does not format any
                // values itself.
                bool oldValue = _fixedWidth;
                _fixedWidth = value;
                TransactionRecruiter.EnlistPropertyItem<bool>(this, nameof(FixedWidth), oldValue, _fixedWidth, (c, _) => _fixedWidth = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the serial number digits to be appended to the file name
        /// </summary>
        public int SerialNumberDigits
        {
            get => _sernoDigits;
            set
            {
                // No validation is done, so zero or negative digit counts are stored and forwarded
                // as they are.
                int oldValue = _sernoDigits;
                _sernoDigits = value;
                TransactionRecruiter.EnlistPropertyItem<int>(this, nameof(SerialNumberDigits), oldValue, _sernoDigits, (c, _) => _sernoDigits = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the format to use for the time stamp when appending a time stamp to the file name
        /// </summary>
        public string TimeFormatString
        {
            get => _timeFormatString;
            set
            {
                // The time format is only used downstream; this class keeps it as an unparsed
                // string.
                string oldValue = _timeFormatString;
                _timeFormatString = value;
                TransactionRecruiter.EnlistPropertyItem<string>(this, nameof(TimeFormatString), oldValue, _timeFormatString, (c, _) => _timeFormatString = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets how to handle overwrites for multiple file use
        /// </summary>
        public OverwriteMultipleSelectionMode OverwriteModeMultiple
        {
            get => _overwriteModeMulti;
            set
            {
                // This setting is kept apart from the single-file OverwriteMode, so changing one
                // never alters the other.
                OverwriteMultipleSelectionMode oldValue = _overwriteModeMulti;
                _overwriteModeMulti = value;
                TransactionRecruiter.EnlistPropertyItem<OverwriteMultipleSelectionMode>(this, nameof(OverwriteModeMultiple), oldValue, _overwriteModeMulti, (c, _) => _overwriteModeMulti = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets option to apply to file when new file required
        /// </summary>
        public NewFileSelectionMode NewFileMode
        {
            get => _newFileMode;
            set
            {
                // The default SerialNumber mode pairs with the three-digit default in
                // _sernoDigits; both are passed to the DFIR node.
                NewFileSelectionMode oldValue = _newFileMode;
                _newFileMode = value;
                TransactionRecruiter.EnlistPropertyItem<NewFileSelectionMode>(this, nameof(NewFileMode), oldValue, _newFileMode, (c, _) => _newFileMode = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets how to handle overwrites for single file use
        /// </summary>
        public OverwriteSelectionMode OverwriteMode
        {
            get => _overwriteMode;
            set
            {
                // Holds the single-file overwrite choice, which is passed to the DFIR node after
                // NewFileMode in the argument list.
                OverwriteSelectionMode oldValue = _overwriteMode;
                _overwriteMode = value;
                TransactionRecruiter.EnlistPropertyItem<OverwriteSelectionMode>(this, nameof(OverwriteMode), oldValue, _overwriteMode, (c, _) => _overwriteMode = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the static path to use
        /// </summary>
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public string StaticFilePath
        {
            get => _staticFilePath;
            set
            {
                // The static path is stored as a plain string, not a path type, even though the
                // file name terminal carries a Path.
                string oldValue = _staticFilePath;
                _staticFilePath = value;
                TransactionRecruiter.EnlistPropertyItem<string>(this, nameof(StaticFilePath), oldValue, _staticFilePath, (c, _) => _staticFilePath = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets whether to prompt every iteration to choose new file
        /// </summary>
        public bool AskEachIteration
        {
            get => _askEachIteration;
            set
            {
                // The flag is enlisted like the others; its interaction with AllowChooseFile is
                // decided only by the DFIR node that receives both.
                bool oldValue = _askEachIteration;
                _askEachIteration = value;
                TransactionRecruiter.EnlistPropertyItem<bool>(this, nameof(AskEachIteration), oldValue, _askEachIteration, (c, _) => _askEachIteration = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the locking indication
        /// </summary>
        public bool LockFile
        {
            get => _lockFile;
            set
            {
                // Records the previous lock flag so an undo restores it through the lambda below.
                bool oldValue = _lockFile;
                _lockFile = value;
                TransactionRecruiter.EnlistPropertyItem<bool>(this, nameof(LockFile), oldValue, _lockFile, (c, _) => _lockFile = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the new file options
        /// </summary>
        public string NewFileOptions
        {
            get => _newFileOptions;
            set
            {
                // The whole comma-separated option string is replaced as one value, so undo
                // restores all eight values together.
                string oldValue = _newFileOptions;
                _newFileOptions = value;
                TransactionRecruiter.EnlistPropertyItem<string>(this, nameof(NewFileOptions), oldValue, _newFileOptions, (c, _) => _newFileOptions = c, TransactionHints.Semantic);
            }
        }
    }
}
