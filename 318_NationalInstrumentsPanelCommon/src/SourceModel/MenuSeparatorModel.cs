using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A menu separator only gets shown in the run-time menu.
    /// </summary>
    public class MenuSeparatorModel : MenuItemModel
    {
        private const string MenuSeparatorName = "MenuSeparator";

        static MenuSeparatorModel()
        {
            // The item name is always set to a dash in Create, so it is kept out of the saved
            // file.
            ItemNameSymbol.OverrideMetadataAttributes(PropertySymbolAttributes.None, PropertySymbolAttributes.DoNotSerialize, typeof(MenuSeparatorModel));
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(MenuSeparatorName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Creates a menu item model.
        /// </summary>
        /// <param name="info">The element create info.</param>
        /// <returns>The created menu item model.</returns>
        [XmlParserFactoryMethod(MenuSeparatorName, PanelCommonNamespace.NamespaceName)]
        public static MenuSeparatorModel Create(IElementCreateInfo info)
        {
            // Initialize runs before the label flag and name are set, so the fixed values below
            // win over anything it applies.
            var mi = new MenuSeparatorModel();
            mi.Initialize(info);

            // We don't want to get a real label since we just want a dash, so we set ShouldGetLabel to false
            // and just set the ItemName.
            PanelLabel.SetShouldGetLabel(mi, false);
            // A single dash plus the APP_SEPARATOR tag is what marks this item as a separator
            // rather than a labelled entry.
            mi.ItemName = "-";
            mi.ItemTag = "APP_SEPARATOR";

            return mi;
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => MenuSeparatorXamlHelper.Singleton;

        /// <summary>
        /// Menu task xaml generation helper.
        /// </summary>
        private sealed class MenuSeparatorXamlHelper : XamlGenerationHelper
        {
            /// <summary>
            /// One shared stateless helper serves every separator instance.
            /// </summary>
            internal static readonly MenuSeparatorXamlHelper Singleton;

            static MenuSeparatorXamlHelper()
            {
                Singleton = new MenuSeparatorXamlHelper();
            }

            /// <summary>
            /// Separators generate a run-time separator control instead of a normal menu item
            /// control.
            /// </summary>
            public override Type ControlType => typeof(NationalInstruments.Controls.RuntimeMenuSeparator);
        }
    }
}
