/*
 * Gives every analog input view model an optional excitation sub-view-model and folds it into
 * refresh triggers, nested view models and command content. The field starts as the null
 * excitation view model. Initialize replaces it only when the model carries a real excitation
 * model, and CleanUp puts the null instance back. Because of this, every member can call into the
 * excitation view model without a null check, whether it runs before Initialize or after CleanUp.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    /// <summary>
    /// An analog view model node.
    /// </summary>
    internal abstract class AnalogInputViewModel : AnalogFilteredInputViewModel, IModelObserver
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance of the <see cref="AnalogInputViewModel"/> class.
        /// </summary>
        protected AnalogInputViewModel(AnalogInputModel model)
            : base(model)
        {
        }

        #endregion
        #region IViewModel Implementation

        /// <inheritdoc/>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                var causes = new List<string>(base.PropertiesCausingRefresh);
                // Appends the excitation view model's triggers after the base ones, so a change to
                // an excitation property also refreshes this node.
                causes.AddRange(_excitationViewModel.PropertiesCausingRefresh);
                return causes;
            }
        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            base.Initialize();

            // Compares against the singleton null excitation model, so inputs without excitation
            // keep the null view model.
            if (Model.ExcitationModel != NullExcitationModel.Instance)
            {
                // The cast throws if the excitation model's view model is not an
                // ExcitationViewModel.
                _excitationViewModel = (ExcitationViewModel)Model.ExcitationModel.CreateViewModel();
                _excitationViewModel.Initialize();
            }

            // Raised last, so DetailsChanged listeners already see the excitation view model.
            RefreshDetails();
        }

        /// <inheritdoc/>
        public override IEnumerable<IViewModel> NestedViewModels
        {
            // Always appends, so the null excitation view model is listed too when there is no
            // excitation.
            get { return base.NestedViewModels.Append(_excitationViewModel); }
        }

        /// <inheritdoc/>
        public override void CleanUp()
        {
            base.CleanUp();

            _excitationViewModel.CleanUp();
            // Resetting after cleanup keeps later calls from reaching a cleaned-up excitation view
            // model.
            _excitationViewModel = NullExcitationViewModel.Instance;
        }

        #endregion

        private AnalogInputModel Model
        {
            get { return ((AnalogInputModel)base.Model); }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            // Excitation commands are added after the base commands in the same context.
            _excitationViewModel.CreateCommandContent(context);
        }

        /// <summary>
        /// This initial value lets members called before Initialize work on the null object.
        /// </summary>
        private ExcitationViewModel _excitationViewModel = NullExcitationViewModel.Instance;
    }
}
