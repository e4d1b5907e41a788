using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.SourceView
{
    // Written new (no part declares the namespace; 405's method call view model imports it for these two): the icon a
    // method call node draws, its target's icon in the node's template.

    /// <summary>The icon of a method call node.</summary>
    public static class MethodCallIconExtensions
    {
        /// <summary>Gets the icon of the method call's target in the node's template, or <see cref="PlatformImage.NullImage"/>
        /// without a target.</summary>
        /// <param name="viewModel">The method call's view model.</param>
        /// <returns>The icon.</returns>
        public static PlatformImage GetTargetIcon(this MethodCallViewModel viewModel)
        {
            return viewModel?.Target?.GetIcon(viewModel.Model.Template) ?? PlatformImage.NullImage;
        }

        /// <summary>Gets the icon data the node draws: the icon filling the node; none without an image.</summary>
        /// <param name="viewModel">The method call's view model.</param>
        /// <param name="icon">The icon.</param>
        /// <returns>The icon data.</returns>
        public static IEnumerable<NineGridData> GetIconDataForMethodCall(this MethodCallViewModel viewModel, PlatformImage icon)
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
