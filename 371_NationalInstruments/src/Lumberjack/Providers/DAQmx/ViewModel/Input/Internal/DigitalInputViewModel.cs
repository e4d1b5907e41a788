/*
 * Builds the configuration view model for digital inputs, which offers only the settings of an
 * attached digital filter. Its values are reported in count units. It watches the model for a
 * DigitalFilterModel being added or removed, and it creates, initializes or cleans up the child
 * filter view model to match. A MEF-exported provider creates it for each DigitalInputModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal sealed class DigitalInputViewModel : InputViewModel, IModelObserver
    {
        private DigitalFilterViewModel _digitalFilterViewModel = NullDigitalFilterViewModel.Instance;

        public DigitalInputViewModel(DigitalInputModel model) : base(model)
        {
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Only the filter's commands are shown; base command content is not added.
            _digitalFilterViewModel.CreateCommandContent(context);
        }

        public override IUnits Units => new MetricUnits(Unit.Count);

        /// <summary>
        /// Only the filter's property names are listed; base names are not included.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh => new List<string>(_digitalFilterViewModel.PropertiesCausingRefresh);

        private DigitalInputModel Model => base.Model as DigitalInputModel;

        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = @"If the model deviates from the expected type, it's converted incorrectly.")]
        public override IEnumerable<IViewModel> NestedViewModels => new[] { _digitalFilterViewModel };

        #region Initialization / Cleanup

        public override void Initialize()
        {
            base.Initialize();
            
            // If the configuration isn't yet in the active model, then we don't want to be notified of model changes. We'll get called
            // again after it is added to the model.
            if (Model.Rooted)
                Model.AddObserver(this);

            // Runs whether or not the observer was registered, so an unrooted model still gets its
            // existing filter view model.
            if (Model.DigitalFilterModel != NullDigitalFilterModel.Instance)
            {
                _digitalFilterViewModel = Model.DigitalFilterModel.CreateViewModel() as DigitalFilterViewModel;
                _digitalFilterViewModel.Initialize();
            }

            RefreshDetails();
        }

        public override void CleanUp()
        {
            base.CleanUp();

            // The observer is removed without checking Rooted, even though Initialize only adds it
            // when the model is rooted.
            Model.RemoveObserver(this);

            _digitalFilterViewModel.CleanUp();
            _digitalFilterViewModel = NullDigitalFilterViewModel.Instance;
        }

        #endregion

        #region IModelObserver implementation

        // Not currently used, but called by the model.
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Replaces the filter view model and refreshes so the new filter settings appear.
            if (newComponent is DigitalFilterModel digitalFilterModel)
            {
                _digitalFilterViewModel = digitalFilterModel.CreateViewModel() as DigitalFilterViewModel;
                _digitalFilterViewModel.Initialize();
                RefreshDetails();
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is DigitalFilterModel)
            {
                // Cleans up the filter view model, reverts to the placeholder and refreshes so the
                // filter settings disappear.
                _digitalFilterViewModel.CleanUp();
                _digitalFilterViewModel = NullDigitalFilterViewModel.Instance;
                RefreshDetails();
            }
        }

        // Not currently used, but called by the model.
        public bool ModelDetached(Element modelElement)
        {
            // Returns true and does nothing else.
            return true;
        }

        #endregion
    }

    /// <summary>
    /// The MEF export makes this provider discoverable, and it returns a DigitalInputViewModel for
    /// each DigitalInputModel.
    /// </summary>
    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class DigitalInputViewModelProvider : ConfigurationViewModelProvider<DigitalInputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(DigitalInputModel model)
        {
            return new DigitalInputViewModel(model);
        }
    }
}
