/*
 * When a DoubleAxis element is validated, rewrites the Adjuster attribute value ChartContinuously
 * as ContinuousChart. Markup that uses the former value name then maps onto the current one.
 */
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidator("DoubleAxis", "http://schemas.example/controls/2009/xaml/presentation")]
    public class DoubleAxisPropertyValidator : IPropertyValidator
    {
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            object value;
            var key = new NameWithNamespace("Adjuster", "http://schemas.example/controls/2009/xaml/presentation");
            // TryGetValue leaves elements without an Adjuster attribute untouched. The value is
            // then read again through the indexer and compared to the exact string.
            if (elementToValidate.AttributePropertyValues.TryGetValue(key, out value)
                && (string) elementToValidate.AttributePropertyValues[key] == "ChartContinuously")
            {
                // Only that one value is replaced; every other Adjuster value passes through
                // unchanged.
                elementToValidate.AttributePropertyValues[key] = "ContinuousChart";
            }
        }
    }
}
