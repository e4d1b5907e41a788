/*
 * Validates a Beaker element from the controls namespace by renaming its Depth attribute to
 * FluidHeight; no other property is touched.
 */
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("Beaker", "http://schemas.vendor.example/controls/2009/xaml/presentation")]
    public class BeakerPropertyValidatorr : IPropertyValidator
    {
        #region IPropertyValidator Members

        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            elementToValidate.RenameAttribute("Depth", "FluidHeight");
        }

        #endregion
    }
}
