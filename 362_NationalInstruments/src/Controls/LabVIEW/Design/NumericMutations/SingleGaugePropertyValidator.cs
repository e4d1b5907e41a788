/*
 * Registers the shared numeric pointer validator for the SingleGauge element, supplying only the
 * class name that prefixes the scale property names it looks up.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "SingleGauge",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class SingleGaugePropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "SingleGauge"; } }
    }
}
