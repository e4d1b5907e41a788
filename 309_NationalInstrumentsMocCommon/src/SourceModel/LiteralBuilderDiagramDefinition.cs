/*
 * Defines the hidden diagram definition that owns a LiteralBuilderDiagram. Create constructs the
 * definition and runs Initialize. When the definition is built fresh, Initialize adds a new
 * diagram as a component; when it is being parsed, the diagram comes from persisted content
 * instead. Diagram returns the first RootDiagram component. CreateBatchRules registers the model
 * batch rules that apply to elements on this definition.
 */
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Hidden diagram definition used to create the module diagram.
    /// </summary>
    internal sealed class LiteralBuilderDiagramDefinition : DiagramDefinition
    {
        /// <summary>
        /// This name and namespace feed both XmlElementName and the parser factory attribute, so
        /// they must match.
        /// </summary>
        private const string ElementName = "LiteralBuilderDiagramDefinition";

        private const string ParsableNamespaceName = "http://www.ni.com/MocCommon";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ParsableNamespaceName); }
        }

        /// <inheritdoc />
        [XmlParserFactoryMethod(ElementName, ParsableNamespaceName)]
        public static LiteralBuilderDiagramDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new LiteralBuilderDiagramDefinition();
            // Initialize must run before the definition is returned, because it is the step that
            // attaches the diagram when not parsing.
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType { get; } = new BindingKeyword($"{typeof(LiteralBuilderDiagramDefinition).FullName}");

        /// <summary>
        /// A private constructor forces creation through Create, so Initialize is never skipped.
        /// </summary>
        private LiteralBuilderDiagramDefinition()
        {
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // During a parse, the diagram is read from its persisted element, so a second diagram
            // is not created here.
            if (!info.ForParse)
            {
                var diagram = LiteralBuilderDiagram.Create(info);
                AddComponent(diagram);
            }
        }

        /// <summary>
        /// Gets the diagram for this source file.
        /// </summary>
        public RootDiagram Diagram
        {
            // Throws InvalidOperationException if no RootDiagram component is present, for example
            // before Initialize has attached one.
            get { return Components.OfType<RootDiagram>().First(); }
        }

        /// <inheritdoc />
         protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            rules.Add(new CoreBatchRule());
            rules.Add(new VerticalGrowNodeBoundsRule());
            rules.Add(new UIModelContextBatchRule());
            rules.Add(new MocCommonBatchRule());
            rules.Add(new MocClusterModelBatchRule());
            rules.Add(new DockedConstantBatchRule());   // Must be after any relevant batch rules which change the behavior of a literal's data type
        }
    }
}
