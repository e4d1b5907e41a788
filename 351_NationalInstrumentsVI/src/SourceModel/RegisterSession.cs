using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node registers a session refnum under a resource name and outputs a duplicate refnum.
    /// </summary>
    public class RegisterSession : Node, IDfirBuilderNodeProvider
    {
        private const String ElementName = "RegisterSession";

        /// <summary>
        /// Constructs a new RegisterSession.
        /// </summary>
        /// <param name="elementCreateInfo">Info about the environment used when constructing this element.</param>
        /// <returns>A new element.</returns>
        [XmlParserFactoryMethod("RegisterSession", "http://www.ni.com/LabVIEW.VI")]
        public static RegisterSession Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new RegisterSession();
            instance.Initialize(elementCreateInfo);
            return instance;
        }

        #region Properties
        private readonly OwnerComponentCollection _terminals;

        private RegisterSession()
        {
            // The order of this collection is fixed. The terminal properties and
            // SetIconViewGeometry index into it by position, with the outputs first and then the
            // inputs.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(Direction.Output, SolvaNia.Error, "error out"),
                new NodeTerminal(Direction.Output, SolvaNia.GenericRefnum, "duplicate refnum"),
                new NodeTerminal(Direction.Input, SolvaNia.Int32, "cleanup mode (default to class = 0)"),
                new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)"),
                new NodeTerminal(Direction.Input, SolvaNia.UInt64, "session"),
                new NodeTerminal(Direction.Input, SolvaNia.String, "resource name"),
                new NodeTerminal(Direction.Input, SolvaNia.GenericRefnum, "refnum"),
            };

            SetIconViewGeometry();
        }

        #region Terminals
        /// <summary>
        /// Error output terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[0];
            }
        }
        /// <summary>
        /// Duplicate refnum output terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[1];
            }
        }
        /// <summary>
        /// Cleanup mode input terminal (defaults to class = 0).
        /// </summary>
        public NodeTerminal CleanupModeTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[2];
            }
        }
        /// <summary>
        /// Error input terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[3];
            }
        }
        /// <summary>
        /// Session input terminal.
        /// </summary>
        public NodeTerminal SessionInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[4];
            }
        }
        /// <summary>
        /// Resource name input terminal.
        /// </summary>
        public NodeTerminal ResourceNameTerminal
        {
             get
            {
                return (NodeTerminal)_terminals[5];
            }
        }
        /// <summary>
        /// Refnum to register.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[6];
            }
        }
        #endregion
        #endregion
        #region Metadata
        /// <see cref="Node.Components"/>.
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }
        /// <see cref="Node.XmlElementName"/>.
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion
        #region Ensure view
        /// <see cref="Element.EnsureView"/>.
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
                // A bounds change with no template change repositions only the outputs.
                ArrangeListViewOutputs();
            }
        }
        #endregion
        #region InitialValueProperties

        /// <summary>
        /// Sets the geometry of a RegisterSession node.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40x40.
            Bounds = new SMRect(Left, Top, 40, 40);

            // The indices below follow the order of the collection built in the constructor. For
            // example, index 0, error out, sits at the right edge (40, 35).
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Assign terminal point offsets.
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(10, 0);
            terminals[3].Hotspot = new SMPoint(0, 35);
            terminals[4].Hotspot = new SMPoint(0, 25);
            terminals[5].Hotspot = new SMPoint(0, 15);
            terminals[6].Hotspot = new SMPoint(0, 5);
        }



        /// <summary>
        /// The fixed terminals are exposed for serialization, and connections are stored by their
        /// fixed positions. Reordering the collection would change the meaning of saved files.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<RegisterSession>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Dfir.Node"/> that represents the diagram information about
        /// this element.
        /// </summary>
        /// <param name="terminalInfo">Terminal information for this element.</param>
        /// <param name="helper">Helper for constructing DFIR nodes.</param>
        /// <returns>A DFIR node that represents this SourceModel element.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return VI.Dfir.RegisterSessionPrimitive.Create(null);
        }
    }
}
