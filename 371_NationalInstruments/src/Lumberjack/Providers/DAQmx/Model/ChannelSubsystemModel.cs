using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Represents a channel subsystem on a DAQmx module.
    /// </summary>
    internal abstract class ChannelSubsystemModel : UIModel, IReconfigureCurator, IPathProvider
    {
        #region Fields

        /// <summary>
        /// Identifies unsupported sample rate message categories.
        /// </summary>
        internal const string UnsupportedSampleRateErrorCategory = "DAQmxUnsupportedSampleRateError";

        /// <summary>
        /// The name of the sample rate level property.
        /// </summary>
        public const string SampleRateLevelName = "SampleRateLevel";

        /// <summary>
        /// The name of the actual sample rate property.
        /// </summary>
        public const string ActualSampleRateName = "ActualSampleRate";

        /// <summary>
        /// The name of the actual sample clock timebase rate property.
        /// </summary>
        public const string ActualSampleClockTimebaseRateName = "ActualSampleClockTimebaseRate";

        /// <summary>
        /// The name of the sample rate display units property.
        /// </summary>
        public const string SampleRateDisplayUnitsName = "SampleRateDisplayUnits";

        /// <summary>
        /// The symbol registered for the sample rate level persisted property.
        /// </summary>
        public static readonly PropertySymbol SampleRateLevelSymbol =
            ExposePropertySymbol<ChannelSubsystemModel>(SampleRateLevelName, SampleRateLevel.Slow);

        /// <summary>
        /// The symbol registered for the actual sample rate non-persisted property.
        /// </summary>
        public static readonly PropertySymbol ActualSampleRateSymbol =
            ExposeNonPersistedPropertySymbol<ChannelSubsystemModel>(ActualSampleRateName, SampleRate.Invalid);
        /// <summary>
        /// The symbol registered for the actual sample rate timesbase rate.
        /// </summary>
        public static readonly PropertySymbol ActualSampleClockTimebaseRateSymbol =
            ExposeNonPersistedPropertySymbol<ChannelSubsystemModel>(ActualSampleClockTimebaseRateName, double.NaN);
        /// <summary>
        /// The symbol registered for the sample rate display units non-persisted property.
        /// </summary>
        public static readonly PropertySymbol SampleRateDisplayUnitsSymbol =
            ExposeNonPersistedPropertySymbol<ChannelSubsystemModel>(SampleRateDisplayUnitsName, Unit.Hertz);

        private const string IconPathTemplate =
            "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_{0}_16x16.xml";

        private readonly OwnerComponentSubsetCollection<ChannelAdapter> _channelAdapters;
        private GroupPathData _path;
        #endregion

        /// <summary>
        /// The subset collection is bound to this element so that added adapters become its owned
        /// components.
        /// </summary>
        protected ChannelSubsystemModel() => _channelAdapters = new OwnerComponentSubsetCollection<ChannelAdapter>(this);

        #region Properties

        /// <summary>
        /// Gets the collection of channel adapter providers that this component supports.
        /// </summary>
        protected abstract IEnumerable<IChannelAdapterProvider> SupportedChannelAdapterProviders { get; }

        /// <summary>
        /// Gets the label for this component.
        /// </summary>
        internal abstract string Label { get; }

        /// <summary>
        /// Gets the name of the icon used to represent this component.
        /// </summary>
        protected abstract string IconName { get; }

        /// <summary>
        /// Gets the name of the component path for this component.
        /// </summary>
        protected abstract string ChannelSubsystemPathName { get; }

        /// <summary>
        /// Gets information about the hardware this channel subsystem lives on (e.g., a device or cDAQ chassis).
        /// </summary>
        protected HardwareInformation HardwareInformation { get; private set; }

        /// <summary>
        /// Gets the sample rate level.
        /// </summary>
        public SampleRateLevel SampleRateLevel
        {
            // When no value is stored, the registered default applies, which is the slow level.
            get => ImmediateValueOrDefault<SampleRateLevel>(SampleRateLevelSymbol);
            private set => SetOrReplaceImmediateValue(SampleRateLevelSymbol, value);
        }

        /// <summary>
        /// Gets the set of valid sames rate levels that are supported by this channel subsystem.
        /// </summary>
        public IEnumerable<SampleRateLevel> SupportedSampleRateLevels { get; private set; }

        /// <summary>
        /// Gets or sets the actual sample rate.
        /// </summary>
        /// <value>The actual sample rate.</value>
        public SampleRate ActualSampleRate
        {
            // Defaults to an invalid rate until a successful timing query stores a real one.
            get => ImmediateValueOrDefault<SampleRate>(ActualSampleRateSymbol);
            set => SetOrReplaceImmediateValue(ActualSampleRateSymbol, value);
        }

        /// <summary>
        /// The value of the master/source sample clock timebase rate for this channel subsystem, in Hertz.
        /// </summary>
        public double ActualSampleClockTimebaseRate
        {
            // Defaults to NaN until a successful timing query stores a real one.
            get => ImmediateValueOrDefault<double>(ActualSampleClockTimebaseRateSymbol);
            set => SetOrReplaceImmediateValue(ActualSampleClockTimebaseRateSymbol, value);
        }

        /// <summary>
        /// Gets or sets the sample rate display units.
        /// </summary>
        /// <value>The sample rate display units.</value>
        public Unit SampleRateDisplayUnits
        {
            get => ImmediateValueOrDefault<Unit>(SampleRateDisplayUnitsSymbol);
            set => SetOrReplaceImmediateValue(SampleRateDisplayUnitsSymbol, value);
        }

        /// <summary>
        /// Gets the properties that, when they change, will cause the channel subsystem to need to recalculate its
        /// path.
        /// </summary>
        /// <remarks>Keep this value up to date if you create new settings that can cause this subsystem to need to
        /// recalculate its path.</remarks>
        public virtual IReadOnlyCollection<string> PropertiesCausingPathNameChange => Array.Empty<string>();

        /// <summary>
        /// Gets a value indicating whether Multi-device tasks are supported.
        /// </summary>
        public virtual bool MultiDeviceTasksSupported => ModuleModel.DeviceFamily == DeviceFamily.CompactRio ||
                                                         ModuleModel.DeviceFamily == DeviceFamily.Pxie;

        /// <summary>
        /// Gets the parent chassis model, if this channel subsystem's module is in a chassis, or null if it is not.
        /// </summary>
        internal DAQmxChassisModelProxy DAQmxChassisModelProxy
        {
            get
            {
                // The ancestor lookup is done under the model read lock; the result is null when
                // there is no chassis ancestor.
                using (AcquireModelReadLock())
                {
                    return GetFirstAncestorOfType<DAQmxChassisModelProxy>();
                }
            }
        }

        /// <summary>
        /// Gets the DAQmx module that contains this channel subsystem.
        /// </summary>
        public DAQmxModuleModel ModuleModel
        {
            get
            {
                using (AcquireModelReadLock())
                {
                    return GetFirstAncestorOfType<DAQmxModuleModel>();
                }
            }
        }

        /// <summary>
        /// The timing owner.
        /// </summary>
        internal ITimingOwner TimingOwner => QueryService<ITimingOwner>().FirstOrDefault();

        /// <summary>
        /// Gets the channel adapters owned by this module.
        /// </summary>
        public IReadOnlyList<ChannelAdapter> ChannelAdapters => _channelAdapters.ToList();

        /// <summary>
        /// Gets the input channel adapters owned by this module.
        /// </summary>
        internal IReadOnlyList<InputChannelAdapter> InputChannelAdapters => _channelAdapters.OfType<InputChannelAdapter>().ToList();

        /// <summary>
        /// Gets the output channel adapters owned by this module.
        /// </summary>
        internal IReadOnlyList<OutputChannelAdapter> OutputChannelAdapters => _channelAdapters.OfType<OutputChannelAdapter>().ToList();

        /// <summary>
        /// Gets a value indicating whether there is at least one channel configured.
        /// </summary>
        public bool Configured => _channelAdapters.Any(c => c.Configured);

        /// <summary>
        /// Gets the channel's that are active.
        /// A channel is active if it is configured and not disabled.
        /// </summary>
        public IReadOnlyList<ChannelAdapter> ActiveChannelAdapters
            => _channelAdapters.Where(c => c.Configured && !c.Disabled).ToList();

        /// <summary>
        /// Gets the full resolved path of this object, including its name.
        /// </summary>
        /// <remarks>
        /// This member returns the path of the object relative to the hierarchical root (model, for example).
        /// </remarks>
        /// <value>The full resolved path of this object. Note that the returned path has no trailing path reference separator.</value>
        public GroupPathData Path
        {
            get
            {
                // The path is built once and cached; a change to any property that affects the
                // path name requires InvalidatePath, which also clears the cached paths of all
                // channel adapters.
                if (_path == null)
                {
                    _path = new GroupPathData(ModuleModel.Path, ChannelSubsystemPathName);
                }

                return _path;
            }
        }

        /// <summary>
        /// Invalidate the Path that was cached.
        /// </summary>
        public void InvalidatePath()
        {
            _path = null;

            foreach (var channelAdapter in ChannelAdapters)
            {
                channelAdapter.InvalidatePath();
            }
        }

        /// <summary>
        /// The icon name is formatted with the invariant culture so the resource path does not vary
        /// with the user's locale.
        /// </summary>
        internal string IconPath => string.Format(CultureInfo.InvariantCulture, IconPathTemplate, IconName);
        #endregion

        #region Overrides

        /// <summary>
        /// Only configured adapters are generated; unconfigured ones are not written out.
        /// </summary>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
            => ChannelAdapters.Where(c => c.Configured);

        #endregion

        /// <inheritdoc />
        public virtual void InitializeModel()
        {
            // In the case where the channel was already created by a *.pxisd file, with a default value associated with it,
            // we need to make sure to set the service properties of the channel.
            // This will take the value stored in the model element and check to see if the value is
            // compatible with what is reported by the platform.  This means it will set the error if appropriate.

            foreach (var channelAdapter in _channelAdapters)
            {
                // First throws when an adapter has no channel service, so every adapter is
                // expected to provide one.
                var channelService = channelAdapter.QueryService<IChannelService>().First();
                channelService.InitializeModel(ModuleModel.ProductIdentifier);
            }

            // The display units follow the timing model for the current level only when that
            // timing is a base sample timing model; otherwise the units are left unchanged.
            if (TimingOwner?.GetTimingForLevel(SampleRateLevel) is BaseSampleTimingModel timing)
            {
                SampleRateDisplayUnits = timing.Units;
            }
        }

        /// <inheritdoc />
        public virtual void InitializeDefaults(HardwareInformation hardwareInformation)
        {
            // With no supporting provider the stored level is left unchanged.
            if (!TryGetChannelAdapterProviderForHardware(hardwareInformation, out var channelAdapterProvider))
            {
                return;
            }

            SampleRateLevel = GetDefaultSampleRateLevel(channelAdapterProvider, hardwareInformation);
        }

        /// <inheritdoc />
        public void UpdateNonPersistedProperties(HardwareInformation hardwareInformation)
        {
            // The hardware information is stored before updating the rates so that later source
            // queries use the same hardware.
            HardwareInformation = hardwareInformation;
            UpdateSupportedSampleRates(hardwareInformation);
        }

        private void UpdateSupportedSampleRates(HardwareInformation hardwareInformation)
        {
            if (!TryGetChannelAdapterProviderForHardware(hardwareInformation, out var channelAdapterProvider))
            {
                return;
            }

            // Setting this list also enables the filter in UpdateSampleRateLevel; while it is
            // still null, any requested level is accepted.
            SupportedSampleRateLevels = GetSupportedSampleRateLevels(channelAdapterProvider, hardwareInformation);

            // Only reset the selected level if it's now invalid. But if it can't support input or output, the selected
            // default will still be incorrect. Setting it back won't make any sense to the user, but it's needed for the
            // migration support to be able to simulate a compatible but formerly incompatible channel subsystem.
            if (!SupportedSampleRateLevels.Contains(SampleRateLevel))
            {
                // The level is replaced only when the stored one is no longer in the supported
                // set, so a still-valid user choice survives a hardware update.
                SampleRateLevel = GetDefaultSampleRateLevel(channelAdapterProvider, hardwareInformation);
            }
        }

        /// <summary>
        /// Get the channel adapter provider for this subsystem, given the hardware information.
        /// </summary>
        /// <param name="hardwareInformation">The hardware information.</param>
        /// <param name="channelAdapterProvider">The channel adapter provider if it exists, null otherwise.</param>
        /// <returns>True if we found a valid channel adapter provder, false otherwise.</returns>
        private bool TryGetChannelAdapterProviderForHardware(
            HardwareInformation hardwareInformation,
            out IChannelAdapterProvider channelAdapterProvider)
        {
            // Several providers may support the same hardware; ordering by channel direction
            // places input ahead of output, so input is chosen whenever both match. Returns false,
            // with a null provider, when no provider supports the hardware.
            channelAdapterProvider = SupportedChannelAdapterProviders
                .Where(p => p.IsSupported(hardwareInformation))

                // In cases where there are mulitple channel adapter providers that support a channel subsystem, push
                // the input ones to the front of the list so that we always choose input over output.
                .OrderBy(p => p.ChannelDirection)
                .FirstOrDefault();

            return channelAdapterProvider != null;
        }

        protected virtual SampleRateLevel GetDefaultSampleRateLevel(IChannelAdapterProvider channelAdapterProvider,
                                                                    HardwareInformation hardwareInformation) =>
            channelAdapterProvider.GetDefaultSampleRateLevel(hardwareInformation);

        protected virtual IReadOnlyList<SampleRateLevel> GetSupportedSampleRateLevels(
            IChannelAdapterProvider channelAdapterProvider, HardwareInformation hardwareInformation) =>
            channelAdapterProvider.GetSupportedSampleRateLevels(hardwareInformation).ToList();

        /// <summary>
        /// Updates the sample rate level, if the requested level is different than the current level.
        /// </summary>
        /// <param name="desiredLevel">The new sample rate level to set to the model.</param>
        internal void UpdateSampleRateLevel(SampleRateLevel desiredLevel)
        {
            // A requested level outside the supported set is silently ignored; when the supported
            // set has not been computed yet, every level is accepted.
            if (SupportedSampleRateLevels != null && !SupportedSampleRateLevels.Contains(desiredLevel))
            {
                return;
            }

            SampleRateLevel = desiredLevel;
        }

        /// <summary>
        /// Configures the specified sample rate.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="sampleRate">The sample rate.</param>
        internal void ConfigureTiming(IDaqTask task, double sampleRate) =>
            ConfigureTiming(task, SampleRateLevel, sampleRate);

        /// <summary>
        /// Configures the specified sample rate.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="sampleRateLevel">The sample rate level that is used.</param>
        /// <param name="sampleRate">The sample rate.</param>
        internal void ConfigureTiming(IDaqTask task, SampleRateLevel sampleRateLevel, double sampleRate) =>
            TimingOwner?.GetTimingForLevel(sampleRateLevel).ConfigureTiming(task, sampleRate);

        /// <summary>
        /// Updates the property values determined by querying the DAQmx platform.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="streamedSampleRate">The sample rate of streamed values.  This may be different than the rate of
        /// the hardware sample clock.</param>
        internal void QueryTiming(IDaqTask task, double streamedSampleRate)
        {
            // Nothing is reset when the model is not rooted or has no timing owner, so the
            // previously stored actual rates stay as they were in that case.
            if (!Rooted || TimingOwner == null)
            {
                return;
            }

            // In case we exit early
            ActualSampleRate = SampleRate.Invalid;
            ActualSampleClockTimebaseRate = double.NaN;

            // When the module is unavailable or no channel is active, the task holds nothing to
            // query, so the invalid values written just above remain as the result.
            if (!ModuleModel.Available || !ActiveChannelAdapters.Any())
            {
                return;
            }

            task.GetSampTimingType(out var sampleTimingType);
            // An on-demand task with a subsystem whose level is not on demand means the timing is
            // driven through another subsystem's sample clock, so the invalid values set above are
            // left in place rather than read from this task.
            if (sampleTimingType == SampleTimingType.OnDemand && SampleRateLevel != SampleRateLevel.OnDemand)
            {
                // If this task is cross-device (it's cross-device because the other is single device, because
                // this current ConfigureTiming is only called when there's at least one other subsystem, which by
                // definition WOULDN'T be single device if this subsystem is on demand only), that means that to configure
                // or query the sample rate, we need to go through the other sample clock. Thus, getting a new
                // actual sample rate directly off this subsystem is invalid.
                return;
            }

            // Both values are written together from one hardware query, so the actual rate and the
            // timebase rate always describe the same configured timing; the streamed rate is kept
            // alongside because it may differ from the hardware clock rate.
            TimingOwner.GetTimingForLevel(SampleRateLevel).QueryTiming(task, out var actualSampleRate, out var sampleClockTimebaseRate);
            ActualSampleRate = new SampleRate(actualSampleRate, streamedSampleRate);
            ActualSampleClockTimebaseRate = sampleClockTimebaseRate;
        }

        /// <summary>
        /// Handles the error.
        /// </summary>
        internal void HandleError()
        {
            ActualSampleRate = SampleRate.Invalid;
            ActualSampleClockTimebaseRate = double.NaN;
        }

        /// <summary>
        /// Sets the configuration error if needed.
        /// </summary>
        internal void SetConfigurationErrorIfNeeded(IMessageContext context, ISet<IChannelModel> channelsWithErrors)
        {
            var (elementToReportOn, _) = GetElementAndPathToReportMessageOn();

            // All messages on the reporting element are cleared first so that an error which no
            // longer applies does not linger after reconfiguration.
            context.ClearMessagesWhere(elementToReportOn, _ => true, nameof(SetConfigurationErrorIfNeeded));

            SetUnsupportedSampleRateErrorIfNeeded(context, channelsWithErrors);

            // Each channel's own errors are cleared before being re-evaluated, and a channel is
            // added to the error set only when its service reports a configuration error.
            foreach (var channelAdapter in ChannelAdapters)
            {
                var channelService = channelAdapter.QueryService<IChannelService>().First();
                channelService.ClearErrors(context);

                if (channelService.SetConfigurationErrorIfNeeded(context))
                {
                    channelsWithErrors.Add(channelAdapter.PrimaryChannelModel);
                }
            }
        }

        internal void SetUnsupportedSampleRateErrorIfNeeded(IMessageContext context,
                                                             ISet<IChannelModel> channelsWithErrors)
        {
            // The desired rate is null when there is no timing owner, and the check is skipped in
            // that case as well as for NaN or infinite rates.
            var desiredRate = TimingOwner?.GetDesiredSampleRateForLevel(SampleRateLevel);

            // If the level is OnDemand, we don't have a rate at which to complain about.
            // otherwise, we need to check it out.
            if (SampleRateLevel == SampleRateLevel.OnDemand || desiredRate == null ||
                desiredRate.Value.IsNanOrInfinity()) return;

            // The maximum rate is taken from the first available, configured and enabled channel
            // only; when no such channel exists there is no limit to compare against and no error
            // is raised.
            var activeChannel =
                _channelAdapters.FirstOrDefault(c => c.Available && c.Configured && !c.Disabled);
            var channelService = activeChannel?.QueryService<IChannelService>().FirstOrDefault();
            var maximumRate = channelService?.MaximumSampleRate;

            // A null maximum rate makes the comparison false, so the error path is reached only
            // when a channel service exists; the comparison is inclusive, so a desired rate equal
            // to the maximum is accepted.
            if (channelService == null || desiredRate <= maximumRate) return;

            // Every configured and enabled channel is flagged, including unavailable ones, because
            // the rate applies to the whole subsystem and not just the channel whose limit was
            // used.
            channelsWithErrors.AddRange(_channelAdapters.Where(c => c.Configured && !c.Disabled)
                                                        .Select(c => c.PrimaryChannelModel));

            ReportUnsupportedSampleRateMessage(context, desiredRate.Value, maximumRate.Value);

            // The invalid actual rate is written in a separate top-level transaction that is then
            // discarded, so the change is not kept as an undoable step.
            TransactionManager.TransactTopLevelAndDiscard("Invalidate actual sample rate",
                                                          () => { ActualSampleRate = SampleRate.Invalid; });
        }

        private void ReportUnsupportedSampleRateMessage(IMessageContext context, double desiredRate, double maximumRate)
        {
            string FormatRate(double rate) => BaseSampleTimingModel.FormatRateForDisplay(rate, SampleRateDisplayUnits);

            var desiredRateString = FormatRate(desiredRate);
            var maximumRateString = FormatRate(maximumRate);

            var message = string.Format(CultureInfo.CurrentCulture,
                                        LocalizedStrings.SpecifiedRateTooHighErrorFormatString, desiredRateString,
                                        maximumRateString);

            // Messages go on the subsystem when subsystems are shown and on the module otherwise,
            // so clearing and reporting must use this same helper to target the same element.
            var (elementToReportOn, groupPathToReportOn) = GetElementAndPathToReportMessageOn();
            // The category constant lets these messages be identified separately from other
            // messages on the same element.
            context.ReportGroupMessage(elementToReportOn, UnsupportedSampleRateErrorCategory, this,
                                       0, // This parameter is required, but ReportGroupMessage validates that no parameter index is specified.
                                       message, MessageSeverity.Error,
                                       new[] { groupPathToReportOn },
                                       "NI.FlexLogger.DAQmxCommands:SetSampleRateLevel");
        }

        /// <summary>
        /// Gets the correct object and path to report a message on, based on if we're showing channel subsystems, or not.
        /// </summary>
        /// <returns>The module model and module path, if channel subsystems aren't showing, or the channel subsystem model
        /// and channel subsystem path, otherwise.</returns>
        private (Element, GroupPathData) GetElementAndPathToReportMessageOn()
        {
            if (ModuleModel.ShowChannelSubsystems)
            {
                return (this, Path);
            }

            return (ModuleModel, ModuleModel.Path);
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation() => new Documentation
        {
            Name = Label,
            Description = string.Empty,
            InstanceName = $"{ModuleModel.Documentation.InstanceName} - {Label}"
        };

        /// <summary>
        /// Determine if this channel subsystem is compatible to another subsystem.
        /// </summary>
        /// <param name="other">The other subsystem.</param>
        /// <returns>True if the other subsystem has the same sample level and the same module (only if this subsystem
        /// does not support multidevice).</returns>
        internal bool IsCompatible(ChannelSubsystemModel other)
        {
            // A null subsystem is never compatible; the same instance always is, even before
            // levels are compared.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (SampleRateLevel != other.SampleRateLevel)
            {
                return false;
            }

            // Subsystems with the same level are compatible when they share a module, or across
            // modules when this subsystem's family supports multi-device tasks; the check uses
            // only this side's support.
            return ReferenceEquals(ModuleModel, other.ModuleModel) || MultiDeviceTasksSupported;
        }

        #region Add/Remove/Update channel adapters

        /// <summary>
        /// Adds channel adapters for all sources found.
        /// </summary>
        /// <param name="channelAdapterProvider">The channel adapter provider to use to create the channel adapters.</param>
        public void AddChannelAdaptersForAllSources(IChannelAdapterProvider channelAdapterProvider)
        {
            foreach (var source in GetSourcesFromProvider(channelAdapterProvider))
            {
                CreateOrUpdateChannelAdapterForSource(source, channelAdapterProvider,
                                                      () => Host.ActivePefSystemManager().GetValidAndUniqueFullName(source,
                                                          string.Empty));
            }
        }

        /// <summary>
        /// Given a source, create a new channel adapter if one doesn't exist yet for this source, or update the
        /// existing one if it already exist.
        /// </summary>
        /// <param name="source">The new source.</param>
        /// <param name="provider">The channel adapter provider which creates new channel adapters.</param>
        /// <param name="getAlias">Function to get the alias if need to create the channel adapter.</param>
        internal virtual void CreateOrUpdateChannelAdapterForSource(string source,
                                                                    IChannelAdapterProvider provider,
                                                                    Func<string> getAlias)
        {
            // Parse the source to know the device name
            if (!source.TryParseSource(out var deviceName, out _, out _))
            {
                // A source that cannot be parsed is ignored, and no adapter is created or updated.
                return;
            }

            // Find if there is already a channel adapter with that source
            var existingChannelAdapter = ChannelAdapters.SingleOrDefault(c =>
                                                                             source.IsMatchingSource(c.Source) &&
                                                                             provider.IsChannelProvidedType(c));

            if (existingChannelAdapter == null)
            {
                // There is no channel adapter with this source -> Create one
                CreateAndAddChannelAdapter(source, provider, getAlias);
            }
            else
            {
                // There is a channel adapter with this name -> Update it
                UpdateChannelAdapter(existingChannelAdapter, deviceName);
            }
        }

        private void CreateAndAddChannelAdapter(string source, IChannelAdapterProvider provider,
                                                Func<string> getAlias)
        {
            // The alias is computed only when a new adapter is actually created, so an existing
            // adapter keeps its name.
            var alias = getAlias();
            var info = new ElementCreateInfo(Host);
            var channelAdapter = provider.CreateModel(info, alias, source);

            // The adapter is added before initialization so that it is already owned by this
            // subsystem when its channel service initializes against the module's product
            // identifier.
            AddChannelAdapter(channelAdapter);
            channelAdapter.Available = true;

            channelAdapter.QueryService<IChannelService>().First().InitializeModel(ModuleModel.ProductIdentifier);
        }

        private static void UpdateChannelAdapter(ChannelAdapter channelAdapter, string deviceName)
        {
            var channelService = channelAdapter.QueryService<IChannelService>().First();
            // The service is moved from its current device name to the device name parsed from the
            // new source, and the adapter is marked available again.
            channelService.UpdateSource(channelService.DeviceName, deviceName);
            channelAdapter.Available = true;
        }

        /// <summary>
        /// Removes the channels that are unconfigured.
        /// </summary>
        /// <param name="channelAdapterProvider">The channel adapter provider.</param>
        public void RemoveAllUnconfiguredChannelAdapters(IChannelAdapterProvider channelAdapterProvider)
        {
            foreach (var source in channelAdapterProvider.GetSources(HardwareInformation))
            {
                // Matching here is an exact string comparison on the source, unlike the source
                // matching used when adapters are created or updated.
                var channelAdapter =
                    ChannelAdapters.SingleOrDefault(c => c.Source.Equals(source) &&
                                                         channelAdapterProvider.IsChannelProvidedType(c));

                if (channelAdapter != null)
                {
                    RemoveChannelAdapterIfUnconfigured(channelAdapter, channelAdapterProvider);
                }
            }
        }

        /// <summary>
        /// Removes the channel.
        /// </summary>
        /// <param name="channelAdapter">The channel adapter.</param>
        /// <param name="provider">The provider.</param>
        public virtual void RemoveChannelAdapterIfUnconfigured(ChannelAdapter channelAdapter,
                                                               IChannelAdapterProvider provider)
        {
            // A configured adapter is kept but marked unavailable so the user's configuration
            // survives when the hardware is missing; only unconfigured adapters are removed.
            if (channelAdapter.Configured)
            {
                channelAdapter.Available = false;
            }
            else
            {
                RemoveChannelAdapter(channelAdapter);
            }
        }

        /// <summary>
        /// Unconfigures a channel adapter.
        /// </summary>
        /// <remarks>If the channel adapter was unavailable, the channel service will be removed.</remarks>
        internal void UnconfigureChannelAdapter(ChannelAdapter channelAdapter)
        {
            // An adapter that this subsystem does not own is ignored.
            if (!_channelAdapters.Contains(channelAdapter))
            {
                return;
            }

            channelAdapter.QueryService<IChannelService>().First().Unconfigure();
            channelAdapter.OnConfiguredChannelRemoved(ModuleModel.ProductIdentifier);

            // An available adapter stays as an unconfigured channel; an unavailable one has no
            // hardware left, so it is removed once unconfigured.
            if (channelAdapter.Available)
            {
                return;
            }

            // In this case, the channel is being removed from the hardware topology, but it's still configured in the
            // channel subsystem (because we just now unconfigured it).
            RemoveChannelAdapter(channelAdapter);
        }

        /// <summary>
        /// Adds a channel to this module.
        /// </summary>
        /// <param name="channelAdapter">The channel adapter.</param>
        public void AddChannelAdapter(ChannelAdapter channelAdapter) => _channelAdapters.Add(channelAdapter);

        /// <summary>
        /// Removes a channel from this module.
        /// </summary>
        /// <param name="channelAdapter">The channel adapter.</param>
        public void RemoveChannelAdapter(ChannelAdapter channelAdapter) => _channelAdapters.Remove(channelAdapter);
        #endregion // Add/Remove channel adapters

        #region IReconfigureCurator

        /// <summary>
        /// Gets the list of pending channels that are added because of property change.
        /// </summary>
        /// <param name="propertyName">The name of the property that is changed.</param>
        /// <param name="context">The reconfigure curator context.</param>
        public void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            // Changes to the read-back rates and to messages come from querying and validation,
            // not from user configuration, so they must not cause any channel to be reconfigured.
            if (propertyName == ActualSampleRateName ||
                propertyName == ActualSampleClockTimebaseRateName ||
                propertyName == MessageCollection.MessagesName)
            {
                return;
            }

            // A sample rate level change removes and re-adds every configured input channel;
            // output channels and the rest are only modified below.
            if (propertyName == SampleRateLevelName)
            {
                var inputChannels = InputChannelAdapters.Where(c => c.Configured).ToList();
                context.AddPendingChannelToRemoveRange(inputChannels.Select(c => c.PrimaryChannelModel));
                context.AddPendingChannelToAddRange(inputChannels.Select(c => c.PrimaryChannelModel));
            }

            // Every other property change, including the level change, marks all configured
            // channels as modified.
            context.AddPendingChannelToModifyRange(ChannelAdapters.Where(c => c.Configured)
                                                                   .Select(c => c.PrimaryChannelModel));
        }

        /// <summary>
        /// Gets the list of pending channels that are added because of component is added.
        /// </summary>
        /// <param name="owner">The owner of the component that is added.</param>
        /// <param name="context">The reconfigure curator context.</param>
        public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
        }

        /// <summary>
        /// Gets the list of pending channels that are added because of component is removed.
        /// </summary>
        /// <param name="owner">The owner of the component that is removed.</param>
        /// <param name="context">The reconfigure curator context.</param>
        public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
        }
        #endregion

        #region Service querying

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Input/output subsystems live under chassis (cDAQ) models, single device input/output subsystems live under
            // module models. We treat both as chassis subsystems for timing purposes (they are the entwined timing owner
            // if they are entwined, or if they are single device, they are the timing owner). So if we're being queried
            // for our timing owner, and we live on a chassis, don't answer. Instead, defer to our parent chassis by
            // passing on the query.
            if (typeof(T) == typeof(ITimingOwner) && DAQmxChassisModelProxy != null)
            {
                // When this subsystem sits under a chassis, the timing owner query is passed to
                // the chassis so all subsystems in it share one timing owner; without this, each
                // subsystem could answer with its own.
                return DAQmxChassisModelProxy.QueryService<T>();
            }

            // Every other service, and the timing owner when there is no chassis ancestor, is
            // resolved by the base model.
            return base.QueryService<T>();
        }

        /// <summary>
        /// Gets the sources from the given provider.
        /// </summary>
        /// <param name="channelAdapterProvider">The channel adapter provider.</param>
        protected virtual IEnumerable<string> GetSourcesFromProvider(IChannelAdapterProvider channelAdapterProvider)
            => channelAdapterProvider.GetSources(HardwareInformation);
        #endregion
    }
}
