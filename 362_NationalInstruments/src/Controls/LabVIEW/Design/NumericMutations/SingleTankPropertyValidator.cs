/*
 * Registers the shared numeric pointer validator for SingleTank; because the class name contains
 * Tank, a missing ScaleLocation attribute is defaulted to Near.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.NumericMutations
{
    [ExportPropertyValidator(
        "SingleTank",
        "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class SingleTankPropertyValidator : NumericPointerPropertyValidator
    {
        protected override string ClassName { get { return "SingleTank"; } }
    }
}
