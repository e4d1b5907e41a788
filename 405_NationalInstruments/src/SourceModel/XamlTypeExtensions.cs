using System;
using System.Linq;
using System.Windows.Markup;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The XML namespaces of types in generated XAML.
    /// </summary>
    public static class XamlTypeExtensions
    {
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>
        /// Gets the XML namespace a type is written in: the one its assembly maps its CLR namespace to
        /// (<see cref="XmlnsDefinitionAttribute"/>; WPF's presentation namespace first), else the type's
        /// clr-namespace in its assembly.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The XML namespace.</returns>
        public static string GetXmlnsFromType(this Type type)
        {
            var mapped = type.Assembly.GetCustomAttributes(typeof(XmlnsDefinitionAttribute), false)
                .Cast<XmlnsDefinitionAttribute>()
                .Where(definition => definition.ClrNamespace == type.Namespace)
                .Select(definition => definition.XmlNamespace)
                .ToList();
            if (mapped.Count > 0)
            {
                return mapped.Contains(PresentationNamespace) ? PresentationNamespace : mapped[0];
            }
            return "clr-namespace:" + type.Namespace + ";assembly=" + type.Assembly.GetName().Name;
        }
    }
}
