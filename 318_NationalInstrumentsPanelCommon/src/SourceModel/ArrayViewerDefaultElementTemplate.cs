/*
 * Builds the Array Viewer's default element template as a typeless XAML DataTemplate that holds
 * one Rectangle sized 66 by 60. It then turns that template into a WPF DataTemplate by parsing its
 * serialized text.
 */
using System.Windows;
using System.Windows.Markup;
using System.Windows.Shapes;
using NationalInstruments.Controls;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Initializes and parses the Array Viewer's DefaultElementTemplate data template.
    /// </summary>
    public class ArrayViewerDefaultElementTemplate
    {
        /// <summary>
        /// Each read rebuilds the typeless tree and parses its ToString output with XamlReader, so
        /// every call returns a new DataTemplate.
        /// </summary>
        public DataTemplate DataTemplate => (DataTemplate)XamlReader.Parse(DefaultXamlTemplate.ToString());

        /// <summary>
        /// The getter builds a fresh tree on each access, so a caller that changes the result does
        /// not affect later callers.
        /// </summary>
        public static NationalInstruments.SourceModel.TypelessXamlElement DefaultXamlTemplate
        {
            get
            {
                var dataTemplate =
                    NationalInstruments.SourceModel.XamlGenerationHelper.CreateTypelessElementForType(typeof(DataTemplate));
                var element =
                    NationalInstruments.SourceModel.XamlGenerationHelper.CreateTypelessElementForType(typeof(Rectangle));
                // The empty namespace makes Width and Height plain attributes, and their values
                // are stored as doubles.
                element.AttributePropertyValues.Add(new NationalInstruments.SourceModel.NameWithNamespace("Width", string.Empty), 66d);
                element.AttributePropertyValues.Add(new NationalInstruments.SourceModel.NameWithNamespace("Height", string.Empty), 60d);
                dataTemplate.ContentObjects.Add(element);
                return dataTemplate;
            }
        }
    }
}
