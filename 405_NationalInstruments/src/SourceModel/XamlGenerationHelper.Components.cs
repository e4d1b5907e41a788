using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the XAML of a panel model with its components, which 362's control models (graphs, tables, tabs,
    // selectors, pointers) generate for their components and narrow through VisitComponent.
    public abstract partial class XamlGenerationHelper
    {
        /// <summary>
        /// Generates the XAML element of a model with the helper the context gives it (by default its own): the element of the helper's control type, named
        /// by the context, with the model's set properties, its panel model components and its additional data.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="context">The generation context.</param>
        /// <returns>The element, or null when the model has no XAML helper or control type.</returns>
        public static TypelessXamlElement GenerateXamlForModel(UIModel model, XamlGenerationContext context)
        {
            var helper = model == null ? null : context.GetGenerationHelper(model);
            if (helper?.ControlType == null)
            {
                return null;
            }
            var element = CreateTypelessElementForType(helper.ControlType);
            element.AttributePropertyValues[new NameWithNamespace("Name", XamlLanguageNamespace)] = context.ComputeElementName(model);
            helper.VisitProperties(model, element, context);
            foreach (var component in model.Components.OfType<UIModel>())
            {
                helper.VisitComponent(model, component, element, context);
            }
            helper.GenerateAdditionalData(model, element, context);
            return element;
        }

        /// <summary>
        /// Generates a component of the model into the model's element: by default the component's element (with its own
        /// helper) becomes content of the model's element, unless <see cref="ShouldGenerateModel(UIModel, XamlGenerationContext)"/>
        /// leaves the component out.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="component">The component.</param>
        /// <param name="uiElement">The model's element.</param>
        /// <param name="context">The generation context.</param>
        public virtual void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            if (!ShouldGenerateModel(component, context))
            {
                return;
            }
            var componentXaml = GenerateXamlForModel(component, context);
            if (componentXaml != null)
            {
                uiElement.ContentObjects.Add(componentXaml);
            }
        }
    }
}
