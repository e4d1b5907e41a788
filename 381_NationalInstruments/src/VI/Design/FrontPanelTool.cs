/*
 * Designer tool for a front panel that responds to three user actions. When new items are placed,
 * it picks the first one whose model owns a label and appears among unplaced items, checking
 * visual items before layout controls, and opens that label for text editing. A double-click can
 * come through the shell's DoubleClick command or as a direct left mouse double-click. Either way
 * it resolves to a view model whose default data item is handed to DataItemEditor.FindTerminals,
 * and both paths obey the view model's CanSwapPanelOnDoubleClick flag. Tab and Shift+Tab key
 * presses are marked handled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    public class FrontPanelTool : DesignerTool
    {
        public FrontPanelTool(FrontPanelToolViewModel viewModel) : base(viewModel)
        {
            DocumentEditControl.AddNewObjectAddedHandler(this, new RoutedEventHandler(PlacementReleaseHandler));
            // Shell double-click commands arrive here as well as through OnMouseDoubleClick, so
            // each path checks CanSwapPanelOnDoubleClick on its own.
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(ShellCommands.DoubleClick, HandleSelectedMouseDoubleClick));
        }

        private void PlacementReleaseHandler(object sender, RoutedEventArgs routedEventArgs)
        {
            // This is a direct cast, so any other RoutedEventArgs type throws
            // InvalidCastException.
            PlacementReleaseEventArgs placementReleaseEventArgs = (PlacementReleaseEventArgs)routedEventArgs;
            ViewElementViewModel viewElementViewModel = null;
            LabelModel labelModel = null;
            bool needsHasExactlyOneElementCheck = false;
            // The query is deferred, so Any, HasExactly and First below each run the filter over
            // NewItems again. Visual view models take priority, and layout controls are examined
            // only when no visual item qualifies.
            IEnumerable<VisualViewModel> source = from visualViewModel in ((IEnumerable)placementReleaseEventArgs.NewItems).OfType<VisualViewModel>()
                                                  where UseLabelOwner(visualViewModel.Model)
                                                  select visualViewModel;
            if (source.Any<VisualViewModel>())
            {
                // This is true only when exactly one item qualifies. With several, the first one's
                // label is still picked, but for a paste the check below then rejects it.
                needsHasExactlyOneElementCheck = EnumerableHelper.HasExactly<VisualViewModel>(source, 1);
                viewElementViewModel = source.First<VisualViewModel>();
                labelModel = (LabelModel)((UIModel)((VisualViewModel)viewElementViewModel).Model).ToPanelControl().Label;
            }
            else
            {
                IEnumerable<LayoutControlViewModel> source2 = from layoutControlViewModel in ((IEnumerable)placementReleaseEventArgs.NewItems).OfType<LayoutControlViewModel>()
                                                              where UseLabelOwner(layoutControlViewModel.Model)
                                                              select layoutControlViewModel;
                if (source2.Any<LayoutControlViewModel>())
                {
                    needsHasExactlyOneElementCheck = EnumerableHelper.HasExactly<LayoutControlViewModel>(source2, 1);
                    viewElementViewModel = source2.First<LayoutControlViewModel>();
                    labelModel = (LabelModel)((LayoutControlViewModel)viewElementViewModel).Model.ToPanelControl().Label;
                }
            }
            if (labelModel != null && viewElementViewModel != null)
            {
                LabelViewModel labelViewModel = (LabelViewModel)((ElementViewModel)viewElementViewModel).EditControl.TryGetViewModelForModel(labelModel);
                // The value is true for a placement that is not a paste, or for a paste with
                // exactly one qualifying item. For example, dropping one new control gives true,
                // while pasting two labeled controls gives false, so no label edit starts.
                bool hasNoValidItems = !placementReleaseEventArgs.IsPaste | needsHasExactlyOneElementCheck;
                // Editing starts only once the placement is final, the label is visible and the
                // label's view already has a visual.
                if (placementReleaseEventArgs.Status == PlacementStatus.Placed & hasNoValidItems && ((VisualModel)labelModel).Visible && ((ViewModelBase)labelViewModel).View.Visual != null)
                {
                    TextToolViewModel.GetTextTool(base.Designer).EditText(((ElementViewModel)labelViewModel).Element);
                }
            }
        }

        /// <summary>
        /// Both checks must pass: the model must show up among unplaced items and its panel control
        /// must have a label.
        /// </summary>
        private bool UseLabelOwner(UIModel possibleLabelOwner)
        {
            return possibleLabelOwner.ShouldAppearInUnplacedItems() && possibleLabelOwner.ToPanelControl().Label != null;
        }

        private void HandleSelectedMouseDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            // The boolean result of FindTerminal is discarded on this path.
            if (((FrontPanelToolViewModel)this.ViewModel).CanSwapPanelOnDoubleClick)
            {
                FrontPanelTool.FindTerminal(ShellCommands.GetDoubleClickedItem(e.Parameter));
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // The search is skipped while any element holds mouse capture, when the flag is off,
            // or for buttons other than left. Handled becomes true only when a terminal search
            // actually ran.
            if (Mouse.Captured == null && ((FrontPanelToolViewModel)this.ViewModel).CanSwapPanelOnDoubleClick && e.ChangedButton == MouseButton.Left)
            {
                e.Handled = this.ProcessMouseLeftButtonDoubleClick(new UIPosition(this, e));
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Tab alone or Shift+Tab is marked handled after base processing, while Tab with any
            // other modifier combination passes through unhandled.
            if (e.Key == Key.Tab && (!KeyboardHelpers.AreAnyModifierKeysDown() || KeyboardHelpers.IsJustShiftKeyDown()))
            {
                e.Handled = true;
            }
        }

        internal bool ProcessMouseLeftButtonDoubleClick(UIPosition position)
        {
            // The tool is hit-tested at the given position, and the visual found is cast directly
            // to FrameworkElement.
            FrameworkElement frameworkElement = (FrameworkElement)VisualTreeWalker.GetVisualAtPosition(this, position, null);
            IViewElementViewModel viewModelForVisual = DesignerNodeHelpers.GetViewModelForVisual(frameworkElement);
            return viewModelForVisual != null && FrontPanelTool.FindTerminal(viewModelForVisual);
        }

        /// <summary>
        /// Returns true only when a search was started. A null view model, a model that is not a
        /// UIModel, a model with no bindable form, or a bindable with no default property data item
        /// all give false.
        /// </summary>
        private static bool FindTerminal(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                UIModel uimodel = viewModel.Model as UIModel;
                if (uimodel == null)
                {
                    return false;
                }
                DataItem dataItem = uimodel.ToBindable()?.GetDefaultPropertyDataItem();
                if (dataItem != null)
                {
                    // The view model's View is passed as the DependencyObject argument, and the
                    // cast throws if View is not one.
                    DataItemEditor.FindTerminals(dataItem, (DependencyObject)viewModel.View, new FindViewModelOptions(true, true, true), null);
                    return true;
                }
            }
            return false;
        }
    }
}
