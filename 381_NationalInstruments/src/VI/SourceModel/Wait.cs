using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Wait node.
    /// </summary>
    public class Wait : TimingNodeBase, IDfirBuilderNodeProvider
    {
        private Terminal _timeToWaitTerminal;
        /// <summary>
        /// Element name of this object as declared in the XSD file.
        /// </summary>
        public const string ElementName = "Wait";
        /// <summary>
        /// Gets the Xml element name for this class.
        /// </summary>
        public override XName XmlElementName
        {
            // Must match the namespace in the factory attribute so saved Wait elements are read
            // back by Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        private const string TimeToWaitTerminalName = "time to wait";
        private TwoItemEnumerable<Terminal> _terminals;

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the element to create.</param>
        /// <returns>A Wait node.</returns>
        [XmlParserFactoryMethod("Wait", "http://www.ni.com/LabVIEW.VI")]
        public static Wait Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new Wait();
            node.Init(elementCreateInfo);
            return node;
        }

        private Wait()
        {
            // UInt32, so the wait can only be 0 to 4294967295 milliseconds.
            _timeToWaitTerminal = new NodeTerminal(
                Direction.Input, PFTypes.UInt32, TimeToWaitTerminalName);
            // Built only after _timeToWaitTerminal is assigned, or the enumerable would hold null.
            // The order fixes Components as the timer value terminal first, then time to wait.
            _terminals = new TwoItemEnumerable<Terminal>(TimerValueTerminal, TimeToWaitTerminal);
            // Runs last because the override positions the time to wait terminal, which must
            // already exist. Sealed so no further override runs from this constructor.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Time to Wait input terminal.
        /// </summary>
        public Terminal TimeToWaitTerminal
        {
            get { return _timeToWaitTerminal; }
        }

        /// <summary>
        /// Sets up the geometry (terminal locations) for icon view as it appears
        /// in newly created nodes.
        /// </summary>
        protected sealed override void SetIconViewGeometry()
        {
            base.SetIconViewGeometry();
            // Base positions come first, then this hotspot is added for the extra input.
            TimeToWaitTerminal.Hotspot = new SMPoint(0f, 20f);
        }

        /// <summary>
        /// Gets the immediate children of this object.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        #region IDfirBuilderNodeProvider

        /// <summary>
        /// Constructs a DFIR node from a source model node.
        /// </summary>
        /// <param name="terminalInfo">Object that contains terminal information.</param>
        /// <param name="helper">Helper object that can perform common operations needed to build
        ///            DFIR nodes.</param>
        /// <returns>A node for the DFIR.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            Diagram parentDiagram = null;
            // The DFIR node is created with no parent diagram.
            var waitNode = new WaitNode(parentDiagram);
            // Copies the counter size and units so the compiled node keeps the same timer
            // configuration.
            waitNode.CounterSize = CounterSize;
            waitNode.Units = Units;
            return waitNode;
        }
        #endregion
    }
}
