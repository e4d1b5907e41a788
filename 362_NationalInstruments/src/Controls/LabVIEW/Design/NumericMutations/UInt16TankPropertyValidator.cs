/*
 * Registers the shared numeric pointer validator for UInt16Tank; because the class name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "UInt16Tank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class UInt16TankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "UInt16Tank"; } }
    }
}
