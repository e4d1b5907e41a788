using NationalInstruments.Restricted.DataComms.DataTypes;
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
	public class SharedVariableDynamicOpen : SharedVariableDynamicOpenBase
	{
		/// <summary>
		/// This hides the base constant. Both the persisted element name and the factory
		/// registration use it, so changing it breaks loading of saved diagrams.
		/// </summary>
		internal new const string ElementName = "SharedVariableDynamicOpen";

		/// <summary>
		/// Gets the XName of this Element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
		}

		[XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
		public static SharedVariableDynamicOpen Create(IElementCreateInfo elementCreateInfo)
		{
			var sharedVariableDynamicOpen = new SharedVariableDynamicOpen();
			sharedVariableDynamicOpen.Init(elementCreateInfo);
			return sharedVariableDynamicOpen;
		}

		/// <summary>
		/// Finishes the initialization of the object.
		/// </summary>
		/// <param name="info">Information passed to Init.</param>
		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);
			// These six terminals come from the base class. The Add order here sets the component
			// order and must match the other open variants if their files are meant to line up.
			WritableComponents.Add(ReferenceInTerminal);
			WritableComponents.Add(ReferenceOutTerminal);
			WritableComponents.Add(ErrorInTerminal);
			WritableComponents.Add(ErrorOutTerminal);
			WritableComponents.Add(DataTypeTerminal);
			WritableComponents.Add(AccessTerminal);
		}
		
		/// <summary>
		/// This constructor should only be called by the ClassFactoryMethod
		/// </summary>
		protected SharedVariableDynamicOpen()
		{
		}
		
		/// <summary>
		/// Sets the layout of Node terminals and node for the icon template
		/// </summary>
		protected override void SetIconViewGeometry()
		{
			this.Bounds = new SMRect(Left, Top, 40, 40);

			// Reference uses left slot 0, data type slot 1 and error slot 3, leaving slot 2 empty.
			ReferenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
			ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
			DataTypeTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
			// Access goes on the bottom edge at slot 1, and the 40 matches the icon height.
			AccessTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1, 40);
			// The outputs mirror input slots 0 and 3 so reference and error pass straight across.
			ReferenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 0);
			ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
		}

		public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			return new SharedVariableDynamicOpenNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
		}
	}
}
