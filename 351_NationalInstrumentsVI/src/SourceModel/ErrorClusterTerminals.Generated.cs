/*
 * Defines a block-diagram node with five fixed terminals: a notifier input and an error input,
 * plus three outputs (the notifier passed through, a string and an error). The constructor builds
 * the terminal list once and then lays out the icon geometry. The index-based terminal properties,
 * Components and the icon layout all rely on that list's order. EnsureView uses the view hints to
 * choose between the fixed icon layout and the list layouts. TerminalSpecificKind sends the error
 * input through OverrideTerminalId with a kind string of its own.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using T = NationalInstruments.DataTypes.SolvaNia;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Cancel Notification Prim on a block diagram.
    /// </summary>
    public class CancelNotification : Node, IDfirBuilderNodeProvider
    {
        #region Constant for XmlElementName
        private const String ElementName = "CancelNotification";
        #endregion
        /// <summary>
        /// Fixed at construction in the order notifier, error in, notifier out, canceled
        /// notification, error out. The terminal properties and SetIconViewGeometry read it by
        /// position, so reordering the Create call changes what each property returns and where
        /// each hotspot lands.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private const string OverrideString = "error in";
        
        /// <summary>
        /// Private, so instances come only from Create, which runs Initialize on each new node.
        /// </summary>
        private CancelNotification()
        {
            var notifierIn = new NodeTerminal(Direction.Input, VITypes.VoidNotifier, "notifier");
            var errorIn = new NodeTerminal(Direction.Input, T.Error, "error in (no error)");
            var notifierOut = new NodeTerminal(Direction.Output, VITypes.VoidNotifier, "notifier out");
            var canceled = new NodeTerminal(Direction.Output, T.String, "canceled notification");
            var errorOut = new NodeTerminal(Direction.Output, T.Error, "error out");
            
            _terminals = ReadOnlyList.Create(notifierIn, errorIn, notifierOut, canceled, errorOut);
            // Must run after _terminals is assigned, because the icon layout indexes into that
            // list.
            SetIconViewGeometry();
        }
        
        public NodeTerminal ReferenceInTerminal
        {
            get { return _terminals[0]; }
        }
        
        public NodeTerminal ErrorInTerminal
        {
            get { return _terminals[1]; }
        }
        
        public NodeTerminal ReferenceOutTerminal
        {
            get { return _terminals[2]; }
        }
        
        public NodeTerminal CanceledTerminal
        {
            get { return _terminals[3]; }
        }
        
        public NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[4]; }
        }
        
        /// <summary>
        /// Implementation of Element.Components
        /// </summary>
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get { return _terminals; }
        }
        
        /// <summary>
        /// Gets the Xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Creates a new instance of CancelNotification.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation information.</param>
        /// <returns>A new instance of CancelNotification in its default state.</returns>
        [XmlParserFactoryMethod("CancelNotification", "http://www.ni.com/LabVIEW.VI")]
        public static CancelNotification Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new CancelNotification();
            instance.Initialize(elementCreateInfo);
            return instance;
        }
        
        /// <summary>
        /// Arranges the node according to the given view hints.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint means the template may have changed. The icon template gets the
            // fixed icon geometry and returns at once; any other template gets a full list
            // arrangement.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                    return;
                }
                ArrangeListView();
            }
            else
            {
                // Without a template hint, only a bounds hint re-arranges the output terminals;
                // any other hint leaves the layout unchanged.
                if (hints.HasBoundsHint()) {
                    ArrangeListViewOutputs();
                }
            }
        }
        
        private void SetIconViewGeometry()
        {
            // Keeps the current top-left corner and forces a 40 by 40 size. The hotspots below use
            // x 0 for the two inputs and x 40 for the three outputs, matching that width.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            // Every entry is a NodeTerminal, so OfType drops none and the array keeps the
            // _terminals order for the indexes below.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs: the notifier sits near the top (y 5) and the error near the bottom (y 35).
            terminals[0].Hotspot = new SMPoint(0f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 35f);
            // Outputs: notifier out at y 5 and error out at y 35 line up with their inputs, and
            // the canceled notification string takes y 15 between them.
            terminals[2].Hotspot = new SMPoint(40f, 5f);
            terminals[3].Hotspot = new SMPoint(40f, 15f);
            terminals[4].Hotspot = new SMPoint(40f, 35f);
        }
        
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.CancelNotificationPrimitive.Create(null);
        }
        
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Passes the error-in terminal and this node's SpecificKind with ".error in" appended;
            // the lambda gives OverrideTerminalId the base Node implementation to fall back on.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                                           terminal,
                                           ErrorInTerminal,
                                           this.SpecificKind + ".error in",
                                           t => base.TerminalSpecificKind(t));
        }
        
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<CancelNotification>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
