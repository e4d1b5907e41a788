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
	/// The Insert Into Array Node represents the panel node used to insert a new element into a new array or subarray at an optionally specified index.
	/// </summary>
	public class InsertIntoArray : NationalInstruments.SourceModel.VerticalGrowNode, IRankAdaptiveNode
	{
		#region Constants
		private const string InputArrayTerminalIdentifier = "inArray";
		private const string OutputArrayTerminalIdentifier = "outArray";
		private const string IndexTerminalIdFormat = "index{0}";
		private const string ElementTerminalDescription = "new element/subarray";
		private const int NumberOfConstantHeaderTerminal = 2;
		private const string ElementName = "InsertIntoArray";
		#endregion

		#region Instance Variables
		/// <summary>
		/// The rank is also the number of index terminals that sit between the two array terminals
		/// and the element chunks.
		/// </summary>
		private int _rank;
		#endregion

		#region XML Serialization
		/// <summary>
		/// The XML Element Name for the <see cref="InsertIntoArray"/>.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(InsertIntoArray.ElementName, "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <summary>
		/// Called by XML parsing code to create a new instance.
		/// </summary>
		/// <param name="elementCreateInfo">The create info.</param>
		/// <returns></returns>
		[XmlParserFactoryMethod(InsertIntoArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static InsertIntoArray Create(IElementCreateInfo elementCreateInfo)
		{
			var retVal = new InsertIntoArray();
			retVal.Initialize(elementCreateInfo);

			return retVal;
		}
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="InsertIntoArray"/> class.
		/// </summary>
		protected InsertIntoArray()
		{
			// The rank must be set before any layout query, because TopMargin and
			// FixedTerminalCount read it.
			this._rank = 1;
			
			this.Width = 40;
			this.AddComponent(new NodeTerminal(
						Direction.Input,
						NationalInstruments.DataTypes.SolvaNia.DoubleArray1D,
						InsertIntoArray.InputArrayTerminalIdentifier,
						TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, 0)));
			this.AddComponent(new NodeTerminal(
						NationalInstruments.SourceModel.Direction.Output,
						NationalInstruments.DataTypes.SolvaNia.DoubleArray1D,
						InsertIntoArray.OutputArrayTerminalIdentifier,
						TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, this.Width, 0)));
			// The first index terminal is placed below the two array terminal rows, which matches
			// the initial rank of 1.
			this.AddComponent(new NodeTerminal(
                        Direction.Input,
                        NationalInstruments.DataTypes.SolvaNia.Int32, // must not be text cluster or array 
						GetIndexTerminalIdentifier(0),
						new NationalInstruments.Core.SMPoint(0, TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.BD) + TerminalHotspots.HeightForTerminalSize(TerminalSize.BD) * 2 /* account for input and output terminals*/))); 

			this.SetVerticalChunkCount(1, GrowNodeResizeDirection.GrowBottom);
			this.RecalculateNodeHeight();
		}
		#endregion

		#region InsertIntoArray-Specific Public API
		/// <summary>
		/// Gets the array in terminal.
		/// </summary>
		/// <value>The array in terminal.</value>
		public NodeTerminal ArrayInTerminal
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
		/// Gets the index terminal.
		/// </summary>
		/// <param name="dimension">The dimension.</param>
		/// <returns></returns>
		public NodeTerminal GetIndexTerminal(int dimension)
		{
			// Index terminals exist only for dimensions below Rank, at positions 2 to Rank + 1.
			Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
			return this.NodeTerminals.ElementAt(dimension + NumberOfConstantHeaderTerminal);
		}

		/// <summary>
		/// Gets the element in terminal.
		/// </summary>
		/// <param name="chunk">The chunk index to address.</param>
		/// <returns></returns>
		public NodeTerminal GetElementInTerminal(int chunk)
		{
			// Element terminals follow the index terminals. For example, with rank 2, chunk 0 is
			// at index 4.
			Verifier.Verify(chunk, chunk >=0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
			return this.NodeTerminals.ElementAt(this.FixedTerminalCount + chunk);
		}
		#endregion
		#region Documentation
		private static string GetIndexTerminalIdentifier(int dimension)
		{
			// The invariant culture keeps the identifiers as index0, index1 and so on regardless
			// of locale, so stored terminal names stay stable.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, IndexTerminalIdFormat, dimension);
		}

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
			
			string resourceTerminalString;
			int nameSubstitutionTerminal = -1;
			if (terminal == this.ArrayInTerminal)
			{
				resourceTerminalString = "array";
			}
			else if (terminal == this.ArrayOutTerminal)
			{
				resourceTerminalString = "output array";
			}
			else
			{
				// The position after the header tells index terminals from element terminals.
				// Values at or above Rank belong to element chunks.
				int index = ListHelper.IndexOf<Element>(this.Components, terminal) - NumberOfConstantHeaderTerminal;
				if (index >= this.Rank)
				{
					resourceTerminalString = InsertIntoArray.ElementTerminalDescription;
				}
				else if (this.Rank == 1)
				{
					resourceTerminalString = "index";
				}
				else // polymorphic - index instead of "index0, "index1", etc
				{
					// For rank above 1 the helper maps each dimension to its resource name and
					// supplies the terminal number to substitute into the text.
					var indexPair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(index, this.Rank);
					resourceTerminalString = indexPair.ResourceName;
					nameSubstitutionTerminal = indexPair.TerminalSubstitution;
				}
			}
			return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceTerminalString, nameSubstitutionTerminal);
		}

		private string TerminalHelpIdentifier(Terminal terminal)
		{
			string helpIdentifier;
			if (terminal == this.ArrayInTerminal)
			{
				helpIdentifier = ".array";
			}
			else if (terminal == this.ArrayOutTerminal)
			{
				helpIdentifier = ".output array";
			}
			else
			{
				int index = ListHelper.IndexOf<Element>(this.Components, terminal) - NumberOfConstantHeaderTerminal;
				// All index terminals share one help key whatever the rank.
				if (index >= this.Rank)
				{
					helpIdentifier = ".new element/subarray";
				}
				else 
				{
					helpIdentifier = ".index";
				}
			}
			return helpIdentifier;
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
		#region IViewVerticalGrowNode Members

		/// <summary>
		/// Called to ensure that this element conforms to its boundaries.
		/// </summary>
		/// <param name="hints">The hints that indicate what should be arranged.</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			if (hints.HasTemplateHint())
			{
				if (this.Template == ViewElementTemplate.Normal)
				{
					this.Width = 40;
					this.Terminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
					this.Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.BD, this.Width, 0);
					// Index hotspots take rows 2 onward in the normal template, below the inArray
					// and outArray rows.
					for (int i = 0; i < this.Rank; ++i)
					{
						GetIndexTerminal(i).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.BD, (uint)(2 + i));
					}

				}
				else
				{
					this.Width = 150;
					Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 0);
					Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);
					for (int i = 0; i < this.Rank; ++i)
					{
						// In the list view, index rows start at 1, because row 0 follows the
						// header and holds the arrays.
						GetIndexTerminal(i).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, (uint)(1 + i));
					}
				}
				this.Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.InOut) + this.BottomMargin;
			}
			else if (hints.HasBoundsHint())
			{
				this.ArrangeListViewOutputs();
			}
		}
		#endregion

		#region Visitor
		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
		{
			var vivisitor = visitor as IVirtualInstrumentVisitor;
			if (vivisitor != null)
			{
				vivisitor.VisitInsertIntoArray(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
		#endregion

		#region Dimensions and rank

		/// <summary>
		/// Adapt the terminals of the node to reflect the change in rank of this
		/// node from oldRank to newRank.
		/// </summary>
		/// <param name="oldRank"></param>
		/// <param name="newRank"></param>
		private void AdaptTerminalsToRank(int oldRank, int newRank)
		{
			// Index terminals are added or removed directly after the last existing index. Element
			// chunks after them shift but are kept.
			int difference = newRank - oldRank;
			bool growing = difference > 0;
			int startIndex = oldRank + NumberOfConstantHeaderTerminal;
			if (!growing) // so we shrink removing the right amount
			{
				// When shrinking, difference is negative, so this moves startIndex back to the
				// first index terminal to remove. For example, going from rank 3 to rank 1 gives 5
				// - 2 = 3.
				startIndex += difference; // startIndex - differnce, since difference is negative
			}
			if (growing)
			{
				for (int i = 0; i < difference; ++i)
				{
					var index = startIndex + i;
					var terminal = new NodeTerminal(
									 Direction.Input,
									 NationalInstruments.DataTypes.SolvaNia.Int32, // must not be text cluster or array
									 GetIndexTerminalIdentifier(oldRank + i),
									 TerminalHotspots.Input1);
					// The identifiers continue the existing sequence. For example, growing from
					// rank 1 to rank 3 adds index1 and index2 at positions 3 and 4.
					this.InsertTerminal(index, terminal);

				}
			}
			else//shrinking the number of nodes
			{
				// Removing at the same position each time works because later terminals shift down
				// after every removal.
				for (int i = difference; i < 0; ++i)
				{
					//remove at position startIndex once for each terminal to drop.
					this.RemoveComponent(this.Terminals.ElementAt(startIndex)); 
				}

			}
			if (this.Template == ViewElementTemplate.Normal)//fix the hotspots.
			{
				// Hotspots are restacked at the centre of each row, starting one row before the
				// change point, so that every terminal after it moves too. For example, row 3
				// lands at 3.5 * 10 = 35.
				for (int i = startIndex - 1; i < this.NodeTerminals.Count(); ++i)
				{
					var nodeTerminal = this.NodeTerminals.ElementAt(i);
					nodeTerminal.Hotspot = new NationalInstruments.Core.SMPoint(nodeTerminal.Hotspot.X, (i + 0.5f) * TerminalHeight);
				}
			}
			else
			{
				this.EnsureView(EnsureViewHints.Bounds);
			}

			// TopMargin grows with Rank, so the height has to be recalculated after the terminals
			// change.
			this.RecalculateNodeHeight();
		}
		
		/// <summary>
		/// Gets or sets the rank.
		/// </summary>
		/// <value>The rank.</value>
		public int Rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				int newValue = value;
				int oldValue = this._rank;
				if (newValue != oldValue)
				{
					// The field is assigned before AdaptTerminalsToRank, because that method reads
					// Rank through TopMargin, FixedTerminalCount and GetIndexTerminal.
					this._rank = newValue;
					this.TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldValue, newValue,
						delegate(int r, TransactionItemCallbackReason reason)
						{
							// Undo and redo only restore the field. Terminal changes are left for
							// the transaction to record on its own.
							this._rank = r;
						},
						TransactionHints.Semantic);
					this.AdaptTerminalsToRank(oldValue, newValue);
				}
			}
			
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
					// In the normal template the top margin covers the two array rows plus one row
					// per index. For example, rank 2 gives (2 + 2) * 10 = 40.
					return (this.Rank + 2) * TerminalHeight;

                }
                // In the list view the header replaces one array row. For example, rank 2 gives
                // header height + 3 * 15.
                return this.ListViewHeaderHeight  + (this.Rank + 1) * TerminalHeight;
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
			return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
		}

		/// <summary>
		/// Returns the node height for a given number of vertical chunks.
		/// </summary>
		/// <param name="chunkCount">the chunk count</param>
		/// <returns></returns>
		public override float NodeHeightForVerticalChunkCount(int chunkCount)
		{
			return this.TopMargin + (chunkCount) * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
		}

		/// <summary>
		/// Gets the distance (in pixels) between terminals.
		/// </summary>
		public override float TerminalHeight
		{
			get
			{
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

		#region Vertical Growing Structure Members
		/// <summary>
		/// Gets a list of wire-able terminal specific to the new node resize policy.
		/// </summary>
		/// <param name="chunkIndex">Index of the chunk.</param>
		/// <returns></returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
		{
			return new List<WireableTerminal>()
				{
					new NodeTerminal(
						NationalInstruments.SourceModel.Direction.Input,
						NationalInstruments.DataTypes.SolvaNia.Double,
						InsertIntoArray.ElementTerminalDescription, // new element/subarray
						NationalInstruments.SourceModel.TerminalHotspots.Input1)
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
				// Element chunks start after the index terminals, so the fixed count grows with
				// Rank.
				return NumberOfConstantHeaderTerminal + this.Rank;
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

        #region n-ary DynamicProperties
        /// <summary>
        /// Gets the Rank.
        /// </summary>
        /// <value>The Rank.</value>
		public static readonly NationalInstruments.DynamicProperties.PropertySymbol RankPropertySymbol = NationalInstruments.SourceModel.Element.ExposeStaticProperty<InsertIntoArray>("Rank", obj => obj.Rank, (obj, value) => obj.Rank = (int)value, NationalInstruments.SourceModel.Persistence.PropertySerializers.IntegerSerializer, 1);
        
        /// <summary>
        ///  Exposes the #VerticalChunkCount node Property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<InsertIntoArray>(1);

        /// <summary>
        /// Gets the node terminals.
        /// </summary>
        /// <value>The node terminals.</value>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeReadOnlyVariableNodeTerminalsProperty<InsertIntoArray>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

        #endregion
    }
}
