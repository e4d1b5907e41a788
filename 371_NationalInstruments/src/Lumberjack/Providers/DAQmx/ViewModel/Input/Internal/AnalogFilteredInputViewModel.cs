/*
 * Builds the configuration UI for an analog input whose model can own a filter component, and
 * keeps a nested filter view model in step with that filter. Initialize registers this object as a
 * model observer when the model is rooted and creates the filter view model if the model already
 * holds a real filter. Later, ComponentAdded and ComponentRemoved swap the filter view model, and
 * each swap ends with RefreshDetails. The field falls back to a null-object instance, so every
 * member can call it without a null check. CleanUp unsubscribes from the model and releases the
 * nested view model.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// Configuration provider view model base for analog inputs that can support filtering
    /// </summary>
    internal abstract class AnalogFilteredInputViewModel : RangeInputViewModel, IModelObserver
    {
        /// <summary>
        /// Null-object default. PropertiesCausingRefresh, NestedViewModels and CleanUp call this
        /// field unconditionally, so it must never be set to null.
        /// </summary>
        private FilterViewModel _filterViewModel = NullFilterViewModel.Instance;

        protected AnalogFilteredInputViewModel(AnalogFilteredInputModel model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // The result is the base list plus "Filter" plus whatever the current filter view
                // model reports, so the list changes whenever the filter view model is swapped.
                var properties = new List<string>(base.PropertiesCausingRefresh) {"Filter"};
                properties.AddRange(_filterViewModel.PropertiesCausingRefresh);
                return properties;
            }
        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            base.Initialize();

            // The observer is added only for rooted models, yet CleanUp removes it
            // unconditionally.
            if (Model.Rooted)
                Model.AddObserver(this);

            // The filter is compared against the shared null model instance; the cast below
            // assumes a real filter model always creates a FilterViewModel.
            if (Model.FilterModel != NullFilterModel.Instance)
            {
                _filterViewModel = (FilterViewModel)Model.FilterModel.CreateViewModel();
                _filterViewModel.Initialize();
            }

            // This runs after the filter view model exists, so the refresh sees the filter's
            // state.
            RefreshDetails();
        }

        /// <inheritdoc/>
        public override IEnumerable<IViewModel> NestedViewModels => new IViewModel[] { _filterViewModel };

        /// <inheritdoc/>
        public override void CleanUp()
        {
            base.CleanUp();

            Model.RemoveObserver(this);

            _filterViewModel.CleanUp();

            // Resetting to the null object lets a later Initialize or ComponentAdded start from
            // the same state as a new instance.
            _filterViewModel = NullFilterViewModel.Instance;
        }

        /// <summary>
        /// The as-cast yields null if the base model is not an AnalogFilteredInputModel.
        /// </summary>
        private AnalogFilteredInputModel Model => base.Model as AnalogFilteredInputModel;

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            var filteringConfigurationTabName = FilteringConfigurationTabDefinition.Instance.Name;
            // Both warning texts are always added to the Advanced filtering tab; the filter
            // selector and filter details are added only when the model supports filtering.
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Advanced, filteringConfigurationTabName))
            {
                context.Add(WholeModuleFilterWarningTextCommand.Instance, WholeModuleFilterWarningTextCommand.VisualFactory);

                if (Model.SupportsFiltering)
                {
                    // Timing-mode-based filter models get a filter mode selector; every other
                    // filter model gets a filter type selector.
                    if (Model.FilterModel is AdcTimingModeBasedFilterModel)
                        context.AddEnumCommand(SetFilterModeCommand.Instance);
                    else
                        context.AddEnumCommand(SetFilterTypeCommand.Instance);

                    _filterViewModel.CreateCommandContent(context);
                }

                context.Add(SampleRateFilterWarningTextCommand.Instance, SampleRateFilterWarningTextCommand.VisualFactory);
            }
        }

        /// <summary>
        /// Property changes are ignored; only adding and removing filter components change this
        /// view model.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Only filter components trigger a swap: a new view model is created for the added
            // filter, initialized, and then the details are refreshed.
            if (newComponent is NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.FilterModel filterModel)
            {
                _filterViewModel = (FilterViewModel)filterModel.CreateViewModel();
                _filterViewModel.Initialize();

                RefreshDetails();
            }
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // When a filter component is removed, the current filter view model is cleaned up and
            // replaced by the null object before the refresh.
            if (oldComponent is NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.FilterModel)
            {
                _filterViewModel.CleanUp();
                _filterViewModel = NullFilterViewModel.Instance;

                RefreshDetails();
            }
        }

        public bool ModelDetached(Element modelElement) => true;
    }
}
