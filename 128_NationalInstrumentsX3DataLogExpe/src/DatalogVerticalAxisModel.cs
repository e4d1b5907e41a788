using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using VirtualMachine.TextCompiler;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Defines an item to be displayed on the vertical axis of a <see cref="DatalogGraphModel"/>.
    /// </summary>
    /// <remarks>
    /// Graphs may have 0 or more axes, but only one will be shown at a time in the GUI.  The axes are shown in the
    /// vertical axis dropdown menu.
    /// </remarks>
    public class DatalogVerticalAxisModel : Content
    {
        /// <summary>
        /// The name of the property <see cref="ID"/>.
        /// </summary>
        public const string IDPropertyName = "ID";

        /// <summary>
        /// The name of the property <see cref="Label"/>.
        /// </summary>
        public const string LabelPropertyName = "Label";

        /// <summary>
        /// The name of the property <see cref="Orientation"/>.
        /// </summary>
        public const string OrientationPropertyName = "Orientation";

        /// <summary>
        /// The name of the property <see cref="Range"/>.
        /// </summary>
        public const string RangePropertyName = "Range";

        /// <summary>
        /// The name of the property <see cref="IsSelected"/>.
        /// </summary>
        public const string IsSelectedPropertyName = "IsSelected";

        /// <summary>
        /// The name of the property <see cref="Port"/>.
        /// </summary>
        public const string PortPropertyName = "Port";

        /// <summary>
        /// The name of the property <see cref="Name"/>.
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// The name of the property <see cref="HardwareIconPath"/>.
        /// </summary>
        public const string HardwareIconPathName = "HardwareIconPath";

        /// <summary>
        /// The name of the property <see cref="Units"/>.
        /// </summary>
        public const string UnitsPropertyName = "Units";

        /// <summary>
        /// The name of the property <see cref="Unit"/>.
        /// </summary>
        public const string UnitPropertyName = "Unit";

        /// <summary>
        /// The name of the property <see cref="Color"/>.
        /// </summary>
        public const string ColorPropertyName = "Color";

        /// <summary>
        /// The name of the property <see cref="IsAutoScale"/>.
        /// </summary>
        public const string IsAutoScalePropertyName = "IsAutoScale";

        /// <summary>
        /// The name of the property <see cref="TriggerLock"/>.
        /// </summary>
        public const string TriggerLockPropertyName = "TriggerLock";

        /// <summary>
        /// The name of the property <see cref="IsTrigger0Enabled"/>.
        /// </summary>
        public const string IsTrigger0EnabledPropertyName = "IsTrigger0Enabled";

        /// <summary>
        /// The name of the property <see cref="IsTrigger1Enabled"/>.
        /// </summary>
        public const string IsTrigger1EnabledPropertyName = "IsTrigger1Enabled";

        /// <summary>
        /// The name of the property <see cref="Trigger0Value"/>.
        /// </summary>
        public const string Trigger0ValuePropertyName = "Trigger0Value";

        /// <summary>
        /// The name of the property <see cref="Trigger1Value"/>.
        /// </summary>
        public const string Trigger1ValuePropertyName = "Trigger1Value";

        /// <summary>
        /// The name of the property <see cref="IsZone0Enabled"/>.
        /// </summary>
        public const string IsZone0EnabledPropertyName = "IsZone0Enabled";

        /// <summary>
        /// The name of the property <see cref="IsZone1Enabled"/>.
        /// </summary>
        public const string IsZone1EnabledPropertyName = "IsZone1Enabled";

        /// <summary>
        /// The name of the property <see cref="IsZone2Enabled"/>.
        /// </summary>
        public const string IsZone2EnabledPropertyName = "IsZone2Enabled";

        /// <summary>
        /// Prefix passed to the dependency creator for every zone program this axis creates.
        /// </summary>
        private const string DatalogProgrammingDependencyPrefix = "__GraphProgramming_";

        /// <summary>
        /// The name of the property <see cref="Zone0VIName"/>.
        /// </summary>
        public const string Zone0VINamePropertyName = "Zone0VIName";

        /// <summary>
        /// The name of the property <see cref="Zone1VIName"/>.
        /// </summary>
        public const string Zone1VINamePropertyName = "Zone1VIName";

        /// <summary>
        /// The name of the property <see cref="Zone2VIName"/>.
        /// </summary>
        public const string Zone2VINamePropertyName = "Zone2VIName";

        /// <summary>
        /// The name of the property <see cref="EnabledZoneSymbol0"/>.
        /// </summary>
        public const string EnabledZoneSymbol0PropertyName = "EnabledZoneSymbol0";

        /// <summary>
        /// The name of the property <see cref="EnabledZoneSymbol1"/>.
        /// </summary>
        public const string EnabledZoneSymbol1PropertyName = "EnabledZoneSymbol1";

        /// <summary>
        /// The name of the property <see cref="EnabledZoneSymbol2"/>.
        /// </summary>
        public const string EnabledZoneSymbol2PropertyName = "EnabledZoneSymbol2";

        ///<summary>
        ///The name of the property <see cref="IsCalculatedAxis" /> .
        ///</summary>
        public const string IsCalculatedAxisPropertyName = "IsCalculatedAxis";

        /// <summary>
        /// The name of the property <see cref="IsCopiedAxis"/>.
        /// </summary>
        public const string IsCopiedAxisPropertyName = "IsCopiedAxis";

        /// <summary>
        /// The name of the property <see cref="Mode"/>.
        /// </summary>
        public const string ModePropertyName = "Mode";

        /// <summary>
        /// The name of the property <see cref="BlockDefinition"/>.
        /// </summary>
        public const string BlockDefinitionPropertyName = "BlockDefinition";

        /// <summary>
        /// Created in the constructor and never replaced; the trigger, zone and zone VI name
        /// properties all read through it and assume AllTriggers holds at least two entries and
        /// AllZones at least three.
        /// </summary>
        private DatalogGraphProgram _graphProgram;
        private String _id;
        private String _label;
        private Orientation _orientation;
        private Tuple<double, double> _range;
        private bool _isSelected;
        private String _port;
        private String _name;
        private String _hardwareIconPath;
        private List<string> _units;
        private String _unit;
        private String _color;
        private bool _isAutoScale;
        private bool _triggerLock;
        private bool _isCalculatedAxis;
        private String _mode;
        private BlockDefinition _blockDefinition;

        /// <summary>
        /// Unique identifier for this item within its parent's Content collection
        /// </summary>
        public string ID
        {
            get
            {
                return _id;
            }

            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged(IDPropertyName);
                }
            }
        }

        /// <summary>
        /// String representation of the axis channel plus the port information
        /// </summary>
        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                if (_label != value)
                {
                    _label = value;
                    OnPropertyChanged(LabelPropertyName);
                }
            }
        }

        /// <summary>
        /// Orientation of the vertical axis
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }

            set
            {
                if (_orientation != value)
                {
                    _orientation = value;
                    OnPropertyChanged(OrientationPropertyName);
                }
            }
        }

        /// <summary>
        /// Minimum and maximum values of the axis.
        /// </summary>
        public Tuple<double, double> Range
        {
            get
            {
                return _range;
            }

            set
            {
                // Compares tuple references, not bounds, so assigning a new tuple with the same
                // minimum and maximum still counts as a change and still recomputes the default
                // triggers.
                if (_range != value)
                {
                    var oldValue = _range;
                    _range = value;
                    // Runs before the range itself is enlisted, so the trigger values it may
                    // change are recorded as their own transactions ahead of the range. Undoing
                    // restores only _range through the lambda and recomputes nothing.
                    UpdateDefaultTriggerValues();
                    // Range and the other enlisted properties raise no OnPropertyChanged here; the
                    // recruiter carries the change for undo, and the restore lambdas write the
                    // field only.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        RangePropertyName,
                        oldValue,
                        _range,
                        (d, _) => _range = d);
                }
            }
        }

        /// <summary>
        /// Is this item selected
        /// </summary>
        public Boolean IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(IsSelectedPropertyName);
                }
            }
        }

        /// <summary>
        /// Port mapping associated with this item.
        /// </summary>
        public string Port
        {
            get
            {
                return _port;
            }

            set
            {
                // Both tests are the same comparison; the setter enlists only when the port string
                // actually differs.
                if (_port != value && value != _port)
                {
                    var oldValue = _port;
                    _port = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        PortPropertyName,
                        oldValue,
                        _port,
                        (d, _) => _port = d);
                }
            }
        }

        /// <summary>
        /// The name of the hardware line associated with this axis.
        /// </summary>
        public String Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged(NamePropertyName);
                }
            }
        }

        /// <summary>
        /// The path of the hardware icon associated with this axis.
        /// </summary>
        public string HardwareIconPath
        {
            get
            {
                return _hardwareIconPath;
            }

            set
            {
                if (value != _hardwareIconPath)
                {
                    _hardwareIconPath = value;
                    OnPropertyChanged(HardwareIconPathName);
                }
            }
        }

        /// <summary>
        /// A List of Units that can be chosen for this device. These units are units that are likely to work
        /// using the default conversion.
        /// </summary>
        public List<string> Units
        {
            get
            {
                return _units;
            }

            set
            {
                if (_units != value)
                {
                    _units = value;
                    OnPropertyChanged(UnitsPropertyName);
                }
            }
        }

        /// <summary>
        /// The unit currently assigned to this axis
        /// </summary>
        public string Unit
        {
            get
            {
                return _unit;
            }

            set
            {
                if (_unit != value)
                {
                    var oldValue = _unit;
                    _unit = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        UnitPropertyName,
                        oldValue,
                        _unit,
                        (d, _) => _unit = d);
                }
            }
        }

        /// <summary>
        /// Color associated with the graph for this axis
        /// </summary>
        public string Color
        {
            get
            {
                return _color;
            }

            set
            {
                if (_color != value)
                {
                    var oldValue = _color;
                    _color = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        ColorPropertyName,
                        oldValue,
                        _color,
                        (d, _) => _color = d);
                }
            }
        }

        /// <summary>
        /// If auto-range is on.
        /// </summary>
        public bool IsAutoScale
        {
            get
            {
                return _isAutoScale;
            }

            set
            {
                if (value != _isAutoScale)
                {
                    var oldValue = _isAutoScale;
                    _isAutoScale = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        IsAutoScalePropertyName,
                        oldValue,
                        _isAutoScale,
                        (d, _) => _isAutoScale = d);
                }
            }
        }

        /// <summary>
        /// Whether the triggers should move proportionally with the axis.
        /// </summary>
        public bool TriggerLock
        {
            get
            {
                return _triggerLock;
            }
            set
            {
                if (value != _triggerLock)
                {
                    // TriggerLock raises a change notification but is not enlisted, so undo does
                    // not revert it.
                    _triggerLock = value;
                    OnPropertyChanged(TriggerLockPropertyName);
                }
            }
        }

        /// <summary>
        /// Whether the Trigger0 is enabled.
        /// </summary>
        public bool IsTrigger0Enabled
        {
            get
            {
                // Read-only here; enabling a trigger happens inside the graph program when zones
                // change, which is why the zone setters refresh this property's notification.
                return _graphProgram.AllTriggers[0].IsEnabled;
            }
        }

        /// <summary>
        /// Whether the Trigger1 is enabled.
        /// </summary>
        public bool IsTrigger1Enabled
        {
            get
            {
                return _graphProgram.AllTriggers[1].IsEnabled;
            }
        }

        /// <summary>
        /// Current value of Trigger0
        /// </summary>
        public double Trigger0Value
        {
            get
            {
                return _graphProgram.AllTriggers[0].Value;
            }
            set
            {
                // Exact double comparison: even a tiny difference is recorded as its own undo
                // entry.
                if (value != _graphProgram.AllTriggers[0].Value)
                {
                    var oldValue = _graphProgram.AllTriggers[0].Value;
                    _graphProgram.AllTriggers[0].Value = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        Trigger0ValuePropertyName,
                        oldValue,
                        _graphProgram.AllTriggers[0].Value,
                        (d, _) => _graphProgram.AllTriggers[0].Value = d);
                }
            }
        }

        /// <summary>
        /// Current value of Trigger1
        /// </summary>
        public double Trigger1Value
        {
            get
            {
                return _graphProgram.AllTriggers[1].Value;
            }
            set
            {
                if (value != _graphProgram.AllTriggers[1].Value)
                {
                    var oldValue = _graphProgram.AllTriggers[1].Value;
                    _graphProgram.AllTriggers[1].Value = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        Trigger1ValuePropertyName,
                        oldValue,
                        _graphProgram.AllTriggers[1].Value,
                        (d, _) => _graphProgram.AllTriggers[1].Value = d);
                }
            }
        }

        /// <summary>
        /// Whether Zone0 is enabled.
        /// </summary>
        public bool IsZone0Enabled
        {
            get
            {
                return _graphProgram.AllZones[0].IsEnabled;
            }
            set
            {
                if (value != _graphProgram.AllZones[0].IsEnabled)
                {
                    var oldValue = _graphProgram.AllZones[0].IsEnabled;
                    // Enabling goes through EnableZone rather than the zone's IsEnabled flag, so
                    // the graph program can update its EnabledZones list and trigger enable states
                    // together.
                    _graphProgram.EnableZone(0, value);
                    // The trigger enable flags and enabled zone symbols are computed from the
                    // graph program and have no setters of their own, so their notifications are
                    // enlisted here after every zone change.
                    RefreshTriggerAndZoneProperties();
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        IsZone0EnabledPropertyName,
                        oldValue,
                        _graphProgram.AllZones[0].IsEnabled,
                        (d, _) => _graphProgram.EnableZone(0, d));
                }
            }
        }

        /// <summary>
        /// Whether Zone1 is enabled.
        /// </summary>
        public bool IsZone1Enabled
        {
            get
            {
                return _graphProgram.AllZones[1].IsEnabled;
            }
            set
            {
                if (value != _graphProgram.AllZones[1].IsEnabled)
                {
                    var oldValue = _graphProgram.AllZones[1].IsEnabled;
                    _graphProgram.EnableZone(1, value);
                    RefreshTriggerAndZoneProperties();
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        IsZone1EnabledPropertyName,
                        oldValue,
                        _graphProgram.AllZones[1].IsEnabled,
                        (d, _) => _graphProgram.EnableZone(1, d));
                }
            }
        }

        /// <summary>
        /// Whether Zone2 is enabled.
        /// </summary>
        public bool IsZone2Enabled
        {
            get
            {
                return _graphProgram.AllZones[2].IsEnabled;
            }
            set
            {
                if (value != _graphProgram.AllZones[2].IsEnabled)
                {
                    var oldValue = _graphProgram.AllZones[2].IsEnabled;
                    _graphProgram.EnableZone(2, value);
                    RefreshTriggerAndZoneProperties();
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        IsZone2EnabledPropertyName,
                        oldValue,
                        _graphProgram.AllZones[2].IsEnabled,
                        (d, _) => _graphProgram.EnableZone(2, d));
                }
            }
        }

        /// <summary>
        /// Creates new graph VIs for this axis. Axis should be associated with a parent
        /// before this function is called.
        /// </summary>
        public void CreateGraphPrograms()
        {
            // Only logs a warning when a name is already set; creation goes ahead anyway and
            // overwrites the stored names.
            X3Log.DebugLog.Assert(string.IsNullOrEmpty(Zone0VIName), "Warning: Zone0VIName is not null or empty");
            X3Log.DebugLog.Assert(string.IsNullOrEmpty(Zone1VIName), "Warning: Zone1VIName is not null or empty");
            X3Log.DebugLog.Assert(string.IsNullOrEmpty(Zone2VIName), "Warning: Zone2VIName is not null or empty");

            // Each zone gets its own program. The names are set through the internal setters,
            // which raise change notifications but record no transaction, so undo does not remove
            // the created programs.
            Zone0VIName = X3VIDependencyCreator.CreateNewX3VI(this, DatalogProgrammingDependencyPrefix, true);
            Zone1VIName = X3VIDependencyCreator.CreateNewX3VI(this, DatalogProgrammingDependencyPrefix, true);
            Zone2VIName = X3VIDependencyCreator.CreateNewX3VI(this, DatalogProgrammingDependencyPrefix, true);
        }

        /// <summary>
        /// Remove any VIs owned by the axis.
        /// </summary>
        public void RemoveGraphPrograms()
        {
            // Destroys only when all three names are set; if any one is null or empty, none of the
            // programs are destroyed. The stored names are left as they are afterwards.
            if (!string.IsNullOrEmpty(Zone0VIName)
                && !string.IsNullOrEmpty(Zone1VIName)
                && !string.IsNullOrEmpty(Zone2VIName))
            {
                X3VIDependencyCreator.DestroyX3VI(this, Zone0VIName);
                X3VIDependencyCreator.DestroyX3VI(this, Zone1VIName);
                X3VIDependencyCreator.DestroyX3VI(this, Zone2VIName);
            }
        }

        /// <summary>
        /// Zone0 VI Name
        /// </summary>
        public string Zone0VIName
        {
            get { return _graphProgram.AllZones[0].VIName; }

            internal set
            {
                // Plain string comparison; an equal name raises no notification.
                if (value != _graphProgram.AllZones[0].VIName)
                {
                    _graphProgram.AllZones[0].VIName = value;
                    OnPropertyChanged(Zone0VINamePropertyName);
                }
            }
        }

        /// <summary>
        /// Zone1 VI Name.
        /// </summary>
        public string Zone1VIName
        {
            get { return _graphProgram.AllZones[1].VIName; }

            internal set
            {
                if (value != _graphProgram.AllZones[1].VIName)
                {
                    _graphProgram.AllZones[1].VIName = value;
                    OnPropertyChanged(Zone1VINamePropertyName);
                }
            }
        }

        /// <summary>
        /// Zone2 VI Name.
        /// </summary>
        public string Zone2VIName
        {
            get { return _graphProgram.AllZones[2].VIName; }

            internal set
            {
                if (value != _graphProgram.AllZones[2].VIName)
                {
                    _graphProgram.AllZones[2].VIName = value;
                    OnPropertyChanged(Zone2VINamePropertyName);
                }
            }
        }

        /// <summary>
        /// Enabled Zone 0 symbol in the numeric string format.
        /// e.g. "1"
        /// </summary>
        public string EnabledZoneSymbol0
        {
            get
            {
                // The symbols are numbered by position in EnabledZones, not by zone slot: with
                // only zones 0 and 2 enabled, symbol 0 shows zone 0's Index and symbol 1 shows
                // zone 2's Index. An empty string means fewer enabled zones than the position.
                if (_graphProgram.EnabledZones.Count > 0)
                {
                    return _graphProgram.EnabledZones[0].Index.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Enabled Zone 1 symbol in the numeric string format.
        /// e.g. "1"
        /// </summary>
        public string EnabledZoneSymbol1
        {
            get
            {
                if (_graphProgram.EnabledZones.Count > 1)
                {
                    return _graphProgram.EnabledZones[1].Index.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Enabled Zone 2 symbol in the numeric string format.
        /// e.g. "1"
        /// </summary>
        public string EnabledZoneSymbol2
        {
            get
            {
                if (_graphProgram.EnabledZones.Count > 2)
                {
                    return _graphProgram.EnabledZones[2].Index.ToString();
                }

                return string.Empty;
            }
        }

        ///<summary>
        /// Indicates whether the current axis model is a calculated axis.
        ///</summary>
        public bool IsCalculatedAxis
        {
            get
            {
                return _isCalculatedAxis;
            }

            set
            {
                if (value != _isCalculatedAxis)
                {
                    _isCalculatedAxis = value;
                    OnPropertyChanged(IsCalculatedAxisPropertyName);
                }
            }
        }

        /// <summary>
        /// Determine whether the axis is copied based on an axis name convention.
        /// </summary>
        public bool IsCopiedAxis
        {
            get
            {                
                // Any ID containing an underscore counts as copied; ID must be set first, or this
                // throws on null.
                return ID.Contains("_");
            }
        }

        /// <summary>
        /// Indicates whether we allow the Trigger0 default value to be changed.
        /// </summary>
        public bool AllowDefaultTrigger0ValueChange
        {
            get
            {
                return _graphProgram.AllTriggers[0].AllowDefaultValueChange;
            }
        }

        /// <summary>
        /// Indicates whether we allow the Trigger1 default value to be changed.
        /// </summary>
        public bool AllowDefaultTrigger1ValueChange
        {
            get
            {
                return _graphProgram.AllTriggers[1].AllowDefaultValueChange;
            }
        }

        /// <summary>
        /// Schematic terminal mode
        /// </summary>
        public string Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                if (value != _mode)
                {
                    var oldValue = _mode;
                    _mode = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        ModePropertyName,
                        oldValue,
                        _mode,
                        (d, _) => _mode = d);
                }
            }
        }

        /// <summary>
        /// FitToScaleMin
        /// Supports right click | Fit to Scale -> Defined function.
        /// </summary>
        public double FitToScaleMin { get; set; }

        /// <summary>
        /// FitToScaleMax
        /// Supports right click | Fit to Scale -> Defined function.
        /// </summary>
        public double FitToScaleMax { get; set; }

        /// <summary>
        /// TooltipDisplayName
        /// Holds Tooltip Display Name of the axis.
        /// </summary>
        public string ToolTipDisplayName { get; set; }

        /// <summary>
        /// Schematic terminal block definition.
        /// </summary>
        public BlockDefinition BlockDefinition
        {
            get
            {
                return _blockDefinition;
            }
            set
            {
                if (value != _blockDefinition)
                {
                    var oldValue = _blockDefinition;
                    _blockDefinition = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        BlockDefinitionPropertyName,
                        oldValue,
                        _blockDefinition,
                        (d, _) => _blockDefinition = d);
                }
            }
        }

        /// <summary>
        /// Indicates whether the current axis model is a generic axis.
        /// When a Generic axis is not available, it is being replaced by an axis based on the first generic axis with a similar model if available.  
        /// </summary>
        public Boolean IsGenericAxis { get; set; }

        ///<summary>
        ///Indicates what display name is being used for the Label of the axis.
        ///</summary>
        public Boolean UsingBlockShortDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the X3 VI dependency creator used to create and destroy the graph VIs.
        /// </summary>
        [Import]
        public IX3VIDependencyCreator X3VIDependencyCreator { get; set; }

        /// <summary>
        /// Constructor for class
        /// </summary>
        public DatalogVerticalAxisModel()
        {
            // The color and auto scale setters enlist transactions, so constructing an axis inside
            // a transaction records these defaults as well.
            TriggerLock = true;
            Color = "#FFFFFFFF";
            Orientation = Orientation.Vertical;
            Units = new List<String>();
            IsAutoScale = false;
            IsGenericAxis = false;
            IsSelected = false;
            // Created last, so nothing the constructor sets before this line may touch triggers or
            // zones.
            _graphProgram = new DatalogGraphProgram();
        }

        /// <summary>
        /// Configuration setter
        /// </summary>
        /// <param name="configuration"></param>
        public void Initialize(DatalogExpPortConfigInfo configuration)
        {
            // ID comes first because Label and IsCopiedAxis depend on it being present. Setting
            // Range then also places any triggers that still allow default values.
            ID = configuration.ID;
            // Every path below assumes SelectedMode, its BlockDefinition and HardwareModeInfo are
            // non-null; CreateAxisLabel checks for nulls, but these lines do not.
            Range = new Tuple<double, double>(
                configuration.SelectedMode.BlockDefinition.HardwareModeInfo.RangeMin,
                configuration.SelectedMode.BlockDefinition.HardwareModeInfo.RangeMax);

            
            // Fit to Scale starts from the same hardware bounds as Range, but is kept separately
            // so later range edits leave it unchanged.
            FitToScaleMin = configuration.SelectedMode.BlockDefinition.HardwareModeInfo.RangeMin;
            FitToScaleMax = configuration.SelectedMode.BlockDefinition.HardwareModeInfo.RangeMax;
            
            Orientation = Orientation.Vertical;
            Label = CreateAxisLabel(configuration);
            // Copied once at initialization; later label changes do not update the tooltip name.
            ToolTipDisplayName = Label; 

            Name = configuration.SelectedHardware.Name;
            Color = configuration.SelectedPlotColor;
            HardwareIconPath =
                configuration.SelectedMode.BlockDefinition.PolyGroup.GetDiagramIconPath();
            // Uses the same port text that CreateAxisLabel appends to the label.
            Port = PortClaimerModel.GetPorts(configuration.SelectedPort);
            Unit = configuration.SelectedMode.BlockDefinition.HardwareModeInfo.Unit;
            Units = configuration.SelectedMode.BlockDefinition.PolyGroup.Hardware.Units;
            Mode = configuration.SelectedMode.BlockDefinition.Mode;
            BlockDefinition = configuration.SelectedMode.BlockDefinition;
        }

        private string CreateAxisLabel(DatalogExpPortConfigInfo configuration)
        {
            // Without hardware, mode and port the label is empty, and UsingBlockShortDisplayName
            // stays at its previous value.
            if (configuration.SelectedHardware != null
                && configuration.SelectedMode != null
                && configuration.SelectedPort != null)
            {
                // Spaces are removed so each label part stays one token between the colon
                // separators, for example prefix:ShortName:port.
                var shortDisplayName = configuration.SelectedMode.BlockDefinition.ShortDisplayName.Replace(" ", string.Empty);
                UsingBlockShortDisplayName = true;
                // A short name containing "MISSING" falls back to the full display name, and the
                // flag records which name was used.
                if (shortDisplayName.Contains("MISSING"))
                {
                    shortDisplayName = configuration.SelectedMode.BlockDefinition.DisplayName.Replace(" ", string.Empty);
                    UsingBlockShortDisplayName = false;

                }
                return configuration.SelectedMode.BlockDefinition.PolyGroup.DisplayNamePrefix + ":"
                        + shortDisplayName + ":"
                        + PortClaimerModel.GetPorts(configuration.SelectedPort);
            }

            return string.Empty;
        }

        private void UpdateDefaultTriggerValues()
        {
            // Worked numbers: with Range (0, 10) the span is 10, so Trigger0 = 6.6 and Trigger1 =
            // 3.3. A reversed range gives a negative span and reverses the trigger order as well.
            double range = Range.Item2 - Range.Item1;
            if (AllowDefaultTrigger0ValueChange)
            {
                // Goes through the property setter, so each trigger default becomes its own
                // undoable entry, and triggers that do not allow default changes keep their value.
                Trigger0Value = Range.Item1 + (range * 0.66);
            }

            if (AllowDefaultTrigger1ValueChange)
            {
                Trigger1Value = Range.Item1 + (range * 0.33);
            }
        }

        private void RefreshTriggerAndZoneProperties()
        {
            // Enlisted through the recruiter instead of OnPropertyChanged, so the notifications
            // are tied to the current transaction.
            TransactionRecruiter.EnlistPropertyChanged(this, IsTrigger0EnabledPropertyName);
            TransactionRecruiter.EnlistPropertyChanged(this, IsTrigger1EnabledPropertyName);
            TransactionRecruiter.EnlistPropertyChanged(this, EnabledZoneSymbol0PropertyName);
            TransactionRecruiter.EnlistPropertyChanged(this, EnabledZoneSymbol1PropertyName);
            TransactionRecruiter.EnlistPropertyChanged(this, EnabledZoneSymbol2PropertyName);
        }
    }
}
