/*
 * Lets a double-click on a front panel control start a search for the terminals bound to that
 * control's default data property. Two paths lead there: the routed DoubleClick command bound in
 * the constructor, and the mouse double-click override, which hit-tests the clicked point to find
 * a view model. Both run only while the view model's CanSwapPanelOnDoubleClick flag is set, and
 * both end in FindTerminal.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Tool that provides behavior for the Front Panel.
    /// </summary>
    public class FrontPanelTool : PanelTool
    {
        /// <summary>
        /// Initializes a new instance of <see cref="FrontPanelTool"/>.
        /// </summary>
        public FrontPanelTool(FrontPanelToolViewModel viewModel)
          : base(viewModel)
        {
            this.GetCommandBindings().Add(new CommandBinding(ShellCommands.DoubleClick, HandleSelectedMouseDoubleClick));
        }

        private void HandleSelectedMouseDoubleClick(object sender, ExecutedRoutedEventArgs e)
        {
            if (((FrontPanelToolViewModel)ViewModel).CanSwapPanelOnDoubleClick)
            {
                // The bool result is dropped here, so on this path nothing records whether a
                // search ran.
                FindTerminal(ShellCommands.GetDoubleClickedItem(e.Parameter));
            }
        }

        /// <summary>
        /// Called when double clicking.
        /// </summary>
        /// <param name="e"><see cref="MouseButtonEventArgs"/> for the event.</param>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // Acts only when no element holds mouse capture.
            if ( (Mouse.Captured == null) && ((FrontPanelToolViewModel)ViewModel).CanSwapPanelOnDoubleClick )
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    // Handled becomes true only when a terminal search was started, so a
                    // double-click elsewhere keeps routing.
                    e.Handled = ProcessMouseLeftButtonDoubleClick(new UIPosition(this, e));
                }
            }
        }

        internal bool ProcessMouseLeftButtonDoubleClick(UIPosition position)
        {
            var targetModel =
                DesignerNodeHelpers.GetViewModelForVisual((FrameworkElement)VisualTreeWalker.GetVisualAtPosition(this, position, null));

            // A hit that maps to no view model returns false without searching.
            return targetModel != null && FindTerminal(targetModel);
        }

        private static bool FindTerminal(IViewModel viewModel)
        {
            if (viewModel != null)
            {
                UIModel uiModel = viewModel.Model as UIModel;
                if (uiModel != null)
                {
                    var bindable = uiModel.ToBindable();
                    // A model that cannot be made bindable yields a null default property, so the
                    // method falls through to false.
                    var defaultProperty = ((bindable != null) ? bindable.GetDefaultPropertyDataItem() : null);
                    if (defaultProperty != null)
                    {
                        DataItemEditor.FindTerminals(defaultProperty, (System.Windows.DependencyObject)viewModel.View, new FindViewModelOptions(true, true, true), null);
                        // True means the search was started, not that any terminal was found.
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
