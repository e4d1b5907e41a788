using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using System.Linq;
using NationalInstruments.DynamicProperties;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A VI.Lib Set Control Value node
    /// </summary>
    public class SetControlValue : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        #region Members

        private const string ElementName = @"SetControlValue";

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref = "SetControlValue" /> class.
        /// </summary>
        protected SetControlValue()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var referenceOutTerminal = new NodeTerminal(Direction.Output, DfirTypes.VIReference, "reference out");

            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var controlNameTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "control name");
            // Despite its name this is an input carrying the variant value to write into the named
            // control.
            var valueOutTerminal = new NodeTerminal(Direction.Input, SolvaNia.Variant, "control value");
            var referenceInTerminal = new NodeTerminal(Direction.Input, DfirTypes.VIReference, "reference in");
            // Order matters: the properties read NodeTerminals by position and SetIconViewGeometry
            // indexes the same positions, so any insertion must update both and stays tied to the
            // fixed-reference serializer.
            _terminals = ReadOnlyList.Create(errorOutTerminal, referenceOutTerminal, errorInTerminal, controlNameTerminal, valueOutTerminal, referenceInTerminal);

            SetIconViewGeometry();
        }

        #endregion

        #region Properties

        /// <see cref = "Element.Components" />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the error out NodeTerminal
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets the reference out NodeTerminal
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets the error in NodeTerminal
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets the control name NodeTerminal
        /// </summary>
        public NodeTerminal ControlNameTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Gets the control value NodeTerminal
        /// </summary>
        public NodeTerminal ValueOutTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Gets the reference in NodeTerminal
        /// </summary>
        public NodeTerminal ReferenceInTerminal => NodeTerminals.ElementAt(5);

        #endregion

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Create

        /// <summary>
        /// Create a VI.Lib Set Control Value node
        /// </summary>
        /// <param name="elementCreateInfo">For internal use</param>
        /// <returns>VI.Lib Set Control Value node</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetControlValue Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected so derived nodes can reuse the terminal set, but
            // parsing always creates this exact type.
            var setControlValue = new SetControlValue();
            setControlValue.Initialize(elementCreateInfo);
            return setControlValue;
        }

        #endregion // Create

        #region Public Methods

        /// <see cref = "Element.EnsureView(EnsureViewHints)" />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Icon template gets the fixed hotspot layout; any other template falls back to the
            // list layout from the base class.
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

        #endregion

        #region Private Methods

        private void SetIconViewGeometry()
        {
            // Only the size is reset; Left and Top are taken from the current position.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Six terminals on a 40 x 40 icon: outputs at x = 40, inputs at x = 0 spaced 10 apart,
            // from error in at y = 35 up to reference in at y = 5.
            terminals[0].Hotspot = new SMPoint(40.0f, 35.0f);
            terminals[1].Hotspot = new SMPoint(40.0f, 5.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 35.0f);
            // Control name at y = 25 and value at y = 15 sit between the error input and the
            // reference input.
            terminals[3].Hotspot = new SMPoint(0.0f, 25.0f);
            terminals[4].Hotspot = new SMPoint(0.0f, 15.0f);
            terminals[5].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is created without looking at terminal info, so wiring is resolved
            // elsewhere.
            return SetControlValueNode.Create(null);
        }

        #endregion

        #endregion // Private Methods

        #region Property Symbols

        /// <summary>
        /// Property symbol for <see cref="NodeTerminals"/> but with no direct persistence settings.
        /// Reference order is important for this node.
        /// Use this if you expose NodeTerminals in a derived class.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SetControlValue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion // Property Symbols
    }
}
