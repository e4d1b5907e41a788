/*
 * Defines a dynamic node that searches a shared-variable container. Its inputs are a container
 * reference, an access cluster, a class, a variant data type, a regular expression string, and an
 * error input. Its outputs are the container reference, an array of variable references, and an
 * error. Unlike the read nodes, it declares its own terminals except the error pair. Init also
 * records a type-definition dependency on the variable container. The XML loader builds the node
 * through Create, then Init; SetIconViewGeometry lays out the icon; and BuildDfirNode emits the
 * matching compiler node.
 */
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// The dynamic node that searches a variable container.
    /// </summary>
    public class SharedVariableDynamicSearchVariableContainer : SharedVariableDynamicBase
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "SharedVariableDynamicSearchVariableContainer";

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            // Kept identical to the element name and namespace in the attribute on Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Created an instance of SharedVariableDynamicSearchVariableContainer.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The newly created instance of SharedVariableDynamicSearchVariableContainer.</returns>
        [XmlParserFactoryMethod(
            ElementName, "http://www.ni.com/LabVIEW.DataComms")
        ]
        public static SharedVariableDynamicSearchVariableContainer Create(IElementCreateInfo elementCreateInfo)
        {
            // Create is the only shown path that both constructs the node and runs Init.
            var elem = new SharedVariableDynamicSearchVariableContainer();
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The dependency ties this node to the variable container type definition named by
            // SharedVariableRefnumInformation. It is added after base.Init and before any
            // terminals are registered.
            QualifiedDependencies.Add(
                new TypeDefinitionDependency(
                    this,
                    SharedVariableRefnumInformation.PSPVariableContainerQualifiedName));

            // Init appears above the field declarations in the text, but field initializers run
            // before the constructor body. All seven private terminals are therefore non-null when
            // they are registered here. Only the error pair is inherited.
            WritableComponents.Add(ErrorOutTerminal);
            WritableComponents.Add(_refArrayOutTerminal);
            WritableComponents.Add(_refContainerOutTerminal);
            WritableComponents.Add(_accessTerminal);
            WritableComponents.Add(_classTerminal);
            WritableComponents.Add(ErrorInTerminal);
            WritableComponents.Add(_dataTypeTerminal);
            WritableComponents.Add(_regularExpressionTerminal);
            WritableComponents.Add(_refContainerInTerminal);
        }

        /// <summary>
        /// The output type is an array built from the single variable reference type by MakeArray.
        /// One search can report several matching variables through this terminal.
        /// </summary>
        private readonly NodeTerminal _refArrayOutTerminal =
            new NodeTerminal(
                Direction.Output,
                ValriTorExtensions.MakeArray(SharedVariableRefnumDataType.VariableType),
                SharedVariableDynamicNodeBase.RefArrayOutTerminalName);

        private readonly NodeTerminal _refContainerOutTerminal =
            new NodeTerminal(Direction.Output, SharedVariableRefnumDataType.VariableContainerType, SharedVariableDynamicNodeBase.RefContainerOutTerminalName);

        /// <summary>
        /// Typed with the access cluster type meant for search nodes.
        /// </summary>
        private readonly NodeTerminal _accessTerminal =
            new NodeTerminal(Direction.Input, SharedVariableAccessClusterType.AccessSearchNodeType, SharedVariableDynamicNodeBase.AccessTerminalName);

        private readonly NodeTerminal _classTerminal =
            new NodeTerminal(Direction.Input, SharedVariableRefnumDataType.VariableObjectType, SharedVariableDynamicNodeBase.ClassTerminalName);

        private readonly NodeTerminal _dataTypeTerminal =
            new NodeTerminal(Direction.Input, PFTypes.Variant, SharedVariableDynamicNodeBase.DataTypeTerminalName);


        private readonly NodeTerminal _regularExpressionTerminal =
            new NodeTerminal(Direction.Input, PFTypes.String, SharedVariableDynamicNodeBase.RegularExpressionTerminalName);


        /// <summary>
        /// It shares its type with _refContainerOutTerminal, so the container reference passes
        /// through the node unchanged in type.
        /// </summary>
        private readonly NodeTerminal _refContainerInTerminal =
            new NodeTerminal(Direction.Input, SharedVariableRefnumDataType.VariableContainerType, SharedVariableDynamicNodeBase.RefContainerInTerminalName);

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedVariableDynamicSearchVariableContainer"/> class.
        /// </summary>
        protected SharedVariableDynamicSearchVariableContainer()
        {
        }

        /// <summary>
        /// Gets RefContainerInTerminal.
        /// </summary>
        public NodeTerminal RefContainerInTerminal
        {
            get { return _refContainerInTerminal; }
        }

        /// <summary>
        /// Gets RefContainerOutTerminal.
        /// </summary>
        public NodeTerminal RefContainerOutTerminal
        {
            get { return _refContainerOutTerminal; }
        }

        /// <summary>
        /// Gets the ClassTerminal.
        /// </summary>
        public NodeTerminal ClassTerminal
        {
            get { return _classTerminal; }
        }
        /// <summary>
        /// Gets the DataTypeTerminal.
        /// </summary>
        public NodeTerminal DataTypeTerminal
        {
            get { return _dataTypeTerminal; }
        }

        /// <summary>
        /// Gets RefArrayOutTerminal.
        /// </summary>
        public NodeTerminal RefArrayOutTerminal
        {
            get { return _refArrayOutTerminal; }
        }

        /// <summary>
        /// Gets the RegularExpressionTerminal.
        /// </summary>
        public NodeTerminal RegularExpressionTerminal
        {
            get { return _regularExpressionTerminal; }
        }

        /// <summary>
        /// Gets AccessTypeTerminal.
        /// </summary>
        public NodeTerminal AccessTypeTerminal
        {
            get { return _accessTerminal; }
        }

        /// <summary>
        /// Sets the Icon attributes.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 40f, 40f);

            // The access and class terminals sit on the bottom and top edges instead of the left
            // side. The regular expression takes left position 1, between the container input at 0
            // and the data type at 2.
            _accessTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(0, 1, 40f);
            _classTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(0, 1);
            _regularExpressionTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 1);

            _refContainerInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 0);
            // DataTypeTerminal returns _dataTypeTerminal, so this sets the same object that Init
            // registered.
            DataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 2);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 3);

            // The outputs take right-side positions 0, 1 and 3, leaving position 2 empty, matching
            // the gap left by the write node.
            _refArrayOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 1);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 3);
            _refContainerOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 0);
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Follows the same pattern as the other dynamic nodes: a null first argument, the
            // terminal info, and dependencies from the helper's build spec.
            return new SharedVariableDynamicSearchVariableContainerNode(null, terminalInfo, CreateDependencies(helper.BuildSpec)); 
        }
    }
}
