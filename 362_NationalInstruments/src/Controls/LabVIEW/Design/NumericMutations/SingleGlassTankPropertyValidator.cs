/*
 * Registers the shared numeric pointer validator for SingleGlassTank; since the name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "SingleGlassTank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class SingleGlassTankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "SingleGlassTank"; } }
    }
}
