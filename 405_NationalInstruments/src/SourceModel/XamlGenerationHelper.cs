using System;
using System.Windows;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Generates the XAML of a panel model: the control it is shown as, the attributes its properties are written to,
    /// and the data (bindings, resources) added after them.
    /// </summary>
    public abstract partial class XamlGenerationHelper
    {
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>The XML namespace of WPF's elements.</summary>
        protected const string WPFNamespace = PresentationNamespace;

        /// <summary>The name of WPF's IsEnabled property.</summary>
        protected const string IsEnabledDependencyPropertyName = "IsEnabled";

        /// <summary>The name of the Binding element.</summary>
        protected const string BindingElementName = "Binding";

        /// <summary>The name of a binding's Path property.</summary>
        protected const string BindingPathPropertyName = "Path";

        /// <summary>Gets the type of the control the model is shown as.</summary>
        public virtual Type ControlType => null;

        /// <summary>Gets whether the control the model is shown as takes a skin (a control template of a theme).</summary>
        public virtual bool HasSkins => true;

        /// <summary>
        /// Writes a property of the model to its element: the property's current value under the property's attribute
        /// (<see cref="AttributeName"/>); a property with no attribute (null) is not written.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="propertyValue">The property's expression.</param>
        /// <param name="uiElement">The model's element.</param>
        /// <param name="context">The generation context.</param>
        public virtual void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            VisitUnsetProperty(model, propertySymbol, propertyValue?.CurrentValue, uiElement, context);
        }

        /// <summary>
        /// Writes a property of the model that holds no expression of its own (its default): the given value under the
        /// property's attribute, so that the element keeps the model's value.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="value">The property's value.</param>
        /// <param name="uiElement">The model's element.</param>
        /// <param name="context">The generation context.</param>
        protected void VisitUnsetProperty(UIModel model, PropertySymbol propertySymbol, object value, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            var attributeName = AttributeName(model, propertySymbol);
            if (attributeName != null)
            {
                uiElement.AttributePropertyValues[attributeName] = value;
            }
        }

        /// <summary>
        /// Creates a binding to a path of the element's data context ({Binding Path=...}).
        /// </summary>
        /// <param name="path">The binding's path.</param>
        /// <returns>The binding extension.</returns>
        public static MarkupExtension CreateDataBindingExtension(string path)
        {
            var binding = new MarkupExtension { Name = new NameWithNamespace("Binding", PresentationNamespace) };
            binding.Properties["Path"] = path;
            return binding;
        }

        /// <summary>
        /// Creates a binding to a path of the nearest ancestor of a type
        /// ({Binding Path=..., RelativeSource={RelativeSource FindAncestor, AncestorType={x:Type ...}}}).
        /// </summary>
        /// <param name="path">The binding's path on the ancestor.</param>
        /// <param name="ancestorType">The type of the ancestor.</param>
        /// <returns>The binding extension.</returns>
        public static MarkupExtension CreateAncestorDataBindingExtension(string path, System.Type ancestorType)
        {
            var type = new MarkupExtension { Name = new NameWithNamespace("Type", XamlLanguageNamespace) };
            type.Properties[new NameWithNamespace(ancestorType.Name, ancestorType.GetXmlnsFromType())] = string.Empty;
            var relativeSource = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", PresentationNamespace) };
            relativeSource.Properties["FindAncestor"] = string.Empty;
            relativeSource.Properties["AncestorType"] = type;
            var binding = CreateDataBindingExtension(path);
            binding.Properties["RelativeSource"] = relativeSource;
            return binding;
        }

        /// <summary>
        /// Adds to the model's element what its properties don't give (bindings, attached properties); nothing by default.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="uiElement">The model's element.</param>
        /// <param name="context">The generation context.</param>
        public virtual void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
        }

        /// <summary>
        /// Called when the model's element is placed in a data template (an array's or cluster's element); nothing by default.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="xaml">The model's element.</param>
        /// <param name="context">The generation context.</param>
        public virtual void OnAddingToDataTemplate(UIModel model, TypelessXamlElement xaml, XamlGenerationContext context)
        {
        }

        /// <summary>
        /// Gets the attribute a property of the model is written to; by default the control's property of the same name.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="propertyName">The property.</param>
        /// <returns>The attribute name.</returns>
        public virtual NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
        {
            return DefaultAttributeName(propertyName);
        }

        /// <summary>
        /// Gets the attribute of the control's property of the property's name.
        /// </summary>
        /// <param name="propertyName">The property.</param>
        /// <returns>The attribute name (no namespace: the control's own property).</returns>
        public NameWithNamespace DefaultAttributeName(PropertySymbol propertyName)
        {
            return new NameWithNamespace(propertyName.Name, string.Empty);
        }

        /// <summary>
        /// Creates a binding to a property of another model's element, by the element's x:Name.
        /// </summary>
        /// <param name="elementModel">The model whose element is bound to.</param>
        /// <param name="propertyName">The property bound to.</param>
        /// <param name="propertyNamespace">The XML namespace of the property's owner (for an attached property).</param>
        /// <param name="isAttachedProperty">Whether the property is an attached one (its path is then qualified).</param>
        /// <param name="context">The generation context, which names the element.</param>
        /// <returns>The {Binding ElementName=..., Path=...} extension.</returns>
        protected MarkupExtension CreateElementNameBindingExpression(UIModel elementModel, string propertyName, string propertyNamespace, bool isAttachedProperty, XamlGenerationContext context)
        {
            var binding = new MarkupExtension { Name = new NameWithNamespace("Binding", PresentationNamespace) };
            binding.Properties["ElementName"] = context.ComputeElementName(elementModel);
            binding.Properties["Path"] = isAttachedProperty ? (object)new NameWithNamespace(propertyName, propertyNamespace) : propertyName;
            return binding;
        }

        /// <summary>
        /// Gets the attribute name of an attached property: "Owner.Property" in the given namespace.
        /// </summary>
        /// <param name="attachedProperty">The attached property.</param>
        /// <param name="xmlNamespace">The XML namespace of the property's owner.</param>
        /// <returns>The attribute name.</returns>
        protected static NameWithNamespace GetAttachedPropertyNameWithNamespace(DependencyProperty attachedProperty, string xmlNamespace)
        {
            return new NameWithNamespace(attachedProperty.OwnerType.Name + "." + attachedProperty.Name, xmlNamespace);
        }

        /// <summary>
        /// Makes a binding element bind to its own element ({RelativeSource Self}).
        /// </summary>
        /// <param name="binding">The Binding element.</param>
        protected static void GenerateRelativeSourceSelfOnBinding(TypelessXamlElement binding)
        {
            var relativeSource = new MarkupExtension { Name = new NameWithNamespace("RelativeSource", PresentationNamespace) };
            relativeSource.Properties["Self"] = string.Empty;
            binding.AttributePropertyValues.Add(new NameWithNamespace("RelativeSource", string.Empty), relativeSource);
        }

        /// <summary>
        /// Sets a binding element's converter to a keyed resource ({StaticResource key}).
        /// </summary>
        /// <param name="binding">The Binding element.</param>
        /// <param name="converterResourceKey">The converter's resource key (<see cref="XamlResourceHelper.AddKeyedResource"/>).</param>
        protected static void GenerateConverterOnBinding(TypelessXamlElement binding, string converterResourceKey)
        {
            var staticResource = new MarkupExtension { Name = new NameWithNamespace("StaticResource", PresentationNamespace) };
            staticResource.Properties[converterResourceKey] = string.Empty;
            binding.AttributePropertyValues.Add(new NameWithNamespace("Converter", string.Empty), staticResource);
        }

        /// <summary>
        /// Creates the XAML of a static member reference (an x:Static markup extension, written as an element): the
        /// value of the member of a type in a CLR namespace, such as a command.
        /// </summary>
        /// <param name="clrNamespace">The CLR namespace of the member's type.</param>
        /// <param name="member">The member, as Type.Member.</param>
        /// <returns>The x:Static element, whose Member attribute names the member under its namespace.</returns>
        public static TypelessXamlElement CreateStaticExtension(string clrNamespace, string member)
        {
            var extension = new TypelessXamlElement(new NameWithNamespace("Static", XamlLanguageNamespace));
            extension.AttributePropertyValues.Add(new NameWithNamespace("Member", string.Empty), member);
            extension.AttributePropertyValues.Add(new NameWithNamespace("MemberNamespace", string.Empty), "clr-namespace:" + clrNamespace);
            return extension;
        }

        /// <summary>
        /// Creates the XAML element of an object of a .NET type: the type's name under its XML namespace.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The element, without attributes.</returns>
        public static TypelessXamlElement CreateTypelessElementForType(Type type)
        {
            return new TypelessXamlElement(new NameWithNamespace(type.Name, type.GetXmlnsFromType()));
        }

        private const string XamlLanguageNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
    }
}
