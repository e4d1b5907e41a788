using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Reusable methods for creating DataTemplates.
    /// </summary>
    public static class DataTemplateXamlHelpers
    {
        /// <summary>
        /// Create a DataTemplate that can be applied to a repeated array/cluster.
        /// </summary>
        /// <param name="forModel">Model that will be repeated in the array/cluster.</param>
        /// <param name="context">Xaml generation context.</param>
        /// <param name="xamlCreatedForElement">Callback so that additional properties can be applied to the Xaml element.</param>
        /// <returns>The data template.</returns>
        public static TypelessXamlElement CreateDataTemplate(UIModel forModel, XamlGenerationContext context, XamlCreatedForElement xamlCreatedForElement)
        {
            return CreateDataTemplate(forModel, context, xamlCreatedForElement, includeGlobalResources: false);
        }

        /// <summary>
        /// Create a DataTemplate for editTime.
        /// </summary>
        /// <param name="forModel">Model that will be repeated in the array/cluster.</param>
        /// <param name="context">Xaml generation context.</param>
        /// <param name="xamlCreatedForElement">Callback so that additions properties can be applied to the Xaml element.</param>
        /// <returns>The data template.</returns>
        public static TypelessXamlElement CreateEditTimeDataTemplate(UIModel forModel, XamlGenerationContext context, XamlCreatedForElement xamlCreatedForElement)
        {
            return CreateDataTemplate(forModel, context, xamlCreatedForElement, includeGlobalResources: true);
        }

        /// <summary>
        /// Both public entry points share this, differing only in whether global resources go into
        /// the generated XAML, which is true only for the edit-time template.
        /// </summary>
        private static TypelessXamlElement CreateDataTemplate(
            UIModel forModel,
            XamlGenerationContext context,
            XamlCreatedForElement xamlCreatedForElement,
            bool includeGlobalResources)
        {
            var dataTemplateXaml = new TypelessXamlElement(new NameWithNamespace("DataTemplate", typeof(DataTemplate).GetXmlnsFromType()));
            XamlGenerationHelper.GenerateXamlForModelInXamlElement(dataTemplateXaml, forModel, context, includeGlobalResources, (elementXaml, elementHelper) =>
            {
                // update the default bindable property with the oneway dataBinding extension so the value can change along with the enclosing control.
                var bindableModel = forModel.ToBindable();
                // The template's value is bound by name to Value, so the repeated element needs a
                // default bindable property to rebind. Without one the assert fires.
                var bindable = bindableModel.DefaultBindableProperty;
                Log.AssertIsNotNull(0u, bindable, "Arrays need a default bindable property to update values correctly");

                // A null attribute name means the property is not written as an attribute, so
                // there is nothing to replace with the binding.
                var bindablePropertyName = elementHelper.AttributeName(forModel, bindable);
                if (bindablePropertyName != null)
                {
                    var dataBindingMarkup = XamlGenerationHelper.CreateDataBindingExtension("Value");
                    // Any literal value already emitted for the property is removed first, so the
                    // binding takes its place instead of clashing with a duplicate key.
                    elementXaml.AttributePropertyValues.Remove(bindablePropertyName);
                    elementXaml.AttributePropertyValues.Add(bindablePropertyName, dataBindingMarkup);
                }

                // Top and Left are dropped because each repeated element is positioned by its
                // container, not by the template's own coordinates.
                elementXaml.AttributePropertyValues.Remove(elementHelper.AttributeName(forModel, VisualModel.TopSymbol));
                elementXaml.AttributePropertyValues.Remove(elementHelper.AttributeName(forModel, VisualModel.LeftSymbol));

                elementHelper.OnAddingToDataTemplate(forModel, elementXaml, context);

                // The caller's callback runs last, so it sees and can override everything set
                // above. A null callback is skipped.
                xamlCreatedForElement?.Invoke(elementXaml, elementHelper);
            });

            return dataTemplateXaml;
        }
    }
}
