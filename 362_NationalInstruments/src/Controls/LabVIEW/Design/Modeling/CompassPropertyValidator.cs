using System;
using System.Globalization;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Paste/Load-time compatibility fixups for the Compass control.
    /// </summary>
    [ExportPropertyValidator("Compass", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class CompassPropertyValidator: IPropertyValidator
    {
        /// <summary>
        ///  Ensure that the element is compatible.
        /// </summary>
        /// <param name="elementToValidate">The element to validate.</param>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Remove properties that aren't used in the new version of the Compass.
            elementToValidate.RemoveNamedProperty("Maximum");
            // Properties from the old format are dropped because the current Compass has no
            // matching setting.
            elementToValidate.RemoveNamedProperty("Minimum");
            elementToValidate.RemoveNamedProperty("MaximumAngle");
            elementToValidate.RemoveNamedProperty("MinimumAngle");
            elementToValidate.RemoveNamedProperty("NumberOfTicks");
            elementToValidate.RemoveNamedProperty("Representation");
            elementToValidate.RemoveNamedProperty("AnimationOnly");
            elementToValidate.RemoveNamedProperty("DisplayScale");

            string stringValue;

            // Update InteractionMode (formerly ReadOnly)
            if (elementToValidate.TryGetNamedAttributeStringValue("ReadOnly", out stringValue))
            {
                // The comparison is case-insensitive and culture-invariant, so "false" and "False"
                // both match. Only an explicit false becomes full interactivity; any other value,
                // including malformed text, becomes ReadOnly.
                string mode = stringValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE" ? "ArrowKeys,ScrollWheel,SnapPointer,DragPointer" : "ReadOnly";
                elementToValidate.RenameAttribute("ReadOnly", "InteractionMode", mode);
            }

            // Update ReverseNeedleVisibility (formerly DisplayBackCourse)
            if (elementToValidate.TryGetNamedAttributeStringValue("DisplayBackCourse", out stringValue))
            {
                string visibility = stringValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE" ? "Collapsed" : "Visible";
                // Renamed and its boolean value rewritten as a Visibility value; anything other
                // than false becomes Visible.
                elementToValidate.RenameAttribute("DisplayBackCourse", "ReverseNeedleVisibility", visibility);
            }

            // Update NumericHeadingVisibility (formerly DisplayDigits)
            if (elementToValidate.TryGetNamedAttributeStringValue("DisplayDigits", out stringValue))
            {
                string visibility = stringValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE" ? "Collapsed" : "Visible";
                // Renamed and converted the same way: false maps to Collapsed, everything else to
                // Visible.
                elementToValidate.RenameAttribute("DisplayDigits", "NumericHeadingVisibility", visibility);
            }
        }
    }
}
