/*
 * Declares a diagram node that takes an array of double analog waveforms plus file options and
 * exposes eleven connection points held in a fixed terminal collection. Its file-writing settings
 * are kept as transactional properties. The XML parser's factory builds each instance: the
 * constructor adds the terminals in a set order and then lays them out for the icon view, and that
 * layout reads terminals by position. Each setting is also registered as a static PropertySymbol
 * with a serializer and default so it persists with the element. The companion partial class
 * copies the settings, in a fixed order, into the compiler-side node.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Xml.Linq;
using Direction = NationalInstruments.SourceModel.Direction;
using NodeData = NationalInstruments.VI.Dfir.WriteToMeasurementFile;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines a node element that writes the data to a measurement file.
    /// </summary>
    public partial class WriteToMeasurementFile : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {

        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so the name
        /// written on save is the one the parser maps back to this type on load; changing it
        /// renames the element in saved files, and files stored under the old name would no longer
        /// be routed to Create.
        /// </summary>
        private const string ElementName = "WriteToMeasurementFile";

        //----------------Node Terminals begin-----------------//
        private readonly OwnerComponentCollection _terminals;
        //----------------Node Terminals end-----------------//
        #region Public Properties

        /// <summary>
        /// Specifies the x column output mode of the file.
        /// </summary>
        public XColumnsSelectionMode XColumns
        {
            get { return _xColumns; }
            set
            {
                // The previous value is captured before assignment so the transaction item can
                // carry both the old and the new value.
                XColumnsSelectionMode oldValue = _xColumns;
                _xColumns = value;
                // Records the change with the transaction system, passing old and new values and a
                // callback that writes the backing field directly; because the callback skips this
                // setter, applying a stored value through it enlists no further item. There is no
                // equality check, so assigning the current value still records an item. Every
                // other property setter in this class follows the same capture, assign and enlist
                // steps with its own field.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(XColumns), oldValue, _xColumns, (p, _) => { _xColumns = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies whether the file selection dialog may be displayed.
        /// </summary>
        public bool AllowChooseFile
        {
            get { return _allowChooseFile; }
            set
            {
                bool oldValue = _allowChooseFile;
                _allowChooseFile = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(AllowChooseFile), oldValue, _allowChooseFile, (p, _) => { _allowChooseFile = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies how column headings are written.
        /// </summary>
        public ColumnHeadingsSelectionMode ColumnHeadings
        {
            get { return _columnHeadings; }
            set
            {
                ColumnHeadingsSelectionMode oldValue = _columnHeadings;
                _columnHeadings = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ColumnHeadings), oldValue, _columnHeadings, (p, _) => { _columnHeadings = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the configuration property string.
        /// </summary>
        public string ConfigureProp
        {
            get { return _configureProp; }
            set
            {
                string oldValue = _configureProp;
                _configureProp = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ConfigureProp), oldValue, _configureProp, (p, _) => { _configureProp = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Write a description to the file as a file comment.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                string oldValue = _description;
                _description = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(Description), oldValue, _description, (p, _) => { _description = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies whether to split the data into multiple files.
        /// </summary>
        public bool MultipleFile
        {
            get { return _multiFile; }
            set
            {
                bool oldValue = _multiFile;
                _multiFile = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(MultipleFile), oldValue, _multiFile, (p, _) => { _multiFile = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies whether to write the data in a fixed-width format.
        /// </summary>
        public bool FixedWidth
        {
            get { return _fixedWidth; }
            set
            {
                bool oldValue = _fixedWidth;
                _fixedWidth = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(FixedWidth), oldValue, _fixedWidth, (p, _) => { _fixedWidth = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the number of digits of serial numbers used to name the file.
        /// </summary>
        public int SerialNumberDigits
        {
            get { return _serialNumberDigits; }
            set
            {
                int oldValue = _serialNumberDigits;
                _serialNumberDigits = value;
                // Stored exactly as given; nothing here checks the range, so zero or negative
                // digit counts reach BuildDfirNode unchanged.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(SerialNumberDigits), oldValue, _serialNumberDigits, (p, _) => { _serialNumberDigits = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the format for the time string.
        /// </summary>
        public string TimeFormatString
        {
            get { return _timeFormatString; }
            set
            {
                string oldValue = _timeFormatString;
                _timeFormatString = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(TimeFormatString), oldValue, _timeFormatString, (p, _) => { _timeFormatString = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the overwrite mode used when writing multiple files.
        /// </summary>
        public OverwriteMultipleSelectionMode OverwriteModeMultiple
        {
            get { return _overwriteModeMulti; }
            set
            {
                OverwriteMultipleSelectionMode oldValue = _overwriteModeMulti;
                _overwriteModeMulti = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(OverwriteModeMultiple), oldValue, _overwriteModeMulti, (p, _) => { _overwriteModeMulti = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the new file generation mode.
        /// </summary>
        public NewFileSelectionMode NewFileMode
        {
            get { return _newFileMode; }
            set
            {
                NewFileSelectionMode oldValue = _newFileMode;
                _newFileMode = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(NewFileMode), oldValue, _newFileMode, (p, _) => { _newFileMode = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the overwrite mode used when writing a single file.
        /// </summary>
        public OverwriteSelectionMode OverwriteMode
        {
            get { return _overwriteMode; }
            set
            {
                OverwriteSelectionMode oldValue = _overwriteMode;
                _overwriteMode = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(OverwriteMode), oldValue, _overwriteMode, (p, _) => { _overwriteMode = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the static file path.
        /// </summary>
        public string StaticFilePath
        {
            get { return _staticFilePath; }
            set
            {
                string oldValue = _staticFilePath;
                _staticFilePath = value;
                // Kept as a plain string rather than a path value and handed to the compiler node
                // as is; this class does no path parsing or validation.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(StaticFilePath), oldValue, _staticFilePath, (p, _) => { _staticFilePath = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies whether the file path is asked for each iteration.
        /// </summary>
        public bool AskEachIteration
        {
            get { return _askEachIteration; }
            set
            {
                bool oldValue = _askEachIteration;
                _askEachIteration = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(AskEachIteration), oldValue, _askEachIteration, (p, _) => { _askEachIteration = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies whether the file path is locked.
        /// </summary>
        public bool LockFile
        {
            get { return _lockFile; }
            set
            {
                bool oldValue = _lockFile;
                _lockFile = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(LockFile), oldValue, _lockFile, (p, _) => { _lockFile = p; }, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Specifies the new file options as a comma separated list.
        /// </summary>
        public string NewFileOptions
        {
            get { return _newFileOptions; }
            set
            {
                string oldValue = _newFileOptions;
                _newFileOptions = value;
                // The whole comma-separated list is replaced in one assignment; this class never
                // splits, counts or validates its entries.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(NewFileOptions), oldValue, _newFileOptions, (p, _) => { _newFileOptions = p; }, TransactionHints.Semantic);
            }
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// Left at the enum's zero value, whereas the other enum-typed fields below start at
        /// explicitly named members.
        /// </summary>
        private XColumnsSelectionMode _xColumns;
        private ColumnHeadingsSelectionMode _columnHeadings = ColumnHeadingsSelectionMode.OnePerSegment;
        private bool _allowChooseFile;
        private string _configureProp;
        private string _description;
        private bool _multiFile;
        private bool _fixedWidth;
        /// <summary>
        /// New elements start with 3 serial-number digits until a loaded or assigned value replaces
        /// it.
        /// </summary>
        private int _serialNumberDigits = 3;
        private string _timeFormatString;
        /// <summary>
        /// The multiple-file and single-file overwrite modes are separate fields of separate enum
        /// types, both starting at OverwriteAndBackup, so setting MultipleFile does not alter
        /// either stored mode.
        /// </summary>
        private OverwriteMultipleSelectionMode _overwriteModeMulti = OverwriteMultipleSelectionMode.OverwriteAndBackup;
        private NewFileSelectionMode _newFileMode = NewFileSelectionMode.SerialNumber;
        private OverwriteSelectionMode _overwriteMode = OverwriteSelectionMode.OverwriteAndBackup;
        /// <summary>
        /// String fields without an initializer start as null rather than empty, so code reading
        /// ConfigureProp, Description, TimeFormatString or StaticFilePath on a freshly constructed
        /// element must allow null.
        /// </summary>
        private string _staticFilePath;
        private bool _askEachIteration;
        private bool _lockFile;
        /// <summary>
        /// Initial option list for new elements, kept verbatim and forwarded unchanged to the
        /// compiler node.
        /// </summary>
        private string _newFileOptions = "false,1,false,10000,false,3600,false,0";


        #endregion

        #region Constructors
        /// <summary>
        /// Private so instances come only through Create, which always follows construction with
        /// Initialize.
        /// </summary>
        private WriteToMeasurementFile()
        {
            // The collection is owned by this node, and whatever is added to it is what Components
            // returns.
            _terminals = new OwnerComponentCollection(this);
            // The order of these Add calls is a contract: SetIconViewGeometry places terminals by
            // index 0 to 10, so inserting or reordering one here puts hotspots on the wrong
            // connectors. Terminal names come from the compiler-side class through the NodeData
            // alias, so both sides use the same names.
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Boolean, NodeData.ResetTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Boolean, NodeData.EnableTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Boolean, NodeData.NewFileTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Error, NodeData.ErrorInTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.String, NodeData.DaqmxTaskTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.String, NodeData.CommentTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Path, NodeData.FileNameTerminalName));
            // The only data input, typed as a one-dimensional array of double analog waveforms;
            // the seven inputs above it are the three Boolean control inputs, the error input, the
            // task and comment strings and the file path.
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveformArray1D, NodeData.SignalsTerminalName));

            // Outputs follow all eight inputs, so they occupy indices 8, 9 and 10 in the
            // collection.
            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Path, NodeData.FileNameOutTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Boolean, NodeData.SaveDataTerminalName));
            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Error, NodeData.ErrorOutTerminalName));

            // Lays out the icon view during construction, so the node already has bounds and
            // hotspots before Initialize or any EnsureView call runs.
            SetIconViewGeometry();
        }

        #endregion

        #region Overrides
        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;
        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #endregion

        #region Factory Method

        /// <summary>
        /// Factory method to create the write to measurement file node
        /// </summary>
        /// <param name="elementCreateInfo">Used to provide information to the Source Model when the element is created.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WriteToMeasurementFile Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction adds and places all terminals before anything from elementCreateInfo is
            // applied.
            WriteToMeasurementFile element = new WriteToMeasurementFile();
            // Initialize runs only after the terminal collection is complete, so whatever it
            // applies sees all eleven terminals.
            element.Initialize(elementCreateInfo);
            return element;
        }

        #endregion

        #region NodeTerminals
        /// <summary>
        /// Name: PropertySymbol NodeTerminalsPropertySymbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WriteToMeasurementFile>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
        /// <summary>
        /// Name: PropertySymbol ConfigureProp
        /// </summary>
        public static readonly PropertySymbol ConfigurePropProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(ConfigureProp), obj => obj.ConfigureProp, (obj, value) => obj.ConfigureProp = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Name: PropertySymbol Description
        /// </summary>
        public static readonly PropertySymbol DescriptionProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(Description), obj => obj.Description, (obj, value) => obj.Description = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Name: PropertySymbol AllowChooseFile
        /// </summary>
        public static readonly PropertySymbol AllowChooseFileProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(AllowChooseFile), obj => obj.AllowChooseFile, (obj, value) => obj.AllowChooseFile = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Name: PropertySymbol XColumns
        /// </summary>
        public static readonly PropertySymbol XColumnsProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(XColumns), obj => obj.XColumns, (obj, value) => obj.XColumns = (XColumnsSelectionMode)value, PropertySerializers.CreateEnumSerializer<XColumnsSelectionMode>(), null);

        /// <summary>
        /// Name: PropertySymbol ColumnHeadings
        /// </summary>
        public static readonly PropertySymbol ColumnHeadingsProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(ColumnHeadings), obj => obj.ColumnHeadings, (obj, value) => obj.ColumnHeadings = (ColumnHeadingsSelectionMode)value, PropertySerializers.CreateEnumSerializer<ColumnHeadingsSelectionMode>(), null);

        /// <summary>
        /// Name: PropertySymbol MultipleFile
        /// </summary>
        public static readonly PropertySymbol MultipleFileProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(MultipleFile), obj => obj.MultipleFile, (obj, value) => obj.MultipleFile = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Name: PropertySymbol FixedWidth
        /// </summary>
        public static readonly PropertySymbol FixedWidthProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(FixedWidth), obj => obj.FixedWidth, (obj, value) => obj.FixedWidth = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Name: PropertySymbol SerialNumberDigits
        /// </summary>
        public static readonly PropertySymbol SerialNumberDigitsProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(SerialNumberDigits), obj => obj.SerialNumberDigits, (obj, value) => obj.SerialNumberDigits = (int)value, PropertySerializers.IntegerSerializer, 0);

        /// <summary>
        /// Name: PropertySymbol TimeFormatString
        /// </summary>
        public static readonly PropertySymbol TimeFormatStringProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(TimeFormatString), obj => obj.TimeFormatString, (obj, value) => obj.TimeFormatString = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Name: PropertySymbol OverwriteModeMultiple
        /// </summary>
        public static readonly PropertySymbol OverwriteModeMultipleProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(OverwriteModeMultiple), obj => obj.OverwriteModeMultiple, (obj, value) => obj.OverwriteModeMultiple = (OverwriteMultipleSelectionMode)value, PropertySerializers.CreateEnumSerializer<OverwriteMultipleSelectionMode>(), null);

        /// <summary>
        /// Name: PropertySymbol NewFileMode
        /// </summary>
        public static readonly PropertySymbol NewFileModeProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(NewFileMode), obj => obj.NewFileMode, (obj, value) => obj.NewFileMode = (NewFileSelectionMode)value, PropertySerializers.CreateEnumSerializer<NewFileSelectionMode>(), null);

        /// <summary>
        /// Name: PropertySymbol OverwriteMode
        /// </summary>
        public static readonly PropertySymbol OverwriteModeProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(OverwriteMode), obj => obj.OverwriteMode, (obj, value) => obj.OverwriteMode = (OverwriteSelectionMode)value, PropertySerializers.CreateEnumSerializer<OverwriteSelectionMode>(), null);

        /// <summary>
        /// Name: PropertySymbol StaticFilePath
        /// </summary>
        public static readonly PropertySymbol StaticFilePathProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(StaticFilePath), obj => obj.StaticFilePath, (obj, value) => obj.StaticFilePath = (string)value, PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Name: PropertySymbol AskEachIteration
        /// </summary>
        public static readonly PropertySymbol AskEachIterationProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(AskEachIteration), obj => obj.AskEachIteration, (obj, value) => obj.AskEachIteration = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Name: PropertySymbol LockFile
        /// </summary>
        public static readonly PropertySymbol LockFileProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(LockFile), obj => obj.LockFile, (obj, value) => obj.LockFile = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Name: PropertySymbol NewFileOptions
        /// </summary>
        public static readonly PropertySymbol NewFileOptionsProperty = ExposeStaticProperty<WriteToMeasurementFile>(nameof(NewFileOptions), obj => obj.NewFileOptions, (obj, value) => obj.NewFileOptions = (string)value, PropertySerializers.StringSerializer, string.Empty);
    }
}
