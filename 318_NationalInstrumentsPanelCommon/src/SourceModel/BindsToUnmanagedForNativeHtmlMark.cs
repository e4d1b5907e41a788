using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Attached mark to indicate that the corresponding model binds to the unmanaged dataspace when using native HTML renderer.
    /// This is used as an alternative to converting model from being abstract to concrete.
    /// </summary>
    public class BindsToUnmanagedForNativeHtmlMark : ICustomizeBindingExpression
    {
        /// <summary>
        /// Create a binding expression to build a binding to the unmanaged dataspace if in listen mode and using native HTML renderer for the panel.
        /// </summary>
        /// <param name="propertyPath">The current binding path.</param>
        /// <param name="hints">The hints provided by the expression declaration.</param>
        /// <returns>The binding path to be used for redirection binding to the unmanaged dataspace. Or empty if not in listen mode or not using native HTML renderer.</returns>
        public string CreateBindingExpression(string propertyPath, XamlGeneratingHints hints)
        {
            // Both flags must be present; either one alone yields the empty path.
            bool isInListenMode = (hints & XamlGeneratingHints.ListenMode) != 0;
            bool isNativeHtmlRenderer = (hints & XamlGeneratingHints.NativeHtmlContentPanel) != 0;
            if (isInListenMode && isNativeHtmlRenderer)
            {
                // Invariant formatting keeps the path text independent of the current culture. The
                // property path is wrapped as an indexer key into the unmanaged dataspace.
                return FormattableString.Invariant($@"UnmanagedDataspace.[{propertyPath}].Value");
            }
            // An empty string signals that no redirect applies in this mode.
            return string.Empty;
        }
    }
}
