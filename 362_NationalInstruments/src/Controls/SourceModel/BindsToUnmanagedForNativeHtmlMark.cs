using System;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// CustomizeBindingMark for a unmanaged property of a Native.Html control
    /// </summary>
    public class BindsToUnmanagedForNativeHtmlMark : ICustomizeBindingExpression
    {
        /// <summary>
        /// Creates custom binding expression for a property of a Native.Html control
        /// </summary>
        /// <param name="propertyPath">property path</param>
        /// <param name="hints">XAML generation hint</param>
        public string CreateBindingExpression(string propertyPath, XamlGeneratingHints hints)
        {
            //for Native.Html WPF View is not available so VolatileRealization is the only context besides GenerateCodeMode that needs to be supported
            var isVolatileRealizationHint = hints.HasFlag(XamlGeneratingHints.VolatileRealization);
            var isCompiledCodeHint = hints.HasFlag(XamlGeneratingHints.GeneratingCode);
            // A binding path is produced only when both hints are set; in any other context the
            // empty result means no unmanaged binding is made.
            if (isVolatileRealizationHint && isCompiledCodeHint)
            {
                // Invariant formatting keeps the path text the same whatever the culture; for
                // propertyPath "Value" the result is UnmanagedDataspace.[Value].Value.
                return FormattableString.Invariant($"UnmanagedDataspace.[{propertyPath}].Value");
            }
            return String.Empty;
        }
    }
}
