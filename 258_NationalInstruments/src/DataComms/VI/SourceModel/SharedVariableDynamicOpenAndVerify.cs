/*
 * Defines the diagram node for opening a shared variable reference with two extra inputs on top of
 * the terminals inherited from SharedVariableDynamicOpenBase: a signed 32-bit timeout and an
 * unsigned 32-bit buffer size. The parser-registered Create factory builds the instance through
 * the protected constructor and then calls Init, which registers each terminal as writable.
 * SetIconViewGeometry places the terminals on a 40 by 40 icon, and BuildDfirNode hands the node to
 * the compiler as a SharedVariableDynamicOpenAndVerifyNode.
 */
using NationalInstruments.Restricted.DataComms.DataTypes;
using System;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// Opens a Shared Variable reference, creating the refnum.
	/// </summary>
	public class SharedVariableDynamicOpenAndVerify : SharedVariableDynamicOpenBase
	{
		/// <summary>
		/// Create is registered under this name, so changing it changes which XML element parses
		/// into this class; new hides the base constant of the same name.
		/// </summary>
		internal new const string ElementName = "SharedVariableDynamicOpenVerify";

		/// <summary>
		/// Gets the XName of this Element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
		}

		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);
			WritableComponents.Add(ReferenceInTerminal);
			WritableComponents.Add(ReferenceOutTerminal);
			WritableComponents.Add(ErrorInTerminal);
			WritableComponents.Add(ErrorOutTerminal);
			WritableComponents.Add(DataTypeTerminal);
			WritableComponents.Add(AccessTerminal);
			// Only this subclass adds the timeout and buffer-size terminals; the six before them
			// are the inherited ones.
			WritableComponents.Add(_timeoutTerminal);
			WritableComponents.Add(_bufferSizeTerminal);
		}

		[XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
		public static SharedVariableDynamicOpenAndVerify Create(IElementCreateInfo elementCreateInfo)
		{
			var sharedVariableDynamicOpenAndVerify = new SharedVariableDynamicOpenAndVerify();
			sharedVariableDynamicOpenAndVerify.Init(elementCreateInfo);
			return sharedVariableDynamicOpenAndVerify;
		}

		/// <summary>
		/// The terminal names come from constants on the Dfir node base class, so the source
		/// terminals and the compiler node's terminals use the same names.
		/// </summary>
		private readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, Restricted.DataComms.VI.Dfir.SharedVariableDynamicNodeBase.TimeoutTerminalName);
		private readonly NodeTerminal _bufferSizeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt32, Restricted.DataComms.VI.Dfir.SharedVariableDynamicNodeBase.BufferSizeInTerminalName);

		/// <summary>
		/// This constructor should only be called by the ClassFactoryMethod
		/// </summary>
		protected SharedVariableDynamicOpenAndVerify()
		{
		}
		
		/// <summary>
		/// Gets the buffer size terminal.
		/// </summary>
		public NodeTerminal BufferSizeTerminal
		{
			get { return _bufferSizeTerminal; }
		}

		/// <summary>
		/// Gets the timeout terminal.
		/// </summary>
		public NodeTerminal TimeoutTerminal
		{
			get { return _timeoutTerminal; }
		}
		
		/// <summary>
		/// Sets the layout of Node terminals and node for the icon template
		/// </summary>
		protected override void SetIconViewGeometry()
		{
			// On the 40 by 40 icon, the left edge holds reference, data type, timeout and error
			// inputs at slots 0 to 3. Buffer size sits on the top edge and access on the bottom.
			// The outputs mirror reference and error at slots 0 and 3 on the right edge at x = 40.
			this.Bounds = new SMRect(Left, Top, 40, 40);

			ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
			_bufferSizeTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
			DataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
			_timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
			AccessTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40);
			ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
			ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
			ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
		}

		public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Passes null as the first argument, along with the dependencies that
			// CreateDependencies derives from the current build spec.
			return new SharedVariableDynamicOpenAndVerifyNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
		}
	}
}
