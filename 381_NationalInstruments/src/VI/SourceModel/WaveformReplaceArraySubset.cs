namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using NationalInstruments.Compiler;
	using NationalInstruments.Core;
	using NationalInstruments.DataTypes;
	using NationalInstruments.Dfir.Plugin;
	using NationalInstruments.DynamicProperties;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.VI.Dfir;
	
	/// <summary>
	/// The node is exported as an overload of the ReplaceArraySubset operation, so it is picked
	/// when that operation is applied to a waveform.
	/// </summary>
	[ExportOverloadInformation("NI:ReplaceArraySubset")]
	internal class WaveformReplaceArraySubset : Node, IDfirBuilderNodeProvider
	{
		/// <summary>
		/// The terminal order is fixed and matters: SetIconViewGeometry assigns hotspots by
		/// position, with index 0 the input waveform, index 1 the output, index 2 the index and
		/// index 3 the subarray.
		/// </summary>
		private FourItemEnumerable<Element> _terminals;
		private const string ElementName = "WaveformReplaceArraySubset";

	    public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VISourceModelNamespaceHelpers.NamespaceName); }
        }

        [XmlParserFactoryMethod(ElementName, VISourceModelNamespaceHelpers.NamespaceName)]
		public static WaveformReplaceArraySubset Create(IElementCreateInfo elementCreateInfo)
		{
			// The constructor is protected, so the parser builds instances only through this
			// factory, and Init runs before return.
			WaveformReplaceArraySubset vi = new WaveformReplaceArraySubset();
			vi.Init(elementCreateInfo);
			return vi;
		}

		#region Construction
		
		/// <summary>
		/// The terminals must exist before SetIconViewGeometry runs, because it indexes into them.
		/// </summary>
		protected WaveformReplaceArraySubset() : base()
		{
			// Populate terminals.
			_terminals = new FourItemEnumerable<Element>
			{
				    Item0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform"),
				    Item1 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "output_waveform"),
                    Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "index"),
    				Item3 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "waveform_subarray"),
			};

			SetIconViewGeometry();
		}
		
		private void SetIconViewGeometry()
		{
			// OfType keeps the four-item order, so each array index lines up with the item of the
			// same number.
			NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
			// The icon is 40 by 40; the output hotspot below is derived from this Width, so Bounds
			// must be set first.
			Bounds = new SMRect(Left, Top, 40, 40);
			terminals[0].Hotspot = TerminalHotspots.Input1;
			terminals[1].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width);
            terminals[2].Hotspot = TerminalHotspots.Input3; 
            terminals[3].Hotspot = TerminalHotspots.Input4;
		}
		#endregion
		/// <summary>
		/// Implementation of BuildDfirNode. 
		/// </summary>
		public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
		{
			// using null terminals here because Dfir.Node.Create method doesn't use any of the parameters besides dfirTerminals
			// UniOp plugin nodes update the terminals in node.Update and the parameters dont matter there
			// null won't work if code like overload resolution requires the node's terminals getting updated before the conversion chosen for that node is finalized
            return WaveformReplaceArraySubsetPluginNode.Create(null);
		}

		#region Components
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}
		#endregion

		#region Views
        /// <summary>
        /// A template change rebuilds the whole layout, while a bounds-only change just moves the
        /// outputs to the new right edge.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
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
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        #endregion
		
		#region Documentation
		/// <summary>
		/// Creates the documentation instance for this node.
		/// </summary>
		/// <returns>The <see cref="IDocumentation"/> instance for this node.</returns>
		protected override IDocumentation CreateDocumentation()
		{
			return StaticDocumentation.Retrieve(this, ElementName);
		}

		/// <summary>
		/// Creates the documentation instance for the specified terminal on this node.
		/// </summary>
		/// <param name="terminal">The <see cref="Terminal"/> instance on this environment for which to create a documentation instance.</param>
		/// <returns>The <see cref="IDocumentation"/> instance for the specified terminal on this node.</returns>
		/// <remarks>This method is only called if this method is the most derived implementation.</remarks>
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
            var id = terminal.TerminalIdentifier;
			// The waveform input shares a generic documentation key, while every other terminal
			// uses ElementName plus its identifier, for example
			// "WaveformReplaceArraySubset_index".
			if (String.Equals(id, "waveform"))
				return StaticDocumentation.Retrieve(this, "Waveform_waveform");
			return StaticDocumentation.Retrieve(this, ElementName + "_" + terminal.TerminalIdentifier);
		}
		#endregion
		
       #region DynamicProperties
		/// <summary>Property that stores the terminals list.</summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<WaveformReplaceArraySubset>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion
	}
}
