namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using System.Globalization;
    using System;

    /// <summary>
    /// Customizes NIButtonFunction properties.
    /// </summary>
    [ExportPropertyValidator("NIButton", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class NIButtonPropertyValidator : IPropertyValidator
    {

        #region IPropertyValidator Members



        /// <summary>
        /// ValidateProperties the specified element to validate.
        /// </summary>
        /// <param name="elementToValidate">The element to validate.</param>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            var wasPressed = new NameWithNamespace("WasPressed", "http://schemas.ni.com/controls/2009/xaml/presentation");
            var valueName = new NameWithNamespace("Value", "http://schemas.ni.com/controls/2009/xaml/presentation");
            // If a saved button has both WasPressed and Value, WasPressed is discarded and Value
            // is kept.
            if (elementToValidate.AttributePropertyValues.ContainsKey(wasPressed) && elementToValidate.AttributePropertyValues.ContainsKey(valueName))
            {
                elementToValidate.RemoveNamedAttribute("WasPressed");//both Value and WasPressed exist, per the old LV 2009 model, this is wrong
            }
            else //just WasPressed is set, so copy the value of WasPressed to Value so that we get a copy in save
            {
                // If only WasPressed is present, it is renamed to Value so the state is saved
                // under the current name.
                elementToValidate.RenameAttribute("WasPressed", "Value");
            }

            string stringValue;
            // The old ReadOnly attribute becomes IsReadOnly. The test ignores case, so "TRUE" and
            // "true" both give True, and every other text gives False.
            if (elementToValidate.TryGetNamedAttributeStringValue("ReadOnly", out stringValue))
            {
                //say format the boolean to Upper then compare.
                if (stringValue.ToUpper(CultureInfo.InvariantCulture) == bool.TrueString.ToUpper(CultureInfo.InvariantCulture))
                {
                    elementToValidate.RenameAttribute("ReadOnly", "IsReadOnly", bool.TrueString);
                }
                else
                {
                    elementToValidate.RenameAttribute("ReadOnly", "IsReadOnly", bool.FalseString);
                }
            }
        }

        #endregion
    }
}
