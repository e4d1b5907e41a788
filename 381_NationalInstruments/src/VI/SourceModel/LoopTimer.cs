namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Security.Permissions;

	using System.Xml.Linq;
	using Antlr.Runtime;
	using System.Linq.Expressions;
	using NationalInstruments.DataTypes;
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.Compiler;
	using SMPoint = NationalInstruments.Core.SMPoint;

	/// <summary>
	/// Represents a Loop Timer.
	/// </summary>
	public class LoopTimer : TimingNodeBase, IDfirBuilderNodeProvider
	{
		private readonly Terminal _loopPeriodTerminal;
		private readonly TwoItemEnumerable<Terminal> _terminals;
		private static readonly string LoopPeriodTerminalName = LocalizationHelpers.NotLocalized("loop period");
		private const string ElementName = "LoopTimer";
		private const string ElementNamespace = "http://www.ni.com/LabVIEW.VI";

		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(ElementName, ElementNamespace);

		/// <summary>
		/// Boilerplate factory method to create a new instance of an element and initialize its contents from an XML fragment.
		/// </summary>
		/// <param name="elementCreateInfo">Information about the element being constructed</param>
		[XmlParserFactoryMethod(ElementName, ElementNamespace)]
		public static LoopTimer Create(IElementCreateInfo elementCreateInfo)
		{
			var value = new LoopTimer();
			value.Init(elementCreateInfo);
			return value;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LoopTimer"/> class.
		/// </summary>
		private LoopTimer()
		{
			// Period input is typed UInt32, so a wired period cannot be negative. The terminal is
			// created before the enumerable below because that enumerable takes the terminal by
			// value at construction.
			_loopPeriodTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.UInt32, LoopPeriodTerminalName);
			// Components exposes exactly these two terminals, timer value first and loop period
			// second; the order here is the order consumers see.
			_terminals = new TwoItemEnumerable<Terminal>(TimerValueTerminal, LoopPeriodTerminal);
			// Called last because the override sets LoopPeriodTerminal.Hotspot, which would throw
			// if the terminal were not yet assigned.
			SetIconViewGeometry();
		}

		/// <summary>
		/// Positions the hotspots of the timing terminals.
		/// </summary>
		protected sealed override void SetIconViewGeometry() {
			base.SetIconViewGeometry();
			// Puts the period input 20 units below the node origin, below the hotspots the base
			// method places.
			LoopPeriodTerminal.Hotspot = new SMPoint(0f, 20f);
		}

		/// <inheritdoc />
		public override IEnumerable<Element> Components => _terminals;

		/// <summary>
		/// The loop period terminal.
		/// </summary>
		/// <remarks> This is an optional earlier deadline terminal, that, if wired, overrules the Period parameter.</remarks>
		public Terminal LoopPeriodTerminal => _loopPeriodTerminal;

		/// <inheritdoc/>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
#pragma warning disable EB1002 // Disallow use of DFIR outside of the 'NationalInstruments.*.Dfir' and 'NationalInstruments.*.Compiler' namespaces
			// Only CounterSize and Units are carried into the DFIR node; whether the period
			// terminal is wired is not passed here.
			NationalInstruments.Dfir.LoopTimerNode dfirNode = new NationalInstruments.Dfir.LoopTimerNode(null)
#pragma warning restore EB1002 // Disallow use of DFIR outside of the 'NationalInstruments.*.Dfir' and 'NationalInstruments.*.Compiler' namespaces
			{
				CounterSize = CounterSize,
				Units = Units
			};
			return dfirNode;
		}

	}
}
