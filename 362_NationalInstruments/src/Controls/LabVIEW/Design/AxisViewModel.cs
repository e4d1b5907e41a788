using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.DataSources;
using NationalInstruments.ShellControls.DataSources.Design;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// View model for DoubleAxis objects.
    /// </summary>
    public class AxisViewModel : XamlElementViewModel, IWeakEventListener
    {
        /// <summary>
        /// Range edits from Maximum and Minimum are sent through this model. It is null when the
        /// owning collection's owner is not a GraphAxesViewModel.
        /// </summary>
        private GraphAxesViewModel _graphAxesModel;
        private AxisViewModelCollection _owningCollection;
        private SimpleCommand _adjustScaleCommand;

        /// <summary>
        /// Scale Kind property identifier 
        /// </summary>
        private static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        /// <summary>
        /// Major Props Identifier. UI DoubleAxes scales are usually RangeLabeledDivisions.
        /// </summary>
        private static PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier("MajorDivisions");
        /// <summary>
        /// Major Grid Lines identifier.
        /// </summary>
        private static PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier("MajorGridLines");
        /// <summary>
        /// Adjuster identifier
        /// </summary>
        private static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        /// <summary>
        /// Location property identifier.
        /// </summary>
        private static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
        /// <summary>
        /// Orientation property identifier.
        /// </summary>
        private static PropertyIdentifier _orientationPropIdentifier = new PropertyIdentifier("Orientation");
        /// <summary>
        /// Label property identifier.
        /// </summary>
        private static PropertyIdentifier _labelPropIdentifier = new PropertyIdentifier("Label");
        /// <summary>
        /// Range property identifier.
        /// </summary>
        private static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        /// <summary>
        /// HorizontalScale property identifier.
        /// </summary>
        private static PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        /// <summary>
        /// VerticalScale property identifier.
        /// </summary>
        private static PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        /// <summary>
        /// Stroke property identifier.
        /// </summary>
        private static PropertyIdentifier _strokePropertyIdentifier = new PropertyIdentifier("Stroke");
        /// <summary>
        /// Brush property identifier.
        /// </summary>
        private static PropertyIdentifier _tickBrushPropIdentifier = new PropertyIdentifier("TickBrush");
        /// <summary>
        /// Plot property identifier.
        /// </summary>
        private static PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier("Plots");
        /// <summary>
        /// Count property identifier.
        /// </summary>
        private static PropertyIdentifier _countPropIdentifier = new PropertyIdentifier("Count");
        /// <summary>
        /// TickThickness property identifier.
        /// </summary>
        private static PropertyIdentifier _tickThicknessPropIdentifier = new PropertyIdentifier("TickThickness");
        /// <summary>
        /// TickLength property identifier.
        /// </summary>
        private static PropertyIdentifier _tickLengthPropIdentifier = new PropertyIdentifier("TickLength");
        /// <summary>
        /// Visibility property identifier.
        /// </summary>
        private static PropertyIdentifier _visibilityPropIdentifier = new PropertyIdentifier("Visibility");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner of element</param>
        /// <param name="element">Axis element</param>
        public AxisViewModel(AxisViewModelCollection owner, XamlElement element) : base(element)
        {
            // The collection must be stored before the next line reads its Owner.
            _owningCollection = owner;
            _graphAxesModel = OwningCollection.Owner as GraphAxesViewModel;
            // Rejects any element whose reflected type is not exactly DoubleAxis, so a subtype
            // fails this check as well.
            Verifier.Verify(element, element.ReflectedType == typeof(DoubleAxis), ExceptionGenerator.Argument, "element");

            // Removing before adding leaves this view model with at most one property-changed
            // subscription on the element.
            PropertyChangedEventManager.RemoveListener(element, this, string.Empty);

            PropertyChangedEventManager.AddListener(element, this, string.Empty);
        }

        /// <summary>
        /// Owning collection of this viewmodel.
        /// </summary>
        private AxisViewModelCollection OwningCollection
        {
            get
            {
                return _owningCollection;
            }
        }

        /// <summary>
        /// Register bindings. Call base to register base element handlers
        /// </summary>
        protected override void RegisterForModelChanges()
        {
            base.RegisterForModelChanges();
        }

        /// <summary>
        /// Maximum of the axis.
        /// </summary>
        public double Maximum
        {
            get
            {
                // Maximum and Minimum are both read from the single Range value, so the cast
                // throws if Range holds anything other than a Range of double.
                return ((Range<double>)Model.GetValueProperty(_rangePropIdentifier)).Maximum;
            }
            set
            {
                // Nothing is sent when the value is unchanged or the current Maximum is not above
                // the current Minimum. With a range of 0..10, setting 20 sends the range 0..20.
                if (Maximum != value 
                    && Maximum > Minimum)
                {
                    // The range is written by the graph axes view model, not in a transaction
                    // opened here.
                    _graphAxesModel.ModifySelectedAxisRange(new Range<double>(Minimum, value));
                }
            }
        }

        /// <summary>
        /// Minimum of the axis.
        /// </summary>
        public double Minimum
        {
            get
            {
                return ((Range<double>)Model.GetValueProperty(_rangePropIdentifier)).Minimum;
            }
            set
            {
                // Mirrors the Maximum setter. With a range of 0..10, setting -5 sends the range
                // -5..10.
                if (Minimum != value
                    && Minimum < Maximum)
                {
                    _graphAxesModel.ModifySelectedAxisRange(new Range<double>(value, Maximum));
                }
            }
        }

        /// <summary>
        /// Axis Label
        /// </summary>
        public string Label
        {
            get
            {
                return Model.GetValueProperty(_labelPropIdentifier) as string;
            }
            set
            {
                // Each label edit is its own undoable user transaction, and the notification is
                // raised inside it, before Commit.
                using (IActiveTransaction tx = Model.TransactionManager.BeginTransaction("editing axis label", TransactionPurpose.User))
                {
                    Model.SetValueProperty(_labelPropIdentifier, value);
                    RaisePropertyChanged("Label");
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Indicates whether the axis is visible in the UI.
        /// </summary>
        public Visibility Visible
        {
            get
            {
                return (Visibility)Model.GetValueProperty(_visibilityPropIdentifier);
            }
            set
            {
                // Follows the same pattern as Label, giving one undo step per visibility edit.
                using (IActiveTransaction tx = Model.TransactionManager.BeginTransaction("editing axis visibility", TransactionPurpose.User))
                {
                    Model.SetValueProperty(_visibilityPropIdentifier, value);
                    RaisePropertyChanged("Visible");
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Axis scale kind(Linear, Logarithmic).
        /// </summary>
        public RangeScaleKind ScaleKind
        {
            get
            {
                return (RangeScaleKind)Model.GetValueProperty(_scaleKindPropIdentifier);
            }
        }

        /// <summary>
        /// Orientation, which controls whether the axis is drawn horizontally or vertically.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return (Orientation)Model.GetValueProperty(_orientationPropIdentifier);
            }
        }

        /// <summary>
        /// Determines how axis range should be adjusted. (FitLoosely, FitExactly, ContinuousChart, None)
        /// </summary>
        public RangeAdjuster RangeAdjuster
        {
            get
            {
                return (RangeAdjuster)Model.GetValueProperty(_adjusterPropIdentifier);
            }
        }

        /// <summary>
        /// Location relative to owner to draw axis line.
        /// </summary>
        public RelativeLocation Location
        {
            get
            {
                return (RelativeLocation)Model.GetValueProperty(_locationPropIdentifier);
            }
            set
            {
                // Unlike Label and Visible, no property change is raised after this write.
                using (IActiveTransaction tx = Model.TransactionManager.BeginTransaction("editing axis location", TransactionPurpose.User))
                {
                    Model.SetValueProperty(_locationPropIdentifier, value);
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// The command that adjusts the scale for this axis.
        /// </summary>
        public ICommand AdjustScaleCommand
        {
            get
            {
                // The command is created on first access, so every binding gets the same instance.
                if (_adjustScaleCommand == null)
                {
                    _adjustScaleCommand = new SimpleCommand(AdjustScaleCommand_CanExecute, AdjustScaleCommand_Execute);
                }
                return _adjustScaleCommand;
            }
        }

        /// <summary>
        /// CanExecute method for our AdjustScaleCommand.
        /// </summary>
        /// <param name="parameter">Parameter. (In our case, The adjuster type. that we want to execute the adjustment with.)</param>
        private bool AdjustScaleCommand_CanExecute(object parameter)
        {
            // The command is always enabled. Any parameter is accepted here and resolved in
            // SetScaleAdjuster.
            return true;
        }


        /// <summary>
        /// Execute method for the adjust scales command.
        /// </summary>
        /// <param name="parameter">Parameter. (In our case, The adjuster type. that we want this axis to adjust with.)</param>
        private void AdjustScaleCommand_Execute(object parameter)
        {
            // The parameter must be a string or null. Any other type makes this cast throw
            // InvalidCastException.
            SetScaleAdjuster((string)parameter);
        }

        /// <summary>
        /// This method sets the adjuster type for the axis.
        /// </summary>
        /// <param name="adjustType">The adjustType string)</param>
        void SetScaleAdjuster(string adjustType)
        {
            RangeAdjuster selectedAdjuster;
            // Unrecognised names, "FitLoosely" and null all fall to the default and select
            // FitLoosely.
            switch (adjustType)
            {
                case "FitExactly":
                    selectedAdjuster = RangeAdjuster.FitExactly;
                    break;
                case "ContinuousChart":
                    selectedAdjuster = RangeAdjuster.ContinuousChart;
                    break;
                case "None":
                    selectedAdjuster = RangeAdjuster.None;
                    break;
                default:
                    selectedAdjuster = RangeAdjuster.FitLoosely;
                    break;
            }

            // With no transaction manager the adjuster is left unchanged, but the four
            // notifications below are still raised.
            if (Model.TransactionManager != null)
            {
                using (IActiveTransaction tx = Model.TransactionManager.BeginTransaction("Begin transaction for changing axis properties", TransactionPurpose.User))
                {
                    Model.SetValueProperty(_adjusterPropIdentifier, selectedAdjuster);
                    tx.Commit();
                }
            }

            // All four flags are raised because one change turns one radio button on and another
            // off.
            RaisePropertyChanged("IsFitLooselyChecked");
            RaisePropertyChanged("IsFitExactlyChecked");
            RaisePropertyChanged("IsChartChecked");
            RaisePropertyChanged("IsNoneChecked");
        }

        /// <summary>
        /// This property "keeps" the correct radiobutton for the scale adjuster checked.
        /// </summary>
        public bool IsFitLooselyChecked
        {
            get
            {
                // Exactly one of the four flags is true while the adjuster is FitLoosely,
                // FitExactly, ContinuousChart or None.
                return RangeAdjuster == RangeAdjuster.FitLoosely;
            }
        }

        /// <summary>
        /// This property "keeps" the correct radiobutton for the scale adjuster checked.
        /// </summary>
        public bool IsFitExactlyChecked
        {
            get
            {
                return RangeAdjuster == RangeAdjuster.FitExactly;
            }
        }

        /// <summary>
        /// This property "keeps" the correct radiobutton for the scale adjuster checked.
        /// </summary>
        public bool IsChartChecked
        {
            get
            {
                return RangeAdjuster == RangeAdjuster.ContinuousChart;
            }
        }

        /// <summary>
        /// This property "keeps" the correct radiobutton for the scale adjuster checked.
        /// </summary>
        public bool IsNoneChecked
        {
            get
            {
                return RangeAdjuster == RangeAdjuster.None;
            }
        }

        #region Implementation of IWeakEventListener


        /// <summary>
        /// Receives the specified event.
        /// </summary>
        /// <param name="managerType">The type of manager raising the event.</param>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">The event arguments.</param>
        /// <returns>True if the handler is guaranteed to have handled the event; false otherwise.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool received = false;
            if (managerType == typeof(PropertyChangedEventManager))
            {
                received = true;
                PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
                // Maximum and Minimum both derive from the one Range property, so a single change
                // refreshes both.
                if (args.PropertyName == "Range")
                {
                    RaisePropertyChanged("Maximum");
                    RaisePropertyChanged("Minimum");
                }
                else if (args.PropertyName == "Adjuster")
                {
                    // Keeps the radio buttons in step whenever the Adjuster property changes, not
                    // only when it changes through SetScaleAdjuster.
                    RaisePropertyChanged("IsFitLooselyChecked");
                    RaisePropertyChanged("IsFitExactlyChecked");
                    RaisePropertyChanged("IsChartChecked");
                    RaisePropertyChanged("IsNoneChecked");
                }
            }
            return received;
        }
        #endregion
    }
}
