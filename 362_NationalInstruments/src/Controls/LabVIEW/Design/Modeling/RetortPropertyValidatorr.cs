using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// This class does some property migration for Retort when 
    /// loading a control created with LabVIEW 2009 or earlier.
    /// </summary>
    [ExportPropertyValidator("Retort", NamespaceConstants.XamlPresentation)]
    public class RetortPropertyValidatorr : IPropertyValidator 
    {
        #region IPropertyValidator Implementation
        /// <summary>
        /// Validates the properties on the element to be in the correct
        /// pre-designer document format. Version 2009 and earlier of Retort
        /// used a Depth property to control it's "FluidHeight." This was 
        /// renamed "FluidHeight" in 2010.
        /// </summary>
        /// <param name="elementToValidate">The xaml element to validate.</param>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Only the attribute name changes, so the stored Depth value carries over as the fluid
            // height.
            elementToValidate.RenameAttribute("Depth", "FluidHeight");
        }
        #endregion
    }
}
