/*
 * Models the Wait Until Next Multiple node. It reuses the timing base for the unit, the counter
 * size, the timer value output and documentation, and adds a UInt32 multiple-to-wait input. Both
 * terminals are exposed as its components. Create builds the node and then runs Init, and
 * compiling copies the unit and counter size onto a new Dfir node.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Plugin.Services;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Core;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents a Wait Until Multiple node.
	/// </summary>
	public class WaitUntilNextMultiple : TimingNodeBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Assigned in the constructor before SetIconViewGeometry runs, because the override below
        /// positions this terminal.
        /// </summary>
        private Terminal _multipleToWaitUntilTerminal;
        /// <summary>
        /// Yields the inherited timer value output first and the multiple input second.
        /// </summary>
        TwoItemEnumerable<Terminal> _terminals;

        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "WaitUntilNextMultiple";

        private const string MultipleToWaitUntilTerminalName = "multiple to wait";

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        #region Factory
        /// <summary>
        /// Create an instance of a WaitUntilNextMultiple Node
        /// </summary>
        /// <param name="elementCreateInfo">An element create info argument object.</param>
        /// <returns>WaitUntilNextMultiple.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaitUntilNextMultiple Create(IElementCreateInfo elementCreateInfo)
        {
            WaitUntilNextMultiple waitUntilNextMultiple = new WaitUntilNextMultiple();
            waitUntilNextMultiple.Init(elementCreateInfo);
            return waitUntilNextMultiple;
        }

        private WaitUntilNextMultiple()
		{
        // Must come before both the enumerable and the geometry call; either would otherwise see a
        // null terminal.
        _multipleToWaitUntilTerminal =  new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.UInt32, MultipleToWaitUntilTerminalName);
        _terminals = new TwoItemEnumerable<Terminal>(TimerValueTerminal, MultipleToWaitUntilWaitTerminal);

			// Dispatches to the sealed override below, which lays out both terminals.
			SetIconViewGeometry();
		}
        #endregion

        /// <summary>
        /// Gets and sets the terminal of the first input (multiple to wait) wait terminal.
        /// </summary>
        public Terminal MultipleToWaitUntilWaitTerminal
        {
            get { return _multipleToWaitUntilTerminal; }
        }

        protected sealed override void SetIconViewGeometry()
        {
            // The base call sets the 40 by 40 bounds and the output hotspot at (40, 20). The input
            // then goes on the left edge at the same height.
            base.SetIconViewGeometry();
            MultipleToWaitUntilWaitTerminal.Hotspot = new NationalInstruments.Core.SMPoint(0, 20);
        }


        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        #region Dfir Builder

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only Units and CounterSize are carried from the source node to the new Dfir node.
            WaitUntilNextMultipleNode waitUntilNextMultipleDfirNode = new WaitUntilNextMultipleNode(null);

            waitUntilNextMultipleDfirNode.Units = Units;
            waitUntilNextMultipleDfirNode.CounterSize = CounterSize;

            return waitUntilNextMultipleDfirNode;
        }
        #endregion
    }
}
