using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the structure of menu elements of a public ControlPanelModel.
    /// </summary>
    public class MenuDefinition : MergeableDefinition
    {
        /// <summary>
        /// The model definition type for a MenuDefinition.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeEnvoyKeyword = new BindingKeyword(ModelDefinitionTypeLocalName, PanelCommonNamespace.NamespaceName);

        public const string ModelDefinitionTypeLocalName = "MenuDefinition";
        internal const string ElementName = "MenuDefinition";

        string _checksum;

        /// <summary>
        /// Identifies the MenuDefinition MOC Envoy. This field is constant.
        /// </summary>
        public const string MocIdentifier = "NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc";

        /// <summary>
        /// Construct and initialize a new instance of the MenuDefinition class.
        /// If you override this method, you should call it from your derived class.
        /// We use Activation to create instances of private classes.
        /// </summary>
        protected MenuDefinition()
        {
        }

        /// <inheritdoc/>
        public override bool CreateDefaultParentNamespace => false;

        /// <summary>
        /// Gets the Xml element name used to encode serialized instances of this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Gets the model definition type for this instance.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeEnvoyKeyword;

        /// <summary>
        /// Creates an instance of MenuDefinition
        /// </summary>
        /// <param name="elementCreateInfo">Element creation settings info.</param>
        /// <returns>MenuDefinition</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        [ExportDefinitionFactory(ElementName, PanelCommonNamespace.NamespaceName)]
        [StaticBindingKeywords(MocIdentifier)]
        public static MenuDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var control = new MenuDefinition();
            control.Initialize(elementCreateInfo);

            // Parsed or copied definitions keep their stored menu; only a brand-new definition
            // gets an empty application menu.
            if (elementCreateInfo.CreationReason == ParsableCreationReason.New)
            {
                //Only setup default menu for explicit user defined panels
                control.Menu = MenuModel.Create(ElementCreateInfo.ForNew);
                control.Menu.IsApplicationMenu = true;
            }
            return control;
        }

        public MenuItemModel AddMenuItem()
        {
            var item = UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew);
            Menu.AddMenuItem(item);
            return item;
        }
      
        /// <summary>
        /// The root menu (child) of this Control Panel Definition.
        /// </summary>
        public MenuModel Menu
        {
            // Only the first MenuModel child is the menu; null if there is none.
            get => Components.OfType<MenuModel>().FirstOrDefault();
            private set
            {
                // The setter replaces the old menu, so there is never more than one MenuModel
                // child.
                if (Menu != null)
                {
                    RemoveComponent(Menu);
                }
                if (value != null)
                {
                    AddComponent(value);
                }
            }
        }

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier => true;

        /// <inheritdoc/>
        public override NationalInstruments.SourceModel.MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            MergeResult result = new MergeResult()
            {
                ElementsAdded = new List<Element>()
            };

            // Items are appended at the end of the root menu; anything in toMerge that is not a
            // menu item is dropped. This assumes Menu is not null.
            foreach (var item in toMerge.OfType<MenuItemModel>())
            {
                Menu.AddMenuItem(item);
                result.ElementsAdded.Add(item);
            }
            return result;
        }

        /// <inheritdoc/>
        public override NationalInstruments.Core.QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IUIModelMergeSourceService))
            {
                // Created lazily and cached per instance, so repeated queries return the same
                // service.
                if (_uiModelMergeSourceService == null)
                {
                    _uiModelMergeSourceService = new MenuItemMergeSourceService();
                }
                return new QueryResult<T>(_uiModelMergeSourceService as T);
            }
            if (typeof(T) == typeof(ISearchable))
            {
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    searchableService = new DefaultSearchableService(this);
                }
                // The definition is marked as the editor root and excluded from search, whether
                // the base service was found or a default one was made.
                searchableService.IsRootElementForEditor = true;
                searchableService.Searchable = false;
                return new NationalInstruments.Core.QueryResult<T>(searchableService as T);
            }
            return base.QueryService<T>();
        }

        private IUIModelMergeSourceService _uiModelMergeSourceService;

        /// <inheritdoc/>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            rules.Add(new MenuBatchRule());
        }

        /// <summary>
        /// Gets the checksum value for this menu definition
        /// </summary>
        public string Checksum
        {
            get
            {
                // The checksum is cached until InvalidateChecksum is called; edits to the menu do
                // not clear it by themselves.
                if (string.IsNullOrEmpty(_checksum))
                {
                    _checksum = CalculateChecksum();
                }
                return _checksum;
            }
        }

        /// <summary>
        /// Removes the checksum value so that when <see cref="Checksum"/> is retrieved it will be recalculated
        /// </summary>
        public void InvalidateChecksum()
        {
            _checksum = null;
        }

        /// <summary>
        /// SHA-256 of the generated merge script, Base64 encoded, so a 32-byte hash gives a
        /// 44-character string. The script is encoded as UTF-8, so the same menu hashes alike on
        /// all systems.
        /// </summary>
        private string CalculateChecksum()
        {
            using (var sha256 = HashAlgorithmHelper.CreateSHA256())
            {
                var mergeBuilder = GetMergeScriptForReplacement();
                return Convert.ToBase64String(sha256.ComputeHash(Encoding.UTF8.GetBytes(mergeBuilder.ToString())));
            }
        }

        internal MergeScriptBuilder GetMergeScriptForReplacement()
        {
            MergeScriptBuilder mergeBuilder = new MergeScriptBuilder(Host);
            // This option makes menu items leave their identifier property out of the output, so
            // the checksum follows content and not element ids.
            mergeBuilder.Options.AttachService(new TypedControlDefinitionChecksumGenerationOptions(null));
            mergeBuilder.AddElement(new MergeElementInfo(Menu));
            return mergeBuilder;
        }
    }
}
