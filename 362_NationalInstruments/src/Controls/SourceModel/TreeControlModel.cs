using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The tree control of a panel (written new: no part held it; 235's HTML panel provider and 219's HTML tree control
    /// view model name it). A read-only tree is an indicator, an editable one a control; on an HTML panel it is
    /// generated as the "ni-tree-control" element, named after the model as the panel's other generators are.
    /// </summary>
    public class TreeControlModel : PanelControlModel, IDirectionalControl, IHtmlGeneratorProvider
    {
        /// <summary>
        /// The persisted name of the tree control: the model's own name.
        /// </summary>
        private const string TreeControlName = "TreeControl";

        /// <summary>
        /// Property name of the IsReadOnly property.
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>
        /// The symbol of <see cref="IsReadOnly"/>, written "read-only" in HTML and "readOnly" in JSON.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<TreeControlModel>(IsReadOnlyName, false)
            .WithService(new HtmlPropertyGenerator("read-only", HtmlPropertySerializers.BooleanSerializer))
            .WithService(new JsonPropertyGenerator("readOnly", JsonPropertySerializers.BooleanSerializer));

        /// <summary>
        /// Protected constructor.
        /// </summary>
        protected TreeControlModel()
        {
        }

        /// <summary>
        /// This constructor is used by the XML reader.
        /// </summary>
        [XmlParserFactoryMethod(TreeControlName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static TreeControlModel Create(IElementCreateInfo info)
        {
            var result = new TreeControlModel();
            result.Init(info);
            return result;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(TreeControlName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets or sets whether the tree is read-only (an indicator).
        /// </summary>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set { SetOrReplaceImmediateValue(IsReadOnlySymbol, value); }
        }

        /// <summary>
        /// Gets or sets the directionality: read-only and indicator are one state.
        /// </summary>
        public Directionality Directionality
        {
            get { return IsReadOnly ? Directionality.Indicator : Directionality.Control; }
            set
            {
                var wasReadOnly = IsReadOnly;
                IsReadOnly = value == Directionality.Indicator;
                if (wasReadOnly != IsReadOnly)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// The proxy kind of 273's tree control proxy factory.
        /// </summary>
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.TreeControl";

        /// <inheritdoc />
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new TreeControlHtmlGenerator();

        // The tree's HTML element and JSON model kind; its properties are written through their symbols' generators.
        private sealed class TreeControlHtmlGenerator : PanelControlHtmlGenerator
        {
            public override string JsonModelKind => "niTreeControl";

            public override string HtmlElementName => "ni-tree-control";
        }
    }
}
