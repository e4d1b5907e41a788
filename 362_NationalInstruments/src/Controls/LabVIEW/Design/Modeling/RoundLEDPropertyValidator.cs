using System;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Software;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Validates a serialized RoundLED element to be compatible with 
    /// changes made in LabVIEW 2010. LabVIEW 2010 has ReadOnly, 
    /// VisibleContent, TrueColor, FalseColor, and MechanicalAction.
    /// Need to remove Mechanical action, rename ReadOnly to "IsEnabled"
    /// and set value so it's the opposite. Rename VisibleContent to 
    /// ContentVisibilitity and set the value to Visible or Collapsed.
    /// Rename TrueColor and FalseColor to TrueBrush and FalseBrush.
    /// </summary>
    [ExportPropertyValidator("RoundLED", NamespaceConstants.XamlPresentation)]
    public class RoundLEDPropertyValidator : IPropertyValidator
    {
        #region IPropertyValidator Implementation
        /// <summary>
        /// Validates the properties on the element to be in the correct
        /// pre-designer document format. Version 2009 and earlier of Round
        /// LED used mechanical action, read only, visibile content and true
        /// and false colors.
        /// </summary>
        /// <param name="elementToValidate">The xaml element to validate.</param>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // This hook runs before the shared renames, so a derived validator can adjust the
            // element first. The base version does nothing.
            InitialValidation(elementToValidate);
            
            // remove mechanical action
            elementToValidate.RemoveNamedProperty("MechanicalAction");
            
            // rename ReadOnly to IsEnabled and set to opposite
            string oldValue;
            if (elementToValidate.TryGetNamedAttributeStringValue("ReadOnly", out oldValue))
            {
                // Any IsEnabled already present is dropped first, so the renamed ReadOnly value
                // ends up as the only IsEnabled.
                elementToValidate.RemoveNamedProperty("IsEnabled");
                // The comparison ignores case under the invariant culture, so "true" and "TRUE"
                // both match. The meaning is inverted: ReadOnly True becomes IsEnabled False, and
                // any other text becomes IsEnabled True.
                if (oldValue.ToUpper(CultureInfo.InvariantCulture) == "TRUE")
                {
                    elementToValidate.RenameAttribute("ReadOnly", "IsEnabled", "False");
                }
                else
                {
                    elementToValidate.RenameAttribute("ReadOnly", "IsEnabled", "True");
                }
            }

            // rename VisibleContent to ContentVisibility
            if (elementToValidate.TryGetNamedAttributeStringValue("VisibleContent", out oldValue))
            {
                // Same case-insensitive test. True maps to Visible and any other text maps to
                // Collapsed.
                if (oldValue.ToUpper(CultureInfo.InvariantCulture) == "TRUE")
                {
                    elementToValidate.RenameAttribute("VisibleContent", "ContentVisibility", "Visible");
                }
                else
                {
                    elementToValidate.RenameAttribute("VisibleContent", "ContentVisibility", "Collapsed");
                }
            }

            // The color values are kept under the brush names.
            elementToValidate.RenameProperty("TrueColor", "TrueBrush");
            elementToValidate.RenameProperty("FalseColor", "FalseBrush");
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// Some inherited validators need to perform some conditional 
        /// initial validation before proceeding with the rest of the 
        /// validation. Does nothing by default.
        /// </summary>
        /// <param name="elementToValidate">TypelessXamlElement to validate</param>
        protected virtual void InitialValidation(TypelessXamlElement elementToValidate)
        { }
        #endregion
    }

    /// <summary>
    /// Wires inheritors of SquareLED to the "SquareLED" validator.
    /// </summary>
    [ExportPropertyValidator("SquareLED", NamespaceConstants.XamlPresentation)]
    public class SquareLEDPropertyValidator :
        RoundLEDPropertyValidator
    { }

    /// <summary>
    /// Wires PowerSwitch to the "PowerSwitch" validator.
    /// </summary>
    [ExportPropertyValidator("PowerSwitch", NamespaceConstants.XamlPresentation)]
    public class PowerSwitchPropertyValidator :
        RoundLEDPropertyValidator
    { }

    /// <summary>
    /// Wires SliderSwitch to the "SliderSwitch" validator.
    /// </summary>
    [ExportPropertyValidator("SliderSwitch", NamespaceConstants.XamlPresentation)]
    public class SliderSwitchLEDPropertyValidator :
        RoundLEDPropertyValidator
    { }

    /// <summary>
    /// Wires SliderSwitchHorizontal to the "SliderSwitchHorizontal" validator.
    /// </summary>
    [ExportPropertyValidator("SliderSwitchHorizontal", NamespaceConstants.XamlPresentation)]
    public class SliderSwitchHorizontalPropertyValidator :
        RoundLEDPropertyValidator
    { }

    /// <summary>
    /// Wires RoundSwitch to the "RoundSwitch" validator.
    /// </summary>
    [ExportPropertyValidator("RoundSwitch", NamespaceConstants.XamlPresentation)]
    public class RoundSwitchPropertyValidator :
        RoundLEDPropertyValidator
    { }
}
