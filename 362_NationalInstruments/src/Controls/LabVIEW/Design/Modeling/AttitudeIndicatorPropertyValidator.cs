/*
 * Upgrades a serialized AttitudeIndicator element from the controls namespace. It strips a fixed
 * set of scale, range and animation properties, then turns a ReadOnly attribute, when present,
 * into an InteractionMode attribute.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Controls.Primitives;
using System.Globalization;


namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("AttitudeIndicator", "http://schemas.vendor.example/controls/2009/xaml/presentation")]
    public class AttitudeIndicatorPropertyValidator : IPropertyValidator
    {
        #region IPropertyValidator Members

        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Every removal is by name, one call per property.
            elementToValidate.RemoveNamedProperty("Maximum");
            elementToValidate.RemoveNamedProperty("Minimum");
            elementToValidate.RemoveNamedProperty("MaximumAngle");
            elementToValidate.RemoveNamedProperty("MinimumAngle");
            elementToValidate.RemoveNamedProperty("NumberOfTicks");
            elementToValidate.RemoveNamedProperty("Representation");
            elementToValidate.RemoveNamedProperty("AnimationOnly");
            elementToValidate.RemoveNamedProperty("DisplayScale");
            string isReadOnly;
            // With no ReadOnly attribute, no InteractionMode attribute is written.
            if (elementToValidate.TryGetNamedAttributeStringValue("ReadOnly", out isReadOnly))
            {
                // Only a case-insensitive "false" maps to the full interaction list; any other
                // text, such as "True" or "1", maps to ReadOnly. Invariant upper-casing keeps the
                // check the same under every user locale.
                string value = isReadOnly.ToUpper(CultureInfo.InvariantCulture) == "FALSE" ? "ArrowKeys,ScrollWheel,SnapPointer,DragPointer" : "ReadOnly";
                elementToValidate.RenameAttribute("ReadOnly", "InteractionMode", value);
            }
        }

        #endregion
    }
}
