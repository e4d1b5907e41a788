using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helpers of the designers' visuals.
    /// </summary>
    public static class DesignerUIHelpers
    {
        /// <summary>Gets the object the routed event came from (its original source).</summary>
        public static object GetOriginalSource(this RoutedEventArgs args)
        {
            return args.OriginalSource;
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
