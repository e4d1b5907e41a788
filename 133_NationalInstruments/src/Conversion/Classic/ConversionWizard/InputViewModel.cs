using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Class provides the framework for the Conversion Wizard. This class coordinates between 
    /// the different scenarios of the wizard and manages switching between them. 
    /// </summary>
    internal class InputViewModel : ViewModelBase
    {
        #region Public Variables
        /// <summary>
        /// The conversion data that is used for this view.
        /// </summary>
        public ConversionInfo ConversionData { get; set; }

        /// <summary>
        /// Returns the current stage of the wizard, so that the current viewmodel
        /// is switched to the correct one.
        /// </summary>
        public int CurrentViewIndex
        {
            // Setting it swaps the shown view model; the value must be a valid index into
            // _viewModels.
            get { return _currentViewIndex; }
            set
            {
                _currentViewIndex = value;
                // Every assignment raises ActiveViewModel changed, even when the index is
                // unchanged.
                ActiveViewModel = GetActiveViewModel(_currentViewIndex);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new InputViewModel with the given data.
        /// </summary>
        /// <param name="currentStage">Current input stage.</param>
        /// <param name="conversionData">Conversion data.</param>
        /// <param name="applicationViewModel">Application viewmodel.</param>
        internal InputViewModel(InputViewStage currentStage, ConversionInfo conversionData, 
            ApplicationViewModel applicationViewModel)
        {
            // The stage enum value is used directly as the list index, so enum order must match
            // CreateWizardViewModels.
            _currentViewIndex = (int)currentStage;
            ConversionData = conversionData;
            _applicationViewModel = applicationViewModel;
            _viewModels = CreateWizardViewModels();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// An index outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        private ViewModelBase GetActiveViewModel(int currentViewIndex)
        {
            return _viewModels[currentViewIndex];
        }

        /// <summary>
        /// Create the individual viewmodels.
        /// </summary>
        /// <returns>The viewmodels in the order of the input view stages.</returns>
        private List<ViewModelBase> CreateWizardViewModels()
        {
            // The order added here must match the InputViewStage values: drag and drop, then
            // hover, then drop.
            List<ViewModelBase> viewModels = new List<ViewModelBase>();

            DragAndDropViewModel dragAndDrop = new DragAndDropViewModel(ConversionData, _applicationViewModel);
            dragAndDrop.ChangeInputView += ChangeInputViewHandler;
            viewModels.Add(dragAndDrop);

            DragHoverViewModel dragAndHover = new DragHoverViewModel(ConversionData);
            dragAndHover.ChangeInputView += ChangeInputViewHandler;
            viewModels.Add(dragAndHover);

            // Every stage shares ConversionData, so items added in one stage appear in the others.
            DropViewModel dataGrid = new DropViewModel(ConversionData, _applicationViewModel);
            dataGrid.ChangeInputView += ChangeInputViewHandler;
            viewModels.Add(dataGrid);

            return viewModels;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This returns the current active viewmodel depending on the current stage.
        /// </summary>
        public ViewModelBase ActiveViewModel
        {
            get
            {
                if (_activeViewModel == null)
                {
                    // Before any stage change, the start stage passed to the constructor decides
                    // the view model.
                    return GetActiveViewModel(CurrentViewIndex);
                }
                return _activeViewModel;
            }
            set
            {
                _activeViewModel = value;
                NotifyPropertyChanged(ActiveViewModelPropertyName);
            }
        }

        /// <summary>
        /// Returns the list of viewmodels that are shown by the wizard.
        /// </summary>
        public IList<ViewModelBase> WizardViewModels { get { return _viewModels; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Change view on drag.
        /// </summary>
        public void ChangeViewOnDrag()
        {
            // Moves forward only from the empty drag and drop view; calls in any other stage are
            // ignored.
            if (CurrentViewIndex == (int)InputViewStage.DragAndDropView)
            {
                ++CurrentViewIndex;
            }
        }

        /// <summary>
        /// Change views on drop.
        /// </summary>
        public void ChangeViewOnDrop()
        {
            // Moving forward one from hover gives the drop view, which relies on the stage order.
            if (CurrentViewIndex == (int)InputViewStage.DragHoverView)
            {
                ++CurrentViewIndex;
            }
        }

        /// <summary>
        /// Change views on drag leave.
        /// </summary>
        public void ChangeViewOnDragLeave()
        {
            // Steps back one from hover to the drag and drop view; other stages are left
            // unchanged.
            if (CurrentViewIndex == (int)InputViewStage.DragHoverView)
            {
                --CurrentViewIndex;
            }

        }

        /// <summary>
        /// Change input views.
        /// </summary>
        /// <param name="newStage">The stage to change to.</param>
        public void ChangeInputView(InputViewStage newStage)
        {
            // Undefined enum values, such as a cast out-of-range int, are ignored instead of
            // indexing past the list.
            if (Enum.IsDefined(typeof (InputViewStage), newStage))
            {
                CurrentViewIndex = (int)newStage;
            }
        }

        /// <summary>
        /// The change input view handler.
        /// </summary>
        private void ChangeInputViewHandler(object sender, ChangeInputViewEventArgs args)
        {
            ChangeInputView(args.ViewStage); 
        }
        #endregion

        #region Private Variables
        internal const string ActiveViewModelPropertyName = "ActiveViewModel";
        private ViewModelBase _activeViewModel;
        private List<ViewModelBase> _viewModels;
        private int _currentViewIndex;
        private ApplicationViewModel _applicationViewModel;
        #endregion
    }
}
