using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers of the designers' visuals.
    /// </summary>
    public static class DesignerUIHelpers
    {
        /// <summary>Forces an element's cursor over those of the elements it holds, or stops forcing it.</summary>
        /// <param name="element">The element (a designer tool's visual).</param>
        /// <param name="forceCursor">Whether its cursor is forced.</param>
        public static void SetForceCursor(UIElement element, bool forceCursor)
        {
            if (element is FrameworkElement frameworkElement)
            {
                frameworkElement.ForceCursor = forceCursor;
            }
        }

        /// <summary>Gets the object the routed event came from (its original source).</summary>
        public static object GetOriginalSource(this RoutedEventArgs args)
        {
            return args.OriginalSource;
        }

        /// <summary>
        /// Records where a mouse button went down over a designer visual (<see cref="PlatformMouse.MouseLeftButtonDownPosition"/>
        /// and <see cref="PlatformMouse.MouseRightButtonDownPosition"/>), from which <see cref="PlatformMouse.UserStartedDrag(UIPosition, bool)"/>
        /// measures the drag; other mouse events leave them as they are.
        /// </summary>
        public static void PlatformRecordMouseEvent(FrameworkElement sender, MouseEventArgs e)
        {
            var buttonArgs = e as MouseButtonEventArgs;
            if (buttonArgs == null || buttonArgs.ButtonState != MouseButtonState.Pressed)
            {
                return;
            }
            if (buttonArgs.ChangedButton == MouseButton.Left)
            {
                PlatformMouse.MouseLeftButtonDownPosition = new UIPosition(sender, e);
            }
            else if (buttonArgs.ChangedButton == MouseButton.Right)
            {
                PlatformMouse.MouseRightButtonDownPosition = new UIPosition(sender, e);
            }
        }

        /// <summary>
        /// Gets the view model a selected view model stands for when a selection is acted on: a follower's leader
        /// (followers are selected through their leaders), else the view model itself.
        /// </summary>
        public static IElementViewModel GetSelectionTarget(this IElementViewModel viewModel)
        {
            var leader = (viewModel?.Element as IFollowerModel)?.Leader;
            if (leader == null || viewModel.View == PlatformVisual.NullVisual)
            {
                return viewModel;
            }
            return SelectionToolViewModel.GetSelectionTool(viewModel.View)?.Designer?.FindOrCreateViewModelForModel(null, leader) ?? viewModel;
        }
    }
}
