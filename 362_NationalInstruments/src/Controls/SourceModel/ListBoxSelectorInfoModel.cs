using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    using System.Xml.Linq;
    /// <summary>
    /// The model for a ListBoxSelector Info Model
    /// </summary>
    public class ListBoxSelectorInfoModel : SelectorInfoModel
    {
        /// <summary>
        /// Must match the name in the factory attribute and in XmlElementName, or saved files will
        /// not load back into this type.
        /// </summary>
        private const string ListBoxSelectorInfoName = "ListBoxSelectorInfo";

        /// <summary>
        /// Default model constructor.
        /// </summary>
        protected ListBoxSelectorInfoModel()
        {
        }

        /// <summary>
        /// An XML name for this model element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ListBoxSelectorInfoName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets a new instance of <see cref="ListBoxSelectorInfoModel"/>.
        /// </summary>
        [XmlParserFactoryMethod(ListBoxSelectorInfoName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static ListBoxSelectorInfoModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this factory is the only way the parser and
            // CreateInfoModel obtain an instance; Init must run before the model is used.
            var infoModel = new ListBoxSelectorInfoModel();
            infoModel.Init(info);
            return infoModel;
        }
    }
}
