using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SystemReflection = NationalInstruments.Hmi.Core.SystemReflection;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    /// <summary>
    /// Abstract scaling model used by <see cref="PreScaledChannelModel"/>.
    /// </summary>
    public abstract class ScaleModel : ConfigurationModel, ICalibratable, INotifyPropertyChanged
    {
        internal const string CalibrationRequestOperationName = nameof(CalibrationRequestOperation);
        /// <summary>
        /// This value is not persisted. It returns to None after each completed request and on
        /// reload.
        /// </summary>
        internal static readonly PropertySymbol CalibrationRequestOperationSymbol = UIModel.ExposeNonPersistedPropertySymbol<ScaleModel>(
            CalibrationRequestOperationName,
            defaultValue: CalibrationRequestOperation.None);

        public const string CalibrationStateName = nameof(CalibrationState);
        /// <summary>
        /// This value is not persisted and starts as Invalid until a calibration updates it.
        /// </summary>
        public static readonly PropertySymbol CalibrationStateSymbol = UIModel.ExposeNonPersistedPropertySymbol<ScaleModel>(
            CalibrationStateName,
            defaultValue: CalibrationState.Invalid);

        /// <summary>
        /// Sample rate below which calibration uses the last value instead of the requested operation.
        /// </summary>
        private const double CalibrateWithLastValueSampleRateLimit = 1.0;

        /// <summary>
        /// Sensor model for this scale instance
        /// </summary>
        public RangeSensorModel SensorModel { get; private set; }

        /// <summary>
        /// Configuration mediator for this channel
        /// </summary>
        internal IRangeConfigurationMediator ConfigurationMediator { get; private set; }

        /// <summary>
        /// This scale's properties
        /// </summary>
        public IEnumerable<PropertyModel> Properties
        {
            get { return Components.OfType<PropertyModel>(); }
        }

        /// <summary>
        /// The Prescaled channel units for this scaling option
        /// </summary>
        public Unit PreScaledUnits => ConfigurationMediator?.ElectricalUnits ?? Unit.None;

        /// <summary>
        /// The Scaled channel units for this scaling option
        /// </summary>
        public Unit ScaledUnits => ConfigurationMediator?.PhysicalUnits ?? Unit.None;

        /// <summary>
        /// List of modeled properties whose values change the list of
        /// metadata items in the <see cref="Properties"/>.
        /// Do not forget to add inherited properties.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange => Array.Empty<string>();

        /// <summary>
        /// Gets the <see cref="IMetadataItem"/>s that this scale model exposes.
        /// </summary>
        public override IEnumerable<SystemReflection.IMetadataItem> MetadataItems
        {
            get
            {
                // A new list is built on every read, flattening each property's items in component
                // order.
                var metadataItems = new List<SystemReflection.IMetadataItem>();
                foreach (var property in Properties)
                {
                    metadataItems.AddRange(property.MetadataItems);
                }
                return metadataItems;
            }
        }

        internal CalibrationRequestOperation CalibrationRequestOperation
        {
            get => ImmediateValueOrDefault<CalibrationRequestOperation>(CalibrationRequestOperationSymbol);
            set => SetOrReplaceImmediateValue(CalibrationRequestOperationSymbol, value);
        }

        public CalibrationState CalibrationState
        {
            get => ImmediateValueOrDefault<CalibrationState>(CalibrationStateSymbol);
            set => SetOrReplaceImmediateValue(CalibrationStateSymbol, value);
        }

        protected override void OnNestedPropertyTransacted(TransactionItem item)
        {
            base.OnNestedPropertyTransacted(item);

            // The forward change is raised immediately. The deferred callback below only re-raises
            // it when the change is undone or redone.
            OnPropertyChanged(item.PropertyName);
            // Dirty the scaling command collection since a change in scaling parameters
            // will require an updated scaling command
            TransactionRecruiter.EnlistNonPersistedEditorChange(nameof(OnPropertyChanged), string.Empty, string.Empty,
                (value, reason) =>
                {
                    var transactionManager = (TransactionManager)TransactionManager;
                    // Without a transaction manager there is no idle point to defer to, so undo
                    // and redo notifications are skipped.
                    if (transactionManager == null)
                        return;

                    AsyncHelpers.IgnoreAwait(transactionManager.ExecuteWhenIdleAsync(() =>
                    {
                        // Other callback reasons are ignored, because the original change was
                        // already notified synchronously above.
                        if (reason == TransactionItemCallbackReason.Redo || reason == TransactionItemCallbackReason.Undo)
                        {
                            OnPropertyChanged(item.PropertyName);
                        }
                    }));
                }, TransactionHints.Semantic);
        }

        private static IEnumerable<CalibrationRequestOperation> SupportedCalibrationRequests
        {
            get
            {
                // A new array is built on each access. None is deliberately absent, so an idle
                // operation is never treated as a request.
                return new[]
                {
                    CalibrationRequestOperation.ACRMS,
                    CalibrationRequestOperation.Mean,
                    CalibrationRequestOperation.LastValue,
                };
            }
        }

        internal abstract void ConfigureScale(
            JsonScaleConfigurationBuilder configurationBuilder,
            string unscaledChannelAlias,
            Unit electricalUnits,
            IUnits physicalUnits);

        public abstract double ApplyScale(double value);
        public abstract double ReverseScale(double value);
        protected abstract void CompleteCalibrationRequest(double result);

        // Do not make this public! Error reporting shoud only be done in a 'CheckForErrors'-type
        // method defined in a IVisitor, see Visitor.cs
        internal virtual bool TryConfigureCalibrationRequest(
            ICalibrationRequestBuilder calibrationRequestBuilder,
            double sampleRate)
        {
            // Anything outside the supported set, including None, adds no request and returns
            // false so the caller can report it.
            if (!SupportedCalibrationRequests.Contains(CalibrationRequestOperation))
            {
                return false;
            }

            // Rates below 1 Hz, or an explicit LastValue, get a fixed one-sample, one-second
            // request in place of the rate-derived parameters. This request also requires
            // ConfigurationMediator, so InitializeModel must have run first.
            if (sampleRate < CalibrateWithLastValueSampleRateLimit
                || CalibrationRequestOperation == CalibrationRequestOperation.LastValue)
            {
                // The scaling request will use the gather method none.
                // sampleRate is used to convert the numberToAverage to a requestDurationInSeconds.
                // We are required to have at least two samples, both of which can be the same in the case of the last value.
                // Since we are going to use the last value, we need at least two samples so that we can discard the
                // first one.
                calibrationRequestBuilder.AddScalingCalibrationRequest(
                    ConfigurationMediator.UserAlias,
                    CalibrationDataSource.Unscaled,
                    CalibrationRequestOperation.LastValue,
                    samplesPerChannel: (ulong)1,
                    timeout: (double)1);
            }
            else
            {
                var (numberToAverage, requestDurationInSeconds) = GetCalibrationRequestParameters(sampleRate);

                // CalibrationRequestableExtensionMethods.AddScalingCalibrationRequest will make sure that the sensor settling time is not overridden
                // if the request property is modified when the task is running.
                calibrationRequestBuilder.AddScalingCalibrationRequest(
                    ConfigurationMediator.UserAlias,
                    CalibrationDataSource.Unscaled,
                    CalibrationRequestOperation,
                    numberToAverage,
                    requestDurationInSeconds);
            }

            return true;
        }

        internal void CompleteCalibrationRequest(double? result)
        {
            // Capture the operation before clearing it, so the pending request is reset even when
            // the result is null or the operation is unsupported.
            var operation = CalibrationRequestOperation;
            CalibrationRequestOperation = CalibrationRequestOperation.None;
            if (!result.HasValue || !SupportedCalibrationRequests.Contains(operation))
            {
                return;
            }

            // Passing the non-nullable value resolves to the abstract overload that the derived
            // scale implements.
            CompleteCalibrationRequest(result.Value);
        }

        public virtual void UpdateValuesForPhysicalUnitChanged(UpdateValueAction convertValue)
        {
            foreach (var property in Properties)
            {
                property.UpdateValuesForPhysicalUnitChanged(convertValue);
            }
        }

        /// <summary>
        /// Gets the <c>numberToAverage</c> and <see cref="requestDurationInSeconds"/> to use when configuring a measurement request.
        /// </summary>
        /// <param name="sampleRate">The sample rate for the channel.</param>
        /// <returns>The <c>numberToAverage</c> and <see cref="requestDurationInSeconds"/> to use when configuring a measurement request.</returns>
        internal static (ulong numberToAverage, double requestDurationInSeconds) GetCalibrationRequestParameters(double sampleRate)
        {
            // One tenth of the rate is averaged. At 1000 Hz that is 100 samples, and the duration
            // is max(2, 100/1000 + 1) = 2 seconds.
            const double sampleRateDivisor = 10;

            // handle huge sample rates.
            var samplesToCalibrate = sampleRate / sampleRateDivisor;
            // Clamp before casting, because converting a double above ulong.MaxValue to ulong is
            // unspecified in an unchecked context.
            ulong numberToAverage = samplesToCalibrate > ulong.MaxValue ? ulong.MaxValue : (ulong)samplesToCalibrate;

            // NOTE: This is a case of defensive programming.  Discussions with
            // RTL engineers show that it should not be possible to have a 
            // large and small number becoming null, but this provides safety.
            numberToAverage = Math.Max((ulong)(2), numberToAverage);
            // The extra second gives margin beyond the sampling time, and the duration is never
            // under 2 seconds. At 1 Hz, 0.1 truncates to 0 and is raised to 2 samples, so the
            // duration is 2/1 + 1 = 3 seconds.
            double requestDurationInSeconds = Math.Max(2, (numberToAverage / sampleRate) + 1);
            // A zero rate makes the division infinite, and a NaN rate makes Math.Max return NaN.
            // Both fall back to double.Epsilon rather than passing a non-finite duration on.
            if (double.IsNaN(requestDurationInSeconds)
                || double.IsInfinity(requestDurationInSeconds))
            {
                requestDurationInSeconds = double.Epsilon;
            }

            return (numberToAverage, requestDurationInSeconds);
        }

        public override void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            if (propertyName == CalibrationRequestOperationName)
            {
                // None means no calibration is pending, for example after
                // CompleteCalibrationRequest has cleared it, so no channel is queued.
                if (CalibrationRequestOperation == CalibrationRequestOperation.None)
                {
                    return;
                }

                // A scale that is not under an ICalibrationRequester cannot be calibrated, so
                // nothing is queued.
                ICalibrationRequester parentCalibrationManager = GetFirstAncestorOfType<ICalibrationRequester>();
                if (parentCalibrationManager == null)
                {
                    return;
                }

                context.AddPendingChannelToCalibrate(parentCalibrationManager);
            }
            else if (propertyName == CalibrationStateName)
            {
                // Updating the calibration state does not require any action at configuration time
                return;
            }
            else
            {
                base.GetPendingChannelsForPropertyChanged(propertyName, context);
            }
        }

        // Do not make this public!
        internal virtual void InitializeModel(RangeSensorModel sensorModel)
        {
            SensorModel = sensorModel;
            // sensorModel must not be null. The unit properties tolerate a missing mediator, but
            // calibration requests dereference it.
            ConfigurationMediator = sensorModel.ConfigurationMediator;
        }

        /// <summary>
        /// This method may be used to set any defaults for the ScaleModel.
        /// Base class does nothing at the moment.
        /// </summary>
        internal override void InitializeDefaults()
        {
        }

        protected void AddComponent(PropertyModel propertyModel)
        {
            // Defaults are set before the component is attached, so it joins the model already
            // initialized.
            propertyModel.InitializeDefaults();
            base.AddComponent(propertyModel);
        }

        internal virtual bool SetConfigurationErrorIfNeeded(Element originatingSource, IMessageContext context)
        {
            return false;
        }

        internal virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns whether the current scale supports zero calibration or not.
        /// </summary>
        internal bool CanRequestZeroCalibration
        {
            get
            {
                return Components.Any(c => c is ZeroedYInterceptPropertyModel);
            }
        }

        /// <summary>
        /// Performs a request of the zero calibration.
        /// </summary>
        internal virtual void RequestZeroCalibration()
        {
        }

        /// <summary>
        /// Returns whether the scale has been zeroed or not.
        /// </summary>
        internal bool HasBeenZeroed
        {
            get
            {
                // SingleOrDefault throws if more than one ZeroedYInterceptPropertyModel component
                // exists. The scale counts as zeroed only when one exists and its last-zero
                // timestamp is valid.
                var c = Components.OfType<ZeroedYInterceptPropertyModel>().SingleOrDefault();
                return c != null && c.LastZeroChannelTimestamp.IsValid();
            }
        }

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Notifies CBS System that a property value changed.  
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Implementation
    }
}
