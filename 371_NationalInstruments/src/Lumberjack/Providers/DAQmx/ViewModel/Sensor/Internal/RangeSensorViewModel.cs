/*
 * Abstract base view model for sensors whose model carries a physical minimum and maximum, a
 * physical unit and a scale. It owns a scale child and a unit child view model, each a null object
 * when the model has none: Initialize builds them, ComponentAdded and ComponentRemoved swap them
 * as components come and go, and CleanUp tears both down. Refresh lists, calibration data, nested
 * view models and command content are assembled from these children plus this class's own range
 * and scale-type settings.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Core.Resources;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal abstract class RangeSensorViewModel : SensorViewModel
    {
        /// <summary>
        /// Starts as the null scale object and every reset returns to it, so members call into it
        /// without null checks.
        /// </summary>
        private NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.ScaleViewModel _scaleViewModel = NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.NullScaleViewModel.Instance;
        private UnitViewModel _unitViewModel = NullUnitViewModel.Instance;

        protected RangeSensorViewModel(RangeSensorModel model)
            : base(model) { }

        private void SetScaleViewModel(Scale.Internal.ScaleViewModel newScaleViewModel)
        {
            _scaleViewModel = newScaleViewModel;
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // The base list is copied and ScaleType is always appended, so a scale type change
                // triggers a refresh; duplicates are not removed.
                var properties = new List<string>(base.PropertiesCausingRefresh)
                {
                    "ScaleType"
                };
                properties.AddRange(_scaleViewModel.PropertiesCausingRefresh);
                return properties;
            }
        }

        public override IReadOnlyCollection<string> PropertiesCausingCalibrationDetailsUpdate
        {
            get
            {
                // Built only from the scale child's properties plus ScaleType, without base
                // entries; the HashSet keeps ScaleType once even if the scale child lists it too.
                var properties = new HashSet<string>(_scaleViewModel.PropertiesCausingCalibrationDetailsUpdate)
                {
                    "ScaleType"
                };
                return properties;
            }
        }

        /// <summary>
        /// Copies the current scale child's details into a new list on each read, so later scale
        /// swaps do not alter a returned list.
        /// </summary>
        public override IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection { get { return new List<CalibrationDetails>(_scaleViewModel.CalibrationDetailsCollection); } }

        public override void Initialize()
        {
            base.Initialize();

            // A missing scale or unit leaves only that child as its null object, so the screen
            // still shows the other half of the pair.
            if (Model.ScaleModel == NullScaleModel.Instance)
            {
                SetScaleViewModel(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.NullScaleViewModel.Instance);
            }
            else
            {
                // The created child is initialized right after assignment; the null scale object
                // is never initialized here.
                SetScaleViewModel(Model.ScaleModel.CreateViewModel() as NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.ScaleViewModel);
                _scaleViewModel.Initialize();
            }

            if (Model.PhysicalUnitModel == NullUnitModel.Instance)
            {
                _unitViewModel = NullUnitViewModel.Instance;
                // With no unit model the null unit object is kept uninitialized, mirroring the
                // scale branch.
                return;
            }

            _unitViewModel = Model.PhysicalUnitModel.CreateViewModel() as UnitViewModel;
            _unitViewModel.Initialize();
        }

        public override IEnumerable<IViewModel> NestedViewModels
        {
            get
            {
                // Order is scale child, unit child, then the scale's nested view models, then the
                // unit's; null objects are listed as well.
                var nestedViewModels = new List<IViewModel>()
                {
                    _scaleViewModel, _unitViewModel
                };
                nestedViewModels.AddRange(_scaleViewModel.NestedViewModels);
                nestedViewModels.AddRange(_unitViewModel.NestedViewModels);
                return nestedViewModels;
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();

            Model.RemoveObserver(this);

            _scaleViewModel.CleanUp();
            // After cleanup each child goes back to its null object, so later member access still
            // finds a usable child.
            SetScaleViewModel(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.NullScaleViewModel.Instance);

            _unitViewModel.CleanUp();
            _unitViewModel = NullUnitViewModel.Instance;
        }

        public override NationalInstruments.CBSCommon.MeasurementValueFormatter.IUnits PhysicalUnits
        {
            // Taken from the model's unit model, not from the unit child view model.
            get { return Model.PhysicalUnitModel.AsIUnits; }
        }

        public override Range<double> Range
        {
            get
            {
                // Only a strictly increasing pair is shown as is; equal or inverted limits
                // collapse, so minimum 10 with maximum -5, or 5 with 5, both give 0 to 0.
                return Model.PhysicalMinimum < Model.PhysicalMaximum
                    ? NationalInstruments.Controls.Range.Create(Model.PhysicalMinimum, Model.PhysicalMaximum)
                    : NationalInstruments.Controls.Range.Create(0.0, 0.0);
            }
        }

        /// <summary>
        /// Zero calibration passes straight through to the model; these internal members are
        /// reachable only from this assembly.
        /// </summary>
        internal bool CanZeroModel { get { return Model.CanRequestZeroCalibration; } }
        internal void ZeroModel() { Model.RequestZeroCalibration(); }

        private RangeSensorModel Model
        {
            get { return base.Model as RangeSensorModel; }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content first; the grouped optional settings then hold the unit child's
            // commands and a range row of minimum box, separator image, maximum box and auto
            // hardware range toggle.
            base.CreateCommandContent(context);
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.ConfigurationPaneOptionalSettingsGrouped, string.Empty))
            {
                _unitViewModel.CreateCommandContent(context);

                using (context.AddRangeLayout())
                {
                    context.Add(SetMinimumCommand.Instance, ControlFactories.NoLabelErrorNumericTextBoxFactory);
                    context.Add(SetMinMaxSeparatorCommand.Instance, new ImageFactory { Margin = new SMThickness(2, 11, 2, 0), ShowToolTip = false });
                    context.Add(SetMaximumCommand.Instance, ControlFactories.NoLabelErrorNumericTextBoxFactory);
                    context.Add(SetAutoHardwareRangeCommand.Instance, new ToggleButtonFactory { Margin = new SMThickness(5, 7, 0, 3), ShowContentLabel = false, Padding = new SMThickness(4), ShowToolTip = true });
                }
            }
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.ConfigurationPaneOptionalSettingsDistributed,
                LocalizedStrings.ConfigurationTabName))
            {
                // Scale type selector first, then whatever commands the current scale child adds,
                // which change as components swap that child.
                context.AddEnumCommand(SetScaleTypeCommand.Instance, true);
                _scaleViewModel.CreateCommandContent(context);
            }
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // A scale component replaces the scale child with a freshly created, initialized view
            // model, then details are refreshed.
            var scaleModel = newComponent as NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleModel;
            if (scaleModel != null)
            {
                SetScaleViewModel(scaleModel.CreateViewModel() as NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.ScaleViewModel);
                _scaleViewModel.Initialize();
                RefreshDetails();
            }

            // A unit component replaces the unit child likewise, with no refresh; other component
            // types are ignored.
            var unitModel = newComponent as UnitModel;
            if (unitModel != null)
            {
                _unitViewModel = unitModel.CreateViewModel() as UnitViewModel;
                _unitViewModel.Initialize();
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // A removed scale is cleaned up and replaced by the null scale object before details
            // refresh; unit removal does the same without refreshing.
            if (oldComponent is NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.ScaleModel)
            {
                _scaleViewModel.CleanUp();
                SetScaleViewModel(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal.NullScaleViewModel.Instance);
                RefreshDetails();
            }

            if (oldComponent is UnitModel)
            {
                _unitViewModel.CleanUp();
                _unitViewModel = NullUnitViewModel.Instance;
            }
        }
    }
}
