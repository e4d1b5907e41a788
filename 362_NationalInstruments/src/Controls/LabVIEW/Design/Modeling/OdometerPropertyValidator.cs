using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Validates a numerics element.
    /// </summary>
    [ExportPropertyValidator("Odometer", NamespaceConstants.XamlPresentation)]
    public class OdometerPropertyValidator : IPropertyValidator
    {
        #region IPropertyValidator Members

        /// <summary>
        /// Validates the properties on the xaml element.
        /// </summary>
        /// <param name="elementToValidate">The element to validate.</param>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // These properties are dropped with no replacement, so their stored values are lost.
            elementToValidate.RemoveNamedProperty("DigitOrientation");

            elementToValidate.RemoveNamedProperty("NumericBase");
            elementToValidate.RemoveNamedProperty("RadixBase");

            // The renames keep the stored digit counts.
            elementToValidate.RenameAttribute("FractionDigits", "FractionDigitCount");
            elementToValidate.RenameAttribute("IntegerDigits", "IntegerDigitCount");
            string oldValue;

            if (elementToValidate.TryGetNamedAttributeStringValue("ReadOnly", out oldValue))
            {
                // A true ReadOnly becomes InteractionMode = ReadOnly, the term ReadOnly is obsolete
                // in LabVIEW 2010. Boolean.TrueString to get True
                if (oldValue.ToUpper(CultureInfo.InvariantCulture) == true.ToString().ToUpper(CultureInfo.InvariantCulture))
                    elementToValidate.RenameAttribute("ReadOnly", "InteractionMode", "ReadOnly");
                else
                    elementToValidate.RemoveNamedProperty("ReadOnly");
            }
        }

        #endregion
    }
}
