/*
 * Provides the waveform overload of the complex conjugate node, with one complex waveform input
 * and one complex waveform output. The two terminals are kept in a fixed two-item collection,
 * which is returned as the node's components. The constructor builds them and applies the icon
 * geometry. EnsureView switches between icon geometry and list arrangement when the template
 * changes, and BuildDfirNode creates the matching compiled plugin node.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	[ExportOverloadInformation(OverloadIds.ComplexConjugateOverloadID)]
	public class WaveformComplexConjugate : WaveformOverloadNode
	{
		#region Fields
		public const string ElementName = "WaveformComplexConjugate";
		/// <summary>
		/// Item0 is the output and Item1 the input; this order is both the component order and the
		/// index order that SetIconViewGeometry uses.
		/// </summary>
		private readonly TwoItemEnumerable<Element> _terminals;
		#endregion

		#region Constructors
		protected WaveformComplexConjugate()
		{
			_terminals = new TwoItemEnumerable<Element>
				{
					Item0 = new NodeTerminal(Direction.Output, DataTypes.PFTypes.ComplexDoubleAnalogWaveform, "x - iy"),
					Item1 = new NodeTerminal(Direction.Input, DataTypes.PFTypes.ComplexDoubleAnalogWaveform, "x + iy"),
				};

			// Applied immediately so a new node has bounds and hotspots before any template hint
			// arrives.
			SetIconViewGeometry();
		}
		#endregion

		#region Public Methods
		[XmlParserFactoryMethod(WaveformComplexConjugate.ElementName, VisualInstrument.Namespace)]
		public static WaveformComplexConjugate Create(IElementCreateInfo elementCreateInfo)
		{
			WaveformComplexConjugate element = new WaveformComplexConjugate();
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
		/// Keeps the current position but forces a 30 by 30 box. The output goes on the right edge
		/// at (30, 15) and the input on the left edge at (0, 15), both halfway down.
		/// </summary>
		private void SetIconViewGeometry()
		{
			Bounds = new Core.SMRect(Left, Top, 30, 30);
			// OfType keeps the Item0, Item1 order, so index 0 is the output.
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();
			terminals[0].Hotspot = new Core.SMPoint(30, 15);
			terminals[1].Hotspot = new Core.SMPoint(0, 15);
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
				return "ComplexConjugate";
			}
		}
		#endregion

		public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Dfir.Plugin.IPluginNodeDfirBuilderHelper helper)
		{
			// The plugin node is created without using terminalInfo or helper.
			return Dfir.WaveformComplexConjugatePluginNode.Create(null);
		}
	}
}
