/*
 * Registers the shared numeric pointer validator for the SingleQuarterGauge element, supplying
 * only the class name that prefixes the scale property names it looks up.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "SingleQuarterGauge",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class SingleQuarterGaugePropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "SingleQuarterGauge"; } }
    }
}
