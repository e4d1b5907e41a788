/*
 * Provides the waveform overload that splits a complex waveform into real and imaginary waveforms:
 * one complex input and two real outputs, named x and y. The terminals live in a fixed three-item
 * collection that is also the node's component list. The constructor applies the icon geometry
 * right away. EnsureView chooses between that geometry and list arrangement on a template change
 * and only re-lays outputs on a bounds change. BuildDfirNode returns the matching compiled plugin
 * node.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	[ExportOverloadInformation(OverloadIds.ComplexToRealImaginaryOverloadID)]
	public class WaveformComplexToRealImaginary : WaveformOverloadNode
	{
		#region Fields
		public const string ElementName = "WaveformComplexToRealImaginary";
		/// <summary>
		/// Item0 is the input and Item1 and Item2 are the x and y outputs; SetIconViewGeometry
		/// indexes the terminals in this order.
		/// </summary>
		private readonly ThreeItemEnumerable<Element> _terminals;
		#endregion

		#region Constructors
		protected WaveformComplexToRealImaginary()
		{
			_terminals = new ThreeItemEnumerable<Element>
				{
					Item0 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.ComplexDoubleAnalogWaveform, "x + iy"),
					Item1 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleAnalogWaveform, "x"),
					Item2 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.DoubleAnalogWaveform, "y")
				};

			// Gives a new node its bounds and hotspots before any template hint arrives.
			SetIconViewGeometry();
		}
		#endregion

		#region Public Methods
		[XmlParserFactoryMethod(WaveformComplexToRealImaginary.ElementName, VisualInstrument.Namespace)]
		public static WaveformComplexToRealImaginary Create(IElementCreateInfo elementCreateInfo)
		{
			WaveformComplexToRealImaginary element = new WaveformComplexToRealImaginary();
			element.Init(elementCreateInfo);
			return element;
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.IconView)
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
				// Methods don't move, so there's nothing to arrange. Just
				// lay out the outputs.
				ArrangeListViewOutputs();
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Forces a 30 by 30 box at the current position. The input goes on the left edge at (0,
		/// 15), and the x and y outputs go on the right edge at heights 5 and 20, so the outputs
		/// stack with x above y.
		/// </summary>
		private void SetIconViewGeometry()
		{
			Bounds = new Core.SMRect(Left, Top, 30, 30);
			// OfType preserves the Item0, Item1, Item2 order, so the indices below match the
			// constructor.
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new Core.SMPoint(0, 15);
			terminals[1].Hotspot = new Core.SMPoint(30, 5);
			terminals[2].Hotspot = new Core.SMPoint(30, 20);
		}
		#endregion

		#region Element Implementation
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, VisualInstrument.Namespace);
			}
		}
		#endregion

		#region ContentElement Implementation
		public override IEnumerable<Element> Components
		{
			get
			{
				return _terminals;
			}
		}
		#endregion
		#region OverloadNode Implementation
		protected override string RootElementName
		{
			get
			{
				return "ComplexToRealImaginary";
			}
		}
		#endregion

		public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
		{
			// The plugin node is created without using terminalInfo or helper.
			return Dfir.WaveformComplexToRealImaginaryPluginNode.Create(null);
		}
	}
}
