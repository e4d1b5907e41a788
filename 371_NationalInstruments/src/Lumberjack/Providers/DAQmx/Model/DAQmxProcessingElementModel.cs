using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.Ceip;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Unit = NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Represents the DAQmx Processing Element.
    /// </summary>
    public sealed class DAQmxProcessingElementModel : ProcessingElementModel, IReconfigureCurator, IDAQmxCeipDataLogger
    {
        private const string LocalName = "DAQmxProcessingElement";
        private const string XmlNamespace = DAQmxModelConstants.XmlNamespace;
        internal const string Namespace = XmlNamespace;
        private readonly LockingSourceModelCollection<DAQmxChassisModelProxy> _chassisModelProxyCollection;
        private bool _updateInputsRequested;
        private bool _updateOutputsRequested;
        private List<ProducerSubsystemChannel> _outputs;
        private List<ConsumerSubsystemChannel> _inputs;

        private const string ChannelsChangedPseudoPropertyName = "Channels changed";
        private readonly IList<string> _propertiesToIgnore;

        /// <summary>
        /// Constructor for <see cref="DAQmxProcessingElementModel"/>
        /// </summary>
        private DAQmxProcessingElementModel()
        {
            _propertiesToIgnore = new List<string>() { MessageCollection.MessagesName, ChannelsChangedPseudoPropertyName };

            var ownerComponentSubsetCollection = new OwnerComponentSubsetCollection<DAQmxChassisModelProxy>(this);
            _chassisModelProxyCollection = new LockingSourceModelCollection<DAQmxChassisModelProxy>(ownerComponentSubsetCollection, AcquireModelReadLock);
        }

        /// <summary>
        /// Initializes the model.
        /// </summary>
        /// <param name="info">The information about the model to create.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                return;
            }

            CreateTimingOwner();
        }

        private void CreateTimingOwner()
        {
            TimingOwner owner = TopLevelTimingOwner.Create(new ElementCreateInfo(Host));
            AddComponent(owner);
            owner.InitializeDefaults();
            owner.InitializeModel();
        }

        /// <summary>
        /// Gets the chassis model proxy collection for the DAQmx Processing Element.
        /// </summary>
        public IList<DAQmxChassisModelProxy> ChassisModelProxyCollection => _chassisModelProxyCollection;

        /// <summary>
        /// Gets the collection of modules for the DAQmx Processing Element.
        /// </summary>
        public IList<DAQmxModuleModel> Modules => ChassisModelProxyCollection.SelectMany(c => c.DAQmxModules).ToList();

        /// <summary>
        /// Gets a list of the modules which are configured and available to this DAQmx logger.
        /// </summary>
        public IReadOnlyList<DAQmxModuleModel> ConfiguredAvailableModules
        {
            get
            {
                var modules = new List<DAQmxModuleModel>(Array.Empty<DAQmxModuleModel>());
                using (AcquireModelReadLock())
                {
                    modules = Modules.Where(m => m.Available && m.Configured).ToList();
                }
                return modules;
            }
        }

        /// <summary>
        /// Gets the models which specifically represent the sample rate and scan clock.
        /// </summary>
        internal TopLevelTimingOwner TopLevelTimingOwner => QueryService<ITimingOwner>().FirstOrDefault() as TopLevelTimingOwner;

        /// <summary>
        /// The last Test ID used to log CEIP data.
        /// </summary>
        internal string LastTestIdForCeipData { get; private set; }

        /// <inheritdoc/>
        public override IList<ProducerSubsystemChannel> Producers
        {
            get
            {
                if (_outputs == null || _updateOutputsRequested)
                {
                    var outputs = new List<ProducerSubsystemChannel>();
                    Modules.ForEach(m => outputs.AddRange(m.Outputs));
                    _outputs = outputs;
                    _updateOutputsRequested = false;
                }
                return _outputs;
            }
        }

        /// <inheritdoc/>
        public override IList<ConsumerSubsystemChannel> Consumers
        {
            get
            {
                if (_inputs == null || _updateInputsRequested)
                {
                    var inputs = new List<ConsumerSubsystemChannel>();
                    Modules.ForEach(m => inputs.AddRange(m.Inputs));
                    _inputs = inputs;
                    _updateInputsRequested = false;
                }
                return _inputs;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<UIModel> PossibleMessageSources
        {
            get
            {
                // A processing element's children can emit messages, including itself.
                var subsystems = Modules.SelectMany(m => m.ChannelSubsystems);
                return base.PossibleMessageSources.Concat(Modules).Concat(subsystems);
            }
        }

        /// <summary>
        /// This method will mark the collection of input and output channels as unavailable,
        /// which is used by <see cref="Consumers"/> and <see cref="Producers"/>. This will cause
        /// the IO table to identify the service providers' inputs and outputs again.
        /// </summary>
        public void RequestUpdateInputsOutputs()
        {
            TransactionRecruiter.EnlistNonPersistedElementChange(
                this,
                ChannelsChangedPseudoPropertyName,
                string.Empty,
                string.Empty,
                (value, reason) => SetUpdateInputOutputRequestFlags(),
                TransactionHints.Semantic);

            SetUpdateInputOutputRequestFlags();
        }

        private void SetUpdateInputOutputRequestFlags()
        {
            _updateOutputsRequested = true;
            _updateInputsRequested = true;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, XmlNamespace);

        /// <summary>
        /// Creates an instance of <see cref="DAQmxProcessingElementModel"/>.
        /// </summary>
        /// <param name="info">Information about the Element.</param>
        /// <returns>An instance of <see cref="DAQmxProcessingElementModel"/>.</returns>
        [XmlParserFactoryMethod(LocalName, XmlNamespace)]
        public static DAQmxProcessingElementModel Create(IElementCreateInfo info)
        {
            var model = new DAQmxProcessingElementModel();
            model.Initialize(info);
            return model;
        }

        /// <inheritdoc/>
        public override void UpdateModel()
        {
            foreach (var chassisModelProxy in ChassisModelProxyCollection)
            {
                chassisModelProxy.InitializeModel();
            }
            TopLevelTimingOwner?.InitializeModel();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Chassis model proxies that are property subsets of the DAQmx model will be serialized as part of the
            // processing element model. Ensure they are made aware that they will be serialized.
            var subsets = new List<Element>();
            subsets.AddRange(ChassisModelProxyCollection.Where(c => c.Configured));
            subsets.Add(TopLevelTimingOwner);
            return subsets;
        }

        /// <summary>
        /// Adds discovered hardware to the top-level model proxy.
        /// </summary>
        internal void AddDiscoveredHardware(HardwareInformation hardwareInformation)
        {
            var chassisModelProxy = GetChassisModelProxy(hardwareInformation, checkAncestor: true);
            chassisModelProxy ??= CreateChassisModelProxy(hardwareInformation);
            chassisModelProxy.AddDiscoveredHardware(hardwareInformation);
        }

        /// <summary>
        /// Renames discovered hardware.
        /// </summary>
        internal void RenameDiscoveredHardware(HardwareRenamedInformation hardwareRenamedInformation)
        {
            var chassisModelProxy = GetChassisModelProxy(hardwareRenamedInformation);
            if (chassisModelProxy is null)
            {
                return;
            }

            chassisModelProxy.RenameDiscoveredHardware(hardwareRenamedInformation);
        }

        /// <summary>
        /// Removes discovered hardware.
        /// </summary>
        internal void RemoveDiscoveredHardware(HardwareInformation hardwareInformation)
        {
            var chassisModelProxy = GetChassisModelProxy(hardwareInformation);
            if (chassisModelProxy is null)
            {
                return;
            }

            chassisModelProxy.RemoveDiscoveredHardware(hardwareInformation);
            RemoveEmptyChassisModelProxy(chassisModelProxy);
        }

        /// <summary>
        /// Removes the specified <see cref="DAQmxModuleModel"/> from the ProcessingElement
        /// </summary>
        /// <param name="module">Module to remove</param>
        internal void RemoveModule(DAQmxModuleModel module)
        {
            var chassisModelProxy = ChassisModelProxyCollection.SingleOrDefault(c => c.DAQmxModules.Contains(module));
            if (chassisModelProxy is null)
            {
                return;
            }

            chassisModelProxy.RemoveModule(module);
            RemoveEmptyChassisModelProxy(chassisModelProxy);
        }

        public void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
        {
            if (_propertiesToIgnore.Contains(propertyName))
            {
                return;
            }

            context.AddPendingChannelToModifyRange(Modules.SelectMany(m => m.ChannelAdapters.Select(c => c.PrimaryChannelModel)));
        }

        /// <inheritdoc/>
        public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
        {
            // No need to do anything since this is caught by the top level messages, and by the model element.
        }

        /// <inheritdoc/>
        public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
        {
            // No need to do anything since this is caught by the top level messages, and by the model element.
        }

        void IDAQmxCeipDataLogger.LogCeipData() => LogAggregatedConfigurationData();

        private void LogAggregatedConfigurationData()
        {
            string testId = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);

            LogSampleRateConfiguration(testId);
            LogInputChannelConfiguration(testId);
            LogOutputChannelConfiguration(testId);
            LogPhysicalUnitsConfiguration(testId);

            LastTestIdForCeipData = testId;
        }

        private void LogSampleRateConfiguration(string testId)
        {
            foreach (var timing in TopLevelTimingOwner.TimingModels)
            {
                var sampleRateLevel = timing.Level;
                var matchingModules = ConfiguredAvailableModules
                    .Where(m => m.ChannelSubsystems.Any(s => s.SampleRateLevel == sampleRateLevel));
                if (matchingModules.Any())
                {
                    double rate = timing.DesiredRate;
                    var moduleProductNames = matchingModules.Select(m => m.ProductName).OrderBy(n => n).ToList();
                    int channelCount = matchingModules.SelectMany(m => m.ActiveChannelAdapters).Count();
                    var record = new DAQmxSampleRateConfigurationCeipAggregate(
                        testId, sampleRateLevel, rate, moduleProductNames, channelCount);
                    record.LogCeipData();
                }
            }
        }

        private void LogInputChannelConfiguration(string testId)
        {
            ConfiguredAvailableModules
                .SelectMany(m => m.ActiveInputChannelAdapters)
                .Select(c => c.InputChannelModel)
                .GroupBy(i => new { i.PhysicalMeasurement, i.SensorClass, ScaleType = GetScaleType(i.SensorModel) })
                .Select(
                    gp => new DAQmxInputChannelConfigurationCeipAggregate(
                        testId,
                        gp.Key.PhysicalMeasurement,
                        gp.Key.SensorClass,
                        gp.Key.ScaleType,
                        gp.Count()))
                .ForEach(r => r.LogCeipData());
        }

        private void LogOutputChannelConfiguration(string testId)
        {
            ConfiguredAvailableModules
                .SelectMany(m => m.ActiveOutputChannelAdapters)
                .Select(c => c.OutputChannelModel)
                .GroupBy(c => new { c.PhysicalGeneration, c.ResetValueEnabled })
                .Select(
                    gp => new DAQmxOutputChannelConfigurationCeipAggregate(
                        testId,
                        gp.Key.PhysicalGeneration,
                        gp.Key.ResetValueEnabled,
                        gp.Count()))
                .ForEach(r => r.LogCeipData());
        }

        // The channel scale configuration is being logged here rather than in the ScaleModel or inheriting class
        // to consolidate the logging. Using the sensor model here works because of a few things:
        //   1) Only input channel modules are being logged (not output/voltage output).
        //   2) Each sensor model contains the scale.
        //   3) Sensor models outside of RangeSensorModel do not have any scale or user can choose 'None'.
        private ScaleType GetScaleType(SensorModel sensorModel)
        {
            return (sensorModel as RangeSensorModel)?.ScaleType ?? ScaleType.None;
        }

        private void LogPhysicalUnitsConfiguration(string testId)
        {
            ConfiguredAvailableModules
                .SelectMany(m => m.ActiveInputChannelAdapters)
                .Select(c => c.InputChannelModel)
                .GroupBy(i => new { i.PhysicalMeasurement, Units = GetUnits(i.SensorModel) })
                .Select(gp => new DAQmxPhysicalUnitsCeipAggregate(
                    testId, gp.Key.PhysicalMeasurement, gp.Key.Units, gp.Count()))
                .ForEach(r => r.LogCeipData());
        }

        // This will get the associated physical units from the sensor.
        // For sensors that do not have physical units, the default unit (0) will be returned.
        private Unit GetUnits(SensorModel sensorModel)
        {
            return (sensorModel as RangeSensorModel)?.PhysicalUnitModel?.Units ?? default(Unit);
        }

        /// <summary>
        /// Returns the <see cref="DAQmxChassisModelProxy"/> associated with the specified <see cref="HardwareInformation"/>.
        /// If <paramref name="checkAncestor"/> is true, this method will consider the ancestor of the
        /// <see cref="DAQmxChassisModelProxy"/> when searching for the model to ensure we retrieve pending model chassis.
        /// </summary>
        private DAQmxChassisModelProxy GetChassisModelProxy(HardwareInformation moduleHardwareInformation, bool checkAncestor = false)
        {
            if (checkAncestor)
            {
                return ChassisModelProxyCollection.SingleOrDefault(c => c.IsAncestorOf(moduleHardwareInformation));
            }
            return ChassisModelProxyCollection.SingleOrDefault(c => c.DAQmxModules.Any(m => m.Equals(moduleHardwareInformation)));
        }

        /// <summary>
        /// Creates a new instance and initializes the specified <see cref="DAQmxChassisModelProxy"/>, based on the
        /// specified <see cref="HardwareInformation"/>, then adds it to the <see cref="ChassisModelProxyCollection"/>.
        /// </summary>
        private DAQmxChassisModelProxy CreateChassisModelProxy(HardwareInformation moduleHardwareInformation)
        {
            var chassisModelProxy = DAQmxChassisModelProxy.Create(new ElementCreateInfo(Host));
            string xId = moduleHardwareInformation.AncestorUserAlias;
            string serialNumber = moduleHardwareInformation.AncestorSerialNumber;

            ChassisModelProxyCollection.Add(chassisModelProxy);
            chassisModelProxy.InitializeModel();
            chassisModelProxy.InitializeDefaults(xId, serialNumber);
            return chassisModelProxy;
        }

        /// <summary>
        /// Removes the <see cref="DAQmxChassisModelProxy"/> if it contains no modules.
        /// </summary>
        private void RemoveEmptyChassisModelProxy(DAQmxChassisModelProxy chassisModelProxy)
        {
            if (chassisModelProxy.DAQmxModules.Any())
            {
                return;
            }

            ChassisModelProxyCollection.Remove(chassisModelProxy);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            var result = base.QueryService<T>();

            if (typeof(T) == typeof(ITimingOwner))
            {
                using (AcquireModelReadLock())
                {
                    return new QueryResult<T>(Components.OfType<ITimingOwner>().SingleOrDefault() as T, result);
                }
            }

            return result;
        }

    }
}
