/*
 * An abstract view model for a DAQmx input channel that combines an input view model and a sensor
 * view model, both held in the ViewModelByType dictionary. It provides live-value graphs, popup
 * commands and calibration actions: zero, offset null, shunt and two-point calibration. The
 * constructor picks a graph factory from the model's scaling support, observes the input and
 * sensor models when the channel is configured, creates and initializes both child view models,
 * and subscribes weakly to calibration toolbar changes. Model property changes are routed to graph
 * updates and to CalibrationDetailsChanged, and CleanUp removes the observers when the model is
 * configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Common;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.CalibrationToolbar;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal abstract class InputChannelViewModel : DAQmxChannelViewModel, ICalibrationDetailsProvider
    {
        /// <summary>
        /// Chosen once in the constructor and used only by CreatePopupLiveValueContent to build the
        /// live-value visual.
        /// </summary>
        private readonly ILiveValueControlFactoryStrategy _liveValueControlFactory;

        /// <summary>
        /// Stored in the shared dictionary under typeof(SensorModel), so base-class lookups by
        /// model type see the same instance; the getter casts, so the stored entry must be a
        /// SensorViewModel.
        /// </summary>
        private SensorViewModel SensorViewModel
        {
            get { return (SensorViewModel)ViewModelByType[typeof (SensorModel)]; }
            set { ViewModelByType[typeof (SensorModel)] = value; }
        }

        private Input.Internal.InputViewModel InputViewModel
        {
            get { return (Input.Internal.InputViewModel)ViewModelByType[typeof (InputModel)]; }
            set { ViewModelByType[typeof (InputModel)] = value; }
        }

        /// <summary>
        /// Seeded with null-object view models so both keys exist before the constructor stores the
        /// real child view models.
        /// </summary>
        protected override Dictionary<Type, ConfigurationViewModel> ViewModelByType { get; } = new Dictionary<Type, ConfigurationViewModel>
        {
            { typeof (InputModel), Input.Internal.NullInputViewModel.Instance },
            { typeof (SensorModel), Sensor.Internal.NullSensorViewModel.Instance },
        };

        internal InputChannelViewModel(InputChannelModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
            // Channels that support scaling get a graph showing both unscaled and scaled values;
            // the rest get a plain live-value graph.
            if (model.SupportsScaling)
            {
                _liveValueControlFactory = new UnscaledAndScaledValueGraphFactoryStrategy();
            }
            else
            {
                _liveValueControlFactory = new LiveValueGraphFactoryStrategy();
            }

            // Observers are attached only for configured channels; CleanUp checks the same flag
            // before removing them.
            if (Model.Configured)
            {
                Model.InputModel.AddObserverRecursive(this);
                Model.SensorModel.AddObserverRecursive(this);
            }

            // Both child view models are created and initialized before RefreshDetails, so
            // overrides such as SetVisualState and the calibration details update use the real
            // instances rather than the null placeholders.
            InputViewModel = (Input.Internal.InputViewModel)Model.InputModel.CreateViewModel(Model.Host);
            InputViewModel.Initialize();
            SensorViewModel = (SensorViewModel)Model.SensorModel.CreateViewModel(Model.Host);
            SensorViewModel.Initialize();
            RefreshDetails();
            CalibrationDetailsViewModel?.Update();
            // A weak event handler keeps the calibration mode service from holding this view model
            // alive after it is discarded.
            RegisterForNotifications();
        }

        private void RegisterForNotifications()
        {
            WeakEventManager<CalibrationModeEnvoyService, ToolBarStrategyChangedEventArgs>.AddHandler(
                Host.GetCalibrationModeEnvoyService(),
                "ToolBarStrategyChanged",
                OnCalibrationToolBarStrategyChanged);
        }

        /// <summary>
        /// Builds a new dictionary on every access, so callers can change the result without
        /// affecting other callers.
        /// </summary>
        protected override Dictionary<Type, ConfigurationViewModel> NullViewModelByType
        {
            get
            {
                return new Dictionary<Type, ConfigurationViewModel>
                {
                    { typeof (InputModel), Input.Internal.NullInputViewModel.Instance },
                    { typeof (SensorModel), Sensor.Internal.NullSensorViewModel.Instance }
                };
            }
        }

        public virtual bool ShowAdvancedTab
        {
            get { return false; }
        }

        /// <summary>
        /// Live values are shown in the sensor's physical units, not the input's electrical units.
        /// </summary>
        protected override IUnits LiveValueUnits
        {
            get { return SensorViewModel.PhysicalUnits; }
        }
        protected override void CreateLiveValueAttribute()
        {
            this.AddLiveDoubleFormattedValueAttribute(
                Model.Host,
                Model.FullName,
                CreateValueFormatter);
        }

        public override void CreatePopupPreConfigurationContent(ICommandPresentationContext context)
        {
            base.CreatePopupPreConfigurationContent(context);
            context.AddEnumCommand(SetPhysicalMeasurementCommand.Instance);
            context.AddEnumCommand(SetSensorClassCommand.Instance);
        }

        public override void CreatePopupPostConfigurationContent(ICommandPresentationContext context)
        {
        }

        public override void CreatePopupLiveValueContent(ICommandPresentationContext context)
        {
            // The content builder is disposed when the block ends, so the graph visual is added
            // inside the View group.
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.View, string.Empty))
            {
                _liveValueControlFactory.AddVisual(context, this, SensorViewModel, InputViewModel);
            }
        }

        protected override void RefreshDetails()
        {
            base.RefreshDetails();
            SetVisualState();
        }

        /// <summary>
        /// Acts only when the toolbar leaves the shunt calibration strategy while a calculated gain
        /// is pending, so a gain that was calculated but never applied is cleared rather than kept.
        /// </summary>
        protected virtual void OnCalibrationToolBarStrategyChanged(object sender, ToolBarStrategyChangedEventArgs e)
        {
            if (e.OldStrategy != typeof(ShuntCalibrationToolBarCommandStrategy))
            {
                return;
            }

            if (!HasCalculatedShuntGain)
            {
                return;
            }

            Model.TransactionManager.TransactTopLevelAndDiscard("Clear calculated shunt gain", ClearCalculatedShuntGain);
        }

        /// <summary>
        /// Every calibration action requires a configured, available, enabled channel with no
        /// error.
        /// </summary>
        private bool CanCalibrate
        {
            get { return Configured && Available && !Disabled && !HasError; }
        }

        public override bool CanZeroChannel
        {
            // Zeroing is offered only for range sensors whose view model reports it can zero the
            // model.
            get { return CanCalibrate &&  SensorViewModel is RangeSensorViewModel rangeSensorViewModel && rangeSensorViewModel.CanZeroModel; } 
        }

        /// <summary>
        /// Does nothing for sensors that are not range sensors; callers are expected to check
        /// CanZeroChannel first.
        /// </summary>
        public override void ZeroChannel()
        {
            (SensorViewModel as RangeSensorViewModel)?.ZeroModel();
        }

        public bool CanOffsetNullChannel
        {
            get { return CanCalibrate && SensorViewModel is BridgeSensorViewModel; }
        }

        public void OffsetNullChannel()
        {
            (SensorViewModel as BridgeSensorViewModel)?.OffsetNull();
        }

        /// <summary>
        /// Needs both a bridge sensor and a bridge input whose model supports shunt calibration.
        /// </summary>
        public bool CanShuntCalibrateChannel
        {
            get
            {
                return CanCalibrate && SensorViewModel is BridgeSensorViewModel &&
                       InputViewModel.Model is BridgeInputModel bridgeInputModel &&
                       bridgeInputModel.SupportsShuntCalibration;
            }
        }

        public void CalculateShuntGain()
        {
            (SensorViewModel as BridgeSensorViewModel)?.CalculateShuntGain();
        }

        /// <summary>
        /// False for any sensor that is not a bridge sensor, which also stops
        /// OnCalibrationToolBarStrategyChanged from starting a transaction.
        /// </summary>
        public bool HasCalculatedShuntGain
        {
            get { return SensorViewModel is BridgeSensorViewModel bridgeSensorViewModel && bridgeSensorViewModel.HasCalculatedShuntGain; }
        }

        public bool IsCalculatedShuntGainInRange
        {
            get { return SensorViewModel is BridgeSensorViewModel bridgeSensorViewModel && bridgeSensorViewModel.IsCalculatedShuntGainInRange; }
        }

        public void ClearCalculatedShuntGain()
        {
            (SensorViewModel as BridgeSensorViewModel)?.ClearCalculatedShuntGain();
        }

        public void ApplyCalculatedShuntGain()
        {
            (SensorViewModel as BridgeSensorViewModel)?.ApplyCalculatedShuntGain();
        }

        /// <summary>
        /// Unlike the other checks, this reads the sensor model itself and requires its scale to be
        /// a two-point scale.
        /// </summary>
        public bool CanTwoPointCalibrateChannel
        {
            get
            {
                return CanCalibrate && Model.SensorModel is RangeSensorModel rangeSensorModel &&
                       rangeSensorModel.ScaleModel is TwoPointScaleModel;
            }
        }

        /// <summary>
        /// The HashSet merges the base, sensor and input property names without duplicates, then
        /// adds the channel's own PhysicalMeasurement and SensorClass.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                var properties = new HashSet<string>();
                properties.AddRange(base.PropertiesCausingRefresh);
                properties.AddRange(SensorViewModel.PropertiesCausingRefresh);
                properties.AddRange(InputViewModel.PropertiesCausingRefresh);
                properties.Add(nameof(PhysicalMeasurement));
                properties.Add(nameof(SensorClass));
                return properties;
            } 
        }

        public new InputChannelModel Model
        {
            get { return (InputChannelModel)base.Model; }
        }

        /// <summary>
        /// Base handling runs first, then graph updates, then the calibration details event when
        /// the sensor marks the changed property as relevant.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            NotifyUpdateGraphIfNeeded(modelElement, propertyName);

            if (SensorViewModel.PropertiesCausingCalibrationDetailsUpdate.Contains(propertyName))
            {
                CalibrationDetailsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes only the aspect that changed and null for the others; for example, a
        /// PhysicalMaximum change sends the sensor range with null units.
        /// </summary>
        private void NotifyUpdateGraphIfNeeded(Element modelElement, string propertyName)
        {
            if (propertyName == nameof(RangeSensorModel.PhysicalMinimum) || propertyName == nameof(RangeSensorModel.PhysicalMaximum))
            {
                OnGraphConfigurationUpdated(SensorViewModel.Range, null, null);

            }
            else if (propertyName == nameof(UnitModel.Units) || propertyName == nameof(CustomUnitModel.CustomUnitAbbreviation))
            {
                OnGraphConfigurationUpdated(null, SensorViewModel.PhysicalUnits, null);
            }
            else if (propertyName == nameof(RangeInputModel.ElectricalUnits))
            {
                OnGraphConfigurationUpdated(null, null, InputViewModel.Units);
            }
        }

        /// <summary>
        /// Removes the recursive observers added in the constructor, guarded by the same Configured
        /// check.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            if (Model.Configured)
            {
                Model.InputModel.RemoveObserverRecursive(this);
                Model.SensorModel.RemoveObserverRecursive(this);
            }
        }
        /// <summary>
        /// Raised from ModelPropertyChanged when a property listed in the sensor's
        /// PropertiesCausingCalibrationDetailsUpdate changes.
        /// </summary>
        public event EventHandler<EventArgs> CalibrationDetailsChanged;

        /// <summary>
        /// Delegates to the current sensor view model, so the collection follows whichever sensor
        /// is active.
        /// </summary>
        public virtual IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection { get { return SensorViewModel.CalibrationDetailsCollection; } }
    }
}
