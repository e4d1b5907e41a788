/*
 * Registers the shared numeric pointer validator for Int64GlassTank; since the name contains Tank,
 * a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "Int64GlassTank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class Int64GlassTankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "Int64GlassTank"; } }
    }
}
