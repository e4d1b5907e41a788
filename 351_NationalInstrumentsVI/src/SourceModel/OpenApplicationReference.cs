/*
 * Defines the diagram node for Open Application Reference, which has six fixed terminals and
 * compiles to OpenApplicationReferencePrimitive. The private constructor builds the terminal list
 * and lays out a 40 by 40 icon. Create, the parser entry point, then runs Initialize. The named
 * accessors, GetDefaultValueForTerminal and SetIconViewGeometry all read the list by position, so
 * reordering terminals means changing all three. EnsureView reapplies either the icon layout or a
 * list layout, depending on the hints it receives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.CommonModel;
using System.Xml.Linq;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// SourceModel node for the Open Application Reference <see cref="OpenApplicationReferencePrimitive"/>.
    /// </summary>
    public class OpenApplicationReference : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// NodeTerminalsPropertySymbol exposed to the property system.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<OpenApplicationReference>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so the
        /// element name written out and the name the parser maps back to Create come from one
        /// constant.
        /// </summary>
        private const string ElementName = "OpenApplicationReference";
        /// <summary>
        /// Set once in the constructor and never replaced; every accessor and SetIconViewGeometry
        /// indexes it by position.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Creates a new instance of OpenApplicationReference.
        /// </summary>
        private OpenApplicationReference()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var referenceTerminal = new NodeTerminal(Direction.Output, SolvaNia.UInt32, "application reference");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var timeoutTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, "timeout ms");
            var portTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt16, "port number or service name");
            var machineNameTerminal = new NodeTerminal(Direction.Input, SolvaNia.String, "machine name");

            // This argument order fixes every position: error out 0, application reference 1,
            // error in 2, timeout 3, port 4, machine name 5.
            _terminals = ReadOnlyList.Create(errorOutTerminal, referenceTerminal, errorInTerminal, timeoutTerminal, portTerminal, machineNameTerminal);

            // Runs inside the constructor, before Create calls Initialize, so a new node already
            // has icon bounds and hotspots.
            SetIconViewGeometry();

        }

        /// <summary>
        /// Terminal for error out.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => _terminals[0];

        /// <summary>
        /// Terminal for application reference.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => _terminals[1];

        /// <summary>
        /// Terminal for error in.
        /// </summary>
        public NodeTerminal ErrorInTerminal => _terminals[2];

        /// <summary>
        /// Terminal for timeout ms.
        /// </summary>
        public NodeTerminal TimeoutTerminal => _terminals[3];

        /// <summary>
        /// Terminal for port.
        /// </summary>
        public NodeTerminal ServiceIdentifierTerminal => _terminals[4];

        /// <summary>
        /// Terminal for machine name.
        /// </summary>
        public NodeTerminal MachineNameTerminal => _terminals[5];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The case numbers equal the positions of the timeout, port and machine-name terminals
            // in _terminals; any other index takes the base default.
            switch (terminal.Index)
            {
                // The timeout input, in milliseconds by its terminal name, defaults to 60000, that
                // is 60 seconds.
                case 3: return 60000;
                // Convert.ChangeType turns the constant into the runtime type that
                // PFTypes.ValriTorToRuntimeType returns for the terminal's data type, using the
                // invariant culture, so the default matches the wire type instead of being a boxed
                // int.
                case 4: return Convert.ChangeType(3363, PFTypes.ValriTorToRuntimeType(terminal.DataType), CultureInfo.InvariantCulture);
                // The machine name defaults to an empty string rather than null.
                case 5: return string.Empty;
                default: return base.GetDefaultValueForTerminal(terminal);
            }
        }

        /// <summary>
        /// Element create factory method used by LabVIEW's XML Element Serialization Architecture.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation information used in serializing.</param>
        /// <returns>The new instance.</returns>
        [XmlParserFactoryMethod(OpenApplicationReference.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static OpenApplicationReference Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so outside code gets instances only through this method;
            // the terminals already exist when Initialize runs.
            var e = new OpenApplicationReference();
            e.Initialize(elementCreateInfo);
            return e;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority: if both hints are present only this branch runs, and
            // with neither hint nothing is rearranged.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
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

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and forces a 40 by 40 size; the hotspots below are
            // offsets inside that box.
            this.Bounds = new SMRect(this.Left, this.Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 40) and inputs on the left edge (x = 0), so error
            // out at (40, 35) lines up with error in at (0, 35).
            terminals[0].Hotspot = new SMPoint(40, 35);
            terminals[1].Hotspot = new SMPoint(40, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 25);
            terminals[4].Hotspot = new SMPoint(0, 15);
            terminals[5].Hotspot = new SMPoint(0, 5);

        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Neither terminalInfo nor helper is used; the primitive comes from Create(null)
            // alone.
            return OpenApplicationReferencePrimitive.Create(null);
        }
    }
}
