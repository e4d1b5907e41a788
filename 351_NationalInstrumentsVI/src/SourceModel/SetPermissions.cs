/*
 * Defines a diagram node with seven fixed terminals: two outputs (error out, path out) followed by
 * five inputs (permissions, error in, new group, new owner, path). The parser factory constructs
 * the node, which creates the terminals and sets a 40 by 40 icon, and then initializes it from the
 * saved element. The typed accessors, the icon hotspots and the constructor all rely on the same
 * index order. BuildDfirNode compiles the node to a SetPermissionsPrimitive.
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
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// SetPermissions Source Model
    /// </summary>
    public class SetPermissions : Node, IDfirBuilderNodeProvider
    {
        #region Constructors
        /// <summary>
        /// Terminals are created in a fixed order, outputs first and then inputs. Every accessor
        /// and hotspot below refers to them by position, so reordering this list changes which
        /// terminal each one returns.
        /// </summary>
        private SetPermissions()
        {
            // OwnerComponentCollection receives this node, so the terminals are owned by this
            // node.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.Path, "path out"),
                new NodeTerminal(Direction.Input, SolvaNia.Int16, "permissions"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "new group"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "new owner"),
                new NodeTerminal(Direction.Input, SolvaNia.Path, "path")
            };

            SetIconViewGeometry();
        }
        #endregion

        #region SetPermissions Specific Members
        /// <summary>
        /// The index casts are safe because the constructor adds only NodeTerminal items to the
        /// collection.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return (NodeTerminal) _terminals[0]; }
        }

        public NodeTerminal PathOutTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        public NodeTerminal PermissionsTerminal
        {
            get { return (NodeTerminal) _terminals[2]; }
        }

        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        public NodeTerminal GroupTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        public NodeTerminal OwnerTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        public NodeTerminal PathInTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// The collection is assigned once in the constructor, so each terminal keeps its position
        /// for the life of the node.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        #endregion

        #region Public members
        /// <summary>
        /// The node's child components are exactly these seven terminals.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        #endregion

        #region XML Serialization
        private const string ElementName = "SetPermissions";

        /// <summary>
        /// Returns the XML element name of this node.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        #endregion

        /// <summary>
        /// Property symbol used to look up the NodeTerminals property of the SetPermissions node.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<SetPermissions>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #region Factory Method
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SetPermissions Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructing the node already creates all seven terminals, so Initialize works on a
            // complete terminal set.
            var element = new SetPermissions();
            // Initialize the Source Model element from the subordinate XML nodes
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Node Overridden Methods
        /// <summary>
        /// A template hint takes priority. Icon view gets the fixed geometry and any other template
        /// gets the list layout. A bounds hint alone only re-arranges the list view outputs.
        /// </summary>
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
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        #endregion

        #region Icon View Layout
        private void SetIconViewGeometry()
        {
            // The size is reset to 40 by 40 while Left and Top are kept, so the node does not
            // move.
            Bounds = new SMRect(Left, Top, 40, 40);

            // OfType keeps the collection order, so terminals[i] is the same object as
            // _terminals[i] in the accessors above.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // error out
            terminals[0].Hotspot = new SMPoint(40, 35);
            // path out
            terminals[1].Hotspot = new SMPoint(40, 5);
            // permissions
            terminals[2].Hotspot = new SMPoint(15, 0);
            // error in
            terminals[3].Hotspot = new SMPoint(0, 35);
            // group
            terminals[4].Hotspot = new SMPoint(0, 25);
            // owner
            terminals[5].Hotspot = new SMPoint(0, 15);
            // path in
            terminals[6].Hotspot = new SMPoint(0, 5);
        }
        #endregion

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The primitive is created with no terminal information passed in.
            return SetPermissionsPrimitive.Create(null);
        }
    }
}
