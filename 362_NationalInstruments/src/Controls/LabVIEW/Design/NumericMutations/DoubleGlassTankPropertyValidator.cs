/*
 * Registers the shared numeric pointer validator for DoubleGlassTank; since the name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "DoubleGlassTank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class DoubleGlassTankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "DoubleGlassTank"; } }
    }
}
