/*
 * Models a three-button dialog node with one which-button output and eight inputs: window closing,
 * message justification, keyboard shortcuts, window title, three button texts and the message. It
 * supplies defaults for seven of those inputs. The terminals live in an owner collection that the
 * constructor fills, and all nine must be added before SetIconViewGeometry indexes them. Create
 * builds the node and then calls Init. EnsureView re-lays the node out on template or bounds
 * changes. BuildDfirNode passes the terminal info to the Dfir dialog node, whose constants name
 * the terminals and hold most of the defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A source model for a Three Button dialog node.
    /// </summary>
    public class ThreeButtonDialog : Node, IDfirBuilderNodeProvider
    {
        #region PropertySymbols
        /// <summary>
        /// Property symbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<ThreeButtonDialog>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Element Name
        /// </summary>
        public const string ElementName = "ThreeButtonDialog";

        /// <summary>
        /// The collection is created with this node as its owner and filled once in the
        /// constructor. Because the field is readonly, the collection itself is never replaced.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor for ThreeButtonDialog model
        /// </summary>
        protected ThreeButtonDialog() : base()
        {
            // The Add order fixes each terminal's position. Position 0 is the output; 1 to 4 are
            // the close, justify, shortcuts and title inputs; 5 to 7 are the right, center and
            // left button texts; 8 is the message. GetDefaultValueForTerminal and
            // SetIconViewGeometry both depend on this order.
            _terminals = new OwnerComponentCollection(this);
            _terminals.Add(new NodeTerminal(Direction.Output, VITypes.WhichButton, Dfir.ThreeButtonDialog.WhichButtonTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, Dfir.ThreeButtonDialog.AllowUserToCloseWindowTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, VITypes.MessageTextJustification, Dfir.ThreeButtonDialog.JustifyMessageTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, Dfir.ThreeButtonDialog.KeyboardShortcutsType, Dfir.ThreeButtonDialog.KeyboardShortcutsTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, Dfir.ThreeButtonDialog.WindowTitleTextTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, Dfir.ThreeButtonDialog.RightButtonTextTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, Dfir.ThreeButtonDialog.CenterButtonTextTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, Dfir.ThreeButtonDialog.LeftButtonTextTermName));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, Dfir.ThreeButtonDialog.MessageTextTermName));
            // This call must come after all nine Add calls. The layout reads terminals[0] through
            // terminals[8], so a shorter array would throw an index-out-of-range exception.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // The name and namespace match the XmlParserFactoryMethod attribute on Create, so
                // saving and loading agree.
                return XName.Get(ElementName, VINamespaces.ViXmlNamespace);
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Overridden to set a default values for some of the terminals
        /// </remarks>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The cases follow the Add order. Index 0, the output, and index 8, the message text,
            // fall through to the base default.
            switch (terminal.Index)
            {
                case 1: // Allow User to Close Window terminal
                    return true;
                case 2: // Justify Message terminal
                    // The justification default is returned as a UInt16 value rather than as the
                    // enum itself.
                    return (UInt16)MessageTextJustification.JustifyLeft;
                case 3: // Keyboard Shortcuts terminal
                    return Dfir.ThreeButtonDialog.DefaultKeyboardShortcutsCollectionValue;
                case 4: // Window Title Text terminal
                    return "";
                case 5: // Right Button Text terminal
                    return Dfir.ThreeButtonDialog.DefaultRightButtonText;
                case 6: // Center Button Text terminal
                    return Dfir.ThreeButtonDialog.DefaultCenterButtonText;
                case 7: // Left Button Text terminal
                    return Dfir.ThreeButtonDialog.DefaultLeftButtonText;
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// The parser factory method used when loading from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the source model element being created.</param>
        /// <returns>The newly created ThreeButtonDialog node.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.ViXmlNamespace)]
        public static ThreeButtonDialog Create(IElementCreateInfo elementCreateInfo)
        {
            ThreeButtonDialog model = new ThreeButtonDialog();
            model.Init(elementCreateInfo);
            return model;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. With neither hint the layout is untouched.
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
                // A bounds-only change rearranges just the outputs, in either template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The position is kept from Left and Top; only the size is reset to 40 by 40.
            Bounds = new SMRect(Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Hotspots are spread over all four edges of the 40 by 40 box. The output is at (40,
            // 5) on the right. Close window and shortcuts sit on the bottom edge at x 25 and 15.
            // Justify and title sit on the top edge at x 25 and 15. The right, center and left
            // button texts and the message run up the left edge at y 35, 25, 15 and 5.
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(25, 40);
            terminals[2].Hotspot = new SMPoint(25, 0);
            terminals[3].Hotspot = new SMPoint(15, 40);
            terminals[4].Hotspot = new SMPoint(15, 0);
            terminals[5].Hotspot = new SMPoint(0, 35);
            terminals[6].Hotspot = new SMPoint(0, 25);
            terminals[7].Hotspot = new SMPoint(0, 15);
            terminals[8].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The Dfir node gets a null first argument and the terminal info; the helper is not
            // used.
            return new Dfir.ThreeButtonDialog(null, terminalInfo);
        }
    }
}
