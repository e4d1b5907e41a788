namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using NationalInstruments.Compiler;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Dfir;
    using NationalInstruments.VI.DataTypes;

    /// <summary>
    /// Represents a reference to a queue for Delivery VI.
    /// </summary>
    public class ObtainQueue : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files name this node by this element; renaming it stops existing files from
        /// loading as an ObtainQueue.
        /// </summary>
        private const string ElementName = "ObtainQueue";
        private readonly OwnerComponentCollection _terminals;

        private ObtainQueue()
        {
            // Order is fixed: the terminal properties, the default-value switch and the icon
            // hotspots index this list by position; max queue size sits at index 4, so the outputs
            // start at 5 rather than 4.
            _terminals = new OwnerComponentCollection(this)
                {
                    new NodeTerminal(Direction.Input, SolvaNia.String, "name"),
                    new NodeTerminal(Direction.Input, SolvaNia.Void, "element data type"),
                    new NodeTerminal(Direction.Input, SolvaNia.Boolean, "create if not found"),
                    new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                    new NodeTerminal(Direction.Input, SolvaNia.Int32, "max queue size"),
                    new NodeTerminal(Direction.Output, VITypes.VoidQueue, "queue out"),
                    new NodeTerminal(Direction.Output, SolvaNia.Boolean, "created new?"),
                    new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
                };
            // Runs in the constructor so a node has its icon geometry before Initialize or any
            // view hint arrives.
            this.SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Terminal for the Queue name.
        /// </summary>
        public NodeTerminal NameTerminal => (NodeTerminal)this._terminals[0];

        /// <summary>
        /// Gets the Terminal for the Queue element type.
        /// </summary>
        public NodeTerminal TypeTerminal => (NodeTerminal)this._terminals[1];

        /// <summary>
        /// Gets the Terminal for creating the queue if it is not found.
        /// </summary>
        public NodeTerminal CreateIfNotFoundTerminal => (NodeTerminal)this._terminals[2];

        /// <summary>
        /// Gets the Terminal for the error-in wire.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)this._terminals[3];

        /// <summary>
        /// Gets the Terminal for the queue max number of elements.
        /// </summary>
        public NodeTerminal MaxNumberOfElementsTerminal => (NodeTerminal)this._terminals[4];

        /// <summary>
        /// Gets the Terminal for the queue-out wire.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => (NodeTerminal)this._terminals[5];


        /// <summary>
        /// Gets the Terminal for whether the queue was created by the ObtainQueue.
        /// </summary>
        public NodeTerminal CreatedNewTerminal => (NodeTerminal)this._terminals[6];

        /// <summary>
        /// Gets the Terminal for the error-out wire.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)this._terminals[7];
 
        /// <summary>
        /// Gets the Components.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the XML element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the default value for a terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The default value.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            switch (terminal.Index)
            {
                // This represents the default value for the "create if not found" input.
                // This is set to true since otherwise most use cases of this VI will results in an error so this allows users
                // to just create the queue by default and have to be deliberate about telling the VI it does not need to create it if found.
                case 2:
                    // Index 2 is "create if not found" only while the terminal list keeps its
                    // order.
                    return true;

                // This represents the default value for the "max queue size" input
                // This is set to -1 which is the default value in LabVIEW
                case 4:
                    // Index 4 is "max queue size"; the -1 is returned as a boxed int to match the
                    // Int32 terminal type.
                    return -1;

                default:
                    // Every other terminal keeps the base default.
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Creates the ObtainQueue node.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Ignore our own style.")]
        public static ObtainQueue Create(IElementCreateInfo elementCreateInfo)
        {
            var wire = new ObtainQueue();
            wire.Initialize(elementCreateInfo);
            return wire;
        }

        #region Overrides

        /// <summary>
        /// Ensures the view.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        #endregion

        #region Helpers
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40f, 40f);

            // The array keeps list order, so each index here matches the terminal property of the
            // same index.
            var allTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            allTerminals[0].Hotspot = new SMPoint(0, 5f);
            allTerminals[1].Hotspot = new SMPoint(0, 15f);
            allTerminals[2].Hotspot = new SMPoint(0, 25f);
            allTerminals[3].Hotspot = new SMPoint(0, 35f);
            // Max queue size is the only terminal on the top edge, at x = 15 and y = 0, rather
            // than on the left.
            allTerminals[4].Hotspot = new SMPoint(15, 0f);
            // Outputs sit on the right edge at x = 40, at 5, 25 and 35.
            allTerminals[5].Hotspot = new SMPoint(40, 5f);
            allTerminals[6].Hotspot = new SMPoint(40, 25);
            allTerminals[7].Hotspot = new SMPoint(40, 35f);
        }

        /// <summary>
        /// Builds the DFIR node for this node.
        /// </summary>
        /// <param name="terminalInfo">The plugin node terminal information.</param>
        /// <param name="helper">The current DFIR builder context.</param>
        /// <returns>The new dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is created the same way regardless of the terminal info or builder
            // helper passed in; this class does not override terminal ids the way ObtainNotifier
            // does.
            return ObtainQueuePrimitive.Create(null);
        }


        #endregion

        /// <summary>
        /// Safe way to manage the data type dynamic property for an element.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ObtainQueue>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
