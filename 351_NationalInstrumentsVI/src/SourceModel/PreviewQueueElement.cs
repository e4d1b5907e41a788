using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Programmatically represents the 'Preview Queue Element' function and provides an interface to some of its specific properties and methods.
    /// </summary>
    public class PreviewQueueElement: Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Derives from Node rather than Primitive, so it does not get Primitive's VisitPrimitive
        /// call or its resource-based documentation.
        /// </summary>
        private const string ElementName = "PreviewQueueElement";

        private PreviewQueueElement()
        {
            // OwnerComponentCollection makes this node the owner of each terminal; Add order fixes
            // the indexes used by the getters, by GetDefaultValueForTerminal and by the hotspot
            // layout.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.VoidQueue, "queue"));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Int32, "timeout in ms"));
            _terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"));
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.VoidQueue, "queue out"));
            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Void, "element"));
            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Boolean, "timed out?"));
            _terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"));
            SetIconViewGeometry();
        }

        
        /// <summary>
        /// Gets the terminal for a reference to the queue to be previewed.
        /// </summary>
        public  NodeTerminal ReferenceInTerminal
        {
            // The collection is not typed as NodeTerminal, so each getter casts; every entry added
            // in the constructor is a NodeTerminal.
            get { return _terminals[0] as NodeTerminal; }
        }

        /// <summary>
        /// Gets the terminal for the timeout.
        /// </summary>
        public  NodeTerminal TimeoutTerminal
        {
            get { return _terminals[1] as NodeTerminal; }
        }

        /// <summary>
        /// Gets the terminal for the error input that occurred before calling this primitive.
        /// </summary>
        public  NodeTerminal ErrorInTerminal
        {
            get { return _terminals[2] as NodeTerminal; }
        }

        /// <summary>
        /// Gets the terminal for the reference to the queue.
        /// </summary>
        public  NodeTerminal ReferenceOutTerminal
        {
            get { return _terminals[3] as NodeTerminal; }
        }

        /// <summary>
        /// Gets the terminal for the previewed element.
        /// </summary>
        public  NodeTerminal ValueOutTerminal
        {
            get { return _terminals[4] as NodeTerminal; }
        }

        /// <summary>
        /// Gets the terminal set to true if the timeout occurred.
        /// </summary>
        public  NodeTerminal TimedOutTerminal
        {
            get { return _terminals[5] as NodeTerminal; }
        }

        /// <summary>
        /// Gets the error out from the operation.
        /// </summary>
        public  NodeTerminal ErrorOutTerminal
        {
            get { return _terminals[6] as NodeTerminal; }
        }
        /// <summary>
        ///  Gets the child components of this element. 
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets The name of the Xml element that represents this element in the vi file source.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }
        //---------------------------------
        // Standard PropertySymbol.
        //
        /// <summary>
        /// Property symbol used to specify NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<PreviewQueueElement>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Overload that sets the timeout terminal to -1.
        /// </summary>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 1 is the "timeout in ms" terminal; an unwired timeout defaults to -1 instead
            // of the base default for Int32.
            if (terminal.Index == 1)
            {
                return -1;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        //--------------------------------
        // Standard Create static function.
        //
        
        /// <summary>
        /// Creates an instance of PreviewQueueElement for parsing.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static PreviewQueueElement Create(IElementCreateInfo elementCreateInfo)
        {
            PreviewQueueElement previewQueueElement = new PreviewQueueElement();
            previewQueueElement.Initialize(elementCreateInfo);
            return previewQueueElement;
        }
        /// <summary>
        /// Overridden to for View geometry setting.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout; a bounds hint alone only re-arranges
            // list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
        /// <summary>
        /// Sets the Bounds and Terminal Hotspots for this visible element.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Inputs on the left edge at y = 5, 25, 35 and outputs on the right at 5, 15, 25, 35;
            // queue in and queue out share y = 5, and the 15 slot is left open on the input side.
            nodeTerminals[0].Hotspot = new SMPoint(0, 5);
            nodeTerminals[1].Hotspot = new SMPoint(0, 25);
            nodeTerminals[2].Hotspot = new SMPoint(0, 35);
            nodeTerminals[3].Hotspot = new SMPoint(40, 5);
            nodeTerminals[4].Hotspot = new SMPoint(40, 15);
            nodeTerminals[5].Hotspot = new SMPoint(40, 25);
            nodeTerminals[6].Hotspot = new SMPoint(40, 35);
        }
        /// <summary>
        /// IDfirBuilderNodeProvider interface method
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Terminal info and helper are not used; the same DFIR primitive is created every
            // time, with a null argument.
            return PreviewQueueElementPrimitive.Create(null);
        }

        private readonly OwnerComponentCollection _terminals;
    }
}
