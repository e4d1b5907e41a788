using System;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// XAML helper for labels.
    /// </summary>
    public class LabelXamlHelper : XamlGenerationHelper
    {
        public override Type ControlType
        {
            // Labels are rendered as a TextBlock.
            get { return typeof(TextBlock); }
        }

        /// <inheritdoc/>
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            // Base data is generated first, and the bindings below are then added to it.
            base.GenerateAdditionalData(model, uiElement, context);

            // HIn order to support correct rendering we will bind the IsEnabled property to the owner's 
            // IsEnabled property.
            MarkupExtension bindingExtension = CreateElementNameBindingExpression(((LabelModel)model).LabelOwner, IsEnabledDependencyPropertyName, WPFNamespace, false, context);
            // Binding to the owner's IsEnabled makes the label enabled or disabled with its
            // control.
            uiElement.AttributePropertyValues.Add(IsEnabledDependencyPropertyName, bindingExtension);

            // See comment in SetOpacityBinding for rationale behind creating this binding.
            SetOpacityBinding(uiElement, context);

            //Set IsLocked True so that MouseDown events are not handled by TextBlock and can be propagated to the Label Editor
            NameWithNamespace isLockedAttachedPropertyName = GetAttachedPropertyNameWithNamespace(AttachedFrontPanelControlLabelManager.IsLockedProperty,
                "clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Core");
            // Without IsLocked the TextBlock handles MouseDown and the label editor never sees the
            // click.
            uiElement.AttributePropertyValues.Add(isLockedAttachedPropertyName, true);
        }
        
        private void SetOpacityBinding(TypelessXamlElement xaml, XamlGenerationContext context)
        {
            // In order to correctly generate the opacity we need to 
            // pass the owner's IsEnabled into the converter
            String converterKey = context.ResourceHelper.AddKeyedResource(typeof(IsEnabledToOpacityConverter));

            TypelessXamlElement opacityBinding = new TypelessXamlElement(new NameWithNamespace(BindingElementName, WPFNamespace));
            opacityBinding.AttributePropertyValues.Add(new NameWithNamespace(BindingPathPropertyName, String.Empty), 
                IsEnabledDependencyPropertyName);
            // RelativeSource Self makes the binding read the label's own IsEnabled, which is in
            // turn bound to the owner.
            GenerateRelativeSourceSelfOnBinding(opacityBinding);
            GenerateConverterOnBinding(opacityBinding, converterKey);

            xaml.ElementPropertyValues.Add(new NameWithNamespace("Opacity", WPFNamespace), opacityBinding);
        }

        public override NameWithNamespace AttributeName(UIModel model, DynamicProperties.PropertySymbol propertyName)
        {
            //we need to make sure that the label will stretch to fill the whole space available, inside the group boundaries
            switch (propertyName.Name)
            {
                // Text keeps its default attribute name and skips the base naming.
                case "Text":
                    return DefaultAttributeName(propertyName);
                //don't generate the Width/Height in order to allow the label fill it's parent canvas horizontally - the label has a fluid size
                case "Width":
                case "Height":
                    // Returning null leaves out the attribute, so the label sizes to fill its
                    // parent.
                    return null;
                default:
                    return base.AttributeName(model, propertyName);
            }
        }
    }
}
