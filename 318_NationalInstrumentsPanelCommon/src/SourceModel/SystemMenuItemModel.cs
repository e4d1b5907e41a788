using System;
using System.Xml.Linq;

using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Models an MenuItem element on a control design.
    /// </summary>
    public class SystemMenuItemModel : MenuItemModel
    {
        /// <summary>
        /// Constructs an SystemMenuItem instance
        /// </summary>
        public SystemMenuItemModel()
        {
        }

        #region Children

        /// <summary>
        /// The symbol used to access the <see cref="SystemMenuItemCommand"/> property.
        /// </summary>
        public static readonly PropertySymbol SystemMenuItemCommandSymbol =
            ExposePropertySymbol<SystemMenuItemModel>(
                SystemMenuItemCommandName,
                string.Empty);

        /// <summary>
        /// This XML element name is shared by XmlElementName and the parser factory attribute, so
        /// saving and loading use the same name.
        /// </summary>
        private const string SystemMenuItemName = "SystemMenuItem";


        /// <summary>
        /// Name of the property corresponding to <see cref="SystemMenuItemCommandSymbol"/>.
        /// </summary>
        public const string SystemMenuItemCommandName = "SystemMenuItemCommand";

        /// <summary>
        /// Name of the static property in the load request to bind to. This static property is usually in <see cref="SystemMenuItemNamespace"/>.
        /// </summary>
        public string SystemMenuItemCommand
        {
            // Both property symbols default to an empty string when no value is set.
            get => ImmediateValueOrDefault<string>(SystemMenuItemCommandSymbol);
            set => SetOrReplaceImmediateValue(SystemMenuItemCommandSymbol, value);
        }

        /// <summary>
        /// The symbol used to access the <see cref="SystemMenuItemNamespace"/> property.
        /// </summary>
        public static readonly PropertySymbol SystemMenuItemCommandNamespaceSymbol =
            ExposePropertySymbol<SystemMenuItemModel>(
                SystemMenuItemCommandNamespaceName,
                string.Empty);

        /// <summary>
        /// Name of the property corresponding to <see cref="SystemMenuItemCommandNamespaceSymbol"/>.
        /// </summary>
        public const string SystemMenuItemCommandNamespaceName = "SystemMenuItemCommandNamespace";

        /// <summary>
        /// Namespace of the static property in the load request to bind to.
        /// </summary>
        public string SystemMenuItemNamespace
        {
            get => ImmediateValueOrDefault<string>(SystemMenuItemCommandNamespaceSymbol);
            set => SetOrReplaceImmediateValue(SystemMenuItemCommandNamespaceSymbol, value);
        }

        #endregion Children

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(SystemMenuItemName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Creates an instance of <see cref="SystemMenuItemModel"/> from the provided <see cref="IElementCreateInfo"/>
        /// object.
        /// </summary>
        /// <param name="info">The <see cref="IElementCreateInfo"/> instance describing how to create the <see cref="SystemMenuItemModel"/>.</param>
        /// <returns>An instance of <see cref="SystemMenuItemModel"/> with newly initialized values from <paramref name="info"/></returns>
        [XmlParserFactoryMethod(SystemMenuItemName, PanelCommonNamespace.NamespaceName)]
        public static SystemMenuItemModel Create(IElementCreateInfo info)
        {
            var result = new SystemMenuItemModel();
            result.Initialize(info);
            // Labels are turned off after Initialize, so it overrides anything the create info
            // set.
            result.SetShouldGetLabel(false); // no labels on system menu items, which are used in the Window Menu
            return result;
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Only the two names declared here are answered locally; the rest go to the base menu
            // item.
            switch (identifier.Name)
            {
                case SystemMenuItemCommandName:
                case SystemMenuItemCommandNamespaceName:
                    return typeof(string);
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => SystemMenuItemXamlHelper.Singleton;

        private sealed class SystemMenuItemXamlHelper : MenuItemXamlHelper
        {
            internal static readonly SystemMenuItemXamlHelper Singleton = new SystemMenuItemXamlHelper();

            /// <inheritdoc />
            public override Type ControlType => typeof(NationalInstruments.Controls.RuntimeMenuItem);

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                if (model is SystemMenuItemModel menuItem)
                {
                    // Binds Command to the static member named by namespace and command; with
                    // empty values the extension is still written.
                    var commandValue = XamlGenerationHelper.CreateStaticExtension(menuItem.SystemMenuItemNamespace,
                        menuItem.SystemMenuItemCommand);
                    // The attribute is written with an empty namespace, so it lands on the
                    // element's own Command property.
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace("Command", string.Empty), commandValue);
                }
            }
        }
    }
}
