namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.CommonModel; // Direction
	using NationalInstruments.SourceModel;
	using NationalInstruments.Restricted.VI.SourceModel; // ArrayDocumentationHelpers
	#region Serialization
	using System.Xml.Linq; // XName, XElement
	using NationalInstruments.SourceModel.Persistence; // XmlParserFactoryMethodAttribute
	#endregion
	
	/// <summary>
	/// The Initialize Array Node represents the panel node used to create an array that is automatically initialized and resized depending on the dimension size values.
	/// </summary>
	public class InitializeArray : NationalInstruments.SourceModel.VerticalGrowNode
	{
		#region Constants
		private const string ElementTerminalIdentifier = "element";
		private const string InitializedArrayTerminalIdentifier = "outArray";
		private const string DimensionSizeTerminalDescription = "dimension size";
        private const string ElementName = "InitializeArray";
		#endregion

		#region XML Serialization
		/// <summary>
		/// The XML Element Name for the <see cref="InitializeArray"/>.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(InitializeArray.ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// Called by XML parsing code to create a new instance.
		/// </summary>
		/// <param name="elementCreateInfo">The create info.</param>
		/// <returns></returns>
		[XmlParserFactoryMethod(InitializeArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static InitializeArray Create(IElementCreateInfo elementCreateInfo)
		{
			var retVal = new InitializeArray();
			retVal.Initialize(elementCreateInfo);

			return retVal;
		}
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="InitializeArray"/> class.
		/// </summary>
		protected InitializeArray()
		{
			// 0.
			this.Width = 40;
			this.AddComponent(new NodeTerminal(
						Direction.Input,
						NationalInstruments.DataTypes.SolvaNia.Double, // must not be text cluster or array
						InitializeArray.ElementTerminalIdentifier,
						TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0)));
			// 1.
			this.AddComponent(new NodeTerminal(
						NationalInstruments.SourceModel.Direction.Output,
						NationalInstruments.DataTypes.SolvaNia.DoubleArray1D,
						InitializeArray.InitializedArrayTerminalIdentifier,
						TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, this.Width, 0)));

            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.GrowBottom);
			this.RecalculateNodeHeight();
		}
		#endregion

		#region IViewVerticalGrowNode Members

		/// <summary>
		/// Called to ensure that this element conforms to its boundaries.
		/// </summary>
		/// <param name="hints">The hints that indicate what should be arranged.</param>
		public override void EnsureView (EnsureViewHints hints)
		{
			// A template change rebuilds the hotspots and the height. A bounds change only
			// rearranges the list view outputs and leaves the width alone.
			if (hints.HasTemplateHint())
			{
				if(this.Template == ViewElementTemplate.Normal)
				{
					this.Width = 40;
					Terminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
					Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, this.Width, 0);
				}
				else
				{
					// The list view template is wider so that terminal labels fit, and its
					// hotspots are offset below the list view header.
					this.Width = 150;
					Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 0);
					Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);
				}

				// The height follows the arranged terminals plus the bottom margin, which is zero
				// in the normal template and the footer height in the list view.
				this.Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.InOut) + this.BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		#endregion

		#region InitializeArray-specific Members
		#region Accessors
		/// <summary>
		/// Gets the value in terminal.
		/// </summary>
		/// <value>The value in terminal.</value>
		public NodeTerminal ValueInTerminal
		{
			get
			{
				return this.NodeTerminals.ElementAt(0);
			}
		}

		/// <summary>
		/// Gets the array out terminal.
		/// </summary>
		/// <value>The array out terminal.</value>
		public NodeTerminal ArrayOutTerminal
		{
			get
			{
				return this.NodeTerminals.ElementAt(1);
			}
		}
		/// <summary>
		/// Gets the dimension size terminal.
		/// </summary>
		/// <param name="dimension">The dimension.</param>
		/// <returns></returns>
		public NodeTerminal GetDimensionSizeTerminal(int dimension)
		{
			// The dimension must be below VerticalChunkCount because each chunk holds exactly one
			// dimension size terminal.
			Verifier.Verify(dimension, dimension >= 0 && dimension < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "dimension");
			// Dimension terminals start after the two fixed terminals, so dimension 0 sits at
			// index 2.
			return this.NodeTerminals.ElementAt(this.FixedTerminalCount + dimension);
		}
		#endregion

		#region Documentation
        /// <summary>
        /// Create a documentation object to provide documentation information about the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to create the documentation for.</param>
        /// <returns>The newly constructed documentation object, or null if there is no
        /// documentation for this terminal.</returns>
        /// <exception cref="InvalidOperationException">The terminal does not belong to this element.</exception>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
			if (terminal.Owner != this)
			{
				throw new InvalidOperationException();
			}
			
			// Every terminal that is neither the element nor the array out is taken to be a
			// dimension size terminal, so all of them share one help entry.
			string resourceTerminalString;
			if (terminal == this.ValueInTerminal)
			{
				resourceTerminalString = InitializeArray.ElementTerminalIdentifier;
			}
			else if (terminal == this.ArrayOutTerminal)
			{
				resourceTerminalString = "initialized array";
			}
			else
			{
				resourceTerminalString = InitializeArray.DimensionSizeTerminalDescription;
			}
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceTerminalString);
		}

		/// <summary>
		/// The returned suffix is appended to SpecificKind, so its text must match the help keys.
		/// </summary>
		private string TerminalHelpIdentifier(Terminal terminal)
		{
			if (terminal == this.ValueInTerminal)
			{
				return ".element";
			}
			else if (terminal == this.ArrayOutTerminal)
			{
				return ".initialized array";
			}
			else
			{
				return ".dimension size";
			}
		}

        /// <summary>
        /// Returns the specific kind for the given terminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns>The specific kind</returns>
		public override string TerminalSpecificKind(Terminal terminal)
		{
			return this.SpecificKind + TerminalHelpIdentifier(terminal); 
		}
		#endregion

		#region Visitor
		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
		{
			// Visitors that do not know virtual instrument nodes fall back to the base element
			// visit.
			var vivisitor = visitor as IVirtualInstrumentVisitor;
			if (vivisitor != null)
			{
                vivisitor.VisitInitializeArray(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
		#endregion
		#endregion

		#region Vertical Growing Structure Members
		/// <summary>
		/// Gets a list of wire-able terminal specific to the new node resize policy.
		/// </summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		/// <returns></returns>
		public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			// Each new chunk adds one Int32 dimension size input, so adding a chunk raises the
			// output array rank by one.
			return new List<WireableTerminal>()
				{
					new NodeTerminal(
						NationalInstruments.SourceModel.Direction.Input,
						NationalInstruments.DataTypes.SolvaNia.Int32,
						InitializeArray.DimensionSizeTerminalDescription,
						NationalInstruments.SourceModel.TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0))
				};
		}
		/// <summary>
		/// Gets the fixed terminal count (terminals at the top of the element, if a node, or first wire indices if a struct).
		/// </summary>
		/// <value>The fixed terminal count.</value>
		public override int FixedTerminalCount
		{
			get
			{
				// This must stay in step with the element and array out terminals added in the
				// constructor.
				return 2;
			}
		}

        /// <summary>
        /// Gets the minimum vertical chunk count allowed by this vertical growing element.
        /// </summary>
        /// <value>The minimum vertical chunk count.</value>
		public override int MinimumVerticalChunkCount
		{
			get
			{
				// At least one dimension terminal always remains, so the output is never below one
				// dimension.
				return 1;
			}
		}

        /// <summary>
        /// Gets the number of terminals in a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">Index of the chunk.</param>
        /// <returns>The number of terminals in the chunk.</returns>
		public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
		{
			return 1;
		}
		#endregion

         #region Layouting constants

        /// <summary>
        /// Gets the Top margin (space between the box and its terminals).
        /// </summary>
        /// <value>The top margin.</value>
        public override float TopMargin
        {
            get
            {
                if (this.Template != NationalInstruments.SourceModel.ViewElementTemplate.ListView)
                {
                    // Two terminal rows are reserved above the chunks for element and output. In
                    // the normal template that is 2 * 10 = 20.
                    return 2 * TerminalHeight;  // remains purposefully constant for now

                }
                // In the list view the header takes the place of one row, giving header height +
                // 15.
                return (this.ListViewHeaderHeight + TerminalHeight);   

            }
        }

        /// <summary>
        /// Gets the bottom margin (space between the box and its terminals).
        /// </summary>
        /// <value>The bottom margin.</value>
        public override float BottomMargin
        {
            get
            {
                if (this.Template != NationalInstruments.SourceModel.ViewElementTemplate.ListView)
                {
                    return 0;  // remains purposefully constant for now

                }
                return this.ListViewFooterHeight;
            }
        }

        /// <summary>
        /// Gets the height of a vertical chunk of the element.
        /// </summary>
        /// <param name="chunkIndex">Index of the chunk.</param>
        /// <returns></returns>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <summary>
        /// Returns the bounds offset for a vertical chunk at a given index.
        /// </summary>
        /// <param name="chunkIndex">Index of the chunk.</param>
        /// <returns></returns>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk i starts after the top margin. For example, in the normal template chunk 1 is
            // at 20 + 1 * 10 = 30, assuming the fixed size chunk height equals TerminalHeight.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Returns the node height for a given number of vertical chunks.
        /// </summary>
        /// <param name="chunkCount">the chunk count</param>
        /// <returns></returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, in the normal template 3 chunks give 20 + 3 * 10 + 0 = 50.
            return this.TopMargin + (chunkCount) * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }
        #endregion

        #region Hotspots and vertical margins general methods
        /// <summary>
        /// Gets the distance (in pixels) between terminals.
        /// </summary>
        public override float TerminalHeight
        {
            get
            {
                // List view rows are 15 high and normal rows are 10. TopMargin, chunk height and
                // the hotspot math all scale with this value.
                return (this.Template == NationalInstruments.SourceModel.ViewElementTemplate.ListView ? 15 : 10);
            }
        }

        /// <summary>
        /// Gets the vertical offset for the hotspot.
        /// </summary>	
        public override float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.BD);
            }
        }
        #endregion

        #region n-ary DynamicProperties
        /// <summary>
        /// Gets the node terminals.
        /// </summary>
        /// <value>The node terminals.</value>
		public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeReadOnlyVariableNodeTerminalsProperty<InitializeArray>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        
         /// <summary>
         ///  Exposes the #VerticalChunkCount node Property
         /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<InitializeArray>(1);
        #endregion
	}
}
