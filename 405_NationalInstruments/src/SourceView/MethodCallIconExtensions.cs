using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.SourceView
{
    // Written new (no part declares the namespace; 405's method call view model imports it for this one): the icon a
    // method call node draws, its target's icon in the node's template (drawn through ViewModelImageHelpers).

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
    }
}
