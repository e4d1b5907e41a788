/*
 * Defines a shared-variable dynamic read block diagram node. The node takes a reference, a data
 * type, and an error input, and produces the reference, the data, a timestamp, and an error
 * output. It is only built through the static Create factory, which the XML loader finds by
 * element name, and Create always calls Init right after the protected constructor. Init registers
 * the inherited terminals. SetIconViewGeometry places them on a 40 by 40 icon. BuildDfirNode turns
 * the node into its compiler counterpart.
 */
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// The reference read dynamic node.
    /// </summary>
    public class SharedVariableDynamicRead : SharedVariableDynamicReadBase
    {
        /// <summary>
        /// The element name.
        /// </summary>
        internal const string ElementName = "SharedVariableDynamicRead";

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            // The name and namespace here match the pair in the XmlParserFactoryMethod attribute
            // on Create. This lets a saved element be routed back to that factory.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DataComms"); }
        }

        /// <summary>
        /// Created an instance of SharedVariableDynamicRead.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The newly created instance of SharedVariableDynamicRead.</returns>
        [XmlParserFactoryMethod(
            ElementName, "http://www.ni.com/LabVIEW.DataComms")
        ]
        public static SharedVariableDynamicRead Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected and does no setup, so this pairing of construction and
            // Init is the only path shown that yields a usable node.
            var elem = new SharedVariableDynamicRead();
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // base.Init runs first, and the terminal registrations come after it. All seven
            // terminals are inherited rather than declared in this class.
            WritableComponents.Add(ReferenceInTerminal);
            WritableComponents.Add(ReferenceOutTerminal);
            WritableComponents.Add(ErrorInTerminal);
            WritableComponents.Add(ErrorOutTerminal);
            WritableComponents.Add(DataTypeTerminal);
            WritableComponents.Add(DataOutTerminal);
            WritableComponents.Add(TimestampTerminal);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SharedVariableDynamicRead"/> class.
        /// </summary>
        protected SharedVariableDynamicRead()
        {
        }

        /// <summary>
        /// Sets the Icon attributes.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            Bounds = new Core.SMRect(Left, Top, 40f, 40f);

            // Inputs use left-side positions 0, 1 and 3 and outputs use right-side positions 0, 1
            // and 3, with the timestamp on the bottom edge. Position 2 is left free on both sides;
            // the timeout variant fills it.
            ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 0);
            DataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 1);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(0, 3);

            ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 0);
            DataOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 1);
            TimestampTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(0, 2, 40f);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(0, 40f, 3);
        }

        /// <inheritdoc/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(
            PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The first argument is passed as null. The dependencies come from the inherited
            // CreateDependencies, evaluated against the helper's build spec.
            return new SharedVariableDynamicReadNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
    }
}
