using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// DataInitialization specific to LabVIEW DSP
    /// </summary>
    public class DataInitialization : BaseContent, IDataInitialization
    {
        #region Constructors

        /// <summary>
        /// Constructs the default data
        /// </summary>
        public DataInitialization()
        {
            _active = true;
            _dataType = DefaultDataType;
            ParsingActive = false;
            DataDimension = DataDimension.OneDimensional;
            PreviewData = new MultipleFormatPlotData(1, new[] { PlotStyle.Cartesian, PlotStyle.ComplexConstellation });

            // Only files with the CSV extension are watched, for renames and writes. The watcher
            // raises nothing until ResolveDataFilePath gives it a directory.
            _dataFileWatcher.Filter = "*" + CsvConstants.DefaultFileExtension;
            _dataFileWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
            // The handler is registered through a weak event manager, so this subscription does
            // not keep the instance alive.
            WeakEventManager<FileSystemWatcher, FileSystemEventArgs>.AddHandler(_dataFileWatcher, "Changed",
                OnDataFileContentsChanged);

            _dataSource = new TransactedProperty<DataSourceType>(this, SharedPropertyNames.DataSourcePropertyName,
                DataSourceDefaultValue, LoadData, LoadData);
            _dataFile = new TransactedProperty<string>(this, SharedPropertyNames.DataFilePropertyName,
                DataFileDefaultValue, OnDataFileChanged, OnDataFileChanged);
            ManualData = new TransactedProperty<string>(this, SharedPropertyNames.DataPropertyName, _dataDefaultValue,
                OnManualDataChanged, OnManualDataChanged);
            _numberOfElements = new TransactedProperty<int>(this, SizePropertyName,
                NumberOfElementsDefaultValue, OnNumberOfElementsChanged, OnNumberOfElementsChanged);
            _maxSizeInBytes = new TransactedProperty<int>(this, MaxSizeInBytesPropertyName,
                MaxSizeInBytesDefaultValue, OnMaxSizeInBytesChanged, OnMaxSizeInBytesChanged);
        }

        /// <summary>
        /// Method called by all the factory and copy methods of the object.
        /// </summary>
        /// <param name="info">the info used to create the IDataInitialization object</param>
        /// <returns>The new DataInitialization</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static DataInitialization Create(IElementCreateInfo info)
        {
            var dataInitialization = new DataInitialization();
            dataInitialization.Init(info);
            return dataInitialization;
        }

        /// <summary>
        /// Method that initializes the new 'IDataInitializ' based on the parsing info
        /// </summary>
        /// <param name="info">the info used to create the new DataInitialization</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // disable automatic sizing of the ManualData collection
                ParsingActive = true;
                // LoadData returns early while ParsingActive is set, so attributes read in any
                // order cannot reparse or resize ManualData from partial state. The fixup clears
                // the flag once parsing ends. OnParseComplete does not reload; data loads on the
                // next change or on a ToolTip or FormattedData read.
                info.FixupRegistrar.RegisterPostParseFixup(this,
                    (element, services) =>
                    {
                        OnParseComplete();
                    });
            }
        }

        /// <summary>
        /// Copy all of the properties from this instance to destination
        /// </summary>
        /// <param name="destination">Instance to which to copy the properties</param>
        public void TransferProperties(IDataInitialization destination)
        {
            // FixedSize and MaxSizeInBytes are copied before NumberOfElements because the
            // NumberOfElements setter is clamped against MaxNumberOfElements, which derives from
            // MaxSizeInBytes. Data is copied before DataSource.
            destination.FixedSize = FixedSize;
            destination.MaxSizeInBytes = MaxSizeInBytes;
            destination.NumberOfElements = NumberOfElements;
            destination.DataFile = DataFile;
            destination.Data = Data;
            destination.DataSource = DataSource;

        }

        /// <summary>
        /// Called when the Init is complete
        /// </summary>
        protected virtual void OnParseComplete()
        {
            ParsingActive = false;
        }

        #endregion

        #region Element Metadata
        /// <summary>
        /// The name of the XML element associated with this object instance.
        /// </summary>
        public const string ElementName = "DataInitialization";

        /// <summary>
        /// The name of the XML element associated with this object instance.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);
        #endregion

        #region Symbols

        /// <summary>
        /// Exposed symbol for the Xml data attribute.
        /// </summary>
        public static readonly PropertySymbol DataFilePropertySymbol = Element.ExposeStaticProperty<DataInitialization>(
            SharedPropertyNames.DataFilePropertyName, d => d.DataFile, (d, v) => d.DataFile = (string)v,
            PropertySerializers.StringSerializer, DataFileDefaultValue);

        /// <summary>
        /// Exposed symbol for the Xml data attribute.
        /// </summary>
        public static readonly PropertySymbol FixedSizePropertySymbol = Element.ExposeStaticProperty<DataInitialization>(
            FixedSizePropertyName, d => d.FixedSize, (d, v) => d.FixedSize = (bool)v,
            PropertySerializers.BooleanSerializer, FixedSizeDefaultValue);

        /// <summary>
        /// Exposed symbol for the Xml data attribute.
        /// </summary>
        public static readonly PropertySymbol DataPropertySymbol = Element.ExposeStaticProperty<DataInitialization>(
            SharedPropertyNames.DataPropertyName, d => d.Data, (d, v) => d.Data = (string)v,
            PropertySerializers.StringSerializer, _dataDefaultValue
            );

        /// <summary>
        /// Exposed symbol for the Xml data type attribute.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<DataInitialization>(
            DataTypePropertyName, d => d.DataType, (d, v) => d.DataType = (ValriTor)v,
            PropertySerializers.DataTypeSerializer, DefaultDataType);

        /// <summary>
        /// Exposed symbol for the Xml data source attribute.
        /// </summary>
        public static readonly PropertySymbol DataSourcePropertySymbol = Element.ExposeStaticProperty<DataInitialization>(
            SharedPropertyNames.DataSourcePropertyName, d => d.DataSource, (d, v) => d.DataSource = (DataSourceType)v,
            PropertySerializers.CreateEnumSerializer<DataSourceType>(), DataSourceDefaultValue);

        /// <summary>
        /// Exposed symbol for the Xml number of elements attribute.
        /// </summary>
        public static readonly PropertySymbol NumberOfElementsPropertySymbol =
            Element.ExposeStaticProperty<DataInitialization>(
                SizePropertyName, d => d.NumberOfElements,
                (d, v) => d.NumberOfElements = (int)v,
                PropertySerializers.IntegerSerializer, NumberOfElementsDefaultValue);

        /// <summary>
        /// Exposed symbol for the Xml max size in bytes attribute.
        /// </summary>
        public static readonly PropertySymbol MaxSizeInBytesPropertySymbol =
            Element.ExposeStaticProperty<DataInitialization>(
                MaxSizeInBytesPropertyName, d => d.MaxSizeInBytes,
                (d, v) => d.MaxSizeInBytes = (int)v,
                PropertySerializers.IntegerSerializer, MaxSizeInBytesDefaultValue);

        /// <summary>
        /// Exposed symbol for the Xml data dimension attribute.
        /// </summary>
        public static readonly PropertySymbol DataDimensionPropertySymbol =
            Element.ExposeStaticProperty<DataInitialization>(
                DataDimensionPropertyName, d => d.DataDimension,
                (d, v) => d.DataDimension = (DataDimension) v,
                PropertySerializers.CreateEnumSerializer<DataDimension>(), DataDimension.OneDimensional);
        #endregion

        #region Fields

        /// <summary>
        /// Property-change names, not shown text, so they are not localized.
        /// </summary>
        private static readonly string _previewDataPropertyName = LocalizationHelpers.NotLocalized("PreviewData");
        private static readonly string _numberOfElementsPropertyName =
            LocalizationHelpers.NotLocalized("NumberOfElements");
        private static readonly string _maxNumberOfElementsPropertyName =
            LocalizationHelpers.NotLocalized("MaxNumberOfElements");

        /// <summary>
        /// Max length of a tooltip
        /// </summary>
        private const int MaxToolTipLength = 200;

        /// <summary>
        /// Default data type.
        /// </summary>
        public static ValriTor DefaultDataType => PFTypes.Int16;

        // default value for NumberOfElements; anything but zero for FixedSize values creates junk
        // comma-separated data values when the dataInitialization is copied
        private const int NumberOfElementsDefaultValue = 0;
        // max TransactedMemorySize to allow the DataInitialization to allocate in Xilinx.
        public const int MaxXilinxMemorySizeInBytes = 9011200;
        /// <summary>
        /// Int32.MaxValue bytes sets no practical limit.
        /// </summary>
        private const int MaxSizeInBytesDefaultValue = Int32.MaxValue;
        private const bool FixedSizeDefaultValue = false;

        private const string DataFileDefaultValue = "";

        private const string DataDimensionPropertyName = "DataDimension";
        private const string FixedSizePropertyName = "FixedSize";
        private const string SizePropertyName = "Size";
        private const string DataTypePropertyName = "DataType";
        private const string MaxSizeInBytesPropertyName = "MaxSizeInBytes";

        private const DataSourceType DataSourceDefaultValue = DataSourceType.Manual;

        private static readonly string _dataDefaultValue = SharedConstants.ZeroValue;

        /// <summary>
        /// Whether or not this object is active
        /// </summary>
        private bool _active;
        /// <summary>
        /// Holds the ToolTip for the data.
        /// </summary>
        private string _toolTip;
        /// <summary>
        /// Holds the Text data for the preview.
        /// </summary>
        private string _formattedData;
        private ValriTor _dataType;
        private readonly TransactedProperty<DataSourceType> _dataSource;
        private readonly TransactedProperty<string> _dataFile;
        private readonly TransactedProperty<int> _numberOfElements;
        private readonly TransactedProperty<int> _maxSizeInBytes;
        /// <summary>
        /// Set only by the DataType setter and consumed by the next ParseDataElements.
        /// </summary>
        private ValriTor _previousDataType = PFTypes.Unknown;
        /// <summary>
        /// Holds the write time of the last file change handled, to drop repeated Changed events.
        /// </summary>
        private DateTime _lastDataFileWriteTime = DateTime.MinValue;

        /// <summary>
        /// Holds the values for the preview plot.
        /// </summary>
        private readonly List<object> _previewValues = new List<object>();

        private readonly FileSystemWatcher _dataFileWatcher = new FileSystemWatcher();

        #endregion

        #region Methods
        private void LoadData()
        {
            // Skipping leaves _formattedData and the preview values as they were.
            if (!Active || ParsingActive)
            {
                return;
            }

            _formattedData = null;
            _previewValues.Clear();

            switch (DataSource)
            {
                case DataSourceType.Manual:
                    {
                        var manualPreviewValues = ParseCommaSeparatedData(ManualData.Value).ToList();
                        ParseDataElements(manualPreviewValues);
                        break;
                    }
                case DataSourceType.DataFile:
                    var csvFilePreviewValues = ParseCsvFile(DataFileAbsolutePath);
                    ParseDataElements(csvFilePreviewValues);
                    break;
                case DataSourceType.Random:
                    // For Random, _formattedData and the preview stay cleared.
                    return; // Do not notify the ViewModel for Random option as this results in a layout pass that hides the Plot and can result in sizing errors.
                default:
                    throw new NotImplementedException("Unsupported data source mode");
            }

            // Dispatched at Loaded priority. Without a model host there is no dispatcher, so the
            // preview, tooltip and notifications are not updated.
            DispatchAction(NotifyViewModel, PlatformDispatcherPriority.Loaded);
        }

        private void ParseDataElements(IEnumerable<string> dataElements)
        {
            // A null result from the CSV reader is treated as no data.
            var elements = dataElements?.ToArray() ?? new string[0];

            var numElements = elements.Length;
            // When the size is not fixed, NumberOfElements follows the number of entries. It is
            // written without a transaction, so there is no undo step, and it is skipped when the
            // count exceeds MaxNumberOfElements. For example, typing "1,2,3" with NumberOfElements
            // at 5 sets it to 3.
            if (!FixedSize && numElements != _numberOfElements.Value && numElements <= MaxNumberOfElements)
            {
                _numberOfElements.SetValueWithoutTransaction(numElements);
            }

            var dataChanged = false;
            var count = 0;
            // get element type, but check for ephemeral param
            var dataType = _dataType.GetElementTypeIfArrayUsingEphemeral();
            var newValues = new List<string>();

            // A change from a complex to a real type keeps only the first space-separated token of
            // each value. _previousDataType is reset right away, so this stripping happens only on
            // the first parse after the type change.
            bool needToStripComplexToRealData = _previousDataType.IsComplex() && !dataType.IsComplex();
            _previousDataType = PFTypes.Unknown;

            foreach (var value in elements)
            {
                var formattedValue = needToStripComplexToRealData ? value.Split(' ').FirstOrDefault() : value;
                var obj = DataTypeHelpers.ParseDataForType(formattedValue, dataType, System.Globalization.CultureInfo.CurrentCulture);
                // Only the first ExpectedNumberOfElements values that parse go into the preview.
                // Values that fail to parse (null) are not previewed, but their raw text is still
                // kept in newValues.
                if (count != ExpectedNumberOfElements && obj != null)
                {
                    count++;
                    formattedValue = DataTypeHelpers.FormatObjectToString(obj);

                    if (obj is ComplexDouble)
                    {
                        var complexObj = (ComplexDouble) obj;
                        _previewValues.Add(new Point(complexObj.Real, complexObj.Imaginary));
                    }
                    else if (obj is ComplexSingle)
                    {
                        var complexObj = (ComplexSingle)obj;
                        _previewValues.Add(new Point(complexObj.Real, complexObj.Imaginary));
                    }
                    else if (obj is DataValues.ComplexNumber)
                    {
                        var complexObj = obj as DataValues.ComplexNumber;
                        _previewValues.Add(new Point(complexObj.Real.ToDouble(null), complexObj.Imaginary.ToDouble(null)));
                    }
                    else if (obj is DataValues.Number)
                    {
                        var numObj = obj as DataValues.Number;
                        _previewValues.Add((double)numObj);
                    }
                    else
                    {
                        _previewValues.Add(obj);
                    }
                }
                // Any value whose text changed in formatting marks the data as changed. The
                // normalized text replaces it.
                dataChanged |= !value.Equals(formattedValue);
                newValues.Add(formattedValue);
            }

            // if fixed size, make lists that fill missing values with a default
            int index = ExpectedNumberOfElements - numElements;
            var defaultValue = GetDefaultPreviewValueForDataType(dataType);
            while (index > 0)
            {
                _previewValues.Add(defaultValue);
                index--;
            }

            bool addedOrRemovedData;
            _formattedData = FormatCommaSeparatedData(newValues, dataType, out addedOrRemovedData);

            if (dataChanged || addedOrRemovedData)
            {
                // Only manual text is rewritten. A data file is never modified, and its normalized
                // text lives only in _formattedData.
                if (DataSource == DataSourceType.Manual)
                {
                    // Force parsed data back onto ManualData property. Transaction should not be used.
                    // This check will force update of comma-sep data even for ManualData... 
                    ManualData.SetValueWithoutTransaction(_formattedData);
                }
            }
        }

        private object GetDefaultPreviewValueForDataType(ValriTor dataType)
        {
            // Defaults match what the preview holds for each kind: a Point at the origin for
            // complex values and a double for fixed-point values.
            if (dataType.IsComplex()) return new Point();
            if (dataType.IsAnyFixedPoint()) return 0.0;
            return dataType.CreateDefaultValue();
        }

        private void NotifyViewModel()
        {
            // The plot format follows the element type, so an array of complex values plots as
            // complex.
            PreviewData.PlotFormat = _dataType.GetElementTypeIfArrayUsingEphemeral().IsComplex()
                ? PlotFormat.Complex
                : PlotFormat.Cartesian;

            PreviewData.ReplaceData(_previewValues, true);


            _previewValues.Clear();

            // The tooltip is at most 200 characters, with "..." added after a cut. A 250-character
            // value gives 203 characters. _formattedData is set here because this runs only after
            // the Manual or DataFile branch.
            _toolTip = _formattedData.Substring(0, Math.Min(_formattedData.Length, MaxToolTipLength));
            if (_formattedData.Length > MaxToolTipLength)
            {
                _toolTip += "...";
            }
            OnPropertyChanged(_previewDataPropertyName);
            OnPropertyChanged(_numberOfElementsPropertyName);
            OnPropertyChanged(SharedPropertyNames.ToolTipPropertyName);
        }

        private string ResolveDataFilePath(string filePath)
        {
            // This returns null for an empty path or a missing file. Each successful resolve
            // points the watcher at the file's directory and turns events on. Reading
            // DataFileAbsolutePath therefore re-arms the watcher.
            if (string.IsNullOrEmpty(filePath)) return null;

            string absolutePath =
                ProjectRelativeFiles.ConvertToAbsolutePath(Definition.OwningNameScopingEnvoy(),
                    QualifiedName.Parse(filePath));
            if (!LongPathFile.Exists(absolutePath))
            {
                return null;
            }

            var dataFileDirectory = LongPath.GetDirectoryName(absolutePath);
            if (dataFileDirectory != null)
            {
                _dataFileWatcher.Path = dataFileDirectory;
                _dataFileWatcher.EnableRaisingEvents = true;
            }

            return absolutePath;
        }

        private void OnDataFileContentsChanged(object sender, FileSystemEventArgs eventArgs)
        {
            // Watcher events arrive off the owning thread, and one save can raise several Changed
            // events. Events are ignored unless the path matches the data file exactly and its
            // write time differs from the last one handled. The reload is then dispatched to the
            // owning thread at Background priority.
            var lastWriteTime = LongPathFile.GetLastWriteTime(eventArgs.FullPath);

            // Prevent loading a modified CSV file twice
            if (!eventArgs.FullPath.Equals(DataFileAbsolutePath) || lastWriteTime == _lastDataFileWriteTime) return;

            _lastDataFileWriteTime = lastWriteTime;
            DispatchAction(OnDataFileContentsChanged, PlatformDispatcherPriority.Background);
        }

        private void OnDataFileContentsChanged()
        {
            // A file change is ignored once the source is no longer the data file.
            if (DataSource == DataSourceType.DataFile)
            {
                LoadData();
                OnPropertyChanged(SharedPropertyNames.DataPropertyName);
                // Semantic analysis is forced because a file edit changes the data outside any
                // property set on the model.
                ModelHelpers.ForceSemanticAnalysis(Model);
            }
        }

        private DspDiagramModel Model => Definition as DspDiagramModel;

        private PlatformDispatcher Dispatcher => Model?.Host.Dispatcher;

        private void DispatchAction(Action action, PlatformDispatcherPriority priority)
        {
            // With no dispatcher, the action is dropped rather than run on the calling thread.
            if (Dispatcher != null)
            {
                GeneralUtilities.InvokeOnOwningThread(Dispatcher, action, priority);
            }
        }

        internal static IEnumerable<string> ParseCommaSeparatedData(string values)
        {
            // Empty entries are dropped, so with a comma delimiter "1,,2" gives "1" and "2".
            // Entries are not trimmed.
            return values.Split(new[] {SharedConstants.DataDelimiter}, StringSplitOptions.RemoveEmptyEntries).Where(element => !string.IsNullOrEmpty(element));
        }

        internal static IEnumerable<string> ParseCsvFile(string path)
        {
            // Returns null when the reader returns null and an empty list for a file without rows.
            // All rows are flattened in order into one sequence of values.
            var csvFileRows = CSVReader.LoadCSVFile<string>(path);
            if (csvFileRows == null) return null;

            var csvRowsList = csvFileRows.ToList();
            if (!csvRowsList.Any()) return new List<string>();

            var data = csvRowsList.SelectMany(row => row.ToList()).ToList();
            // A file saved with a leading "sep=" line loses its first two entries, and quote
            // characters are removed from every remaining entry.
            if (data.First().Equals("sep="))
            {
                data.RemoveRange(0, 2); // Get rid of non-data portion of csv
                for (int i = 0; i < data.Count; i++)
                {
                    data[i] = data[i].Replace("\"", string.Empty); // Remove surrounding quotes from excel
                }
            }
            return data;
        }

        private bool CoerceNumberOfElements()
        {
            // Only a count above the limit is clamped. Unlike automatic sizing, this goes through
            // the transacted setter. A true result tells the caller to reload.
            if (_numberOfElements.Value > MaxNumberOfElements)
            {
                _numberOfElements.Value = MaxNumberOfElements;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Formats comma-separated  data and gets a value which indicates whether data was added or removed.
        /// </summary>
        /// <param name="parsedData">The list of comma-separated data</param>
        /// <param name="type">The type of data</param>
        /// <param name="addedOrRemovedData">Boolean indicating if data was added or removed</param>
        /// <returns>The formatted comma separated data.</returns>
        protected string FormatCommaSeparatedData(IList<string> parsedData, ValriTor type, out bool addedOrRemovedData)
        {
            addedOrRemovedData = false;
            var count = parsedData.Count;
            // no elements in data window, use default
            if (count != ExpectedNumberOfElements)
            {
                // Any count other than the expected one, larger or smaller, marks the data as
                // added or removed. This makes the caller write the text back.
                addedOrRemovedData = true;
            }

            // At most ExpectedNumberOfElements entries are joined. With 3 expected, "1,2,3,4"
            // becomes "1,2,3".
            var formattedData= new StringBuilder(string.Join(SharedConstants.DataDelimiter,
                parsedData.ToArray(), 0, Math.Min(count, ExpectedNumberOfElements)));

            // Padding applies only when FixedSize is set and some, but not all, values are
            // present. Empty input stays empty, and short input without FixedSize is not padded.
            // With 4 expected and "1,2", the type's default value text is appended twice.
            if (FixedSize && count > 0 && count < ExpectedNumberOfElements)
            {
                // list has some elements, but not all. fill in with default value
                var defValStr = SharedConstants.DataDelimiter + type.CreateDefaultValue();
                for (; count < ExpectedNumberOfElements; count++)
                {
                    formattedData.Append(defValStr);
                }
            }
            return formattedData.ToString();
        }

        /// <summary>
        /// For a fixed-size array with FixedSize set, this counts scalars. For example, 4 elements
        /// of an array of fixed size 8 gives 32. Otherwise it is NumberOfElements itself.
        /// </summary>
        public int ExpectedNumberOfElements => (int)(_dataType.IsFixedSizeArray() && FixedSize ? NumberOfElements*_dataType.GetOneDimFixedSize() : NumberOfElements);

        private void OnDataFileChanged()
        {
            if (DataSource == DataSourceType.DataFile)
            {
                _dataFileWatcher.EnableRaisingEvents = false; // We don't know if the next file is in the same directory.
                // The watcher is re-enabled by ResolveDataFilePath during LoadData, if the new
                // file exists.
                LoadData();
            }
        }

        private void OnMaxSizeInBytesChanged()
        {
            // Reload only when the smaller limit actually cut the element count.
            if (CoerceNumberOfElements())
            {
                LoadData();
            }
        }

        private void OnNumberOfElementsChanged()
        {
            LoadData();
            OnPropertyChanged(_numberOfElementsPropertyName);
        }

        private void OnManualDataChanged()
        {
            if (DataSource == DataSourceType.Manual)
            {                                
                // Manual text edited while another source is active is kept but not parsed.
                LoadData();                
                // notify owner (StreamConstant) that this DataInitialization has changed so it can fire a semantic analysis and update the
                // StreamConstant owner's Role correctly
                (Owner as StreamConstant)?.OnDataDependencyChanged();
            }
        }

        ///<summary>
        /// Used to indicate that the parsing is complete. This is necessary to
        /// allow datainitialization to change the size of its Manual Data property.
        ///</summary>
        protected bool ParsingActive { get; set; }

        /// <summary>
        /// The manually entered comma-separated data.
        /// </summary>
        protected TransactedProperty<string> ManualData { get; }

        /// <summary>
        /// Gets or sets whether or not this object is active.
        /// </summary>
        public bool Active
        {
            get => _active;
            set
            {
                if (value != _active)
                {
                    _active = value;
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Sets/gets DataSource.
        /// </summary>
        public DataSourceType DataSource
        {
            get => _dataSource.Value;
            set => _dataSource.Value = value;
        }

        /// <summary>
        /// Sets/gets path to data file.
        /// </summary>
        public string DataFile
        {
            get => _dataFile.Value;
            set => _dataFile.Value = value;
        }

        /// <summary>
        /// Gets the absolute path to the data file.
        /// </summary>
        public string DataFileAbsolutePath => ResolveDataFilePath(DataFile);

        /// <summary>
        /// The manually entered data.
        /// </summary>
        public virtual string Data
        {
            get => ManualData.Value;
            set
            {
                // Equal text is ignored, so no reload or owner notification happens.
                if (value != ManualData.Value)
                {
                    ManualData.Value = value;
                    OnManualDataChanged();
                }
            }
        }

        /// <summary>
        /// Gets data preview tool tip.
        /// </summary>
        public string ToolTip
        {
            get
            {
                // The tooltip is built lazily. An empty value triggers a load.
                if (string.IsNullOrEmpty(_toolTip))
                {
                    LoadData();
                }
                return _toolTip;
            }
        }

        private static readonly object _formattedDataLock = new object();
        /// <summary>
        /// Gets formatted data (used on the debugger datawindow).
        /// </summary>
        public string FormattedData
        {
            get
            {

                // The lock is static, so reads are serialized across all instances. A read from
                // another thread gets a copy of the string.
                lock (_formattedDataLock)
                {
                    if (string.IsNullOrEmpty(_formattedData))
                    {
                        LoadData();
                    }
                    return Dispatcher != null && Dispatcher.CheckAccess()
                        ? _formattedData
                        : (_formattedData == null ? null : string.Copy(_formattedData));
                }
            }
        }

        /// <summary>
        /// Points describing the current number of elements in the data.
        /// </summary>
        public IMultipleFormatPlotData PreviewData { get; }

        /// <summary>
        /// The number of elements in the data.
        /// </summary>
        public int NumberOfElements
        {
            get => _numberOfElements.Value;
            set => _numberOfElements.Value =
                ModelHelpers.Coerce(value, NumberOfElementsDefaultValue, MaxNumberOfElements);
        }

        /// <summary>
        /// The number of tokens in the data, indicating what the llastest end can be.
        /// </summary>
        public int NumberOfTokens
        {
            get
            {
                if (!_dataType.IsArray()) return NumberOfElements;
                // Rounded up, so 10 elements in arrays of fixed size 4 give 3 tokens.
                return (int)Math.Ceiling((double) NumberOfElements/_dataType.GetOneDimFixedSize());
            }
        }
       
       /// <summary>
       /// The data type of the data, which when set,
       /// should modify the preview type as well.
       /// </summary>
        public virtual ValriTor DataType
        {
            get => _dataType;

            set
            {
                if (!value.Equals(_dataType))
                {
                    // _previousDataType must be recorded before LoadData so the reparse can strip
                    // complex values.
                    _previousDataType = _dataType;
                    _dataType = value;
                    // The clamp runs before LoadData because the element size, and so
                    // MaxNumberOfElements, may have changed. For example, 1000 bytes allows 500
                    // Int16 values but only 125 8-byte values, so a count of 300 drops to 125.
                    CoerceNumberOfElements();
                    LoadData();
                    OnPropertyChanged(_maxNumberOfElementsPropertyName);
                    OnPropertyChanged(SharedPropertyNames.DataTypePropertyName);
                }
            }
        }

        /// <summary>
        /// Whether or not the data is fixed size.
        /// </summary>
        public bool FixedSize { get; set; }

        /// <summary>
        /// Dimension of the data. This affects the unit of <see cref="NumberOfElements"/> and <see cref="MaxSizeInBytes"/>.
        /// </summary>
        public DataDimension DataDimension { get; set; }

        /// <summary>
        /// The max size in bytes of the data, if this is not fixed size.
        /// </summary>
        public virtual int MaxSizeInBytes
        {
            get => _maxSizeInBytes.Value;
            set => _maxSizeInBytes.Value = value;
        }

        /// <summary>
        /// Gets the current size in bytes of the data.
        /// </summary>
        public virtual int DataSizeInBytes
        {
            get
            {
                var elementType = _dataType.GetElementTypeIfArrayUsingEphemeral();
                // Numeric elements count their byte size, and other elements count one byte each.
                // A fixed-size array multiplies by its length: 4 Int16 arrays of size 8 give 2 × 4
                // × 8 = 64.
                var size = elementType.IsNumeric()
                    ? PFTypes.SizeOfNumericType(elementType)*NumberOfElements
                    : NumberOfElements;
                return _dataType.IsFixedSizeArray() ? (int) (size*_dataType.GetOneDimFixedSize()) : size;
            }
        }

        /// <summary>
        /// Max number of elements for the data. This is derived from the Max Size in Bytes and Data type.
        /// </summary>
        public int MaxNumberOfElements
        {
            get
            {
                if (!_dataType.IsNumeric())
                {
                    return _maxSizeInBytes.Value;
                }
                // For example, 1000 bytes of Int16 (2 bytes each) allows 500 elements. With the
                // default Int32.MaxValue bytes this is 1073741823.
                return _maxSizeInBytes.Value / PFTypes.SizeOfNumericType(_dataType);
            }
        }

        /// <summary>
        /// A string that represents the valid range for the number of elements.
        /// </summary>
        public string ValidNumberOfElementsRange
        {
            get
            {
                return @"(1 - " + MaxNumberOfElements.ToString(System.Globalization.CultureInfo.InvariantCulture) + @")";
            }
        }

        /// <summary>
        /// Forces refresh of data information such as preview data, size and tool tip.
        /// </summary>
        public void RefreshData()
        {
            LoadData();
        }

        #endregion

        #region Searchable

        /// <summary>
        /// We don't want to support search over the DataInitialization,
        /// just the GraphDrawOperation and its streams.
        /// </summary>
        /// <typeparam name="T">the query type.</typeparam>
        /// <returns>Return ISearchable of non-null.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                var searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                // Search is turned off for this element. A default service is created when the
                // base provides none.
                searchable.Searchable = false;
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        #endregion

        #region Public IDataTypeReferenceOwner Methods
        /// <summary>
        /// Called while committing changes to the DataInitialization from the Edit Data UI.
        /// </summary>
        /// <param name="dataType">DataType of DataInitialization.</param>
        /// <param name="symbol">Symbol associated with the DataType.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // When the UI edits the data type parameters, including the changed array ephemeral value,
            // set the new value onto the DataType property.
            // This must not check for type deltas - the value may not have changed at all and 
            // our default, typeless array ephemeral value may still be in effect.
            DataType = dataType;
        }

        /// <summary>
        /// Called to initialize the Edit Data UI.
        /// </summary>
        /// <param name="symbol">Symbol associated with the DataType.</param>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }
        
        #endregion
    }
}
