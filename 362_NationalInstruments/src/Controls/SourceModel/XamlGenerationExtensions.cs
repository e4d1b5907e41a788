using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// A static class containing extension methods for XAML generation.
    /// </summary>
    internal static class XamlGenerationExtensions
    {
        /// <summary>
        /// Gets the attached property as a NameWithNamespace to be used to set serialize it as an attributePropertyValue.
        /// </summary>
        /// <param name="attachedProperty">The attached property to be returned as a NameWithNamespace.</param>
        /// <param name="namespace">The xmlns alias to use for serializing this attached property. By default, controls are used.</param>
        /// <returns>The attached porperty as a NameWithNamespace.</returns>
        public static NameWithNamespace GetAttachedPropertyNameWithNamespace(this DependencyProperty attachedProperty,
            string @namespace = ControlsNamespace)
        {
            // Yields "OwnerType.Property", the XAML attached-property form, formatted with
            // invariant culture.
            return new NameWithNamespace(
                string.Format(CultureInfo.InvariantCulture, "{0}.{1}", attachedProperty.OwnerType.Name, attachedProperty.Name),
                @namespace);
        }

        /// <summary>
        /// Add a simple component e.g. RingSelectorModel to a parent TypelessXamlElement.
        /// </summary>
        /// <param name="componentCollection">Add the component to this collection.</param>
        public static void AddSimpleComponent(
            this TypelessXamlElement parentXaml,
            TypelessXamlElement componentXaml,
            string componentName,
            ICollection<TypelessXamlElement> componentCollection = null)
        {
            // With a collection, the component goes into it and the collection becomes the
            // property value; with none, the element itself is the value.
            if (componentCollection != null)
            {
                componentCollection.Add(componentXaml);
            }

            var componentNameWithNamespace = new NameWithNamespace(componentName, parentXaml.ParsedType.Namespace);
            // Only the first call for a name sets the property; later calls only add to the
            // collection already stored there.
            if (!parentXaml.ElementPropertyValues.ContainsKey(componentNameWithNamespace))
            {
                object value = (object)componentCollection ?? componentXaml;
                parentXaml.ElementPropertyValues.Add(componentNameWithNamespace, value);
            }
        }

        /// <summary>
        /// xmlns for Controls namespace.
        /// </summary>
        public const string ControlsNamespace = "http://schemas.ni.com/controls/2009/xaml/presentation";

        /// <summary>
        /// xmlns for Primitives namespace.
        /// </summary>
        public const string PrimitivesNamespace = "http://schemas.ni.com/controls/2009/xaml/presentation/primitives";

        // The names the axis models use for the same namespaces, and WPF's own.
        public const string PresentationXamlNamespace = ControlsNamespace;

        public const string PresentationPrimitivesXamlNamespace = PrimitivesNamespace;

        public const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
    }
}
