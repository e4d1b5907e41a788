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
	/// Opens a Shared Variable reference, creating the refnum, using a buffer for the local data.
	/// </summary>
	public class SharedVariableDynamicOpenInBackground : SharedVariableDynamicOpenBase
	{
		/// <summary>
		/// The persisted name ("...OpenBackground") differs from the class name. Saved files depend
		/// on this string, not on the class name.
		/// </summary>
		internal new const string ElementName = "SharedVariableDynamicOpenBackground";

		/// <summary>
		/// Gets the XName of this Element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
		}

		[XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
		public static SharedVariableDynamicOpenInBackground Create(IElementCreateInfo elementCreateInfo)
		{
			var sharedVariableDynamicOpenBuffered = new SharedVariableDynamicOpenInBackground();
			sharedVariableDynamicOpenBuffered.Init(elementCreateInfo);
			return sharedVariableDynamicOpenBuffered;
		}

		/// <summary>
		/// Finishes the initialization of the object.
		/// </summary>
		/// <param name="info">Information passed to Init.</param>
		protected override void Init(IElementCreateInfo info)
		{
			// Base Init comes first. The six shared terminals are then added in the same order as
			// SharedVariableDynamicOpen, with buffer size appended last.
			base.Init(info);
			WritableComponents.Add(ReferenceInTerminal);
			WritableComponents.Add(ReferenceOutTerminal);
			WritableComponents.Add(ErrorInTerminal);
			WritableComponents.Add(ErrorOutTerminal);
			WritableComponents.Add(DataTypeTerminal);
			WritableComponents.Add(AccessTerminal);
			WritableComponents.Add(_bufferSizeTerminal);
		}

		/// <summary>
		/// This field initializer runs before the base constructor, so the terminal exists if the
		/// overridden SetIconViewGeometry is called during base construction.
		/// </summary>
		private readonly NodeTerminal _bufferSizeTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt32, Restricted.DataComms.VI.Dfir.SharedVariableDynamicNodeBase.BufferSizeInTerminalName);

		/// <summary>
		/// This constructor should only be called by the ClassFactoryMethod
		/// </summary>
		protected SharedVariableDynamicOpenInBackground()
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
		/// Sets the layout of Node terminals and node for the icon template
		/// </summary>
		protected override void SetIconViewGeometry()
		{
			this.Bounds = new SMRect(Left, Top, 40, 40);

			ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
			// Buffer size sits on the top edge. The left side keeps the same slots (0, 1, 3) as
			// the plain open node, so the shared terminals stay in place.
			_bufferSizeTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1);
			DataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
			ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
			// Access is on the bottom edge at slot 1, and the 40 matches the icon height.
			AccessTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40);
			ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
			ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
		}

		public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return new SharedVariableDynamicOpenInBackgroundNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
		}
	}
}
