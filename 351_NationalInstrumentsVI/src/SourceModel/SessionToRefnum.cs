/*
 * Defines a diagram node that turns a 64-bit session value into a generic refnum. It has five
 * fixed terminals, two outputs and three inputs. Create runs the private constructor, which builds
 * the terminals and sets the icon layout, and then calls Initialize. EnsureView re-lays out the
 * node when view hints arrive. BuildDfirNode supplies the compiler's node. The property accessors
 * and the hotspot layout both index the same terminal list, so its order is shared by all of them.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A VI.Lib SessionToRefnum node
    /// </summary>
    public class SessionToRefnum : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName and by the parser factory attribute, so the saved element
        /// name and the parser registration always match.
        /// </summary>
        private const string ElementName = @"SessionToRefnum";
        /// <summary>
        /// Positions 0 to 4 are fixed: the terminal properties and SetIconViewGeometry read by
        /// index, so reordering this list would swap which terminal each one refers to.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Private, so instances come only through Create, which also runs Initialize.
        /// </summary>
        private SessionToRefnum()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var refnumOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.GenericRefnum, "Refnum");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in (no error)");
            var sessionInTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt64, "Session");
            // The class type input is typed Void.
            var typeInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "Class Type");

            // Outputs come first, then inputs; this order is what the index-based accessors rely
            // on.
            _terminals = ReadOnlyList.Create(errorOutTerminal, refnumOutTerminal, errorInTerminal, sessionInTerminal, typeInTerminal);

            // Runs at construction so a new node has bounds and hotspots before any view hint
            // arrives.
            SetIconViewGeometry();
        }

        #region Properties

        /// <summary>
        /// Gets the error out NodeTerminal
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Gets the reference out NodeTerminal
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[1];

        /// <summary>
        /// Gets the error in NodeTerminal
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// Gets the reference to session in NodeTerminal
        /// </summary>
        public NodeTerminal SessionInTerminal => _terminals[3];

        /// <summary>
        /// Gets the wanted class type
        /// </summary>
        public NodeTerminal TypeTerminal => _terminals[4];

        #endregion

        /// <see cref = "Element.Components" />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        #region Create

        /// <summary>
        /// Create a VI.Lib SessionToRefnum node
        /// </summary>
        /// <param name="elementCreateInfo">For internal use</param>
        /// <returns>VI.Lib SessionToRefnum node</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SessionToRefnum Create(IElementCreateInfo elementCreateInfo)
        {
            var sessionToRefnum = new SessionToRefnum();
            sessionToRefnum.Initialize(elementCreateInfo);
            return sessionToRefnum;
        }

        #endregion

        #region Public Methods

        /// <see cref = "Element.EnsureView(EnsureViewHints)" />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence: the Icon template gets the fixed icon layout and
            // any other template gets the list layout. A bounds-only hint re-arranges just the
            // outputs, and any other hint changes nothing.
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
            // Keeps the current position and forces a 40 by 40 size.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            // Every element is already a NodeTerminal, so OfType removes nothing; ToArray only
            // gives indexed access.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 40) and inputs on the left edge (x = 0). Both
            // error terminals share y = 35, leaving y = 5 and y = 15 for the other terminals.
            terminals[0].Hotspot = new SMPoint(40.0f, 35.0f);
            terminals[1].Hotspot = new SMPoint(40.0f, 5.0f);
            terminals[2].Hotspot = new SMPoint(0.0f, 35.0f);
            terminals[3].Hotspot = new SMPoint(0.0f, 15.0f);
            terminals[4].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #region IDfirBuilderNodeProvider Members

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores the terminal info and helper and builds the primitive from a null argument.
            return SessionToRefnumPrimitive.Create(null);
        }
        #endregion
        #endregion // Private Methods

        #region Property Symbols

        /// <summary>
        /// Property symbol for <see cref="NodeTerminals"/> but with no direct persistence settings.
        /// Reference order is important for this node.
        /// Use this if you expose NodeTerminals in a derived class.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<SessionToRefnum>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion // Property Symbols
    }
}
