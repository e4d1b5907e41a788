/*
 * Rewrites ScaleDivisions children of an Axis element. Each element-valued property whose element
 * type is ScaleDivisions is renamed to RangeLabeledDivisions and loses its render transform and
 * tick length and thickness properties. Only the immediate element-valued properties are checked;
 * attribute values and deeper descendants are not visited.
 */
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Controls.Primitives;


namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("Axis", "http://schemas.vendor.example/controls/2009/xaml/presentation")]
    public class AxisPropertyValidator : IPropertyValidator
    {
        #region IPropertyValidator Members

        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Rename old <ScaleDivisions> element to new element <RangeLabeledDivisions>
            foreach (NameWithNamespace nameNamespace in elementToValidate.ElementPropertyValues.Keys)
            {
                // Values that are not TypelessXamlElement become null through the as-cast and are
                // skipped.
                TypelessXamlElement element = elementToValidate.ElementPropertyValues[nameNamespace] as TypelessXamlElement;
                if (element != null)
                {
                    if (element.ParsedType.Name == "ScaleDivisions")
                    {
                        element.ParsedType.Name = "RangeLabeledDivisions";
                        // These removals act on the nested element's own collections, not on the
                        // outer dictionary whose keys are being enumerated.
                        element.ElementPropertyValues.RemoveKeysWhere(key => key.Name == "ScaleDivisions.RenderTransform");
                        element.AttributePropertyValues.RemoveKeysWhere(key => key.Name == "TickLength");
                        element.AttributePropertyValues.RemoveKeysWhere(key => key.Name == "TickThickness");
                    }
                }
            }
        }

        #endregion
    }
}
