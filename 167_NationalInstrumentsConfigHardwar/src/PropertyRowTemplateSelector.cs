using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Config.Controls;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.Uixml;
using NationalInstruments.Internal.Uixml.ObjectModel;

namespace NationalInstruments.Config.Hardware
{
    // This class is used to handle the potentially different styles for the property row
    // based on the Property being used. For the most part, the property row's style only reflects
    // the type of the property. Since multiple standard properties are of the same type, however,
    // we need the ability to specialize the property row's UI.
    /// <summary>
    /// PropertyRowTemplateSelector supports the selection of PropertyRow DataTemplates
    /// based on the associated PropertyViewModel.
    /// </summary>
    public class PropertyRowTemplateSelector : IDataTemplateSelector
    {
        #region IDataTemplateSelector Members

        /// <summary>
        /// Selects the <see cref="DataTemplate"/> for the given item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="container">The container.</param>
        /// <returns>The <see cref="DataTemplate"/> selected.</returns> 
        public DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The null checks come before the type checks, so a null item or container gives
            // ArgumentNullException rather than ArgumentException.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            FrameworkElement containerFrameworkElement = container as FrameworkElement;
            if (containerFrameworkElement == null)
            {
                throw new ArgumentException("The container must be a FrameworkElement");
            }

            PropertyViewModelBase property = item as PropertyViewModelBase;
            if (property == null)
            {
                throw new ArgumentException("Unexpected item type. Expected PropertyViewModel but found "
                    + item.GetType());
            }

            // The branches are checked in order, and the first match wins. An array property never
            // reaches the IP-address, prefix or bool checks.
            string templateName = null;

            if (property is PropertyArrayViewModel)
            {
                templateName = "DefaultArrayPropertyRowTemplate";
            }
            else if (property.PropertyDefinition.ID == ItemXmlConstants.IPAddressesPropertyID
                && property.PropertyDefinition.SysAttr == AttributeTag.None)
            {
                templateName = "IPAddressesPropertyRowTemplate";
            }
            else if (property.PropertyDefinition.FormatInfo != null
                && !string.IsNullOrEmpty(property.PropertyDefinition.FormatInfo.TemplatePrefix))
            {
                // For example, a TemplatePrefix of "Slider" looks up "SliderPropertyRowTemplate".
                templateName = property.PropertyDefinition.FormatInfo.TemplatePrefix + "PropertyRowTemplate";
            }
            else if (property.ValueType == PropertyValueType.Bool
                && property.PropertyDefinition.FormatInfo == null)
            {
                templateName = "BoolPropertyRowTemplate";
            }
            else
            {
                templateName = "DefaultSinglePropertyRowTemplate";
            }

            // The key is looked up only in the container's own Resources. If the key is missing or
            // is not a DataTemplate, the result is null.
            DataTemplate resultingTemplate = containerFrameworkElement.Resources[templateName] as DataTemplate;
            return resultingTemplate;
        }

        #endregion
    }
}
