using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// MarkInterface for control to bind to unmanaged resources on target.
    /// </summary>
    public class BindsToUnmanagedMark : ICustomizeBindingExpression
    {
        /// <summary>
        /// Change the binding path to unmanaged dataspace.
        /// </summary>
        /// <param name="propertyPath">The binding path.</param>
        /// <param name="hints">The xaml generate hint.</param>
        /// <returns>Updated binding path.</returns>
        public string CreateBindingExpression(string propertyPath, XamlGeneratingHints hints)
        {
            // Invariant formatting keeps the path text the same in every culture, for example
            // "Value" becomes "UnmanagedDataspace.[Value].Value".
            return FormattableString.Invariant($"UnmanagedDataspace.[{propertyPath}].Value");
        }
    }
}
