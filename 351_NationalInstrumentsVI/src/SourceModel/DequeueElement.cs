using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model representation of the Dequeue element primitive.
    /// </summary>
    public class DequeueElement : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        //This elements name as it appears in the serialized format.
        private const string ElementName = "DequeueElement";

        /// <summary>
        /// The collection is created with this node as owner, so the terminals added to it belong
        /// to this node.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor for a new element.
        /// </summary>
        private DequeueElement()
        {
            // Inputs sit at indices 0 to 2 and outputs at 3 to 6. The accessors,
            // GetDefaultValueForTerminal and SetIconViewGeometry all address terminals by these
            // positions.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Input, VITypes.VoidQueue, "queue"),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, "timeout in ms"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Output, VITypes.VoidQueue, "queue out"),
                new NodeTerminal(Direction.Output, SolvaNia.Void, "element"),
                new NodeTerminal(Direction.Output, SolvaNia.Boolean, "timed out?"),
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out")
            };

            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Reference terminal.
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Reference terminal of the Dequeue Element.</value>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[0];
            }
        }

        /// <summary>
        /// Gets the Timeout in terminal
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Timeout in terminal of the Dequeue Element.</value>
        public NodeTerminal TimeoutTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[1];
            }
        }

        /// <summary>
        /// Gets the Error in terminal
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Error in terminal of the Dequeue Element.</value>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[2];
            }
        }

        /// <summary>
        ///  Gets the Reference out terminal.
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Reference out terminal of the Dequeue Element.</value>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[3];
            }
        }

        /// <summary>
        ///  Gets the Value out terminal.
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Value out terminal of the Dequeue Element.</value>
        public NodeTerminal ValueOutTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[4];
            }
        }

        /// <summary>
        ///  Gets the Timed out? terminal.
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Timed out? terminal of the Dequeue Element.</value>
        public NodeTerminal TimedOutTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[5];
            }
        }

        /// <summary>
        ///  Gets the Error out terminal.
        /// </summary>
        /// <value>A <see cref="NodeTerminal "/> that represents the Error out terminal of the Dequeue Element.</value>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return (NodeTerminal)this._terminals[6];
            }
        }

        /// <summary>
        /// Gets the components.
        /// </summary>
        /// <value>The components.</value>
        public override IEnumerable<Element> Components
        {
            get { return this._terminals; }
        }

        /// <summary>
        /// Gets the XmlElementName, this typically corresponds to the serialized format.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Gets the default value for an unwired terminal
        /// </summary>
        /// <param name="terminal">Terminal for which the default value is needed</param>
        /// <returns>Default value for the terminal</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Index 1 is the timeout in ms terminal, as set by the constructor order.
            int index = terminal.Index;
            switch (index)
            {
                // An unwired timeout yields the Int32 value -1. All other terminals use the base
                // default.
                case 1: return -1;
                default: return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Creates a new instance of this primitive in response to creating this primitive from
        /// the serialized format.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static DequeueElement Create(IElementCreateInfo elementCreateInfo)
        {
            DequeueElement dequeueElement = new DequeueElement();
            dequeueElement.Initialize(elementCreateInfo);
            return dequeueElement;
        }

        /// <summary>
        /// Populates the view for this element.
        /// <para/>EnsureView is called whenever the view element for this element is created or
        /// when INotifyEnsureView has invalidated the view.
        /// </summary>
        /// <param name="hints">Describes why the EnsureView call was made.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    // The base code for Node implements ListView layout
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the sizing, hotspots, and terminal locations for the icon view.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = this._terminals.OfType<NationalInstruments.SourceModel.NodeTerminal>().ToArray();

            // Inputs
            terminals[0].Hotspot = new SMPoint(0, 5);
            // Input y values are 5, 25 and 35, and output y values are 5, 15, 25 and 35. So queue
            // in and queue out share row 5, timeout and timed out? share row 25, and the error
            // pair share row 35. Element is alone at 15.
            terminals[1].Hotspot = new SMPoint(0, 25);
            terminals[2].Hotspot = new SMPoint(0, 35);

            // Outputs
            terminals[3].Hotspot = new SMPoint(40, 5);
            terminals[4].Hotspot = new SMPoint(40, 15);
            terminals[5].Hotspot = new SMPoint(40, 25);
            terminals[6].Hotspot = new SMPoint(40, 35);
        }

        #region IDfirBuilderNodeProvider implementation 
        /// <summary>
        /// Implements IDfirBuilderNodeProvider, which allows element implementations to build
        /// their own primitives. This is intended to be a stepping stone for building custom
        /// compiler based code generators for elements.
        /// </summary>
        /// <param name="terminalInfo">the mapping of Elements to their compiler assigned resources.</param>
        /// <param name="helper">Helper interface for building new node members.</param>
        /// <returns>The Dfir Node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper are not used, and the primitive is always created from
            // null.
            return NationalInstruments.VI.Dfir.DequeueElementPrimitive.Create(null);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Defines the node terminals. NodeTerminals are one type of indexed collection. The main difference is the
        /// behavior with regards to shifting
        /// of the indices: in IndexedCollection, if an item is inserted at position 2, any item at position 2 will
        /// be shifted to position 3.
        /// NodeTerminals on the other hand maintain their position in the list, regardless of what is inserted before it
        /// in the collections.
        /// Generally, any terminal on any element should be defined using this type of collection. It allows an added
        /// element to always have
        /// the same index.
        /// </summary>
        /// <value>The node terminals property symbol.</value>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<DequeueElement>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
    }
}
