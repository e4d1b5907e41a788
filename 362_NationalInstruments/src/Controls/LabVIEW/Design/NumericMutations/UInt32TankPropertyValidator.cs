/*
 * Registers the shared numeric pointer validator for UInt32Tank; because the class name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "UInt32Tank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class UInt32TankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "UInt32Tank"; } }
    }
}
