using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.DataLogExperiment.DataServices;

namespace NationalInstruments.X3.DataLogExperiment.ViewModels
{
    /// <summary>
    /// The DatalogDataSet view model.
    /// </summary>
    public class DatalogDataSetViewModel : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// Available to the Silverlight debugger.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification = "Useful property used by the Silverlight debugger")]
        public DataLogExperimentViewModel DatalogExperimentViewModel { get; private set; }
        
        /// <summary>
        /// The wrapped DatalogDataSet model.
        /// </summary>
        public DatalogDataSet DataLogDataSetModel { get; private set; }

        /// <summary>
        /// The client interface used to output a log/error to the
        /// Error Log Window configured for the experiment portal.
        /// </summary>
        public IClient Client { get; set; }

        #region All properties NationalInstruments.X3.DataLogExperiment.DataServices.DatalogDataSet supports.

        /// <summary>
        /// Gets the icon path for this dataset object.
        /// </summary>
        public Uri HardwareIconPath
        {
            get
            {
                // The order of the checks matters. Calculated and pencil datasets always get a
                // packaged icon, and any hardware icon path on them is ignored.
                if (DataLogDataSetModel.Source == DataSetSource.Calculated)
                {
                    return new Uri("/NationalInstruments.X3.DataLogExperiment.Views;component/DataLoggingPortal/Resources/CalculatedDatasetIcon.png", UriKind.Relative);
                }
                
                if (DataLogDataSetModel.Source == DataSetSource.CurveFit || DataLogDataSetModel.Source == DataSetSource.PencilPrediction)
                {
                    return new Uri("/NationalInstruments.X3.DataLogExperiment.Views;component/DataLoggingPortal/Resources/PencilPredictionIcon.png", UriKind.Relative);
                }

                if (!string.IsNullOrEmpty(DataLogDataSetModel.HardwareIconPath))
                {
                    // Client must implement IFileSystemClient, or this cast throws
                    // InvalidCastException.
                    return ((IFileSystemClient)Client).GetUriForFileRead(DataLogDataSetModel.HardwareIconPath);
                }

                // Null means no icon: the source is neither calculated nor pencil, and the model
                // has no hardware icon path.
                return null;
            }
        }

        /// <summary>
        /// Gets the list of units this dataset is associated with.
        /// </summary>
        public ReadOnlyCollection<string> Units
        {
            // The wrapper is read-only but is a view over the model's list, not a copy. Later
            // changes to the model's units show through it, and each read returns a new wrapper.
            get { return new ReadOnlyCollection<string>(DataLogDataSetModel.Units); }
        }

        /// <summary>
        /// Gets or sets the selected unit of this dataset.
        /// </summary>
        public string SelectedUnit
        {
            get
            {
                return DataLogDataSetModel.SelectedUnit;
            }

            set 
            {
                // The conversion runs from the current unit to the requested one through the
                // parent experiment. Nothing is written here, so the getter shows the new unit
                // only after the model raises SelectedUnit.
                DatalogExperimentViewModel.ConvertDataSetUnits(this.ID, this.SelectedUnit, value);
            }
        }

        /// <summary>
        /// Unique ID of dataset.
        /// </summary>
        public string ID
        {
            get { return DataLogDataSetModel.ID; }
        }

        /// <summary>
        /// A display name for this dataset.
        /// </summary>
        public string Name
        {
            get
            {
                return DataLogDataSetModel.Name;
            }

            set
            {
                // The parent experiment view model applies the rename. Name shows the new value
                // once the model reports the change.
                DatalogExperimentViewModel.ModifyDatasetName(DataLogDataSetModel, value);
            }
        }

        /// <summary>
        /// The ID of the Port that generated this data.
        /// </summary>
        public string Port
        {
            get { return DataLogDataSetModel.Port; }
        }

        /// <summary>
        /// The ID of the Sensor that generated this data.
        /// </summary>
        public string Sensor
        {
            get { return DataLogDataSetModel.Sensor; }
        }

        /// <summary>
        /// Gets or sets the color assigned to this dataset for visual identification.
        /// </summary>
        public SolidColorBrush Color
        {
            get
            {
                // The model stores the color as a hex string. A new brush is built on every read.
                return ColorHelpers.ConvertHexStringToSolidColorBrush(DataLogDataSetModel.Color);
            }

            set
            {
                // The color edit is one undoable user transaction. It is committed even when the
                // color is unchanged.
                using (var transaction = DataLogDataSetModel.TransactionManager.BeginTransaction("Change Plot Color", NationalInstruments.SourceModel.Modeling.TransactionPurpose.User))
                {
                    // The value must not be null, because its Color is read here. If this throws,
                    // the transaction is disposed without a commit.
                    string color = value.Color.ToString();
                    // The brush color is compared as its string form with the model's stored
                    // color. The manual flag is set only when that string differs.
                    if (color != DataLogDataSetModel.Color)
                    {
                        // Set this so the dataset color doesn't change if the plot color changes.
                        DataLogDataSetModel.IsColorManuallyConfigured = true;
                        DataLogDataSetModel.Color = color;
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary> 
        /// Gets or sets whether or not this dataset is visible on the plot.
        /// Hidden datasets are not drawn on the plot but remain part of the Experiment. 
        /// </summary>
        public bool PlotVisibility
        {
            get
            {
                // This property mirrors the model's PlotVisibility flag.
                // Bindings see the same value, and change notifications keep the same name.
                return DataLogDataSetModel.PlotVisibility;
            }

            set
            {
                // The setter forwards only a real change, and it passes the value as given,
                // because the model holds the same flag. A true here sends true to the parent.
                if (value != DataLogDataSetModel.PlotVisibility)
                {
                    // Visibility goes through the parent experiment view model rather than the
                    // model, with the model-side sense of the flag.
                    DatalogExperimentViewModel.SetPlotVisibility(DataLogDataSetModel, value);
                }
            }
        }

        /// <summary> 
        /// Gets a value indicating whether or not this dataset is selected. 
        /// EditorsPaneHost will look at this property to determine whether to display the DetailsView for this item.
        /// </summary>
        public bool IsSelected
        {
            get { return DataLogDataSetModel.IsSelected; }
        }

        /// <summary>
        /// Gets the Unit this plot was last acquired in.
        /// </summary>
        public string Unit
        { 
            get { return DataLogDataSetModel.Unit; }
        }

        /// <summary> 
        /// Gets the start time for this dataset in fractional seconds since 1-Jan-1970 UTC or a string if it's a calculated dataset.
        /// </summary>
        public string StartTime
        {
            get { return DataLogDataSetModel.StartTime; }
        }

        /// <summary>
        /// Gets a description of the source of this dataset.
        /// </summary>
        public DataSetSource Source
        {
            get { return DataLogDataSetModel.Source; }
        }

        /// <summary> 
        /// Gets the vertical axis id this dataset is assigned to.
        /// </summary>
        public string VerticalAxisID
        {
            get { return DataLogDataSetModel.VerticalAxisID; }
        }

        /// <summary>
        /// Gets the formula for calculated datasets.
        /// </summary>
        public string Formula
        {
            get { return DataLogDataSetModel.Formula; }
        }

        /// <summary>
        /// Gets a list of X/Y data points.
        /// </summary>
        public ReadOnlyCollection<Point> DataPoints
        {
            get
            {
                // A read-only view over the model's point list, not a copy. Each read returns a
                // new wrapper over the same list.
                return new ReadOnlyCollection<Point>(DataLogDataSetModel.DataPoints);
            }
        }

        /// <summary>
        /// Gets or sets the curve fit used to interpolate unmeasured values for this dataset.
        /// </summary>
        public DatalogCurveFit CurveFit
        {
            get
            {
                return DataLogDataSetModel.CurveFit;
            }

            set
            {
                DataLogDataSetModel.CurveFit = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the shape of the point used to draw data points for this dataset.
        /// </summary>
        public DatalogPointShape PlotPointShape
        {
            get
            {
                return DataLogDataSetModel.PlotPointShape;
            }

            set
            {
                // The point shape change is one undoable user transaction. Like the color edit, it
                // commits even when the shape is unchanged.
                using (var transaction = DataLogDataSetModel.TransactionManager.BeginTransaction("Change PlotPointShape", NationalInstruments.SourceModel.Modeling.TransactionPurpose.User))
                {
                    DataLogDataSetModel.PlotPointShape = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the zero-based index of the pencil prediction that created this dataset.
        /// This value is -1 if this is not a pencil dataset.
        /// </summary>
        public int PencilPredictionIndex
        {
            get { return DataLogDataSetModel.PencilPredictionIndex; }
        }

        /// <summary>
        /// Gets the index to set on the result parameter when starting
        /// an oscilloscope acquisition.
        /// </summary>
        public int OscilloscopeIndex
        {
            get
            {
                return DataLogDataSetModel.OscilloscopeIndex;
            }
        }

        /// <summary>
        /// Gets the ToolTipDisplayName for this dataset.
        /// </summary>
        public string ToolTipDisplayName
        {
            get { return DataLogDataSetModel.ToolTipDisplayName; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this dataset supports unit conversion.
        /// </summary>
        public bool SupportsUnitConversion
        {
            get { return DataLogDataSetModel.SupportsUnitConversion; }
        }

        #endregion

        #region Constructors and Finalizers
        /// <summary>
        /// Initializes a new instance of the DatalogDataSetViewModel class that wraps a
        /// specific DatalogDataSet-type object.
        /// </summary>
        /// <param name="model">The model that this view model wraps.</param>
        /// <param name="client">The client interface used to output a log/error to the
        /// Error Log Window configured for the experiment portal.</param>
        /// <param name="datalogExperimentViewModel">The datalog experiment view model.</param>
        public DatalogDataSetViewModel(DatalogDataSet model, IClient client, DataLogExperimentViewModel datalogExperimentViewModel)
        {
            DataLogDataSetModel = model;
            Client = client;
            DatalogExperimentViewModel = datalogExperimentViewModel;
            // The model is observed through the weak event manager rather than a direct handler,
            // so changes reach this object through ReceiveWeakEvent. Passing string.Empty requests
            // no single property name.
            PropertyChangedEventManager.AddListener(DataLogDataSetModel, this, string.Empty);
        }
        #endregion

        /// <summary>
        /// Calls RemoveDataSet on the datalog experiment view model and tells it to remove this dataset from our model
        /// </summary>
        public void RemoveDataSet()
        {
            // Removal is done by ID through the parent experiment view model. This instance keeps
            // its model reference afterwards.
            DatalogExperimentViewModel.RemoveDataSet(ID);
        }

        #region IWeakEventListener Implementation

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Provide CLR event support for INotifyPropertyChange interface.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Name of one of this class' properties.</param>
        /// <remarks>
        /// Silverlight allows firing on String.Empty as an instance-level change
        /// and wpf restricts it, need to explicitly fire it per property name if required
        /// wpf does not have the same behavior - SilverlightPortingNotes
        /// </remarks>
        public void NotifyPropertyChanged(string propertyName) 
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Receives events from the centralized event manager. 
        /// </summary>
        /// <param name="managerType">The type of the System.Windows.WeakEventManager calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>True if the listener handled the event. It is considered an error by the System.Windows.WeakEventManager
        /// handling in WPF to register a listener for an event that the listener does not handle. Regardless,
        /// the method should return false if it receives an event that it does not recognize or handle.</returns>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Only property changes from a DatalogDataSet are forwarded. Any other event is
            // ignored, but the method still returns true.
            if (managerType == typeof(PropertyChangedEventManager) && sender is DatalogDataSet)
            {
                // The cast holds because PropertyChangedEventManager only delivers
                // PropertyChangedEventArgs.
                ModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }

            return true;
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // Each model name is re-raised under the same name. Any name without a case is
            // dropped, so a new bindable property on this class also needs a case here.
            switch (propertyName)
            {
                // AddDataPoint and ReplaceDataPoints are not properties of this class. They are
                // passed on as notifications so listeners can react to point changes without
                // re-reading DataPoints first.
                case "AddDataPoint":
                    NotifyPropertyChanged("AddDataPoint");
                    break;
                case ColorPropertyName:
                    NotifyPropertyChanged(ColorPropertyName);
                    break;                    
                case DataPointsPropertyName:
                    NotifyPropertyChanged(DataPointsPropertyName);
                    break;
                case FormulaPropertyName:
                    NotifyPropertyChanged(FormulaPropertyName);
                    break;
                case IDPropertyName:
                    NotifyPropertyChanged(IDPropertyName);
                    break;
                case IsSelectedPropertyName:
                    NotifyPropertyChanged(IsSelectedPropertyName);
                    break;
                case NamePropertyName:
                    NotifyPropertyChanged(NamePropertyName);
                    break;
                case PlotVisibilityPropertyName:
                    NotifyPropertyChanged(PlotVisibilityPropertyName);
                    break;
                case PortPropertyName:
                    NotifyPropertyChanged(PortPropertyName);
                    break;
                case SensorPropertyName:
                    NotifyPropertyChanged(SensorPropertyName);
                    break;
                case SourcePropertyName:
                    NotifyPropertyChanged(SourcePropertyName);
                    break;
                case StartTimePropertyName:
                    NotifyPropertyChanged(StartTimePropertyName);
                    break;
                case UnitPropertyName:
                    NotifyPropertyChanged(UnitPropertyName);
                    break;
                case UnitsPropertyName:
                    NotifyPropertyChanged(UnitsPropertyName);
                    break;
                case VerticalAxisIDPropertyName:
                    NotifyPropertyChanged(VerticalAxisIDPropertyName);
                    break;
                case HardwareIconPathPropertyName:
                    NotifyPropertyChanged(HardwareIconPathPropertyName);
                    break;
                case SelectedUnitPropertyName:
                    NotifyPropertyChanged(SelectedUnitPropertyName);
                    break;
                case CurveFitPropertyName:
                    NotifyPropertyChanged(CurveFitPropertyName);
                    break;
                case PlotPointShapePropertyName:
                    NotifyPropertyChanged(PlotPointShapePropertyName);
                    break;
                case OscilloscopeIndexPropertyName:
                    NotifyPropertyChanged(OscilloscopeIndexPropertyName);
                    break;
                case ReplaceDataPointsPropertyName:
                    NotifyPropertyChanged(ReplaceDataPointsPropertyName);
                    break;            
            }
        }
        #endregion

        #region Public property constants
        /// <summary>
        /// Public ID string for HardwareIconPath property
        /// </summary>
        public const string HardwareIconPathPropertyName = "HardwareIconPath";

        /// <summary>
        /// Public ID string for Units property
        /// </summary>
        public const string UnitsPropertyName = "Units";

        /// <summary>
        /// Public ID string for SelectedUnit property
        /// </summary>
        public const string SelectedUnitPropertyName = "SelectedUnit";

        /// <summary>
        /// Public ID string for ID property
        /// </summary>
        public const string IDPropertyName = "ID";

        /// <summary>
        /// Public ID string for Name property
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// Public ID string for Port property
        /// </summary>
        public const string PortPropertyName = "Port";

        /// <summary>
        /// Public ID string for Sensor property
        /// </summary>
        public const string SensorPropertyName = "Sensor";

        /// <summary>
        /// Public ID string for Color property
        /// </summary>
        public const string ColorPropertyName = "Color";

        /// <summary>
        /// Public ID string for PlotVisibility property
        /// </summary>
        public const string PlotVisibilityPropertyName = "PlotVisibility";

        /// <summary>
        /// Public ID string for IsSelected property
        /// </summary>
        public const string IsSelectedPropertyName = "IsSelected";

        /// <summary>
        /// Public ID string for Unit property
        /// </summary>
        public const string UnitPropertyName = "Unit";

        /// <summary>
        /// Public ID string for StartTime property
        /// </summary>
        public const string StartTimePropertyName = "StartTime";

        /// <summary>
        /// Public ID string for Source property
        /// </summary>
        public const string SourcePropertyName = "Source";

        /// <summary>
        /// Public ID string for VerticalAxisID property
        /// </summary>
        public const string VerticalAxisIDPropertyName = "VerticalAxisID";

        /// <summary>
        /// Public ID string for Formula property
        /// </summary>
        public const string FormulaPropertyName = "Formula";

        /// <summary>
        /// Public ID string for DataPoints property
        /// </summary>
        public const string DataPointsPropertyName = "DataPoints";

        /// <summary>
        /// Public ID string for CurveFit property
        /// </summary>
        public const string CurveFitPropertyName = "CurveFit";

        /// <summary>
        /// Public ID string for PlotPointShape property
        /// </summary>
        public const string PlotPointShapePropertyName = "PlotPointShape";

        /// <summary>
        /// Public ID string for PencilPredictionIndex property
        /// </summary>
        public const string PencilPredictionIndexPropertyName = "PencilPredictionIndex";

        /// <summary>
        /// Public ID string for OscilloscopeIndex property
        /// </summary>
        public const string OscilloscopeIndexPropertyName = "OscilloscopeIndex";

        /// <summary>
        /// Public ID string for ReplaceDataPoints property
        /// </summary>
        public const string ReplaceDataPointsPropertyName = "ReplaceDataPoints";
        #endregion
    }
}
