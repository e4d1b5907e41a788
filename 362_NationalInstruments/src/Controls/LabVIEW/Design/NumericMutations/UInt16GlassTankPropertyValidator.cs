/*
 * Registers the shared numeric pointer validator for UInt16GlassTank; since the name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "UInt16GlassTank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class UInt16GlassTankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "UInt16GlassTank"; } }
    }
}
