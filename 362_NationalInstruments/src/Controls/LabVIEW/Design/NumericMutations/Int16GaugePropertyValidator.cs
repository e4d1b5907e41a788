/*
 * Registers the shared numeric pointer validator for the Int16Gauge element, supplying only the
 * class name that prefixes the scale property names it looks up.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "Int16Gauge",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class Int16GaugePropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "Int16Gauge"; } }
    }
}
