using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.DataComms.VI.SourceModel
{
	/// <summary>
	/// Closes a Shared Variable reference, discarding the refnum.
	/// </summary>
	public class SharedVariableDynamicClose : SharedVariableDynamicBase
	{
		/// <summary>
		/// This hides the base constant. XmlElementName and the factory attribute below use this
		/// value, which must not change or saved diagrams with this element will not load.
		/// </summary>
		internal new const string ElementName = "SharedVariableDynamicClose";

		/// <summary>
		/// Gets the XName of this Element.
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName); }
		}

		[XmlParserFactoryMethod(ElementName, DataCommsNamespaceSchema.ParsableNamespaceName)]
		public static SharedVariableDynamicClose Create(IElementCreateInfo elementCreateInfo)
		{
			var sharedVariableDynamicClose = new SharedVariableDynamicClose();
			sharedVariableDynamicClose.Init(elementCreateInfo);
			return sharedVariableDynamicClose;
		}

		/// <summary>
		/// This constructor should only be called by the ClassFactoryMethod
		/// </summary>
		protected SharedVariableDynamicClose()
		{
		}

		/// <summary>
		/// Finishes the initialization of the object.
		/// </summary>
		/// <param name="info">Information passed to Init.</param>
		protected override void Init(IElementCreateInfo info)
		{
			// The base Init runs first, and then the terminals are added. Add order fixes the
			// component order.
			base.Init(info);
			WritableComponents.Add(ErrorOutTerminal);
			WritableComponents.Add(ErrorInTerminal);
			WritableComponents.Add(_refInTerminal);
		}

		/// <summary>
		/// Gets the reference in terminal.
		/// </summary>
		public NodeTerminal RefInTerminal
		{
			get { return _refInTerminal; }
		}

		/// <summary>
		/// C# runs field initializers before the base constructor. This terminal therefore already
		/// exists if base code calls the overridden SetIconViewGeometry during construction.
		/// </summary>
		private readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, SharedVariableRefnumDataType.VariableObjectType, Restricted.DataComms.VI.Dfir.SharedVariableDynamicNodeBase.ReferenceInTerminalName);

		/// <summary>
		/// Sets the layout of Node terminals and node for the icon template
		/// </summary>
		protected override void SetIconViewGeometry()
		{
			this.Bounds = new SMRect(Left, Top, 40, 40);

			// Left slots 0 and 3 hold reference and error in. Error out uses output slot 3 so it
			// lines up with error in across the 40-wide icon.
			_refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
			ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
			ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40, 3);
		}

		public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// Dependencies come from the current build spec, so the compiled node is tied to that
			// build.
			return new SharedVariableDynamicCloseNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
		}
	}
}
