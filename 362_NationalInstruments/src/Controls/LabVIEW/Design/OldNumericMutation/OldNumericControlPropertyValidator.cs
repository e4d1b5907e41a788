using NationalInstruments.SourceModel.Modeling.Proxy;
using System;
using System.ComponentModel.Composition;


namespace NationalInstruments.Controls.LabVIEW.Design.OldNumericMutation
{
    /// <summary>
    /// This class handles converting instances of LabVIEW.Numerics.Controls NumericControls into
    /// instances of Dido NumericTextboxes or NumericTextboxRadix on the block diagram.
    /// </summary>
    [ExportPropertyValidator("NumericControl", NamespaceConstants.kPresentationNamespace)]
    public class OldNumericControlPropertyValidator : OldNumericsPropertyValidator
    {
        #region Overrides of OldNumericsPropertyValidator

        /// <summary>
        /// Renames the class based on whether there's a radix attribute
        /// on the control.  If there's no radix, simply mutate the type
        /// to 'NumericTextBox', otherwise to 'RadixNumericTextBox'.
        /// </summary>
        /// <param name="elementToValidate">The element we're mutating.</param>
        protected override void RenameClass(TypelessXamlElement elementToValidate)
        {
            // Both attributes are read and removed before the type is chosen, so neither is copied
            // to the new element under its old name.
            var hasRadix = GetAndRemoveAttribute(elementToValidate, "DisplayRadix", "False");
            var oldNumericFormat = GetAndRemoveAttribute(elementToValidate, "NumericFormat", "Automatic");

            // When the old control is displaying in a non-decimal format (Hexadecimal, Binary or Octal), the radix exists.
            // Therefore, we should migrate to a radix box with the original radix format.
            var oldNumericHasNonDecimalFormat = IsNonDecimalFormat(oldNumericFormat);

            // The comparison ignores case, so "true" and "TRUE" also turn the radix on.
            var hasRadixTurnedOn = hasRadix.Equals("True", StringComparison.OrdinalIgnoreCase);

            // Only integer representations can use the radix box. A non-decimal format on a
            // floating-point value still produces a plain NumericTextBox.
            var useRadixControl = IsIntegerRepresentation(this.OldRepresentation) && (oldNumericHasNonDecimalFormat || hasRadixTurnedOn);
            
            // NewTypeName is a prefix; the class name is added to it.
            var newNumericElement = NewTypeName + (useRadixControl ? "RadixNumericTextBox" : "NumericTextBox");

            elementToValidate.ParsedType.Name = newNumericElement;

            // choosing the new control class based on radix
            if (useRadixControl)
            {
                // Add the old radix attribute to the new type, ignored if the old format was not representing a non decimal format
                if(oldNumericHasNonDecimalFormat)
                {
                    var oldRadixAttribute = new NameWithNamespace("RadixBase", elementToValidate.ParsedType.Namespace);
                    // The indexer overwrites any RadixBase value already present instead of
                    // throwing on a duplicate key.
                    elementToValidate.AttributePropertyValues[oldRadixAttribute] = oldNumericFormat;
                }

                // set the radix visibility property
                var radixVisibiltyAttribute = new NameWithNamespace("RadixVisibility", elementToValidate.ParsedType.Namespace);
                // The radix is hidden when the box was chosen only because of a non-decimal format
                // and DisplayRadix was off.
                elementToValidate.AttributePropertyValues[radixVisibiltyAttribute] = hasRadixTurnedOn ? "Visible" : "Collapsed";
            }
            else
            {
                // Set NumericTextBox to support infinity values so we don't break any upgraded cases that
                // supports both real and complex inputs; otherwise, the infinity result will fail at run-time
                SupportsInfinity = true;
            }
        }

        #endregion

        #region Overrides of OldNumericsPropertyValidator

        /// <summary>
        /// Performs the deserialization to the property.
        /// </summary>
        /// <param name="elementToValidate">Element being validated.</param>
        public override void ValidatePropertiesCore(TypelessXamlElement elementToValidate)
        {
            // The base runs RenameClass, so the type has already been chosen before these renames
            // and removals.
            base.ValidatePropertiesCore(elementToValidate);

            // change the old to new names
            elementToValidate.RenameAttribute("ButtonSide", "ButtonsLocation");

            // properties removal
            elementToValidate.RemoveNamedProperty("BackgroundWhenReadOnly");
            elementToValidate.RemoveNamedProperty("Precision");
            elementToValidate.RemoveNamedProperty("SelectionLength");
            elementToValidate.RemoveNamedProperty("SelectionStart");
        }

        #endregion

        /// <summary>
        /// Determines if the old numeric format is one of the non-decimal formats.
        /// </summary>
        /// <param name="oldNumericFormat">The old numeric format.</param>
        /// <returns><c>true</c> if the old numeric format uses non-decimal format; <c>false</c> otherwise.</returns>
        private static bool IsNonDecimalFormat(string oldNumericFormat)
        {
            // Any other format, including the default "Automatic", counts as decimal.
            return oldNumericFormat.Equals("Hexadecimal", StringComparison.OrdinalIgnoreCase)
                || oldNumericFormat.Equals("Binary", StringComparison.OrdinalIgnoreCase)
                || oldNumericFormat.Equals("Octal", StringComparison.OrdinalIgnoreCase);
        }
    }
}
