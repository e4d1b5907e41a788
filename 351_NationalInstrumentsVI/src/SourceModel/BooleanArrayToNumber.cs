namespace NationalInstruments.VI.SourceModel
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using Core;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
    using DataTypes = NationalInstruments.DataTypes;

    /// <summary>
    /// Represents a BooleanArrayToNumber.
    /// </summary>
    public class BooleanArrayToNumber : ConfigurablePrimitive
	{
		#region Default Element
		private const string ElementName    = "BooleanArrayToNumber";
		/// <summary>
		/// Index 0 is always the output and index 1 the input; the terminal properties and icon
		/// hotspots rely on this order.
		/// </summary>
		private IReadOnlyList<NodeTerminal> _terminals;

	    private BooleanArrayToNumber()
	    {
	        // The output is configurable, so its type can differ from the UInt32 default.
	        var outputTerminal = new ConfigurableTerminal(NationalInstruments.SourceModel.Direction.Output, DataTypes.SolvaNia.UInt32, "number");
	        NodeTerminal inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.SolvaNia.BooleanArray1D, "Boolean array");

	        _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

	        SetIconViewGeometry();
	    }

	    /// <summary>
        /// Output terminal for the number created from the array.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

	    /// <summary>
        /// Input Terminal containing the Boolean array to convert.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

	    /// <inheritdoc />
	    public override IEnumerable<Element> Components => _terminals;

	    /// <inheritdoc />
	    public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

	    /// <inheritdoc />
	    protected override void AddParsedComponent(Element component)
	    {
	        // A parsed configurable terminal replaces the default output only when its identifier
	        // matches, so its saved configuration is kept; other components are ignored.
	        if (component is ConfigurableTerminal terminal)
	        {
	            if (_terminals[0].TerminalIdentifier == terminal.TerminalIdentifier)
	            {
	                // The list is rebuilt rather than changed in place, keeping the input terminal
	                // at index 1.
	                _terminals = ReadOnlyList.Create(terminal, _terminals[1]);
	                OnComponentInserted(terminal);
	            }
	        }
	    }

		/// <summary>
		/// Parser for BooleanArrayToNumber.
		/// </summary>
		/// <param name="elementCreateInfo">ElementCreateInfo.</param>
		/// <returns>Element's instance that has been parsed.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static BooleanArrayToNumber Create(IElementCreateInfo elementCreateInfo)
		{
			var newInstance = new BooleanArrayToNumber();
			newInstance.Initialize(elementCreateInfo);
			return newInstance;		
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor vivisitor)
				vivisitor.VisitBooleanArrayToNumber(this);
			else
				base.AcceptVisitor(visitor);
		}
		#endregion

        /// <summary>
        /// How the output fills the bits above the array's last element (the values of <see cref="SignExtensionMode"/>); named
        /// by 133's converter, numbers not in the tree.
        /// </summary>
        public enum OutputTerminalMode
        {
            FillWithZeros,
            FillWithOnes,
            FillWithLastValue,
        }

		#region BooleanArrayToNumber overrides
        /// <summary>
        /// Stored only as an int; this class places no limit on its range.
        /// </summary>
        private int _signExtensionMode;
        /// <summary>
        /// The manner in which BooleanArrayToNumber sign extends the most significant bit.
        /// </summary>
        public int SignExtensionMode
        {
            get => _signExtensionMode;
            set
            {
                var oldValue = _signExtensionMode;
                _signExtensionMode = value;
                // Enlisted with the transaction so undo restores the old value through the
                // callback.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(SignExtensionMode), oldValue,
                    _signExtensionMode, (c, _) => _signExtensionMode = c, TransactionHints.Semantic);
            }
        }

        /// <summary>
		/// The property symbol for the SignExtensionMode.
		/// </summary>
        public static readonly DynamicProperties.PropertySymbol SignExtensionModePropertySymbol =
            ExposeStaticProperty<BooleanArrayToNumber>(nameof(SignExtensionMode), obj => obj.SignExtensionMode,
            (obj, value) => obj.SignExtensionMode = (int)value, PropertySerializers.IntegerSerializer, 0);

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole geometry; a bounds-only change re-arranges just
			// the outputs in list view.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
					SetIconViewGeometry();
				else
					ArrangeListView();
			}
			else if (hints.HasBoundsHint())
				ArrangeListViewOutputs();
		}

		private void SetIconViewGeometry()
        {
            // Icon is 30 by 10 with the output hotspot on the right edge at x = 30 and the input
            // at x = 3, both vertically centred at y = 5.
            Bounds = new SMRect(Left, Top, 30f, 10f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(3f, 5f);
        }

        /// <inheritdoc />
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            return ConfigurableTerminalCapabilities.BooleanArrayToNumber;
        }
        #endregion
    }
}
