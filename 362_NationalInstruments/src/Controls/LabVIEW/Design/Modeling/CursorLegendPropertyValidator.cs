/*
 * When a CursorLegend element is validated, renames its Cursors attribute to CursorsSource. Markup
 * that uses the former name then loads into the current property.
 */
using System;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("CursorLegend", "http://schemas.example/controls/2009/xaml/presentation")]
    public class CursorLegendPropertyValidator : IPropertyValidator
    {
        const String OldCursorsPropertyName = "Cursors";
        const String NewCursorsPropertyName = "CursorsSource";

        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Only the attribute name changes; the attribute's value is carried over to the new
            // name.
            elementToValidate.RenameAttribute(OldCursorsPropertyName, NewCursorsPropertyName);
        }
    }
}
