/*
 * Defines a diagram node that sends a string notification through a notifier and passes the
 * notifier and error state through. The constructor builds five terminals in a fixed order, and
 * the accessor properties read them by position. The XML factory method creates and initializes
 * instances, EnsureView re-lays out the terminals when view hints arrive, BuildDfirNode supplies
 * the compiler node, and TerminalSpecificKind gives the error-in terminal its own identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    public class SendNotification : Node, IDfirBuilderNodeProvider
    {
        #region Node Properties (Static)

        /// <summary>
        /// Registers the node's terminal set as a fixed, serializable property, so persistence
        /// treats the five terminals as a set that does not change.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SendNotification>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion

        /// <summary>
        /// These accessors depend on the order in which the constructor builds the list. Reordering
        /// that list would swap which terminal each property returns.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => _terminals[0];
        public NodeTerminal ValueInTerminal => _terminals[1];
        public NodeTerminal ErrorInTerminal => _terminals[2];
        public NodeTerminal ReferenceOutTerminal => _terminals[3];
        public NodeTerminal ErrorOutTerminal => _terminals[4];
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

        #region Constants

        private const string ElementName = "SendNotification";
        private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";
        private const string OverrideString = "error in";

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so instances come from Create, which also runs Initialize.
        /// Icon geometry is set here so that a new node has bounds and hotspots before any view
        /// hint arrives.
        /// </summary>
        private SendNotification()
        {
            var notifer = new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier");
            var notification = new NodeTerminal(Direction.Input, SolvaNia.String, "notification");
            var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
            var notifierOut = new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out");
            var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            _terminals = ReadOnlyList.Create(notifer, notification, errorIn, notifierOut, errorOut);
            SetIconViewGeometry();
        }
        #endregion

        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        public static SendNotification Create(IElementCreateInfo elementCreateInfo)
        {
            var primitive = new SendNotification();
            primitive.Initialize(elementCreateInfo);

            return primitive;
        }

        #region View

        public override void EnsureView(EnsureViewHints hints)
        {
            // With a template hint, a template of None selects the fixed icon layout and any other
            // template selects list arrangement. A hint that only changes bounds re-arranges the
            // outputs alone.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.None)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top but forces the size to 40 by 40.
            Bounds = new Core.SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The three inputs sit on the left edge (x 0) at y 5, 15 and 35, and the two outputs
            // sit on the right edge (x 40). Notifier in and out line up at y 5, and error in and
            // out line up at y 35.
            terminals[0].Hotspot = new Core.SMPoint(0, 5);
            terminals[1].Hotspot = new Core.SMPoint(0, 15);
            terminals[2].Hotspot = new Core.SMPoint(0, 35);
            terminals[3].Hotspot = new Core.SMPoint(40, 5);
            terminals[4].Hotspot = new Core.SMPoint(40, 35);
        }

        #endregion

        #region DFIR

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return SendNotificationPrimitive.Create(null);
        }

        #endregion
        
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Passes ErrorInTerminal, the identifier "<SpecificKind>.error in" and the base method
            // as a fallback.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                $"{SpecificKind}.{OverrideString}",
                base.TerminalSpecificKind);
        }
    }
}
