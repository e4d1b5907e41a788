using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The XAML of a menu item (a <see cref="NationalInstruments.Controls.RuntimeMenuItem"/>): its name is the item's
    /// header, its tag and path name it at run time.
    /// </summary>
    public abstract class MenuItemXamlHelper : XamlGenerationHelper
    {
        /// <inheritdoc />
        public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
        {
            switch (propertyName.Name)
            {
                case MenuItemModel.ItemNameName:
                    return new NameWithNamespace("Header", string.Empty);
                case MenuItemModel.ItemTagName:
                    return new NameWithNamespace("ItemTag", string.Empty);
                default:
                    return base.AttributeName(model, propertyName);
            }
        }

        /// <inheritdoc />
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            base.GenerateAdditionalData(model, uiElement, context);
            if (model is MenuItemModel menuItem)
            {
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("ItemPath", string.Empty), menuItem.ItemPath);
            }
        }
    }
}
