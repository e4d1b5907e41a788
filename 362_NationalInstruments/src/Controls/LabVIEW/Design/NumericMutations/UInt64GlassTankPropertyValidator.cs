/*
 * Registers the shared numeric pointer validator for UInt64GlassTank; since the name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "UInt64GlassTank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class UInt64GlassTankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "UInt64GlassTank"; } }
    }
}
