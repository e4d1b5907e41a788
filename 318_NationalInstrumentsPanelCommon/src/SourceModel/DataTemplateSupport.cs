using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Help class that assists in serializing out DataTemplates for repeated controls.
    /// 
    /// For repeated arrays and clusters they need a DataTemplate to repeated and the content of the DataTemplate is defined in this Xaml attached property.
    /// </summary>
    public class DataTemplateSupport : Element
    {
        /// <summary>
        /// Holds the string containing Xaml for a DataTemplate.
        /// </summary>
        public const string DataTemplateXamlName = "DataTemplateXaml";

        /// <summary>
        /// This Xaml string holds the template that will be used at design, edit, and runtime to create a template that then gets applied to array indicators.
        /// </summary>
        public static readonly PropertySymbol DataTemplateXamlSymbol = ExposeEnlistedAttachedProperty(XName.Get(DataTemplateXamlName, "http://www.ni.com/PanelCommon"), PropertySerializers.StringSerializer, string.Empty, typeof(string), PropertySymbolAttributes.NotUndoable);

        /// <summary>
        /// Clears the property.
        /// </summary>
        public static void ClearDataTemplateXaml(Element element)
        {
            // A null element is ignored rather than rejected, matching the getter and setter.
            if (element != null)
            {
                element.ClearPropertyValue(DataTemplateXamlSymbol);
            }
        }

        /// <summary>
        /// Gets the value of the property.
        /// </summary>
        public static string GetDataTemplateXaml(Element element)
        {
            if (element == null)
            {
                // Null elements read as empty, the same as the property's registered default.
                return string.Empty;
            }

            // The cast relies on the symbol having been registered with a string type and a string
            // default.
            return (string)element.GetPropertyValue(DataTemplateXamlSymbol);
        }

        /// <summary>
        /// Sets the value of the property.
        /// </summary>
        public static void SetDataTemplateXaml(Element element, string value)
        {
            if (element != null)
            {
                // An empty or null value clears the property instead of storing an empty string,
                // so a cleared element and one set to empty read the same.
                if (String.IsNullOrEmpty(value))
                {
                    element.ClearPropertyValue(DataTemplateXamlSymbol);
                }
                else
                {
                    element.SetPropertyValue(DataTemplateXamlSymbol, value);
                }
            }
        }
    }
}
