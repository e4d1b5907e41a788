using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.DataLogExperiment.DataServices;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    /// <summary>
    /// View model class designed to expose the <see cref="DatalogVerticalAxisModel"/> to the Datalogging Portal.
    /// </summary>
    public class DatalogVerticalAxisViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        #region Public Properties
        #region Public Model Properties
        /// <summary>
        /// Every other property reads or writes through this model. It must be set before any of
        /// them is used, and the constructor does that first.
        /// </summary>
        public DatalogVerticalAxisModel DatalogVerticalAxisModel { get; set; }
        public DataLogExperimentDataService DatalogExperimentModel { get; set; }
        /// <summary>
        /// Client is used only to turn a hardware icon path into a readable Uri. It must be
        /// non-null when the model has such a path.
        /// </summary>
        private ClientInterfaces.IClient Client { get; set; }
        #endregion
        #region Public View Model Properties
        public bool IsAutoScale
        {
            get
            {
                return DatalogVerticalAxisModel.IsAutoScale;
            }
        }

        /// <summary>
        /// Gets the Uri to be used by the channel visualization item for the visualization of the channel icon and an assignment.
        /// </summary>
        public Uri HardwareIconPath
        {
            get
            {
                // The order matters here. A calculated axis wins over a generic one, and both win
                // over a hardware icon path, so a path set on a calculated axis is never shown.
                if (DatalogVerticalAxisModel.IsCalculatedAxis)
                {
                    // These are relative resource Uris into the Views assembly, not file paths on
                    // the client.
                    return new Uri("/NationalInstruments.X3.DataLogExperiment.Views;component/DataLoggingPortal/Resources/CalculatedAxisIcon.png", UriKind.Relative);
                }
                else if (DatalogVerticalAxisModel.IsGenericAxis)
                {
                    return new Uri("/NationalInstruments.X3.DataLogExperiment.Views;component/DataLoggingPortal/Resources/GenericAxisIcon.png", UriKind.Relative);
                }
                else if (!String.IsNullOrEmpty(DatalogVerticalAxisModel.HardwareIconPath))
                {
                    return Client.GetUriForFileRead(DatalogVerticalAxisModel.HardwareIconPath);
                }
                // With no icon of any kind this returns null, and the binding shows no image.
                return null;
            }
        }

        /// <summary>
        /// Model property accessor to return the port of the axis.
        /// </summary>
        public string Port
        {
            get
            {
                // This goes through GetPorts so the port text matches the form
                // PortWithAutoIDViewModel shows.
                return PortClaimerModel.GetPorts(DatalogVerticalAxisModel.Port);
            }
        }

        public SolidColorBrush TriggerColor
        {
            get 
            { 
                // A new brush is built from the model's hex Color string on every read. The model
                // raises "Color", and ModelPropertyChanged reports that as TriggerColor.
                return ColorHelpers.ConvertHexStringToSolidColorBrush(DatalogVerticalAxisModel.Color);
            }
        }

        /// <summary>
        /// Model property accessor for the trigger lock.
        /// </summary>
        public bool TriggerLock
        {
            set
            {
                // The model is written only when the value differs, so a repeated set causes no
                // model change event.
                if (value != DatalogVerticalAxisModel.TriggerLock)
                {
                    DatalogVerticalAxisModel.TriggerLock = value;
                }
            }
            get
            {
                return DatalogVerticalAxisModel.TriggerLock;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the Trigger0 is enabled.
        /// </summary>
        public bool IsTrigger0Enabled
        {
            get
            {
                return DatalogVerticalAxisModel.IsTrigger0Enabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the Trigger1 is enabled.
        /// </summary>
        public bool IsTrigger1Enabled
        {
            get
            {
                return DatalogVerticalAxisModel.IsTrigger1Enabled;
            }
        }

        /// <summary>
        /// Gets the Trigger0Value in the DatalogVerticalAxisModel
        /// </summary>
        public double Trigger0Value
        {
            get { return DatalogVerticalAxisModel.Trigger0Value; }
            set
            {
                // Each write gets its own transient transaction, which is committed at once.
                using (var transaction = ((Element)DatalogVerticalAxisModel).TransactionManager.BeginTransaction("Change Trigger0Value", TransactionPurpose.Transient))
                {
                    DatalogVerticalAxisModel.Trigger0Value = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the Trigger1Value in the DatalogVerticalAxisModel
        /// </summary>
        public double Trigger1Value
        {
            get { return DatalogVerticalAxisModel.Trigger1Value; }
            set
            {
                using (var transaction = ((Element)DatalogVerticalAxisModel).TransactionManager.BeginTransaction("Change Trigger1Value", TransactionPurpose.Transient))
                {
                    DatalogVerticalAxisModel.Trigger1Value = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// A true/false flag that indicates whether Zone0 is enabled.
        /// </summary>
        public bool IsZone0Enabled
        {
            get
            {
                return DatalogVerticalAxisModel.IsZone0Enabled;
            }
            set
            {
                 // Zone flags are written straight to the model without a transaction. The change
                 // comes back through ModelPropertyChanged.
                 DatalogVerticalAxisModel.IsZone0Enabled = value;
            }
        }

        /// <summary>
        /// A true/false flag that indicates whether Zone1 is enabled.
        /// </summary>
        public bool IsZone1Enabled
        {
            get
            {
                return DatalogVerticalAxisModel.IsZone1Enabled;
            }
            set
            {
                DatalogVerticalAxisModel.IsZone1Enabled = value;
            }
        }

        /// <summary>
        /// A true/false flag that indicates whether Zone2 is enabled.
        /// </summary>
        public bool IsZone2Enabled
        {
            get
            {
                return DatalogVerticalAxisModel.IsZone2Enabled;
            }
            set
            {
                DatalogVerticalAxisModel.IsZone2Enabled = value;
            }
        }

        /// <summary>
        /// Gets the string name for the Zone0 result switch.
        /// </summary>
        public string Zone0VIName
        {
            get { return DatalogVerticalAxisModel.Zone0VIName; }
        }

        /// <summary>
        /// Gets the string name for the Zone1 result switch.
        /// </summary>
        public string Zone1VIName
        {
            get { return DatalogVerticalAxisModel.Zone1VIName; }
        }

        /// <summary>
        /// Gets the string name for the Zone2 result switch.
        /// </summary>
        public string Zone2VIName
        {
            get { return DatalogVerticalAxisModel.Zone2VIName; }
        }

        public string EnabledZoneSymbol0
        {
            get { return DatalogVerticalAxisModel.EnabledZoneSymbol0; }
        }
        public string EnabledZoneSymbol1
        {
            get { return DatalogVerticalAxisModel.EnabledZoneSymbol1; }
        }
        public string EnabledZoneSymbol2
        {
            get { return DatalogVerticalAxisModel.EnabledZoneSymbol2; }
        }


        /// <summary>
        /// This flag exists only in the view model. It is not forwarded from the model, so this
        /// setter is its only source of PropertyChanged.
        /// </summary>
        private bool _showEnabledTriggers;
        /// <summary>
        /// Value to determine if the enabled triggers should show.
        /// </summary>
        public bool ShowEnabledTriggers
        {
            get
            {
                return _showEnabledTriggers;
            }
            set
            {
                if (value != _showEnabledTriggers)
                {
                    _showEnabledTriggers = value;
                    NotifyPropertyChanged(ShowEnabledTriggersPropertyName);
                }
            }
        }

        /// <summary>
        /// Model property accessor for the ID of the axis.
        /// </summary>
        public string ID
        {
            set
            {
                DatalogVerticalAxisModel.ID = value;
            }
            get
            {
                return DatalogVerticalAxisModel.ID;
            }
        }

        /// <summary>
        /// Model property to specify the unit of the axis.
        /// </summary>
        public string Unit
        {
            get
            {
                return DatalogVerticalAxisModel.Unit;
            }
            set
            {
                DatalogVerticalAxisModel.Unit = value;
            }
        }

        /// <summary>
        /// Model property to specify the label of the axis.
        /// </summary>
        public string Label
        {
            get
            {
                return DatalogVerticalAxisModel.Label;
            }
            set
            {
                DatalogVerticalAxisModel.Label = value;
            }
        }

        /// <summary>
        /// Model property accessor for the orientation of the axis.
        /// </summary>
        public Orientation Orientation
        {
            set
            {
                DatalogVerticalAxisModel.Orientation = value;
            }
            get
            {
                return DatalogVerticalAxisModel.Orientation;
            }
        }

        /// <summary>
        /// Model property accessor for the range of the axis.
        /// </summary>
        public Controls.Range<double> Range
        {
            set
            {
                var vm = ((Element)DatalogVerticalAxisModel).TransactionManager;
                // A transaction is begun only when the manager reports that a new one is required.
                // Otherwise the variable is null and none is begun here.
                using (var transaction = vm != null && ((Element)DatalogVerticalAxisModel).TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NewTransactionRequired ?
                    ((Element)DatalogVerticalAxisModel).TransactionManager.BeginTransaction("Change axis range", TransactionPurpose.Transient) :
                    null)
                {
                    // The model keeps the range as a Tuple of (minimum, maximum). A Range of 0 to
                    // 10 is stored as (0, 10).
                    DatalogVerticalAxisModel.Range = new Tuple<double, double>(value.Minimum, value.Maximum);
                    transaction.CheckNullCommit();
                }
            }
            get
            {
                // A new Range is built on each read, so changing the returned object does not
                // change the axis.
                return new Controls.Range<double>(DatalogVerticalAxisModel.Range.Item1, DatalogVerticalAxisModel.Range.Item2);
            }
        }

        /// <summary>
        /// Model property accessor for whether the axis is selected.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                DatalogVerticalAxisModel.IsSelected = value;
            }
            get
            {
                return DatalogVerticalAxisModel.IsSelected;
            }
        }

        /// <summary>
        /// Model property accessor for the name of the axis.
        /// </summary>
        public string Name
        {
            set
            {
                DatalogVerticalAxisModel.Name = value;
            }
            get
            {
                return DatalogVerticalAxisModel.Name;
            }
        }

        /// <summary>
        /// Model property accessor to return the mode of the axis.
        /// </summary>
        public string Mode
        {
            get
            {
                return DatalogVerticalAxisModel.Mode;
            }
        }

        /// <summary>
        /// The model object that defines this module/block/resource.
        /// </summary>
        public BlockDefinition BlockDefinition
        {
            get
            {
                return DatalogVerticalAxisModel.BlockDefinition;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this axis is a calculated axis.
        /// </summary>
        public bool IsCalculatedAxis
        {
            get
            {
                return DatalogVerticalAxisModel.IsCalculatedAxis;
            }
            set
            {
                DatalogVerticalAxisModel.IsCalculatedAxis = value;
            }
        }

        /// <summary>
        /// Model propert accessor to return the fit to scale min.
        /// </summary>
        public double FitToScaleMin
        {
            get { return DatalogVerticalAxisModel.FitToScaleMin; }
        }

        /// <summary>
        /// Model propert accessor to return the fit to scale max.
        /// </summary>
        public double FitToScaleMax
        {
            get { return DatalogVerticalAxisModel.FitToScaleMax; }
        }

        /// <summary>
        /// Gets the name to use for the tool tip.
        /// </summary>
        public string ToolTipDisplayName
        {
            get
            {
                return DatalogVerticalAxisModel.ToolTipDisplayName;
            }
        }

        /// <summary>
        /// Returns whether the axis is generic or not.
        /// </summary>
        public bool IsGenericAxis
        {
            get
            {
                return DatalogVerticalAxisModel.IsGenericAxis;
            }
        }

        /// <summary>
        /// Returns whether the short display name should be the same as the given block's name.
        /// </summary>
        public bool UsingBlockShortDisplayName
        {
            get
            {
                return DatalogVerticalAxisModel.UsingBlockShortDisplayName;
            }
        }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the DatalogVerticalAxisViewModel
        /// </summary>
        public DatalogVerticalAxisViewModel(DatalogVerticalAxisModel datalogVerticalAxisModel, DataLogExperimentDataService datalogExperimentModel, ClientInterfaces.IClient client)
        {
            // The fields are assigned before the listener is added, so model events never arrive
            // before the model and client are set.
            DatalogVerticalAxisModel = datalogVerticalAxisModel;
            DatalogExperimentModel = datalogExperimentModel;
            Client = client;

            // This runs before any handler can attach, so it only sets the initial value.
            ShowEnabledTriggers = true;

            // The empty property name registers for every model property. ModelPropertyChanged
            // forwards only the names it lists.
            PropertyChangedEventManager.AddListener(DatalogVerticalAxisModel, this, string.Empty);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Coordinates the switch from a fit data mode for this axis and the given range.
        /// </summary>
        /// <param name="isAutoScale">Whether the axis should be set to autoscale.</param>
        /// <param name="range">The range to set the axis rang to.</param>
        public void ToggleAxisScaleFit(bool isAutoScale, Controls.Range<double> range)
        {
            // This uses the same conditional transaction as the Range setter, so both model writes
            // below fall under one transaction when this method begins it.
            var vm = ((Element)DatalogVerticalAxisModel).TransactionManager;
            using (var transaction = vm != null && ((Element)DatalogVerticalAxisModel).TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NewTransactionRequired ?
                ((Element)DatalogVerticalAxisModel).TransactionManager.BeginTransaction("Change axis range", TransactionPurpose.Transient) :
                null)
            {
                // The range is written before the autoscale flag. Handlers of the IsAutoScale
                // change therefore already see the new range.
                DatalogVerticalAxisModel.Range = new Tuple<double, double>(range.Minimum, range.Maximum);
                DatalogVerticalAxisModel.IsAutoScale = isAutoScale;

                transaction.CheckNullCommit();
            }
        }

        /// <summary>
        /// Called when a property changes on this object.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used to notify external objects that a property has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                if (sender is DatalogVerticalAxisModel)
                    this.ModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            // This returns true for every event, including the ones it ignores.
            return true;
        }
        #endregion

        #region Private Methods
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // Model property names are matched against this class's constants, so a model property
            // must share its view model name to be forwarded. A new forwarded property needs both
            // a constant and a case here.
            switch (propertyName)
            {
                case IsTrigger0EnabledPropertyName:
                    NotifyPropertyChanged(IsTrigger0EnabledPropertyName);
                    break;
                case IsTrigger1EnabledPropertyName:
                    NotifyPropertyChanged(IsTrigger1EnabledPropertyName);
                    break;
                case Trigger0ValuePropertyName:
                    NotifyPropertyChanged(Trigger0ValuePropertyName);
                    break;
                case Trigger1ValuePropertyName:
                    NotifyPropertyChanged(Trigger1ValuePropertyName);
                    break;
                case IsZone0EnabledPropertyName:
                    NotifyPropertyChanged(IsZone0EnabledPropertyName);
                    break;
                case IsZone1EnabledPropertyName:
                    NotifyPropertyChanged(IsZone1EnabledPropertyName);
                    break;
                case IsZone2EnabledPropertyName:
                    NotifyPropertyChanged(IsZone2EnabledPropertyName);
                    break;
                case Zone0VINamePropertyName:
                    NotifyPropertyChanged(Zone0VINamePropertyName);
                    break;
                case Zone1VINamePropertyName:
                    NotifyPropertyChanged(Zone1VINamePropertyName);
                    break;
                case Zone2VINamePropertyName:
                    NotifyPropertyChanged(Zone2VINamePropertyName);
                    break;
                case EnabledZoneSymbol0PropertyName:
                    NotifyPropertyChanged(EnabledZoneSymbol0PropertyName);
                    break;
                case EnabledZoneSymbol1PropertyName:
                    NotifyPropertyChanged(EnabledZoneSymbol1PropertyName);
                    break;
                case EnabledZoneSymbol2PropertyName:
                    NotifyPropertyChanged(EnabledZoneSymbol2PropertyName);
                    break;
                case TriggerLockPropertyName:
                    NotifyPropertyChanged(TriggerLockPropertyName);
                    break;
                case UnitPropertyName:
                    NotifyPropertyChanged(UnitPropertyName);
                    break;
                case LabelPropertyName:
                    NotifyPropertyChanged(LabelPropertyName);
                    break;
                case IDPropertyName:
                    NotifyPropertyChanged(IDPropertyName);
                    break;
                case RangePropertyName:
                    NotifyPropertyChanged(RangePropertyName);
                    break;
                case NamePropertyName:
                    NotifyPropertyChanged(NamePropertyName);
                    break;
                case OrientationPropertyName:
                    NotifyPropertyChanged(OrientationPropertyName);
                    break;
                case HardwareIconPathPropertyName:
                    NotifyPropertyChanged(HardwareIconPathPropertyName);
                    break;
                // This is the one renamed case. The model's "Color" is reported as TriggerColor
                // because that is the bound property derived from it.
                case "Color":
                    NotifyPropertyChanged(TriggerColorPropertyName);
                    break;
                case IsAutoScalePropertyName:
                    NotifyPropertyChanged(IsAutoScalePropertyName);
                    break;
                case IsCalculatedAxisPropertyName:
                    NotifyPropertyChanged(IsCalculatedAxisPropertyName);
                    break;
                case IsSelectedPropertyName:
                    NotifyPropertyChanged(IsSelectedPropertyName);
                    break;
                case ModePropertyName:
                    NotifyPropertyChanged(DatalogVerticalAxisViewModel.ModePropertyName);
                    break;
                case BlockDefinitionPropertyName:
                    NotifyPropertyChanged(DatalogVerticalAxisViewModel.BlockDefinitionPropertyName);
                    break;
                // Names not listed here raise nothing on this view model.
                default:
                    break;
            }
        }
        #endregion

        #region Public Constants
        /// <summary>
        /// These are the property names passed to PropertyChanged. Changing one without changing
        /// the property it names stops that binding from updating.
        /// </summary>
        public const string IsAutoScalePropertyName = "IsAutoScale";
        public const string HardwareIconPathPropertyName = "HardwareIconPath";
        public const string PortPropertyName = "Port";
        public const string TriggerColorPropertyName = "TriggerColor";
        public const string TriggerLockPropertyName = "TriggerLock";
        public const string IsTrigger0EnabledPropertyName = "IsTrigger0Enabled";
        public const string IsTrigger1EnabledPropertyName = "IsTrigger1Enabled";
        public const string Trigger0ValuePropertyName = "Trigger0Value";
        public const string Trigger1ValuePropertyName = "Trigger1Value";
        public const string IsZone0EnabledPropertyName = "IsZone0Enabled";
        public const string IsZone1EnabledPropertyName = "IsZone1Enabled";
        public const string IsZone2EnabledPropertyName = "IsZone2Enabled";
        public const string Zone0VINamePropertyName = "Zone0VIName";
        public const string Zone1VINamePropertyName = "Zone1VIName";
        public const string Zone2VINamePropertyName = "Zone2VIName";
        public const string EnabledZoneSymbol0PropertyName = "EnabledZoneSymbol0";
        public const string EnabledZoneSymbol1PropertyName = "EnabledZoneSymbol1";
        public const string EnabledZoneSymbol2PropertyName = "EnabledZoneSymbol2";
        public const string ShowEnabledTriggersPropertyName = "ShowEnabledTriggers";
        public const string IDPropertyName = "ID";
        public const string UnitPropertyName = "Unit";
        public const string LabelPropertyName = "Label";
        public const string OrientationPropertyName = "Orientation";
        public const string RangePropertyName = "Range";
        public const string IsSelectedPropertyName = "IsSelected";
        public const string NamePropertyName = "Name";
        public const string ModePropertyName = "Mode";
        public const string BlockDefinitionPropertyName = "BlockDefinition";
        public const string IsCalculatedAxisPropertyName = "IsCalculatedAxis";
        #endregion
    }
}
