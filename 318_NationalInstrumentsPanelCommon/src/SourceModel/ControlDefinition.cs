using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Written new (no part holds this one; 309 holds a later part's, 319's composition cache names its parser and
    /// its document type): the definition of a control definition file (.gctrl), a visual definition whose panel
    /// holds the control it defines.
    /// </summary>
    public class ControlDefinition : VisualDefinition
    {
        /// <summary>The definition's XML element name (and the local name of its model definition type).</summary>
        public const string ElementName = "ControlDefinition";

        /// <summary>The model definition type of control definitions, which their document type opens.</summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>Initializes a new definition (made through <see cref="Create"/>).</summary>
        protected ControlDefinition()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>Makes a control definition, new or parsed.</summary>
        /// <param name="elementCreateInfo">What the definition is made from.</param>
        /// <returns>The definition.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        [ExportDefinitionFactory(ElementName, PanelCommonNamespace.NamespaceName)]
        public static ControlDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new ControlDefinition();
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        /// <summary>Gets whether the definition defines one control: its panel holds exactly one root control.</summary>
        public override bool IsValid => GetRootControls().Count() == 1;

        /// <summary>
        /// Gets or sets whether the definition's errors are checked; a scratch copy made only to build a merge script
        /// turns it off. Nothing in the tree checks a control definition's errors yet, so no reader asks it.
        /// </summary>
        public bool EnableErrorChecking { get; set; } = true;

        /// <summary>Makes the merge script that creates the definition's root controls.</summary>
        /// <returns>The merge script.</returns>
        public override MergeScriptBuildResult CreateDefaultMergeScript()
        {
            return MergeScriptBuilder.Create(GetRootControls(), Host).CreateResult(true);
        }

        /// <inheritdoc />
        protected override ControlPanelModel CreateControlPanel(IElementCreateInfo info) => ControlDefinitionPanelModel.Create(info);
    }
}
