using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using DataModels = NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;

using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

public abstract class InputChannelModel:
    ProducerSubsystemChannel,
    IReconfigureCurator,
    IChannelModel,
    ICalibrationRequester,
    IMetadataProviderChannel,
    IDAQProcessingElementInfo
{
    /// <summary>
    /// Zero is the reserved value for "no accessory".
    /// </summary>
    public const ulong InvalidAccessoryIdentifier = 0UL;

    public const string PhysicalMeasurementName = "PhysicalMeasurement";

    public const string SensorClassName = "SensorClass";

    /// <summary>
    ///     The model register of the PhysicalMeasurement.
    /// </summary>
    public static readonly PropertySymbol PhysicalMeasurementSymbol =
        ExposePropertySymbol<InputChannelModel>(
            nameof(PhysicalMeasurement),
            PhysicalMeasurement.None);

    /// <summary>
    ///     The model register of the SensorClass.
    /// </summary>
    public static readonly PropertySymbol SensorClassSymbol =
        ExposePropertySymbol<InputChannelModel>(
            nameof(SensorClass),
            DataModels.SensorClass.None);

    private Dictionary<PhysicalMeasurement, HashSet<SensorClass>> _physicalMeasurementSensorClassMap;

    private List<IMetadataItem> _metaDataItemList;

    protected InputChannelModel()
    {
        // This channel supplies metadata only for itself.
        ProvidesMetadataForChannels = new[] { this };
    }

    internal IDatasheet Datasheet { get; private set; }

    internal abstract IDatasheet CreateDatasheet(HardwareIdentifier hardwareIdentifier);

    protected InputChannelModel(string userAlias, string source, ValriTor type)
        : base(userAlias, source, type, string.Empty, SampleRate.WithSameRate(0))
    {
        ProvidesMetadataForChannels = new[] { this };
    }

    internal virtual bool SupportsScaling => true;

    internal virtual bool SupportsResampling => true;

    internal bool SupportsSynchronization
    {
        get
        {
            //Simulated devices do not have the same synchronization features unless simulated device synchronization is enabled or the channel is a legacy counter
            if (ModuleModel.IsSimulated && !FlexLoggerDAQmxFeatureToggles.IsSimulatedDeviceSynchronizationEnabled &&
                !_channelService.IsLegacyCounter)
            {
                return false;
            }

            if (_channelService.ChannelSubsystemModel.SampleRateLevel == SampleRateLevel.OnDemand)
            {
                return false;
            }

            // Buses other than PXI and PXIe are assumed to synchronize without checking their
            // terminals; only PXI-family devices must expose one of the backplane clocks.
            if (Datasheet.BusType is not (BusType.Pxi or BusType.Pxie))
            {
                return true;
            }

            // The terminal check is cached on first use and never reset, so a later change of
            // Datasheet does not refresh this result. The intersection matches only exact terminal
            // names, and one match is enough to allow synchronization.
            _deviceCanAccessClock10OrClock100 ??= Datasheet.Terminals.Intersect(new[]
            {
                "/PXIe_Clk100",
                "/PXI_Clk10"
            }).Any();

            return _deviceCanAccessClock10OrClock100.Value;
        }
    }

    DAQmxProcessingElementType IDAQProcessingElementInfo.ProcessingElementType
    {
        get
        {
            // Channels without scaling are handled by DAQmx alone; all others also go through
            // scaling and calibration.
            if (!SupportsScaling)
            {
                return DAQmxProcessingElementType.DAQmx;
            }

            return DAQmxProcessingElementType.ScalingAndCalibration;
        }
    }
    // Updates the non-persisted properties of a channel, that would normally only be updated when
    // constructing a channel and recreating a task
    protected virtual void UpdateNonPersistedProperties()
    {
        // A channel counts as configured whenever any sensor class other than None is selected,
        // even if its models could not be created.
        Configured = SensorClass != DataModels.SensorClass.None;
    }

    /// <summary>
    /// SingleOrDefault throws if more than one input model is attached, so UpdateModel must remove
    /// the old model before adding a new one.
    /// </summary>
    public InputModel InputModel => Components.OfType<InputModel>().SingleOrDefault() ?? NullInputModel.Instance;

    public SensorModel SensorModel => Components.OfType<SensorModel>()
        .SingleOrDefault() ?? NullSensorModel.Instance;


    public DAQmxModuleModel ModuleModel => _channelService.ModuleModel;

    #region PhysicalChannel

    public override GroupRowPathData RowPath => ChannelAdapter.RowPath;

    private bool? _deviceCanAccessClock10OrClock100;

    ChannelAdapter IChannelModel.ChannelAdapter
    {
        get
        {
            // The ancestor lookup runs under the model read lock so that the tree cannot change
            // during the walk.
            using (AcquireModelReadLock())
            {
                return GetFirstAncestorOfType<ChannelAdapter>();
            }
        }
    }

    /// <summary>
    /// This cast throws if the nearest ChannelAdapter ancestor is not an InputChannelAdapter.
    /// </summary>
    internal InputChannelAdapter ChannelAdapter => (InputChannelAdapter)((IChannelModel)this).ChannelAdapter;

    public PhysicalMeasurement PhysicalMeasurement
    {
        get => ImmediateValueOrDefault<PhysicalMeasurement>(PhysicalMeasurementSymbol);
        private set => SetOrReplaceImmediateValue(PhysicalMeasurementSymbol, value);
    }

    public IEnumerable<PhysicalMeasurement> SupportedPhysicalMeasurements =>
        _physicalMeasurementSensorClassMap.Keys;

    public SensorClass SensorClass
    {
        get => ImmediateValueOrDefault<SensorClass>(SensorClassSymbol);
        private set => SetOrReplaceImmediateValue(SensorClassSymbol, value);
    }

    public IEnumerable<SensorClass> SupportedSensorClasses =>
        GetSupportedSensorClassesForPhysicalMeasurement(PhysicalMeasurement);

    public virtual bool SupportsFiltering => false;

    public string DeviceName => _channelService.DeviceName;

    public string ChannelName => _channelService.ChannelName;

    /// <summary>
    /// This reads 0 when no datasheet exists yet, before InitializeModelCore has run.
    /// </summary>
    public uint ConnectorNumber => Datasheet?.SlotNumber ?? 0;

    public ConnectorModel Connector => ModuleModel.GetConnector(ConnectorNumber);

    /// <summary>
    /// For a port "P" and channel "ai0", this yields "P/ai0". Without a port, it is just "ai0".
    /// </summary>
    private string PhysicalChannelNameForMetadata =>
        string.IsNullOrEmpty(_channelService.PortName)
            ? ChannelName
            : _channelService.PortName + "/" + ChannelName;

    public virtual bool IsSlowModule => false;

    /// <summary>
    ///     Recreates the sensor and input models for the current PhysicalMeasurement and SensorClass.
    /// </summary>
    private void UpdateModel()
    {
        if (PhysicalMeasurement == PhysicalMeasurement.None)
        {
            // With no measurement, no sensor class can be valid, so it is cleared before the
            // models are rebuilt.
            SensorClass = DataModels.SensorClass.None;
        }

        var oldSensorModel = SensorModel;
        var oldInputModel = InputModel;

        if (oldSensorModel != NullSensorModel.Instance)
        {
            RemoveComponent(oldSensorModel);
        }

        if (oldInputModel != NullInputModel.Instance)
        {
            RemoveComponent(oldInputModel);
        }


        // The old models are already removed at this point, so an early return leaves the channel
        // with no sensor or input model; the getters then return the null instances.
        if (SensorClass == DataModels.SensorClass.None)
        {
            return;
        }

        var newSensorModel = CreateSensorModel(PhysicalMeasurement, SensorClass);
        if (newSensorModel == NullSensorModel.Instance)
        {
            return;
        }

        // If no input model can be built, the sensor model created above is discarded and never
        // added, so the channel keeps neither model.
        var newInputModel = CreateInputModel(PhysicalMeasurement, SensorClass);
        if (newInputModel == NullInputModel.Instance)
        {
            return;
        }

        // The input model is added before the sensor model, and the mediator comes from the input
        // model. Both models are initialized before either one applies defaults, and the sensor
        // defaults are set before the input defaults.
        AddComponent(newInputModel);
        AddComponent(newSensorModel);

        var mediator = newInputModel.CreateMediator(this);

        newInputModel.InitializeModel(Host, Datasheet, mediator);
        newSensorModel.InitializeModel(PhysicalMeasurement, mediator);

        newSensorModel.InitializeDefaults();
        newInputModel.InitializeDefaults();
    }

    private InputModel CreateInputModel(
        PhysicalMeasurement physicalMeasurement,
        SensorClass sensorClass)
    {
        // SingleOrDefault throws if more than one provider claims the same measurement, sensor
        // class and datasheet, so provider matches must not overlap.
        var provider = Host.GetSharedExportedValues<IInputModelProvider>().SingleOrDefault(p =>
            p.IsSupported(
                physicalMeasurement,
                sensorClass,
                Datasheet));
        if (provider == null)
        {
            return NullInputModel.Instance;
        }

        var createInfo = new ElementCreateInfo(Host);
        var model = provider.CreateModel(createInfo);

        if (model == null)
        {
            return NullInputModel.Instance;
        }

        return model;
    }

    private SensorModel CreateSensorModel(
        PhysicalMeasurement physicalMeasurement,
        SensorClass sensorClass)
    {
        // A sensor provider must match both the sensor class and the measurement. More than one
        // match throws, as with the input providers.
        var provider = Host.GetSharedExportedValues<ISensorModelProvider>().SingleOrDefault(p =>
            p.SensorClass == sensorClass &&
            p.IsSupported(physicalMeasurement));
        if (provider == null)
        {
            return NullSensorModel.Instance;
        }

        var createInfo = new ElementCreateInfo(Host);
        var model = provider.CreateModel(createInfo);

        if (model == null)
        {
            return NullSensorModel.Instance;
        }

        return model;
    }
    #endregion PhysicalChannel

    public IReadOnlyList<string> PropertiesCausingMetadataItemsChange =>
        _propertiesCausingMetadataItemsChange;

    /// <summary>
    /// Changes to the measurement, the sensor class or the source make the metadata items stale.
    /// </summary>
    private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
    {
        PhysicalMeasurementName,
        SensorClassName,
        nameof(Source)
    };

    public IEnumerable<IMetadataProviderChannel> ProvidesMetadataForChannels { get; }

    /// <summary>
    /// This stays null until UpdateMetadata has run at least once.
    /// </summary>
    public IEnumerable<IMetadataItem> MetadataItems => _metaDataItemList;

    public void UpdateMetadata()
    {
        // This calls base.GetAllMetadata on purpose, because the override below returns this list,
        // and calling it here would recurse.
        _metaDataItemList = new List<IMetadataItem>(base.GetAllMetadata())
        {
            new MetadataItem(MetadataItemNames_LanguageInvariant.DeviceName, DeviceName, SolvaNia.String),
            new MetadataItem(MetadataItemNames_LanguageInvariant.PhysicalChannelName,
                PhysicalChannelNameForMetadata, SolvaNia.String),
            MetadataItem.FromPropertySymbol(this, PhysicalMeasurementSymbol),
            MetadataItem.FromPropertySymbol(this, SensorClassSymbol)
        };

        // Module metadata is added only when a module model exists. The sensor and input items are
        // always added, and null models contribute their own items.
        if (_channelService.ModuleModel != null)
        {
            _metaDataItemList.AddRange(_channelService.ModuleModel.MetadataItems);
        }

        _metaDataItemList.AddRange(SensorModel.MetadataItems);
        _metaDataItemList.AddRange(InputModel.MetadataItems);
    }

    void ICalibrationRequester.ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder)
    {
        // Allow the sensor model to configure the calibration request with any mediation
        // required for it's specific calibration. This is necessary for calibrations
        // like: Shunt calibration of a strain gauge or ASICP current delay calibration.
        SensorModel.ConfigureCalibrationRequest(calibrationRequestBuilder, SampleRate.AcquiredRate);
    }

    void ICalibrationRequester.CompleteCalibrationRequest(double? result)
    {
        SensorModel.CompleteCalibrationRequest(result);
    }

    // Cannot add metadata at this level as it will enter a recursive loop
    public override IEnumerable<IMetadataItem> GetAllMetadata() => MetadataItems;

    protected override void Initialize(IElementCreateInfo info)
    {
        base.Initialize(info);
        // A new channel starts unavailable and unconfigured until hardware initialization and a
        // sensor class selection change that.
        Available = false;
        Configured = false;
        _physicalMeasurementSensorClassMap = new Dictionary<PhysicalMeasurement, HashSet<SensorClass>>();
        // Querying here forces the channel service to be created during initialization. Members
        // that use _channelService rely on it being set.
        QueryService<IChannelService>();
    }

    bool IChannelModel.Available
    {
        get => Available;
        set => Available = value;
    }

    /// <summary>
    ///     Updates the measurement and updates all related properties.
    /// </summary>
    /// <param name="physicalMeasurement">The new PhysicalMeasurement.</param>
    /// <param name="updateChannel">If setting the channel,
    ///     otherwise the analyzer will only update the selected PhysicalMeasurement.</param>
    public void UpdatePhysicalMeasurement(PhysicalMeasurement physicalMeasurement, bool updateChannel)
    {
        // With updateChannel false, only the stored value changes. The models, the Configured flag
        // and the update hook are left as they were.
        PhysicalMeasurement = physicalMeasurement;
        if (!updateChannel)
        {
            return;
        }

        // Update the model (the input and sensor models.
        SensorClass = SupportedSensorClasses.Count() == 1 ? SupportedSensorClasses.First() : DataModels.SensorClass.None;
        UpdateModel();
        UpdateNonPersistedProperties();
        OnPhysicalMeasurementOrSensorClassUpdated();
    }

    /// <summary>
    ///     Updates the SensorClass and updates all related properties.
    /// </summary>
    /// <param name="sensorClass">The new SensorClass.</param>
    /// <param name="updateChannel">
    ///     If setting the channel,
    ///     otherwise the analyzer will only update the selected SensorClass.
    /// </param>
    public void UpdateSensorClass(SensorClass sensorClass, bool updateChannel)
    {
        // With updateChannel false, only the stored value changes, and the existing models stay in
        // place.
        SensorClass = sensorClass;
        if (!updateChannel)
        {
            return;
        }

        UpdateModel();
        UpdateNonPersistedProperties();
        OnPhysicalMeasurementOrSensorClassUpdated();
    }

    /// <summary>
    ///     Called when a PhysicalMeasurement or SensorClass is updated and the Input Channel has updated associated child
    ///     element models (sensor and input models).
    /// </summary>
    protected virtual void OnPhysicalMeasurementOrSensorClassUpdated()
    {
        // Does nothing by default.
    }

    /// <summary>
    ///     reads the physical measurement to channel map from the MEF service and initializes the
    ///     _physicalMeasurementSensorClassMap
    /// </summary>
    private void UpdatePhysicalMeasurementSensorClassMap()
    {
        // The map is rebuilt from scratch, and the None measurement always maps to the None sensor
        // class, so None is always a supported measurement.
        _physicalMeasurementSensorClassMap.Clear();
        _physicalMeasurementSensorClassMap.Add(PhysicalMeasurement.None,
            new HashSet<SensorClass> { DataModels.SensorClass.None });

        var physicalMeasurementProviders = Host.GetSharedExportedValues<IPhysicalMeasurementProvider>();
        var sensorModelProviders = Host.GetSharedExportedValues<ISensorModelProvider>();
        var inputModelProviders = Host.GetSharedExportedValues<IInputModelProvider>();
        foreach (var physicalMeasurementProvider in physicalMeasurementProviders)
        {
            var physicalMeasurement = physicalMeasurementProvider.PhysicalMeasurement;
            foreach (var sensorModelProvider in sensorModelProviders)
            {
                if (!sensorModelProvider.IsSupported(physicalMeasurement))
                {
                    continue;
                }

                var sensorClass = sensorModelProvider.SensorClass;
                foreach (var inputModelProvider in inputModelProviders)
                {
                    if (!inputModelProvider.IsSupported(
                            physicalMeasurement,
                            sensorClass,
                            Datasheet))
                    {
                        continue;
                    }

                    // A measurement appears as a key only if at least one sensor class has a
                    // matching input model for this datasheet. Measurements with no usable sensor
                    // class are left out entirely.
                    if (!_physicalMeasurementSensorClassMap.ContainsKey(physicalMeasurement))
                    {
                        _physicalMeasurementSensorClassMap.Add(physicalMeasurement,
                            new HashSet<SensorClass>());
                    }

                    _physicalMeasurementSensorClassMap[physicalMeasurement].Add(sensorClass);
                    // One compatible input provider is enough to record this sensor class, so the
                    // remaining input providers are skipped.
                    break;
                }
            }
        }
    }

    public IEnumerable<SensorClass> GetSupportedSensorClassesForPhysicalMeasurement(
        PhysicalMeasurement physicalMeasurement)
    {
        // A measurement that is missing from the map yields only the None sensor class, not an
        // empty list.
        if (!_physicalMeasurementSensorClassMap.ContainsKey(physicalMeasurement))
        {
            return new List<SensorClass> { DataModels.SensorClass.None };
        }

        return _physicalMeasurementSensorClassMap[physicalMeasurement];
    }

    public virtual void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
    {
        if (propertyName == MessageCollection.MessagesName ||
            IsIgnoredAlarmProperty(propertyName))
        {
            return;
        }

        //Changes to the ExpectedMax/ExpectedMin setting do not require a pending channel.
        if (propertyName == nameof(ExpectedMaximum) || propertyName == nameof(ExpectedMinimum))
        {
            return;
        }

        //These values anyway end up getting updated when the Task is created. Hence we can ignore these changes.
        if (propertyName == nameof(SampleRate))
        {
            return;
        }


        // Enabling or disabling a channel, or changing its availability, adds or removes it from
        // the task rather than modifying it. The channel is added only when it is both enabled and
        // available.
        if (propertyName == nameof(Disabled) ||
            propertyName == nameof(Available))
        {
            if (!Disabled && Available)
            {
                context.AddPendingChannelToAdd(this);
            }
            else
            {
                context.AddPendingChannelToRemove(this);
            }
        }
        else
        {
            // Any other property change that was not filtered out above marks the channel for
            // modification.
            context.AddPendingChannelToModify(this);
        }
    }

    private bool IsIgnoredAlarmProperty(string propertyName)
    {
        // Only alarm property changes are ignored, and Disabled is not among them.
        if (!propertyName.IsChannelAlarmPropertyChange())
        {
            return false;
        }

        // If the property changed is any alarm property other than disabled, we still need to
        // create a pending channel in case the Alarm is being re-used somehow and is attached to a
        // new Accessory.
        return propertyName != nameof(Disabled);
    }

    public void GetPendingChannelsForComponentAdded(
        Element owner,
        IReconfigureCuratorContext context)
    {
        // Noop
    }

    public void GetPendingChannelsForComponentRemoved(
        Element owner,
        IReconfigureCuratorContext context)
    {
        // Noop
    }

    // UI Model will query various services to see if the element supports a certain feature/behavior/other service.

    /// <summary>
    ///     Queries a service on this obect.
    /// </summary>
    /// <typeparam name="T">The type of service to query.</typeparam>
    /// <returns>The service of type T requested, or null if this object does not implement the specified service.</returns>
    public override QueryResult<T> QueryService<T>()
    {
        var result = base.QueryService<T>();

        // The channel service is created on first request and returned together with the base result.
        if (typeof(T) == typeof(IChannelService))
        {
            // The channel service is created once and then reused on every later query.
            if (_channelService == null)
            {
                _channelService = CreateChannelService();
            }

            return new QueryResult<T>(_channelService as T, result);
        }

        if (typeof(T) == typeof(IDetailsProvider))
        {
            return new QueryResult<T>(InputChannelDetailsProvider.Instance as T);
        }

        return result;
    }

    /// <summary>
    /// Creates the channel service of this channel.
    /// </summary>
    /// <returns>The channel service of this channel.</returns>
    internal virtual IChannelService CreateChannelService()
    {
        return new InputChannelService(this);
    }

    private IChannelService _channelService;

    /// <summary>
    /// Creates the datasheet for the given product, initializes the sensor and input models
    /// and the Physical Measurement Sensor Class map.
    /// </summary>
    /// <param name="productIdentifier">
    /// ProductIdentifier of the selected device
    /// </param>
    internal virtual void InitializeModelCore(ulong productIdentifier)
    {
        // Create a temporary datasheet to find the slot number for the full hardware identifier.
        var foundationIdentifier = new HardwareIdentifier((uint)productIdentifier, ChannelName);
        // This first datasheet serves only to read the slot number; the datasheet that is kept is
        // built from the full identifier.
        var foundationDatasheet = CreateDatasheet(foundationIdentifier);

        var identifier = _channelService.GetFullHardwareIdentifierForDatasheet(productIdentifier, foundationDatasheet.SlotNumber);

        Datasheet = CreateDatasheet(identifier);

        // The models are initialized against the new datasheet before the map is built. If no
        // sensor class is set, these are the null models.
        var mediator = InputModel.CreateMediator(this);
        SensorModel.InitializeModel(PhysicalMeasurement, mediator);
        InputModel.InitializeModel(Host, Datasheet, mediator);

        // The supported-class map depends on Datasheet, so it must be rebuilt after Datasheet is
        // assigned.
        UpdatePhysicalMeasurementSensorClassMap();
        UpdateNonPersistedProperties();
    }

    /// <summary>
    /// Returns true if this channel is fully compatible with <paramref name="other"/>,
    /// meaning the whole Channel Configuration dialog would work as expected, and
    /// OK/Apply are allowed even with input trigger errors.
    /// </summary>
    /// <param name="other">The channel being compared by PropertiesMatch.</param>
    /// <returns></returns>
    internal abstract bool IsCompatibleCore(InputChannelModel other);

    /// <summary>
    /// Checks whether the source channel is compatible with this channel.
    /// </summary>
    /// <param name="source">
    /// Source channel to check the compatibility.
    /// </param>
    /// <returns>
    /// ConfigurationStatus - Indicates whether the source channel is compatible or not.
    /// Successful Configuration if no physical measurement sensor class configuration errors, or Configuration Failure if hardware is not compatible.
    /// </returns>
    internal ConfigurationStatus CanReassignChannelConfigurationCore(
        InputChannelModel source)
    {
        return VerifyChannelsCompatible(source, false);
    }

    /// <summary>
    /// Copies the configuration of the copied channel onto the current channel.
    /// </summary>
    /// <param name="copiedChannel"></param>
    /// Source channel to copy configuration onto the current channel
    /// <returns> 
    /// ConfigurationStatus - Indicates a successful configuration, the channel properties are successfully reconfigured on the selected channel
    /// </returns>
    internal virtual ConfigurationStatus ReceiveChannelConfigurationCore(InputChannelModel copiedChannel)
    {
        // Save off reference to old models for configuration
        var oldSensorModel = copiedChannel.SensorModel;
        var oldInputModel = copiedChannel.InputModel;

        // Compatibility is checked before anything is removed, so a failed check leaves this
        // channel unchanged.
        var configStatus = VerifyChannelsCompatible(copiedChannel, false);
        if (configStatus != ConfigurationStatus.ConfigurationSucceeded)
        {
            return configStatus;
        }

        // Remove Sensor and Input models
        if (SensorModel != NullSensorModel.Instance)
        {
            RemoveComponent(SensorModel);
        }
        if (InputModel != NullInputModel.Instance)
        {
            RemoveComponent(InputModel);
        }

        // Replace with new models
        var newInputModel = CreateInputModel(copiedChannel.PhysicalMeasurement, copiedChannel.SensorClass);
        var mediator = newInputModel.CreateMediator(this);
        newInputModel.InitializeModel(Host, Datasheet, mediator);

        // Reparent the new sensor under our channel and intialize it.
        oldSensorModel.ReparentUnder(this);
        oldSensorModel.InitializeModel(copiedChannel.PhysicalMeasurement, mediator);

        AddComponent(newInputModel);
        newInputModel.InitializeDefaults(); // Initializes defaults like Default Spec etc
        // Defaults are applied first, and the received configuration then overrides them.
        // Reversing these two calls would discard the copied settings.
        newInputModel.ReceiveConfiguration(oldInputModel); // Receives configuration like sample Format, Data Format etc
        oldSensorModel.ConfigureHardwareSpecificSettings(newInputModel);

        // If we have an StickyVoltageOutput sensor model and a LoadcellInputModel, we have to make sure we get the old channels DefaultSpec
        if (oldSensorModel is StickyVoltageOutputSensorModel &&
            oldInputModel is LoadCellInputModel)
        {
            newInputModel.DefaultSpec = oldSensorModel.DefaultSpec;
        }

        // These calls pass false so they only record the values. The models were already rebuilt
        // above, and passing true would replace them again.
        UpdatePhysicalMeasurement(copiedChannel.PhysicalMeasurement, false);
        UpdateSensorClass(copiedChannel.SensorClass, false);
        // The full name is carried over only when it does not contain the source, so a name
        // derived from the source is not copied onto another channel.
        if (!copiedChannel.FullName.Contains(copiedChannel.Source))
        {
            // The copied name is only made unique against existing names; it is not otherwise
            // changed.
            FullName = Host.ActivePefSystemManager().GetValidAndUniqueFullName(copiedChannel.FullName, FullName, false); // Only potentially resolves conflicts
        }
        WarningAlarm = copiedChannel.WarningAlarm;
        CriticalAlarm = copiedChannel.CriticalAlarm;
        UpdateNonPersistedProperties();
        OnPhysicalMeasurementOrSensorClassUpdated();
        return configStatus;
    }

    /// <summary>
    /// Checks the compatibility of the copied channel with this channel.
    /// </summary>
    /// <param name="source">
    /// Source channel to check the compatibility.
    /// </param>
    /// <param name="checkElectricalRanges">
    /// Indicates whether the electrical range needs to be verified or not.
    /// </param>
    /// <returns>
    /// ConfigurationStatus - Indicates whether the source channel is compatible or not,
    /// also with respect to the electrical range, if set.
    /// Successful configuration if no physical measurement sensor class configuration errors, or configuration errors if hardware is not compatible.
    /// </returns>
    public ConfigurationStatus VerifyChannelsCompatible(
        IChannelModel source,
        bool checkElectricalRanges)
    {
        // A source that is not an input channel fails with a hidden error rather than a
        // per-property error.
        if (source is not InputChannelModel inputSource)
        {
            return ConfigurationStatus.HiddenConfigurationError;
        }

        var inputModel = inputSource.InputModel;
        var sensorModel = inputSource.SensorModel;

        // SupportedPhysicalMeasurements is the map's key set, so this check guarantees that the
        // indexer below cannot throw.
        if (!SupportedPhysicalMeasurements.Contains(inputSource.PhysicalMeasurement))
        {
            return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(FullName,
                LocalizedStrings.PhysicalMeasurement);
        }

        if (!_physicalMeasurementSensorClassMap[inputSource.PhysicalMeasurement]
                .Contains(inputSource.SensorClass))
        {
            return ConfigurationStatus.ConfigurationErrorForAliasAndProperty(FullName,
                LocalizedStrings.SensorClass);
        }

        // This input model is built only to test compatibility against this channel's datasheet.
        // It is never added as a component.
        var targetInputModel = CreateInputModel(inputSource.PhysicalMeasurement, inputSource.SensorClass);
        var mediator = targetInputModel.CreateMediator(this);
        targetInputModel.InitializeModel(Host, Datasheet, mediator);
        var configurationStatus = targetInputModel.CanReceiveConfiguration(
            inputModel,
            FullName,
            sensorModel);

        if (!configurationStatus.Success)
        {
            return configurationStatus;
        }

        // If we're checking the electrical ranges, we need to make sure we both have ranged input
        // models and that the source's electrical range is supported by the target.
        if (checkElectricalRanges
            && targetInputModel is RangeInputModel targetRangeInputModel
            && inputModel is RangeInputModel sourceRangeInputModel
            && sensorModel is RangeSensorModel rangeInputSensorModel)
        {
            // The source's electrical minimum and maximum, paired with the source's electrical
            // units, must appear exactly in the target's supported range list.
            var electricalRange = new MeasurementValueFormatter.ValueAndUnit<Range<double>>(
                new(
                    rangeInputSensorModel.ElectricalMinimum,
                    rangeInputSensorModel.ElectricalMaximum),
                sourceRangeInputModel.ElectricalUnits);
            if (!targetRangeInputModel.SupportedElectricalRanges.Contains(electricalRange))
            {
                return ConfigurationStatus.ConfigurationErrorForAlias(FullName);
            }
        }

        return ConfigurationStatus.ConfigurationSucceeded;
    }
} // public abstract class InputChannelModel
