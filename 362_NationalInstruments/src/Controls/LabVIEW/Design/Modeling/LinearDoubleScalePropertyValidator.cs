/*
 * Renames the Adjuster attribute of a LinearDoubleScale element to RangeAdjuster, using the two
 * names held in the constants below.
 */
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// PropertyValidator for the LinearDoubleScale control.
    /// </summary>
    [ExportPropertyValidator("LinearDoubleScale", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class LinearDoubleScalePropertyValidator : IPropertyValidator
    {
        private const string OldAdjusterPropertyName = "Adjuster";
        private const string NewAdjusterPropertyName = "RangeAdjuster";

#region IPropertyValidator Members
        /// <summary>
        /// Validates the properties.
        /// </summary>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // The intensity graph validator goes the other way: it maps a scale's RangeAdjuster to
            // Adjuster when it lifts the scale onto a DoubleAxis.
            elementToValidate.RenameAttribute(OldAdjusterPropertyName, NewAdjusterPropertyName);
        }
#endregion
    }
}
