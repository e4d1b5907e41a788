/*
 * Registers the shared numeric pointer validator for Int32Tank; because the class name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "Int32Tank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class Int32TankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "Int32Tank"; } }
    }
}
