/*
 * XAML markup extension that builds a VirtualPlot from two resource keys. ProvideValue resolves
 * each key as a static resource through the caller's service provider, casts each result to
 * IScale, and constructs the plot from the two scales.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;

using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Primitives
{
    [MarkupExtensionReturnType(typeof(VirtualPlot))]
    public class VirtualPlotExtension : MarkupExtension
    {
        /// <summary>
        /// Only the keys are stored here; resources are looked up later, on each ProvideValue call.
        /// </summary>
        private readonly string _horizontalScaleName;
        private readonly string _verticalScaleName;

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        public VirtualPlotExtension(string horizontalScaleName, string verticalScaleName)
        {
            _horizontalScaleName = horizontalScaleName;
            _verticalScaleName = verticalScaleName;
        }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            // Using StaticResourceExtension applies the normal static resource lookup to the given
            // key, in the context of the element being loaded.
            var horizontalMarkupExtension = new StaticResourceExtension(_horizontalScaleName);
            var verticalMarkupExtension = new StaticResourceExtension(_verticalScaleName);

            // The as cast yields null when the resource is not an IScale, and that null is passed
            // to the VirtualPlot constructor.
            var horizontalScale = horizontalMarkupExtension.ProvideValue(serviceProvider) as IScale;
            var verticalScale = verticalMarkupExtension.ProvideValue(serviceProvider) as IScale;

            return new VirtualPlot(horizontalScale, verticalScale);
        }
    }
}
