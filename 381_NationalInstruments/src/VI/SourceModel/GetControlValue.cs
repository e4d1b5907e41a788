/*
 * Defines a node with six fixed terminals: error out, control value and reference out as outputs,
 * then error in, control name and reference in as inputs. In the 40 by 40 icon view each output
 * sits on the right edge at the same height as its matching input on the left. Other templates and
 * bounds changes go to the list view arrangement methods. The fixed terminals are exposed for copy
 * and paste through NodeTerminalsPropertySymbol. Compilation always produces
 * GetControlValueNode.Create(null), regardless of terminal info.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using System.Linq;
using NationalInstruments.VI.Dfir;
using DfirNode = NationalInstruments.Dfir.Node;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the get control value node.
    /// </summary>
    public class GetControlValue : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML name of the <see cref="GetControlValue"/> element.
        /// </summary>
        public new const string ElementName = "GetControlValue";

        /// <summary>
        /// Get the descriptor key for the node terminals in this node. This symbol is used to enable copy/paste.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<GetControlValue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Position matters: SetIconViewGeometry places terminals by their index in this sequence.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetControlValue"/> class.
        /// </summary>
        protected GetControlValue()
        {
            _terminals = new SixItemEnumerable<Element>();
            // Outputs occupy items 0 to 2 and inputs items 3 to 5; Components yields them in this
            // order.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Variant, "control value");
            _terminals.Item2 = new NodeTerminal(Direction.Output, DfirTypes.VIRefnum, "reference out");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.String, "control name");
            _terminals.Item5 = new NodeTerminal(Direction.Input, DfirTypes.VIRefnum, "reference in");
            // Done in the constructor so a new node already has icon geometry before Init or any
            // view hint.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.VINamespace); }
        }

        /// <summary>
        /// Returns a new instance of the <see cref="GetControlValue"/> class
        /// </summary>
        /// <param name="elementCreateInfo">Create info for this element.</param>
        /// <returns>Returns a new node instance</returns>
        [XmlParserFactoryMethod(ElementName, Constants.VINamespace)]
        public static GetControlValue Create(IElementCreateInfo elementCreateInfo)
        {
            var answer = new GetControlValue();
            answer.Init(elementCreateInfo);
            return answer;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint chooses between fixed icon geometry and the list layout. A bounds
            // hint alone re-lays only the outputs, and any other hint changes nothing.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets the size to 40 by 40.
            Bounds = new Core.SMRect(Left, Top, 40, 40);

            // All six items are NodeTerminals, so indexes 0 to 5 here match Item0 to Item5.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit at x=40 and inputs at x=0 with matching heights: y=35 for the error
            // pair, 15 for control value and control name, and 5 for the references.
            terminals[0].Hotspot = new Core.SMPoint(40, 35);
            terminals[1].Hotspot = new Core.SMPoint(40, 15);
            terminals[2].Hotspot = new Core.SMPoint(40, 5);
            terminals[3].Hotspot = new Core.SMPoint(0, 35);
            terminals[4].Hotspot = new Core.SMPoint(0, 15);
            terminals[5].Hotspot = new Core.SMPoint(0, 5);
        }

        /// <inheritdoc/>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Both terminalInfo and helper are ignored; the runtime node is created the same way
            // every time.
            return GetControlValueNode.Create(null);
        }
    }
}
