using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using static NationalInstruments.PanelCommon.SourceModel.ControlExtensions;
using static NationalInstruments.PanelCommon.SourceModel.IPanelControlModelExtensions;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// The design time tool for directly interacting with the panel designer.
	/// </summary>
	public class PanelTool : DesignerTool
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelTool"/> class.
        /// </summary>
        /// <param name="viewModel">The panel tool view model.</param>
        public PanelTool(PanelToolViewModel viewModel)
            : base(viewModel)
        {
            // The handler runs on every new-object placement so that a dropped control's label can
            // go straight into inline rename.
            DocumentEditControl.AddNewObjectAddedHandler(this, PlacementReleaseHandler);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>Processes keyboard input.</summary>
        /// <param name="e">Contains information about keyboard input.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Tab and Shift+Tab are marked as handled here
            if (e.Key == Key.Tab &&
                (!KeyboardHelpers.AreAnyModifierKeysDown() ||
                 KeyboardHelpers.IsJustShiftKeyDown()))
            {
                // Tab and Shift+Tab are marked handled so they do not move keyboard focus away
                // from the designer; Tab with other modifiers still passes through.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Tries to place the label in inline edit mode after dropping a label
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="routedEventArgs">Contains information about the <see cref="PlacementReleaseEventArgs"/></param>
        private void PlacementReleaseHandler(object sender, RoutedEventArgs routedEventArgs)
        {
            PlacementReleaseEventArgs placementReleaseEventArgs = (PlacementReleaseEventArgs)routedEventArgs;
            ViewElementViewModel viewModel = null;
            LabelModel labelModel = null;
            bool exactlyOne = false;
            
            // Visual view models are checked first; layout control view models are looked at only
            // when no visual one has a label owner.
            IEnumerable<VisualViewModel> visualViewModels = placementReleaseEventArgs.NewItems.OfType<VisualViewModel>()
                                                                                              .Where(visualViewModel => UseLabelOwner(visualViewModel.Model));
            if (visualViewModels.Any())
            {
                // Counted so that a paste of several labeled controls does not start a rename;
                // only the first matching item is renamed.
                exactlyOne = visualViewModels.HasExactly(1);
                viewModel = (ViewElementViewModel)visualViewModels.First();
                labelModel = (LabelModel)((VisualViewModel)viewModel).Model.ToPanelControl().Label;
            }
            else
            {
                IEnumerable<LayoutControlViewModel> layoutControlViewModels = placementReleaseEventArgs.NewItems.OfType<LayoutControlViewModel>()
                                                                                                                .Where(layoutControlViewModel => UseLabelOwner(layoutControlViewModel.Model));
                if (layoutControlViewModels.Any())
                {
                    exactlyOne = layoutControlViewModels.HasExactly(1);
                    viewModel = (ViewElementViewModel)layoutControlViewModels.First();
                    labelModel = (LabelModel)((LayoutControlViewModel)viewModel).Model.ToPanelControl().Label;
                }
            }
            
            if (labelModel != null && viewModel != null)
            {
                LabelViewModel viewModelFromModel = (LabelViewModel)viewModel.EditControl.TryGetViewModelForModel(labelModel);
                // A normal drop always qualifies; a paste qualifies only when exactly one labeled
                // control was pasted.
                bool validCondition = !placementReleaseEventArgs.IsPaste || exactlyOne;
                
                // Renaming starts only for a successful placement of a visible label.
                if (placementReleaseEventArgs.Status == PlacementStatus.Placed && validCondition && labelModel.Visible)
                {
                    // inline rename must be invoked on a live label object. If it doesn't exist, we could be in
                    // the array place, or while testing label placement from markup
                    if (viewModelFromModel != null && viewModelFromModel.View.Visual != null)
                    {
                        TextToolViewModel.GetTextTool(Designer).EditText(viewModelFromModel.Element);
                    }
                }
            }
        }
        
        private bool UseLabelOwner(UIModel possibleLabelOwner)
        {
            // A control must be able to appear in unplaced items and must have a label to be a
            // candidate for inline label rename.
            return possibleLabelOwner.CanControlAppearInUnplacedItems() && possibleLabelOwner.ToPanelControl().Label != null;
        }

        #endregion Public Methods
    }
}
