using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the icon data a node that shows a callee's icon draws; 405's method call view
    // model (its target's icon) and 300's hierarchy nodes (the icon of the VI a node stands for) call it.

    /// <summary>The images node view models draw.</summary>
    public static class ViewModelImageHelpers
    {
        /// <summary>Gets the icon data a node draws: the icon filling the node; none without an image.</summary>
        /// <param name="viewModel">The node's view model.</param>
        /// <param name="icon">The icon.</param>
        /// <returns>The icon data.</returns>
        public static IEnumerable<NineGridData> GetIconDataForMethodCall(this NodeViewModel viewModel, PlatformImage icon)
        {
            var image = icon.Image;
            if (image == null)
            {
                return Enumerable.Empty<NineGridData>();
            }
            return new[]
            {
                new NineGridData
                {
                    ImageSource = image,
                    Stretch = Stretch.Fill,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                }
            };
        }
    }
}
