/*
 * Upgrades a ColorDataScale element by renaming its RangeAdjuster attribute to Adjuster. The old
 * and new names are kept as constants beside the single call that uses them.
 */
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("ColorDataScale", "http://schemas.vendor.example/controls/2009/xaml/presentation")]
    public class ColorDataScalePropertyValidator : IPropertyValidator
    {
        #region IPropertyValidator Members
        private const string OldAdjusterPropertyName = "RangeAdjuster";
        private const string NewAdjusterPropertyName = "Adjuster";

        /// <summary>
        /// Validate Properties
        /// </summary>
        /// <param name="elementToValidate"></param>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            elementToValidate.RenameAttribute(OldAdjusterPropertyName, NewAdjusterPropertyName);
        }

        #endregion
    }
}
