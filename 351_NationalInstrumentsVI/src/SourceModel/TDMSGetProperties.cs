namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using NationalInstruments;
    using NationalInstruments.Common;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.Linking;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.DataTypes;
    using NationalInstruments.VI.Dfir;
    using DfirNode = NationalInstruments.Dfir.Node;

    /// <summary>
    /// Class representing the TDMSGetProperties node
    /// <para/>
    /// The TDMSGetProperties Node is responsible for retrieving the properties of a
    /// channel or the properties of a group or a channel for a TDMS file. 
    /// If both the group name and channel name are set, 
    /// all of the channel properties are exported. 
    /// If you specify only the group name, the node exports the group properties. 
    /// If neither name is specified, the node exports the file properties.
    /// </summary>
    public class TdmsGetProperties : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The property symbols of the node terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<TdmsGetProperties>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The XML element name of the node.
        /// </summary>
        private const string ElementName = "TDMSGetProperties";

        /// <summary>
        /// The property value identifier string
        /// </summary>
        private static readonly string _propertyValueIdentifier = "property value";

        /// <summary>
        /// The found terminal identifier string
        /// </summary>
        private static readonly string _foundIdentifier = "found";

        /// <summary>
        /// The Tdms Get Property name terminals
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// The choice for converting the end of line
        /// </summary>
        private bool _convertEndOfLine = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TdmsGetProperties"/> class.
        /// </summary>
        private TdmsGetProperties()
        {

            // Each terminal's position in this collection is its index for the terminal properties
            // and for SetIconViewGeometry. Outputs and inputs are interleaved, for example
            // property values at 4 and data type at 5, so a reorder must be mirrored in both
            // places.
            _terminals = new OwnerComponentCollection(this)
            {
                new NodeTerminal(
                    Direction.Output,
                    SolvaNia.Error,
                    "error out"),
                new NodeTerminal(
                    Direction.Output,
                    SolvaNia.String,
                    "channel name out"),
                new NodeTerminal(
                    Direction.Output,
                    SolvaNia.String,
                    "group name out"),
                new NodeTerminal(
                    Direction.Output,
                    VITypes.TDMSFileRefnum,
                    "tdms file out"),
                new NodeTerminal(
                    Direction.Output,
                    SolvaNia.VariantArray1D,
                    "property values"),
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.String,
                    "data type"),
                new NodeTerminal(
                    Direction.Output,
                    SolvaNia.StringArray1D,
                    "property names"),
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.String,
                    "property name"),
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.Error,
                    "error in"),
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.String,
                    "channel name"),
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.String,
                    "group name"),
                new NodeTerminal(
                    Direction.Input,
                    VITypes.TDMSFileRefnum,
                    "tdms file")
            };
            // The iconic layout is set at construction, so all twelve hotspots exist before any
            // view hint arrives.
            SetIconViewGeometry();

        }

        /// <summary>
        /// Gets the components of the node.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritDoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Parsing factory method.
        /// </summary>
        /// <param name="elementCreateInfo"> Element create info. </param>
        /// <returns> A newly created element. </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TdmsGetProperties Create(
            IElementCreateInfo elementCreateInfo)
        {
            TdmsGetProperties newElement = new TdmsGetProperties();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Update the geometry to reflect the view/listview representation.
        /// </summary>
        /// <param name="hints"> Hints for what portion of the node to regenerate. </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            Debug.Assert(hints.HasBoundsHint() || hints.HasTemplateHint());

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

        /// <summary>
        /// Sets and arranges the terminals for the iconic view
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40, 40);
            // Indexes 0 to 11 follow the constructor's order, and the OfType filter keeps that
            // order.
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge at x 40 and inputs on the left edge at x 0, with rows
            // at y 35, 25, 15 and 5 from bottom to top.
            nodeTerminals[0].Hotspot = new SMPoint(40, 35); // error out
            nodeTerminals[1].Hotspot = new SMPoint(40, 25); // channel name out
            nodeTerminals[2].Hotspot = new SMPoint(40, 15); // group name out
            nodeTerminals[3].Hotspot = new SMPoint(40, 5); // TDMS File out
            // The property terminals sit on the bottom and top edges in columns at x 27 and x 13:
            // outputs at y 40 and inputs at y 0.
            nodeTerminals[4].Hotspot = new SMPoint(27, 40); // property values 
            nodeTerminals[5].Hotspot = new SMPoint(27, 0); // type
            nodeTerminals[6].Hotspot = new SMPoint(13, 40); // property names
            nodeTerminals[7].Hotspot = new SMPoint(13, 0); // property name
            nodeTerminals[8].Hotspot = new SMPoint(0, 35); // error in
            nodeTerminals[9].Hotspot = new SMPoint(0, 25); // channel name in
            nodeTerminals[10].Hotspot = new SMPoint(0, 15); // group name in
            nodeTerminals[11].Hotspot = new SMPoint(0, 5); // TDMS File in
        }

        /// <summary>
        /// The terminal info and helper are not used, and every instance compiles to the same
        /// primitive.
        /// </summary>
        public DfirNode BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return TdmsGetPropertiesPrimitive.Create(null);
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                // The collection is not typed to NodeTerminal, so each property casts, and the
                // cast relies on every component being the NodeTerminal added in the constructor.
                return (NodeTerminal)_terminals[0];
            }
        }

        /// <summary>
        /// Gets the channel name out terminal.
        /// </summary>
        public NodeTerminal ChannelNameOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[1];
            }
        }

        /// <summary>
        /// Gets the group name out terminal.
        /// </summary>
        public NodeTerminal GroupNameOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[2];
            }
        }

        /// <summary>
        /// Gets the reference out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[3];
            }
        }

        /// <summary>
        /// Gets the property values terminal
        /// </summary>
        public NodeTerminal PropertyValuesTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[4];
            }
        }

        /// <summary>
        /// Gets the type terminal 
        /// </summary>
        public NodeTerminal TypeTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[5];
            }
        }

        /// <summary>
        /// Gets the property names terminal
        /// </summary>
        public NodeTerminal PropertyNamesTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[6];
            }
        }

        /// <summary>
        /// Gets the property name terminal
        /// </summary>
        public NodeTerminal PropertyNameTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[7];
            }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[8];
            }
        }

        /// <summary>
        /// Gets the channel name terminal.
        /// </summary>
        public NodeTerminal ChannelNameTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[9];
            }
        }

        /// <summary>
        /// Gets the group name terminal.
        /// </summary>
        public NodeTerminal GroupNameInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[10];
            }
        }

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return (NodeTerminal)_terminals[11];
            }
        }

        /// <summary>
        /// When a property name is wired, the property names and property values outputs report a
        /// sub-kind suffixed with "found" and "property value" respectively, so they can be treated
        /// as different terminals in that mode.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The check uses reference identity because the terminals are compared as specific
            // instances from this node.
            if (ReferenceEquals(terminal, PropertyNamesTerminal))
            {
                if (PropertyNameTerminal.Connected)
                {
                    return SpecificKind + "." + _foundIdentifier;
                }
            }

            if (ReferenceEquals(terminal, PropertyValuesTerminal))
            {
                if (PropertyNameTerminal.Connected)
                {
                    return SpecificKind + "." + _propertyValueIdentifier;
                }
            }

            // An unwired property name, or any other terminal, falls back to the default kind.
            return base.TerminalSpecificKind(terminal);
        }

        /// <inheritDoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is only produced for terminals owned by this node, and any other
            // terminal throws.
            if (!ReferenceEquals(terminal.Owner, this))
            {
                throw new InvalidOperationException();
            }

            if (ReferenceEquals(terminal, PropertyNamesTerminal) || ReferenceEquals(terminal, PropertyValuesTerminal))
            {
                var terminalIdentifier = string.Empty;

                if (ReferenceEquals(terminal, PropertyNamesTerminal))
                {
                    // The identifier follows the same switch as TerminalSpecificKind, so the
                    // documentation for each mode matches that terminal's sub-kind.
                    terminalIdentifier = PropertyNameTerminal.Connected ? _foundIdentifier : terminal.TerminalIdentifier;
                }
                else if (ReferenceEquals(terminal, PropertyValuesTerminal))
                {
                    terminalIdentifier = PropertyNameTerminal.Connected ? _propertyValueIdentifier : terminal.TerminalIdentifier;
                }

                // The resource key is the node's base name, an underscore and the identifier, for
                // example base + "_found" when a property name is wired.
                var resourceBaseName = ResourceBasedDocumentation.GetResourceBaseName(this)
                                       + "_"
                                       + terminalIdentifier;
                return new Documentation(ResourceBasedDocumentation.RetrieveForTerminal(Host, this, resourceBaseName));
            }
            return base.CreateDocumentationForTerminal(terminal);
        }

        /// <summary>
        /// Gets or sets the choice for converting the end of line
        /// </summary>
        public bool ConvertEndOfLine
        {
            get { return _convertEndOfLine; }
            set
            {
                // The old value is captured before assignment so the transaction can record both
                // the before and after values.
                bool previousProperty = _convertEndOfLine;
                _convertEndOfLine = value;
                // Enlisting the change with the transaction makes it undoable: the callback writes
                // back whichever value the transaction applies.
                TransactionRecruiter.EnlistPropertyItem<
                    bool>(
                        this,
                        "ConvertEndOfLine",
                        previousProperty,
                        _convertEndOfLine,
                        (bool newValue, TransactionItemCallbackReason reason) =>
                        {
                            // Only the field is set here and not the property, so undo and redo do
                            // not enlist a new transaction item.
                            _convertEndOfLine = newValue;
                        },
                        TransactionHints.Semantic);
            }
        }
    }
}
