using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Model behind one sensor row of the datalog setup: the chosen sensor, its mode, port and plot
    /// colour. Every selection setter enlists its old and new value with the transaction recruiter,
    /// so each change can be undone and redone.
    /// </summary>
    public class DatalogExpPortConfigInfo : Content
    {
        /// <summary>
        /// Property names passed to the transaction recruiter and change notification; they must
        /// match the property names exactly.
        /// </summary>
        public const string ModesListPropertyName = "ModesList";
        public const string PortsListPropertyName = "PortsList";
        public const string AvailablePlotColorsPropertyName = "AvailablePlotColors";
        public const string SelectedHardwarePropertyName = "SelectedHardware";
        public const string SelectedHardwareIconPathPropertyName = "SelectedHardwareIconPath";
        public const string SelectedModePropertyName = "SelectedMode";
        public const string SelectedPortPropertyName = "SelectedPort";
        public const string SelectedPlotColorPropertyName = "SelectedPlotColor";
        public const string IsPortConfiguredPropertyName = "IsPortConfigured";
        public const string IDPropertyName = "ID";
        public const string IsValidPropertyName = "IsValid";
        public const string IsUniquePropertyName = "IsUnique";
        public const string IsConflictingPropertyName = "IsConflicting";

        /// <summary>
        /// Gets or sets the PortClaimerModel.
        /// </summary>
        /// <value>The PortClaimerModel.</value>
        public PortClaimerModel PortClaimerModel { get; set; }

        /// <summary>
        /// Gets the available sensors list.
        /// </summary>
        /// <value>The available sensor list.</value>
        public List<ModeSelectorCategory> AvailableSensors { get; private set; }

        /// <summary>
        /// Gets or sets the list of available modes for the selected sensor.
        /// </summary>
        public ObservableCollection<ModeSelectorBlock> ModesList
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of available ports for the selected sensor.
        /// </summary>
        public List<string> PortsList
        {
            get;
            set;
        }

        
        
        /// <summary>
        /// Gets or sets the list of plot colors.
        /// </summary>        
        public List<string> AvailablePlotColors
        {
            get
            {
                return _availablePlotColors;
            }
            set
            {
                // Only this setter raises change notification directly; it does not enlist with
                // the transaction recruiter, so replacing the colour list cannot be undone.
                if (value != _availablePlotColors)
                {
                    _availablePlotColors = value;
                    OnPropertyChanged(AvailablePlotColorsPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected hardware.
        /// </summary>
        /// <value>The hardware.</value>
        public ModeSelectorCategory SelectedHardware
        {
            get
            {
                return _selectedHardware;
            }
            set
            {
                // Setting the hardware also rebuilds modes, ports, port, mode and colour through
                // InitializeSelection before the hardware change itself is enlisted.
                if (value != _selectedHardware)
                {
                    var oldValue = _selectedHardware;
                    _selectedHardware = value;
                    InitializeSelection(value);
                    TransactionRecruiter.EnlistPropertyItem(this, SelectedHardwarePropertyName, oldValue, _selectedHardware, (ModeSelectorCategory _conflicted, TransactionItemCallbackReason _reason) =>
                    {
                        // Undo and redo restore only the field here; the mode, port and list
                        // changes made by InitializeSelection are enlisted separately and restored
                        // by their own entries.
                        _selectedHardware = _conflicted;
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the path of the icon corresponding to the selected hardware
        /// </summary>
        public string SelectedHardwareIconPath
        {
            get
            {
                return _selectedHardwareIconPath;
            }
            set
            {
                if (value != _selectedHardwareIconPath)
                {
                    var oldValue = _selectedHardwareIconPath;
                    _selectedHardwareIconPath = value;
                    TransactionRecruiter.EnlistPropertyItem(this, SelectedHardwareIconPathPropertyName, oldValue, _selectedHardwareIconPath, (string _conflicted, TransactionItemCallbackReason _reason) =>
                    {
                        _selectedHardwareIconPath = _conflicted;
                    });
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the selected mode.
        /// </summary>
        /// <value>The mode.</value>
        public ModeSelectorBlock SelectedMode
        {
            get
            {
                return _selectedMode;
            }
            set
            {
                if (value != _selectedMode)
                {
                    var oldValue = _selectedMode;
                    _selectedMode = value;
                    // The undo callback writes the field directly, so restoring a value never
                    // enlists a new transaction entry.
                    TransactionRecruiter.EnlistPropertyItem(this, SelectedModePropertyName, oldValue, _selectedMode, (ModeSelectorBlock _conflicted, TransactionItemCallbackReason _reason) =>
                    {
                        _selectedMode = _conflicted;
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected channel.
        /// </summary>
        /// <value>The channel.</value>
        public string SelectedPort
        {
            get
            {
                return _selectedPort;
            }
            set
            {
                if (value != _selectedPort)
                {
                    var oldValue = _selectedPort;
                    _selectedPort = value;
                    TransactionRecruiter.EnlistPropertyItem(this, SelectedPortPropertyName, oldValue, _selectedPort, (string _conflicted, TransactionItemCallbackReason _reason) =>
                    {
                        _selectedPort = _conflicted;
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected plot color.
        /// </summary>
        public string SelectedPlotColor
        {
            get
            {
                return _selectedPlotColor;
            }
            set
            {
                if (value != _selectedPlotColor)
                {
                    var old = _selectedPlotColor;
                    _selectedPlotColor = value;
                    TransactionRecruiter.EnlistPropertyItem(this, SelectedPlotColorPropertyName, old, value, (string _conflicted, TransactionItemCallbackReason _reason) =>
                        {
                            _selectedPlotColor = _conflicted;
                        });
                }
            }
        }

            /// <summary>
        /// Gets or sets whether the port has been selected.
        /// </summary>
        public bool IsPortConfigured
        {
            get
            {
                return _isPortConfigured;
            }
            set
            {
                if (value != _isPortConfigured)
                {
                    var old = _isPortConfigured;
                    _isPortConfigured = value;
                    TransactionRecruiter.EnlistPropertyItem(this, IsPortConfiguredPropertyName, old, value, (bool _conflicted, TransactionItemCallbackReason _reason) =>
                        {
                            _isPortConfigured = _conflicted;
                        });
                }
            }
        }


        /// <summary>
        /// Gets the ID of the port configuration.
        /// </summary>
        public string ID
        {
            // The ID is rebuilt from the current selection on every read and is empty until
            // hardware, mode and port are all set.
            get
            {
                return CreateID();
            }
        }


        /// <summary>
        /// Gets or sets whether the instance is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                if (value != _isValid)
                {
                    var old = _isValid;
                    _isValid = value;
                    TransactionRecruiter.EnlistPropertyItem(this, IsValidPropertyName, old, value, (bool _conflicted, TransactionItemCallbackReason _reason) =>
                        {
                            _isValid = _conflicted;
                        });
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the instance is unique.
        /// </summary>
        public bool IsUnique
        {
            get
            {
                return _isUnique;
            }
            set
            {
                if (value != _isUnique)
                {
                    var old = _isUnique;
                    _isUnique = value;
                    TransactionRecruiter.EnlistPropertyItem(this, IsUniquePropertyName, old, value, (bool _conflicted, TransactionItemCallbackReason _reason) =>
                        {
                            _isUnique = _conflicted;
                        });
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the instance is conflicting.
        /// </summary>
        public bool IsConflicting
        {
            get
            {
                return _isConflicting;
            }
            set
            {
                if (value != _isConflicting)
                {
                    var old = _isConflicting;
                    _isConflicting = value;
                    TransactionRecruiter.EnlistPropertyItem(this, IsConflictingPropertyName, old, value, (bool _conflicted, TransactionItemCallbackReason _reason) =>
                        {
                            _isConflicting = _conflicted;
                        });
                }
            }
        }

        /// <summary>
        /// Gets whether the instance is valid and not conflicting, i.e. if it represents a valid port configuration.
        /// </summary>
        public bool ConfigurationIsOK
        {
            get
            {
                // A configuration is OK only when it is valid and not conflicting; IsUnique does
                // not count here.
                return IsValid && (!IsConflicting);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogExpPortConfigInfo"/> class.
        /// </summary>
        /// <param name="datalogExperimentModel">The datalogging model.</param>
        /// <param name="rootCategory">The category holding the available sensors.</param>
        /// <param name="portClaimerModel">The PortClaimerModel.</param>
        public DatalogExpPortConfigInfo(DataLogExperimentDataService datalogExperimentModel, ModeSelectorCategory rootCategory, PortClaimerModel portClaimerModel)
        {
            _datalogExperimentModel = datalogExperimentModel;
            PortClaimerModel = portClaimerModel;
            

            AvailableSensors = new List<ModeSelectorCategory>();

            // The sensors are copied into a new list, so later changes to the root category's list
            // are not reflected here.
            rootCategory.Categories.ForEach(category =>
                {
                    AvailableSensors.Add(category);
                });
            
            ModesList = new ObservableCollection<ModeSelectorBlock>();
            PortsList = new List<string>();

            // This colour is enlisted as an undoable change before AvailablePlotColors is
            // assigned.
            SelectedPlotColor = "#FF000000";
            AvailablePlotColors = new List<string>()
            {
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Black0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Red0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Purple0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Magenta0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Yellow0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Orange0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Brown0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Blue0),
                DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Green0)
            };

            IsPortConfigured = false;
            // Valid and unique start true by writing the fields directly, so these defaults create
            // no undo entries.
            _isValid = true;
            _isUnique = true;
            SelectedHardwareIconPath = string.Empty;
            
            _inputPorts = new List<string>();
            _outputPorts = new List<string>();

            // Sensors use the numbered input ports and motors use the lettered output ports;
            // InitializeSelection copies one of these lists into PortsList.
            _inputPorts.Add("1");
            _inputPorts.Add("2");
            _inputPorts.Add("3");
            _inputPorts.Add("4");

            _outputPorts.Add("A");
            _outputPorts.Add("B");
            _outputPorts.Add("C");
            _outputPorts.Add("D");
        }

        /// <summary>
        /// Rebuilds the mode list, port list and defaults for the given hardware. Passing null, or
        /// hardware with no PolyGroup, clears the modes and marks the port as not configured.
        /// </summary>
        public void InitializeSelection(ModeSelectorCategory hardware)
        {
            // The field is written directly because the SelectedHardware setter calls this method
            // and enlists the hardware change itself.
            _selectedHardware = hardware;

            // Remove the previous selection's mode and port
            for (int i = (ModesList.Count - 1); i >= 0; i--)
            {
                var pc = ModesList[i];
                ModesList.RemoveAt(i);
                this.TransactionRecruiter.EnlistCollectionItem(this, ModesList, CollectionChangeTypes.Removed, pc);
                }

            // If the selected hardware has a PolyGroup...
            if ((hardware != null) && (hardware.PolyGroup != null))
            {

                var polyGroup = hardware.PolyGroup;

                SelectedHardwareIconPath = polyGroup.GetDiagramIconPath();
                var hardwareModes = hardware.AllBlocks.Where(t => t.BlockDefinition.HardwareModeInfo != null);
                foreach (var mode in hardwareModes)
                {
                    ModesList.Add(mode);
                    this.TransactionRecruiter.EnlistCollectionItem(this, ModesList, CollectionChangeTypes.Added, mode);
                }


                bool shouldSelectPreviousPort = false;
                string previousPort = string.Empty;

                // If we had the same direction for the previous configuration, save the previously selected port
                if ((_hardwareDirection == polyGroup.Hardware.Direction) && (!String.IsNullOrEmpty(_selectedPort)))
                {
                    shouldSelectPreviousPort = true;
                    previousPort = _selectedPort;
                }

                // Set the direction of the new selection
                _hardwareDirection = polyGroup.Hardware.Direction;

                // Get the available port for the hardware
                string portForHardware = string.Empty  ;

                // Create a copy of the initial state of the port list
                List<string> oldList = new List<string>();
                // Snapshot of the port list before it changes, which becomes the undo state for
                // PortsList.
                foreach (var port in PortsList)
                {
                    oldList.Add(port);
                }

                var initialList = new UndoRedoPortsListPolicy(oldList);
                UndoRedoPortsListPolicy finalList = null;

                // Modify the ports list based on the hardware
                List<string> tempPorts = null;

                // If the direction is neither Input nor Output, tempPorts stays null and the loop
                // below throws.
                if (_hardwareDirection == PortDirection.Input)
                {
                    tempPorts = _inputPorts;
                    portForHardware = PortClaimerModel.GetPortIDForAvailableHardware(polyGroup, PortType.InputPort, false);
                }
                else if (_hardwareDirection == PortDirection.Output)
                {
                    tempPorts = _outputPorts;
                    portForHardware = PortClaimerModel.GetPortIDForAvailableHardware(polyGroup, PortType.OutputPort, false);
                }

                // Create a copy of the new list
                PortsList.Clear();
                foreach (var port in tempPorts)
                {
                    PortsList.Add(port);
                }

                // The redo state holds the shared input or output list itself rather than a copy.
                finalList = new UndoRedoPortsListPolicy(tempPorts);

                // PortsList is replaced in place instead of reassigned, so undo and redo apply the
                // saved snapshot into the existing list.
                TransactionRecruiter.EnlistPropertyItem(this, PortsListPropertyName, initialList, finalList, (ReplacePortsListPolicy _conflicted, TransactionItemCallbackReason _reason) =>
                {
                    _conflicted.Apply(PortsList);
                });

                if (shouldSelectPreviousPort == true)
                {
                    SelectedPort = previousPort;
                }
                else
                {
                        SelectedPort = portForHardware;
                }

                // Select the first mode in ModesList
                if (ModesList.Count > 0)
                {
                    // The first mode always becomes the selection, even when the previous hardware
                    // had a mode with the same name.
                    SelectedMode = ModesList[0];
                }
            
                // Select the previously selected color
                foreach (var color in AvailablePlotColors)
                {
                    // The colour stored on the hardware is selected only if it is one of the
                    // available colours; otherwise the current colour stays.
                    if (color == polyGroup.Hardware.EV3PlotColor)
                    {
                        SelectedPlotColor = color;
                        break;
                    }
                }

                IsPortConfigured = true;
            }
            else // if the selected hardware has no PolyGroup, clear the UI
            {
                SelectedHardwareIconPath = String.Empty;
                IsPortConfigured = false;
            }

        }


        /// <summary>
        /// Creates the ID of the port configuration based on the selected sensor, mode, and port.
        /// </summary>
        private string CreateID()
        {
            // PolyGroup:Mode:Port
            if ((SelectedHardware != null) && (SelectedMode != null) && (SelectedPort != null))
            {
                // Example: a PolyGroup name, the mode, then the ports text, joined as
                // "group:mode:ports".
                string id = SelectedMode.BlockDefinition.PolyGroupName + ":" + SelectedMode.BlockDefinition.Mode + ":" + PortClaimerModel.GetPorts(SelectedPort);
                return id;
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds the sensor layer to the port for display purposes.
        /// </summary>
        public static string AddLayerToPort(string port)
        {
            // The layer is fixed at "1", so port "A" displays as "1.A".
            string sensorLayer = "1";
            return sensorLayer + '.' + port;
        }
        
        /// <summary>
        /// Private fields leveraged for read-only access internally to a property.
        /// Not visible publicly.
        /// </summary>
        private List<string> _inputPorts, _outputPorts;
        private PortDirection _hardwareDirection;
        private DataLogExperimentDataService _datalogExperimentModel;
        private List<string> _availablePlotColors;
        private ModeSelectorCategory _selectedHardware;
        private string _selectedHardwareIconPath;
        private ModeSelectorBlock _selectedMode;
        private string _selectedPort;
        private string _selectedPlotColor;
        private bool _isPortConfigured;
        private bool _isValid;
        private bool _isUnique;
        private bool _isConflicting;

    }

    /// <summary>
    /// The configuration policy defines how our undo/redo functions work.
    /// </summary>
    public abstract class ReplacePortsListPolicy
    {
        public List<string> Ports { get; set; }

        protected ReplacePortsListPolicy()
        {

        }

        /// <summary>
        /// Replaces the contents of the given list in place, keeping its reference.
        /// </summary>
        public abstract void Apply(List<string> portsList);

    }

    public class UndoRedoPortsListPolicy : ReplacePortsListPolicy
    {

        public UndoRedoPortsListPolicy(List<string> ports)
        {
            Ports = ports;
        }


        public override void Apply(List<string> portsList)
        {
            // Clear and replace it with the new setting
            if (Ports != null)
            {
                portsList.Clear();
                foreach (var port in Ports)
                {
                    portsList.Add(port);
                }
            }

        }



    }


}
