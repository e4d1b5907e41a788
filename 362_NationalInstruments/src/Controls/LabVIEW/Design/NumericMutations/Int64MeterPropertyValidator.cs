/*
 * Registers the shared numeric pointer validator for the Int64Meter element, supplying only the
 * class name that prefixes the scale property names it looks up.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "Int64Meter",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class Int64MeterPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "Int64Meter"; } }
    }
}
