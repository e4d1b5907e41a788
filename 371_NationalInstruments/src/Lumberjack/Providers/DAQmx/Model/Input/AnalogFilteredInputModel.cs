using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using DataTypes = NationalInstruments.DataTypes;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Represents analog filtered input channel configuration.
    /// </summary>
    public abstract class AnalogFilteredInputModel : RangeInputModel
    {
        /// <summary>
        /// Set during InitializeModel; members that use it assume initialization has run, and it is
        /// never null afterwards because the null strategy is used as a fallback.
        /// </summary>
        private IHardwareFilterManagementStrategy _hardwareFilterManagementStrategy;

        /// <summary>
        /// Name of Filter model, for testing purposes only.
        /// </summary>
        public const string FilterName = "Filter";

        /// <summary>
        /// FilterSymbol property symbol.
        /// </summary>
        public static readonly PropertySymbol FilterSymbol = UIModel.ExposePropertySymbol<AnalogFilteredInputModel>(FilterName, Filter.None);

        /// <summary>
        /// Gets the filter model.
        /// </summary>
        public Filtering.FilterModel FilterModel => Components.OfType<Filtering.FilterModel>().SingleOrDefault() ?? NullFilterModel.Instance;

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        public Filter Filter
        {
            get { return ImmediateValueOrDefault<Filter>(FilterSymbol); }
            private set { SetOrReplaceImmediateValue(FilterSymbol, value); }
        }

        /// <summary>
        /// Gets a Boolean indicating whether the model has supported filters.
        /// </summary>
        public bool SupportsFiltering => !(_hardwareFilterManagementStrategy is NullHardwareFilterManagementStrategy);

        /// <summary>
        /// Gets an enumerable of supported filter enumerators.
        /// </summary>
        public IEnumerable<Filter> SupportedFilters => _hardwareFilterManagementStrategy.SupportedFilters;

        /// <summary>
        /// Gets the default value for the <see cref="Filter"/> property.
        /// </summary>
        public Filter DefaultFilter => _hardwareFilterManagementStrategy.DefaultFilter;

        /// <summary>
        /// Gets the filter label string.
        /// </summary>
        /// <param name="filter">Filter to get the label for.</param>
        /// <returns>Filter label string.</returns>
        public string GetFilterLabel(Filter filter)
        {
            return _hardwareFilterManagementStrategy.GetLabel(filter);
        }

        /// <summary>
        /// Gets a value indicating whether the task must be commited before setting again the Filter property.
        /// </summary>
        public bool RequiresFilterSynchronization => !Datasheet.SupportsPerChannelFilterSettings;

        internal new IAnalogFilterCapabilities Datasheet => base.Datasheet as IAnalogFilterCapabilities;

        internal override void InitializeModel(ICompositionHost host, IDatasheet datasheet, IConfigurationMediator configurationMediator)
        {
            // The base must run first so the datasheet is available to the strategy and filter
            // model set up below.
            base.InitializeModel(host, datasheet, configurationMediator);

            InitializeHardwareFilterManagementStrategy(host);

            // Must follow the strategy setup, because the default filter comes from the strategy.
            InitializeFilterModel(host);
        }

        private void InitializeHardwareFilterManagementStrategy(ICompositionHost host)
        {
            // SingleOrDefault throws if more than one provider claims support; none leads to the
            // null strategy.
            var filterStrategyProvider = host.GetSharedExportedValues<IHardwareFilterManagementStrategyProvider>()
                                             .SingleOrDefault(p => p.IsSupported(Datasheet, this));

            if (filterStrategyProvider == null)
            {
                _hardwareFilterManagementStrategy = NullHardwareFilterManagementStrategy.Instance;
                _hardwareFilterManagementStrategy.Initialize(Datasheet);
                return;
            }

            var elementInfo = new ElementCreateInfo(host);
            _hardwareFilterManagementStrategy = filterStrategyProvider.Create(elementInfo, Datasheet);
            _hardwareFilterManagementStrategy.Initialize(Datasheet);
        }

        /// <summary>
        /// Changes the selected filter. This method is used to avoid querying the datasheet for each filter change.
        /// </summary>
        /// <param name="filter">The new selected filter.</param>
        /// <param name="overridingHost">Optional, allows overriding the host used.</param>
        public void UpdateFilter(Filter filter, ICompositionHost overridingHost = null)
        {
            // Skips only when the filter is unchanged and a real model exists, so an unchanged
            // filter with no model still gets a model built.
            if (Filter == filter &&
                !(FilterModel is NullFilterModel))
                return;

            // The filter value is stored before the model is replaced, so the new model is
            // initialized with it.
            Filter = filter;

            var oldModel = FilterModel;
            // Comparison is by reference against the shared null instance, which is never added as
            // a component.
            if (oldModel != NullFilterModel.Instance)
                RemoveComponent(oldModel);

            var host = overridingHost ?? Host;

            var newModel = CreateFilterModel(filter, host);
            // When no provider matches, the filter value stays set but no filter model is
            // attached.
            if (newModel == NullFilterModel.Instance)
                return;

            // The model is added before being initialized, and initialized with the datasheet
            // before the filter and defaults are applied.
            AddComponent(newModel);
            newModel.InitializeModel(Datasheet, host);
            newModel.InitializeFilter(Filter);
            newModel.InitializeDefaults();
        }

        internal void InitializeFilterModel(ICompositionHost host)
        {
            // A model already present, for example loaded from a saved configuration, is
            // reinitialized with its saved filter rather than reset to the default.
            if (FilterModel != NullFilterModel.Instance)
            {
                FilterModel.InitializeModel(Datasheet, host);
                FilterModel.InitializeFilter(Filter);
                return;
            }

            UpdateFilter(DefaultFilter, host);
        }

        /// <summary>
        /// Gets the name of the properties that cause metadata item changes when they are updated.
        /// </summary>
        public override IReadOnlyList<string> PropertiesCausingMetadataItemsChange
        {
            get
            {
                // Built once and cached; the base list is copied and the filter property name
                // added.
                return _propertiesCausingMetadataItemsChange ??=
                    new List<string>(base.PropertiesCausingMetadataItemsChange) { FilterName };
            }
        }

        /// <summary>
        /// Gets the metadata items associated with the model.
        /// </summary>
        public override IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                var metadata = new List<IMetadataItem>(base.MetadataItems);

                // Filter metadata is reported only when a real filter model exists.
                if (FilterModel != NullFilterModel.Instance)
                {
                    metadata.Add(new Lumberjack.Core.ProcessingElementManagerFramework.MetadataItem(MetadataItemNames_LanguageInvariant.Filter, FilterModel.FilterTypeMetadata, DataTypes.SolvaNia.String));
                    metadata.AddRange(FilterModel.MetadataItems);
                }

                return metadata;
            }
        }

        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange;

        internal override void ConfigureChannel(IDaqTask task, string physicalChannel, string nameToAssignToChannel)
        {
            var filterModel = FilterModel;
            // With the null filter model this call relies on the null model's own handling; the
            // physical channel name is not used.
            filterModel.ConfigureHardwareFilter(task, nameToAssignToChannel, Filter);
        }

        internal override void ReceiveConfiguration(InputModel otherInputModel)
        {
            // Nothing is copied from inputs of other kinds, not even the base configuration.
            if (!(otherInputModel is AnalogFilteredInputModel otherAnalogFilteredInputModel))
                return;

            base.ReceiveConfiguration(otherInputModel);

            // The base configuration is still copied when the source filter is unsupported here;
            // only the filter is skipped.
            if (!SupportedFilters.Contains(otherAnalogFilteredInputModel.Filter))
                return;

            UpdateFilter(otherAnalogFilteredInputModel.Filter);
            FilterModel.ReceiveConfiguration(otherAnalogFilteredInputModel.FilterModel);
        }

        private Filtering.FilterModel CreateFilterModel(Filter filter, ICompositionHost host)
        {
            // It is possible that the host is null when writing tests.
            var validHost = host != null;

            var candidateFilterModelProviders = validHost ? host.GetSharedExportedValues<IFilterModelProvider>() : null;
            // SingleOrDefault throws if several providers claim the same filter.
            var filterModelProvider = candidateFilterModelProviders?.SingleOrDefault(p => p.IsSupported(filter, Datasheet, this));

            if (filterModelProvider == null)
                return NullFilterModel.Instance;

            var elementInfo = new ElementCreateInfo(host);
            Filtering.FilterModel filterModel = filterModelProvider.CreateModel(elementInfo);

            // A provider that returns null is treated the same as no provider.
            return filterModel ?? NullFilterModel.Instance;
        }

        /// <summary>
        /// Queries a service of this model.
        /// </summary>
        /// <typeparam name="T">Type specifying the service to be queried.</typeparam>
        /// <returns>QueryResult of type T.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Every instance shares one details provider.
            if (typeof(T) == typeof(IDetailsProvider))
            {
                return new QueryResult<T>(AnalogFilteredInputDetailsProvider.Instance as T);
            }
            return base.QueryService<T>();
        }
    }
}
