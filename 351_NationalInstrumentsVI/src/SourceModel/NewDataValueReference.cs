using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// NewDataValueReference
    /// </summary>
    public class NewDataValueReference : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "NewDataValueReference";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private const string OverrideString = "error in";

        /// <summary>
        /// Constructor is private so instances come only from Create, which runs Initialize after
        /// the terminals and icon geometry exist.
        /// </summary>
        private NewDataValueReference()
        {
            NodeTerminal errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            NodeTerminal dataValueReference = new NodeTerminal(Direction.Output, VITypes.VoidDataValueReference, "data value reference");
            NodeTerminal errorInNoError = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
            NodeTerminal dataValue = new NodeTerminal(Direction.Input, SolvaNia.Void, "data value");
            // The order here fixes terminal indexes: 0 error out, 1 reference out, 2 error in, 3
            // data value. The terminal properties and hotspot assignments read these indexes, so
            // reordering needs all of them changed together.
            _terminals = ReadOnlyList.Create(errorOut, dataValueReference, errorInNoError, dataValue);

            SetIconViewGeometry();
        }

        #region NewDataValueReference Properties

        /// <summary>
        /// The terminal for the value to get a reference to.
        /// </summary>
        public NodeTerminal ValueInTerminal => _terminals[3];

        /// <summary>
        /// Incoming error for error wire propagation.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// The terminal for the newly generated data value reference.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[1];

        /// <summary>
        /// Outgoing error.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the specific kind identifier for the given terminal.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the error in terminal gets the overridden kind id, built from SpecificKind plus
            // "error in". Every other terminal falls back to the base kind.
            return terminal.OverrideSpecificTerminalId(ErrorInTerminal, $"{SpecificKind}.{OverrideString}", base.TerminalSpecificKind);
        }
        #endregion

        #region Node implementation

        /// <summary>
        /// See <see cref="Element.XmlElementName"/> for more information.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>See <see cref="Element.Components"/> for more information.</summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// See <see cref="Element.EnsureView"/> for more information.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout. A bounds-only change re-arranges just
            // the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Calculates the icon bounds and terminal offsets
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Icon is 40 by 40. Outputs sit on the right edge at x 40 and inputs on the left at x
            // 0, with rows at y 5 and y 35.
            Bounds = new SMRect(Left, Top, 40, 40);
            // Indexing below assumes the four terminals keep the constructor order.
            NodeTerminal[] icon = _terminals.OfType<NodeTerminal>().ToArray();
            icon[0].Hotspot = new SMPoint(40, 35);  // Error Out
            icon[1].Hotspot = new SMPoint(40, 5);   // Data Value Reference
            icon[2].Hotspot = new SMPoint(0, 35);   // Error In
            icon[3].Hotspot = new SMPoint(0, 5);    // Data Value
        }

        /// <summary>
        /// Registers this factory with the XML parser under the same element name and namespace
        /// that XmlElementName returns, so saved files load back into this type.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        /// <summary>Creates a new instance from the given element creation information.</summary>
        public static NewDataValueReference Create(IElementCreateInfo elementCreateInfo)
        {
            NewDataValueReference element = new NewDataValueReference();
            // Initialize runs after construction, so the terminals and geometry already exist when
            // creation info is applied.
            element.Initialize(elementCreateInfo);
            return element;
        }
        #endregion

        #region Build Node

        /// <summary>
        /// See <see cref="NationalInstruments.Compiler.IDfirBuilderNodeProvider"/> for more information.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used here. The primitive is created with null.
            return Dfir.NewDataValueReferencePrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// Allows other Elements to bind to the <see cref="NodeTerminals"/> of instances of this class.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<NewDataValueReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
