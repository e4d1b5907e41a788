using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Text;
using NationalInstruments.Restricted;
using SMPoint = NationalInstruments.Core.SMPoint;
using SMRect = NationalInstruments.Core.SMRect;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A base class used by the add, multiply, and concatenate node's source model.
	/// </summary>
	public abstract class GrowableArithmeticNode : VerticalGrowNode, IViewVerticalGrowNode, IConfigurableTerminalOwner
	{
		/// <summary>
		/// The output terminal identifier.
		/// </summary>
		protected const string ResultTerminalIdentifier = "o";
		
        /// <summary>
        /// The input terminal description.
        /// </summary>
        protected const string InputTerminalDescription = "i";

		/// <summary>
		/// Gets the exposed property that reflects the number of vertical chunks that are visible
		/// for this node.  This symbol actually refers to the GrowNode vertical chunk count symbol
		/// implemented by this class.
		/// </summary>		
		public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<GrowableArithmeticNode>(MinimumNumberOfTerminals);

		/// <summary>
		/// Gets the property symbol for the node terminals.
		/// </summary>
		public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<GrowableArithmeticNode>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Exposed inverted terminals property symbol.
        /// </summary>
		public static readonly PropertySymbol InvertedTerminalsPropertySymbol = Element.ExposeStaticProperty<GrowableArithmeticNode>(
            "InvertedTerminals", 
            (GrowableArithmeticNode obj) =>
            {
                // Only serialize the property if at least one of the terminals is inverted
                if (!obj.InvertibleTerminals.Any(t => t.Inverted))
                {
                    // An empty string matches the default value, so the property is not written
                    // when no terminal is inverted.
                    return string.Empty;
				}

                // Produce a string representing all the inverted states of the terminals (e.g. "01", "11")
                StringBuilder builder = new StringBuilder();
                // One character per invertible terminal, in terminal order with the output first,
                // so "01" means the output is not inverted and the first input is.
                foreach (ConfigurableTerminal inputTerminal in obj.InvertibleTerminals)
                {
                    // PostParseFixup reads only '1' as inverted, so any other character restores
                    // as not inverted.
                    builder.Append(inputTerminal.Inverted ? '1' : '0');
                }
                return builder.ToString();
            },
            (obj, value) => { },
			new InvertedTerminalsSerializer(),
			string.Empty)
			as PropertySymbol;

        /// <summary>
        /// Serializer for <see cref="InvertedTerminalsPropertySymbol"/>
        /// </summary>
        private class InvertedTerminalsSerializer : BaseVIPropertySerializer
        {
            /// <seealso cref="IPropertySerializer.Generate"/>
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                // Written as a plain string; the per-terminal meaning is applied only on parse.
                PropertySerializers.StringSerializer.Generate(symbol, generator, value);
            }

            /// <seealso cref="IPropertySerializer.TryParse"/>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                // The inverted states cannot be applied here because the node's terminals may not
                // all be parsed yet, so the string is kept and applied in a fixup after parsing.
                if (PropertySerializers.StringSerializer.TryParse(symbol, parser, out value))
                {                    
                    string invertedTerminalsString = (string)value;                                        

                    // post parse fixup to set the inverted state of the terminals
                    parser.RegisterPostParseFixup((element, services) => PostParseFixup(element, invertedTerminalsString));

                    // Success is reported even when the fixup later ignores the string because its
                    // length does not match.
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Post parse fixup to set the input terminals inverted state from the <paramref name="invertedTerminalsString"/>.
            /// </summary>
            private static void PostParseFixup(Element owner, string invertedTerminalsString)
            {
                // The fixup is registered by this serializer only for properties of this node
                // type, so any other owner is treated as an error.
                GrowableArithmeticNode node = owner as GrowableArithmeticNode;
                if (node == null)
                {
                    throw new System.InvalidOperationException("PostParseFixup expects owner to be a GrowableArithmeticNode.");
                }

                // A length mismatch means the saved states no longer line up with the terminals,
                // for example after the terminal count changed, so nothing is applied rather than
                // applying states to the wrong terminals.
                if (string.IsNullOrEmpty(invertedTerminalsString) || invertedTerminalsString.Length != node.InvertibleTerminals.Count())
                {                    
                    return;
                }

                // The length check above guarantees exactly one character per invertible terminal,
                // so the index cannot run past the array.
                char[] invertedTerminalChars = invertedTerminalsString.ToCharArray();
				int invertedTerminalsIndex = 0;

                foreach (ConfigurableTerminal invertibleTerminal in node.InvertibleTerminals)
                {
                    invertibleTerminal.Inverted = invertedTerminalChars[invertedTerminalsIndex++] == '1';
                }
            }
        }


        /// <summary>
        /// The node always has at least two inputs; this is also the floor given to the exposed
        /// vertical chunk count property.
        /// </summary>
        private const int MinimumNumberOfTerminals = 2;

		private readonly float _terminalHeight;
		private readonly SMSize _minimumSize;

        private const string InvertedResourcePrefix = "Inverted";
        private const string InputTerminalResource = "Input";
        private const string ResultTerminalResource = "Result";

		/// <summary>
		/// Constructs a new instance of the add, multiply, and concatenate source model.
		/// </summary>
		protected GrowableArithmeticNode(float width, float minimumHeight, float terminalHeight, ValriTor initialType)
		{
			// The width and minimum height given here are the iconic-view size; MinimumSize and
			// the output hotspot are derived from them.
			_minimumSize = new SMSize(width, minimumHeight);
			_terminalHeight = terminalHeight;

			Width = width;

			// The output terminal is added before any chunk so that it is always the first
			// terminal, which OutputTerminal and FixedTerminalCount rely on.
			AddComponent(new ConfigurableTerminal(Direction.Output, initialType, ResultTerminalIdentifier, TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(_minimumSize.Width, _minimumSize.Height)));
			// Growing to the minimum chunk count creates the two starting input terminals.
			this.SetVerticalChunkCount(MinimumNumberOfTerminals, GrowNodeResizeDirection.Grow);
			// Height depends on the chunks just added, so it is computed only after they exist.
			this.RecalculateNodeHeight();
		}

        /// <summary>
        /// Gets the output configurable terminal.
        /// </summary>
        public ConfigurableTerminal OutputTerminal
        {
            // Relies on the output terminal being first among the invertible terminals, which
            // holds only while every terminal reports CanInvert.
            get { return InvertibleTerminals.First(); }
        }

        /// <summary>
        /// Gets the x configurable terminal.
        /// </summary>
        public ConfigurableTerminal XTerminal
        {
            // Index 1 is the first input and index 2 the second, because index 0 is the output.
            get { return InvertibleTerminals.ElementAt(1); }
        }

        /// <summary>
        /// Gets the y configurable terminal.
        /// </summary>
        public ConfigurableTerminal YTerminal
        {
            get { return InvertibleTerminals.ElementAt(2); }
        }
        
		/// <summary>
        /// Gets the invertible input configurable terminals.
        /// </summary>
        public IEnumerable<ConfigurableTerminal> InvertibleInputTerminals
        {
            // Skips the output terminal, which is always first.
            get { return InvertibleTerminals.Skip(1); }
        }

        private IEnumerable<ConfigurableTerminal> InvertibleTerminals
        {
            // Filtering on CanInvert means a subclass that makes a terminal non-invertible also
            // shifts the positions used by OutputTerminal, XTerminal, YTerminal and the
            // inverted-states string.
            get { return Terminals.OfType<ConfigurableTerminal>().Where(t => t.ConfigurableTerminalCapabilities.CanInvert); }
        }

        /// <summary>
        /// Creates documentation from a terminal, and calculates localized strings in a mostly source-compatible manner.
        /// </summary>
        /// <param name="terminal">the terminal to use for creation of documentation.</param>
        /// <returns>IDocumentation object for the terminal.</returns>
        private IDocumentation CreateDocumentationForTerminal(ConfigurableTerminal terminal)
        {

            // Builds a name of the form base_InvertedInput or base_Result, so inverted terminals
            // use their own resource entries.
            var resourceNameBase = ResourceBasedDocumentation.GetResourceBaseName(this) + "_" + (terminal.Inverted ? InvertedResourcePrefix : String.Empty) + (terminal.Direction == Direction.Input ? InputTerminalResource : ResultTerminalResource);
            var origDocumentation = new Documentation(ResourceBasedDocumentation.RetrieveForTerminal(Host, this, resourceNameBase));

            // the documentation Name, instanceName, Description should be formatted using Invariant locale since the terminal id is language 
            // independent. This is visible, when the header information has '{' which is escaped in the resource format item and the resource
            // reader will throw IdNotFoundException
            if (terminal.Direction == Direction.Input)
            {
                // Terminal index 0 is the output, so inputs are numbered from zero: the terminal
                // at index 1 fills placeholder {0} with 0.
                origDocumentation.Name = string.Format(System.Globalization.CultureInfo.InvariantCulture, origDocumentation.Name, terminal.Index - 1);                
                origDocumentation.InstanceName = string.Format(System.Globalization.CultureInfo.InvariantCulture, origDocumentation.InstanceName, terminal.Index - 1);
            }
            return origDocumentation;
        }

		/// <summary>
		/// Returns the documentation to be used a given node terminal.
		/// </summary>
		/// <param name="terminal">The node terminal to get documentation for.</param>
		/// <returns>Documentation instance.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only configurable terminals use the resource-based names; other terminals use the
            // base documentation.
            ConfigurableTerminal configterm = terminal as ConfigurableTerminal;
            if (configterm != null)
            {
                return CreateDocumentationForTerminal(configterm);
            }

            return base.CreateDocumentationForTerminal(terminal);
		}

		/// <summary>
		/// Returns the documentation to be used for this node.
		/// </summary>
		protected override IDocumentation CreateDocumentation()
		{
            string resourceNameBase = ResourceBasedDocumentation.GetResourceBaseName(this);

            // An inverted output selects a separate resource for the whole node, with the prefix
            // placed in front of the base name rather than after an underscore as for terminals.
            if (OutputTerminal.Inverted)
            {
                resourceNameBase = InvertedResourcePrefix + resourceNameBase;
            }

            return ResourceBasedDocumentation.Retrieve(Host, this, resourceNameBase);
		}

		/// <summary>
		/// Returns the components to be generated.
		/// </summary>
		/// <param name="options">Options to customize how the components are returned.</param>
		/// <returns>An enumeration of components.</returns>
		public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
		{
			// Only terminals whose configuration differs from the default are saved, in addition
			// to the base components.
			return Enumerable.Concat(base.ComponentsForGenerate(options), this.Components.Where(terminal => terminal is IConfigurableTerminalState && ((IConfigurableTerminalState)terminal).IsConfigured));
		}

		/// <summary>
		/// Adds a parser for a component of this element.
		/// </summary>
		/// <param name="component">The parser to be for the component.</param>
		protected override void AddParsedComponent(Element component)
		{
			ConfigurableTerminal parsedComponent = component as ConfigurableTerminal;
			if (parsedComponent != null)
			{
				// A parsed terminal whose identifier matches an existing one replaces it in the
				// same position, so terminal order and the index-based accessors stay consistent.
				ConfigurableTerminal terminal = Terminals.OfType<ConfigurableTerminal>().FirstOrDefault(t => t.TerminalIdentifier.Equals(parsedComponent.TerminalIdentifier));
				if (terminal == null)
				{
					AddComponent(component);
				}
				else
				{
					// The index is taken before removal so that the replacement goes back into the
					// same slot.
					int index = Terminals.IndexOf(terminal);
					RemoveComponent(terminal);
					InsertComponent(index, component);
				}
			}
			else
			{
				base.AddParsedComponent(component);
			}
		}

		/// <summary>
		/// Gets the minimum size of the node.
		/// </summary>
		public override SMSize MinimumSize
		{
			get
			{
				SMSize size = base.MinimumSize;

				// Each dimension is taken separately, so the result is never smaller than the
				// iconic size or the base minimum.
				return new SMSize(Math.Max(_minimumSize.Width, size.Width), Math.Max(_minimumSize.Height, size.Height));
			}
		}

		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Icon)
				{
					// The iconic view returns to the construction width and a centred output
					// hotspot.
					this.Width = _minimumSize.Width;
					OutputTerminal.Hotspot = TerminalHotspots.CreateSingleCenteredOutputTerminalHotspot(_minimumSize.Width, _minimumSize.Height);
				}
				else
				{
					// The list view uses a fixed width of 150 with the output hotspot placed below
					// the header.
					this.Width = 150.0f;
					OutputTerminal.Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);
				}
				// Height is the arranged terminal extent plus the bottom margin, which is zero
				// outside the list view.
				this.Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Centered) + this.BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}

		/// <seealso cref="IViewVerticalGrowNode.TopMargin"/>
		public override float TopMargin 
		{
			get
			{
				// Margins apply only in the list view, where a header and footer surround the
				// terminals.
				if (this.Template != ViewElementTemplate.ListView)
				{
					return 0.0f;
				}
				return this.ListViewHeaderHeight;
			}
		}

		/// <seealso cref="IViewVerticalGrowNode.BottomMargin"/>
		public override float BottomMargin
		{
			get
			{
				if (this.Template != ViewElementTemplate.ListView)
				{
					return 0.0f;
				}
				return this.ListViewFooterHeight;
			}
		}

		/// <seealso cref="IViewVerticalGrowNode.GetVerticalChunkHeight"/>
		public override float GetVerticalChunkHeight(int chunkIndex)
		{
			return TerminalHeight;
		}

		/// <seealso cref="IViewVerticalGrowNode.OffsetForVerticalChunk"/>
		public override float OffsetForVerticalChunk(int chunkIndex)
		{
			// Example: with a 15-unit list-view header and 15-unit chunks, chunk 2 starts at 15 +
			// 2 × 15 = 45.
			return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight(); 
		}

		/// <seealso cref="IViewVerticalGrowNode.NodeHeightForVerticalChunkCount"/>
		public override float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			// The same layout as OffsetForVerticalChunk plus the footer, so the last chunk ends
			// where the footer begins.
			return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

		/// <seealso cref="IViewVerticalGrowNode.TerminalHeight"/>
		public override float TerminalHeight
		{
			get
			{
				// The list view uses a fixed row height of 15; the iconic view uses the height
				// given to the constructor.
				return this.Template == ViewElementTemplate.ListView ? 15.0f : _terminalHeight;
			}
		}

		/// <summary>
		/// Gets the vertical offset to be applied when returning the terminal hotspots.
		/// </summary>
		public override float TerminalHotspotVerticalOffset
		{
			get
			{
				return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
			}
		}

		#region IConfigurableTerminalCapabilitiesSpecifier Members

        /// <summary>
        /// Gets the capabilities of the given configurable terminal.
        /// </summary>
        public virtual ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Every terminal is invertible by default; overriding this changes which terminals
            // InvertibleTerminals includes.
            return ConfigurableTerminalCapabilities.Invertible;
        }

        #endregion

        #region IConfigurableTerminalOwner Members

        /// <summary>
        /// Gets the fixed-point parameters for the given node.
        /// </summary>
        public IFixedPointParameters ConfiguredFixedPointParameters
        {
            get
            {                
                // When the owner is null we assume the default parameters.
                if (this.Owner == null)
                {
                    // A node that is not yet placed in an owner has no definition to read
                    // parameters from.
                    return FixedPointParameters.Defaults;
                }

                // A cast rather than as, so an owner whose definition is not a FunctionDefinition
                // throws here instead of falling back to defaults.
                FunctionDefinition functionDefinition = (FunctionDefinition)this.Owner.Definition;

                // If we don't find a definition or it doesn't have fixed-point parameters assume defaults. 
                if (functionDefinition == null || functionDefinition.FixedPointParameters == null)
                {
                    return FixedPointParameters.Defaults;
                }

                return functionDefinition.FixedPointParameters;
            }
        }

        /// <summary>
        /// Gets whether or not the terminals are configured independently.
        /// </summary>
        public bool ConfigureTerminalsIndependently
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not the terminals are configured in reverse order.
        /// </summary>
        public virtual bool ConfigureTerminalsInReverseOrder
        {
            get { return false; }
		}

        /// <summary>
        /// Gets whether or not the given terminal's type can be configured.
        /// </summary>
        /// <param name="terminal">terminal to check</param>        
        public virtual bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal) 
        {
            return false;
        }

        /// <summary>
        /// Gets the related input terminals to the given configurable terminal.
        /// </summary>
        public IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // Every input is related to any terminal, because all inputs and the output share one
            // type.
            return InputTerminals;
        }

        #endregion

        #region IVerticalGrowNode Members

        /// <summary>
        /// Creates the terminals for the vertical chunk at the given index.
        /// </summary>
        /// <param name="chunkIndex">the index of the vertical chunk to create terminals for</param>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {            
            // New inputs take the output's current data type, so a grown terminal matches the
            // node's configured type.
            return new List<WireableTerminal>() { new ConfigurableTerminal(Direction.Input, OutputTerminals.First().DataType, InputTerminalDescription, new SMPoint(0.0f, 0.0f)) };
		}

		/// <summary>
		/// Gets the fixed terminal count.
		/// </summary>
		public override int FixedTerminalCount
		{
			// Only the output terminal sits outside the chunks; every chunk adds exactly one
			// input.
			get { return 1; /* the result terminal is the only fixed terminal on the node.*/ }
		}

		/// <summary>
		/// Gets the minimum vertical chunk count.
		/// </summary>
		public override int MinimumVerticalChunkCount
		{
            get { return GrowableArithmeticNode.MinimumNumberOfTerminals; }
        }

        /// <summary>
        /// Gets the number of terminals in the vertical chunk at the given index.
        /// </summary>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        } 
        #endregion
    }
}
