using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Case structure diagram element.
	/// </summary>
	public class CaseStructure : StackedStructure, IDataTypeReferenceOwner
	{
		#region Symbols

		#region AutoGrow
		/// <summary>
		/// Property symbol for AutoGrow.
		/// </summary>
		public static readonly PropertySymbol AutoGrowPropertySymbol = Structure.ExposeAutoGrowProperty<CaseStructure>(true);
		#endregion

		#region DataType
		/// <summary>
		/// The symbol associated with the DataType property.
		/// </summary>
		public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<CaseStructure>(
			name: "DataType",
			getter: owner => owner.SelectorType,
			setter: (owner, value) => owner.SelectorType = (ValriTor)value,
			serializer: VIPropertySerializers.CaseStructureDataTypeSerializer,
			defaultValue: SolvaNia.Boolean);
		#endregion

		#region IgnoreCase
		/// <summary>
		/// The symbol associated with the IgnoreCasePropertySymbol property.
		/// </summary>
		public static readonly PropertySymbol IgnoreCasePropertySymbol = Element.ExposeStaticProperty<CaseStructure>(
			name: nameof(IgnoreUpperLowerCase),
			getter: owner => owner.IgnoreUpperLowerCase,
			setter: (owner, value) => owner.IgnoreUpperLowerCase = (bool)value,
			serializer: PropertySerializers.BooleanSerializer,
			defaultValue: false);
		#endregion

		#region DefaultCaseIdReferencePropertySymbol
		/// <summary>
		/// The symbol associated with the DefaultCaseIdReferencePropertySymbol property.
		/// </summary>
		public static readonly PropertySymbol DefaultCaseIdReferencePropertySymbol = Element.ExposeStaticProperty<CaseStructure>(
			"Default",
			obj => obj.DefaultCase,
			(obj, value) => obj.DefaultCase = (CaseDiagram)value,
			PropertySerializers.NonObservingIdentifierReferenceSerializer);
		#endregion

		#endregion

		private CaseDiagram _defaultCase;

		/// <summary>
		/// Post Parse Fixup name used to determine fixup order.
		/// </summary>
		public static readonly string CaseStructurePostParseFixupName = "SetupCaseStructure";

		private bool _ignoreUpperLowerCase;

		private const string ElementName = "CaseStructure";

		private static void FixupCaseStructure(Element element, IElementServices services)
		{
			var cs = (CaseStructure)element;
			// Runs before the selector and tunnel setup, so the nested diagrams are sized and a
			// case is selected before terminals are aliased.
			cs.EnsureView(EnsureViewHints.Layout | EnsureViewHints.Selection);

			var selector = cs.Components.OfType<CaseSelector>().FirstOrDefault();
			if (selector != null)
			{
				var caseSelectorOuterTerminal = selector.BorderNodeTerminals.First();
				caseSelectorOuterTerminal.Direction = Direction.Input;
				if (caseSelectorOuterTerminal.DataType.IsUnset() ||
					caseSelectorOuterTerminal.DataType.IsVoid())
				{
					// A type the setter stored while the selector was not yet attached wins over
					// the Boolean fallback.
					if (cs.LoadSelectorType.IsUnset() ||
						cs.LoadSelectorType.IsVoid())
					{
						caseSelectorOuterTerminal.DataType = SolvaNia.Boolean;
					}
					else
					{
						caseSelectorOuterTerminal.DataType = cs.LoadSelectorType;
					}
				}
				caseSelectorOuterTerminal.Hotspot = TerminalHotspots.Input1;
				// Selector stays null after parse when the file holds no CaseSelector, and
				// SelectorType then reads as Void.
				cs.Selector = selector;
			}

			//check on how the tunnels are setup.
			foreach (var tunnel in cs.BorderNodes.OfType<CaseTunnel>().ToList())
			{
				// A well-formed tunnel has one outer terminal plus one inner terminal per case;
				// any other count means the saved file is inconsistent and loading stops with a
				// parse error.
				if (tunnel.Terminals.Count() == cs.NestedDiagrams.Count() + 1)
				{
					var outerTerminal = tunnel.BorderNodeTerminals.First();
					outerTerminal.Primary = true;
					outerTerminal.Role = BorderNodeTerminalRole.Outer;
					if (tunnel.TerminalIdentifiersMatchAliasParent)
					{
						cs.AddTerminalAlias(outerTerminal);
					}
					// The first border-node terminal is the outer one handled above, so the
					// enumerator skips it before pairing the rest with the cases in order.
					var innerTerminalEnumerator = tunnel.BorderNodeTerminals.GetEnumerator();
					innerTerminalEnumerator.MoveNext();
					var diagramEnumerator = cs.NestedDiagrams.GetEnumerator();
					// Inner terminals are matched to nested diagrams by position, so the nth inner
					// terminal becomes an alias on the nth case.
					while (innerTerminalEnumerator.MoveNext() && diagramEnumerator.MoveNext())
					{
						innerTerminalEnumerator.Current.Primary = true;
						innerTerminalEnumerator.Current.Role = BorderNodeTerminalRole.Inner;
						diagramEnumerator.Current.AddTerminalAlias(innerTerminalEnumerator.Current);
					}
				}
				else
				{
					throw new InvalidParseException("Attempting to setup tunnels on CaseStructure ID=" + cs.Identifier.ToParsableString() + " at post-parse fixup, CaseStructure has malformed tunnel without enough terminals.");
				}
                tunnel.EnsureView(EnsureViewHints.Layout | EnsureViewHints.Selection);
            }
		}

		/// <summary>
		/// Gets the XmlElementName used for serialization.
		/// </summary>
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
			}
		}

		/// <summary>
		/// Used by the serialization support code to create an instance of this class during parse.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static CaseStructure Create(IElementCreateInfo elementCreateInfo)
		{
			// During parse no selector is created, because the saved CaseSelector component is
			// found and attached in FixupCaseStructure.
			var element = new CaseStructure(!elementCreateInfo.ForParse);
			element.Initialize(elementCreateInfo);
			return element;
		}

		/// <inheritdoc />
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);
			if (info.ForParse)
			{
				// These two calls fix the order of this fixup relative to the data type serializer
				// fixups and the case diagram pattern fixups, so the selector type and the tunnels
				// are ready when the neighbouring fixups run.
				info.FixupRegistrar.AddPostParseFixupOrder(CaseStructurePostParseFixupName, CaseDiagramPatternSerializer.CaseDiagramPatternSerializerPostParseFixupName);
				info.FixupRegistrar.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, CaseStructurePostParseFixupName);
				info.FixupRegistrar.RegisterPostParseFixup(this, FixupCaseStructure, CaseStructurePostParseFixupName);
			}
			// Void marks "no type captured during parse"; the fixup then falls back to Boolean
			// unless the SelectorType setter stored a real type here.
			LoadSelectorType = SolvaNia.Void;
		}

		/// <summary>
		/// This is the standard way for creating a new element including always setting the transaction hints to creation.
		/// </summary>
		/// <returns>The created instance</returns>
		public static CaseStructure Create()
		{
			return Create(ElementCreateInfo.ForNew);
		}

		/// <inheritdoc />
		public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
		{
			get
			{
				foreach (var v in base.ParsableNamespaceVersionCompatibility)
					yield return v;
				yield return new ParsableNamespaceVersionCompatibility(VirtualInstrumentNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
			}
		}

		/// <summary>
		/// Constructs a CaseStructure.
		/// </summary>
		protected CaseStructure()
			: this(true)
		{
		}

		/// <summary>
		/// Constructs a CaseStructure.
		/// </summary>
		/// <param name="createCaseSelector">Whether the case selector should be created</param>
		/// <remarks>When creating a new CaseStructure, you almost certainly want createCaseSelector to be true.
		/// ALERT!  The create selector flag is there to create an empty structure to be used as a data structure from the
		/// parse.  You SHOULD NOT create a CaseStructure from with createCaseSelector false unless you think you really
		/// know what you are doing.
		/// </remarks>
		protected CaseStructure(bool createCaseSelector)
		{
			if (createCaseSelector)
			{
				Selector = new CaseSelector();
				AddBorderNode(Selector);
				AddTerminalAlias(Selector.OuterTerminal);
			}
		}

		/// <summary>
		/// The case selector borderNode attached to the structure
		/// </summary>
		public CaseSelector Selector
		{
			get; private set;
		}

		private ValriTor LoadSelectorType
		{
			get; set;
		}

		/// <summary>
		/// Gets or sets the type of the case structure
		/// </summary>
		public virtual ValriTor SelectorType
		{
			get
			{
				// Reads as Void while there is no selector or outer terminal.
				if (Selector != null && Selector.OuterTerminal != null)
				{
					return Selector.OuterTerminal.DataType;
				}
				return SolvaNia.Void;
			}
			set
			{
				if (Selector != null && Selector.OuterTerminal != null)
				{
					Selector.OuterTerminal.DataType = value;
				}
				else
				{
					// During parse the selector is not attached yet, so the type is kept here
					// until FixupCaseStructure moves it onto the outer terminal.
					LoadSelectorType = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether upper and lower case are ignored when matching cases.
		/// </summary>
		public bool IgnoreUpperLowerCase
		{
			get { return _ignoreUpperLowerCase; }
			set
			{
				if (value != _ignoreUpperLowerCase)
				{
					bool previousValue = _ignoreUpperLowerCase;
					_ignoreUpperLowerCase = value;
					// Enlisted for undo and redo; the restore lambda writes the field directly, so
					// it does not enlist a second change.
					TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(IgnoreUpperLowerCase), previousValue, _ignoreUpperLowerCase,
						(d, _) => { _ignoreUpperLowerCase = d; }, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Gets the string compare mode used for case diagram evaluation.
		/// </summary>
		internal StringComparison StringComparisonType
		{
			// Case labels are always compared ordinally here, whatever IgnoreUpperLowerCase holds.
			get { return StringComparison.Ordinal; }
		}

		/// <summary>
		/// Indicates whether or not a default pattern will be added when a new
		/// default case is created.
		/// </summary>
		public virtual bool PutDefaultInPattern
		{
			get { return true; }
		}

		/// <summary>
		/// The default case of the case structure
		/// </summary>
		public CaseDiagram DefaultCase
		{
			get
			{
				return _defaultCase;
			}
			set
			{
				if (value != _defaultCase)
				{
					CaseDiagram previousValue = _defaultCase;
					_defaultCase = value;
					// The restore lambda sets only the field, so undo does not raise
					// IsDefaultChanged on either case.
					TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(DefaultCase), previousValue, _defaultCase,
						(d, _) => { _defaultCase = d; }, TransactionHints.Semantic);

					// Both the case losing and the case gaining the default role are told, so each
					// can refresh its own state.
					if (previousValue != null)
					{
						previousValue.IsDefaultChanged();
					}
					if (_defaultCase != null)
					{
						_defaultCase.IsDefaultChanged();
					}
				}
			}
		}

		/// <summary>
		/// The currently selected case of the case structure.
		/// </summary>
		public CaseDiagram SelectedCase
		{
			get
			{
				return (CaseDiagram)SelectedDiagram;
			}
			set
			{
				SelectedDiagram = value;
			}
		}

		/// <summary>
		/// Gets the currently active avoid rect for the given border node.
		/// <para>
		/// For the Case Structure, the avoid rect extends from the bounds of the structure to an auto calculated distance.
		/// Selector borderNodes can extend the avoid rect too.
		/// </para>
		/// </summary>
		/// <param name="borderNode">The borderNode to get the avoid rect for.</param>
		/// <returns>Returns <see cref="IBorderNodeGuide"/> for the specified border node.</returns>
		public override IBorderNodeGuide GetGuide(BorderNode borderNode)
		{
			var coords = Structure.GetMaxXYForBorderNode(this, borderNode);

			// A case selector may only sit on the bottom edge; tunnels may use all four sides.
			RectangleSides sides = borderNode is CaseSelector ? RectangleSides.Bottom : RectangleSides.Top | RectangleSides.Bottom | RectangleSides.Left | RectangleSides.Right;

			var diagramHeight = coords.Y + borderNode.Height + OuterBorderThickness.Bottom;
			var diagramWidth = coords.X + borderNode.Width + OuterBorderThickness.Right;
			
			var guide = new RectangleBorderNodeGuide(new SMRect(0, 0, diagramWidth, diagramHeight), sides, BorderNodeDocking.Borderline, OuterBorderThickness, GetAvoidRects(borderNode));

			guide.EdgeOverflow = 4;

			return guide;
		}

		/// <inheritdoc />
		public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
		{
			return this.MakeDefaultTunnelCore<CaseTunnel>(startDiagram, endDiagram, wire);
		}

		/// <summary>
		/// Adds the Element to the visitor.
		/// </summary>
		/// <param name="visitor">Visitor to evaluate</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor vi)
				vi.VisitCaseStructure(this);
			else
				base.AcceptVisitor(visitor);
		}

		/// <summary>
		/// Creates and/or updates the view state for this <see cref="CaseStructure"/>.
		/// </summary>
		/// <param name="hints">Hints to tell the EnsureView implementation about the scenario for which it is intended</param>
		public override void EnsureView(EnsureViewHints hints)
		{
			CoreEnsureView();
			foreach (Diagram cdia in NestedDiagrams)
			{
				cdia.Left = OuterBorderThickness.Left;
				cdia.Top = OuterBorderThickness.Top;
				cdia.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
				cdia.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
			}
			// After layout, a structure with cases always has one selected, the first case by
			// default.
			if (SelectedCase == null && NestedDiagrams.Any())
			{
				SelectedCase = (CaseDiagram)NestedDiagrams.ElementAt(0);
			}
		}

		/// <summary>
		/// Updates the layout and selection view state of the base structure.
		/// </summary>
		protected void CoreEnsureView()
		{
			base.EnsureView(EnsureViewHints.Selection | EnsureViewHints.Layout);
		}

		/// <summary>
		/// The diagram consistency check method.
		/// </summary>
		/// <param name="context">Validation context for this model check</param>
		/// <returns>True if the check passes, false otherwise.</returns>
		public override bool CheckModel(ValidationContext context)
		{
			// A case structure with no cases fails validation; DeleteEmptyCases keeps one case for
			// this reason.
			context.Assert(NestedDiagrams.Any(), "Must have at least one case diagram.");
			return base.CheckModel(context);
		}

		/// <summary>
		/// Creates a new nested diagram.
		/// </summary>
		/// <returns>New nested diagram</returns>
		public override NestedDiagram CreateNestedDiagram()
		{
			return CaseDiagram.Create(ElementCreateInfo.ForNew);
		}

		/// <summary>
		/// Adds a case to the case structure and optionally wires its tunnels.
		/// </summary>
		/// <param name="caseDiagram">Case to add</param>
		/// <param name="wireLinkedTunnels">Wire borderNode terminals that match hotspots.</param>
		public void AddCase(CaseDiagram caseDiagram, bool wireLinkedTunnels)
		{
			// Bounds are copied before the case joins the structure, because all cases share one
			// size.
			UpdateBoundsForNewCase(caseDiagram);
			AddComponent(caseDiagram);
			//Add the tunnels
			foreach (var bn in BorderNodes)
			{
				CaseTunnel tunnel = bn as CaseTunnel;
				// Each tunnel gains an inner terminal for the new case unless it already has one
				// there.
				if (tunnel != null && tunnel.GetPrimaryTerminal(caseDiagram) == null)
				{
					tunnel.AddInnerTerminal(caseDiagram);
				}
			}
			if (wireLinkedTunnels)
			{
				WireLinkedTunnels(caseDiagram);
			}
		}

		/// <summary>
		/// Adds a case to the case structure. Overloaded method. See AddCase(CaseDiagram, bool) for more details.
		/// </summary>
		/// <param name="caseDiagram">Case to add</param>
		public void AddCase(CaseDiagram caseDiagram)
		{
			AddCase(caseDiagram, true);
		}

		/// <summary>
		/// Adds a case holding the next available data.
		/// </summary>
		/// <param name="index">The active index.</param>
		/// <param name="option">The <see cref="AddCaseOption"/>.</param>
		/// <returns>True if next available data was found.</returns>
		public bool AddCase(int index, AddCaseOption option)
		{
			var data = FindNextAvailableDataByIndex(index);
			// With AddCaseIfNoAvailableData a blank case is still inserted when every value is
			// taken; otherwise nothing changes and false is returned.
			if (option == AddCaseOption.AddCaseIfNoAvailableData || data != null)
			{
				var caseToBeAdded = CaseDiagram.Create(ElementCreateInfo.ForNew);
				InsertCase(index, caseToBeAdded);

				if (data != null)
				{
					caseToBeAdded.AddRange(DataRange.CreateSingleValueRange(data));
				}
				SelectedCase = caseToBeAdded;
			}

			return data != null;
		}

		/// <summary>
		/// Insert a case into the case structure
		/// </summary>
		/// <param name="index">Position to insert the new case</param>
		/// <param name="caseDiagram">Case to insert</param>
		/// <param name="wireLinkedTunnels">Wire borderNode terminals that match hotspots.</param>
		public void InsertCase(int index, CaseDiagram caseDiagram, bool wireLinkedTunnels)
		{
			UpdateBoundsForNewCase(caseDiagram);
			ComponentsForModify.InsertTyped(index, caseDiagram);
			//Add any new inner tunnels
			foreach (var bn in BorderNodes)
			{
				CaseTunnel tunnel = bn as CaseTunnel;
				if (tunnel != null && tunnel.GetPrimaryTerminal(caseDiagram) == null)
				{
					var newTerminal = tunnel.AddInnerTerminal(caseDiagram);

					//Copy any hotspot flips the user made.
					var other = tunnel.InnerTerminals.FirstOrDefault(t => t != newTerminal);
					if (other != null && newTerminal.Hotspot != other.Hotspot)
					{
						newTerminal.Hotspot = other.Hotspot;
					}
				}
			}
			if (wireLinkedTunnels)
			{
				WireLinkedTunnels(caseDiagram);
			}
		}

		/// <summary>
		/// Insert a case into the case structure.  Overloaded method, see InsertCase(int, CaseDiagram, bool) for more
		/// details.
		/// </summary>
		/// <param name="index">Position to insert the new case</param>
		/// <param name="caseDiagram">Case to insert</param>
		public void InsertCase(int index, CaseDiagram caseDiagram)
		{
			InsertCase(index, caseDiagram, true);
		}

		/// <summary>
		/// Updates the bounds to be the same as the bounds of the first case, as all cases are the same size.
		/// </summary>
		/// <param name="caseDiagram">The case whose bounds need to be set.</param>
		protected void UpdateBoundsForNewCase(CaseDiagram caseDiagram)
		{
			var firstDiagram = NestedDiagrams.FirstOrDefault();
			if (firstDiagram != null)
			{
				caseDiagram.Bounds = firstDiagram.Bounds;
			}
			else
			{
				// With no existing case there are no bounds to copy, so layout sizes the cases
				// from the structure border instead.
				EnsureView(EnsureViewHints.Layout | EnsureViewHints.Selection);
			}
		}

		/// <inheritdoc />
		protected override void NestedDiagramRemoved(NestedDiagram diagram)
		{
			// Removing the default case leaves the structure without a default instead of pointing
			// at a detached diagram.
			if (DefaultCase == diagram)
			{
				DefaultCase = null;
			}
		}

		/// <summary>
		/// Removes  all cases that do not have any component.
		/// </summary>
		public void DeleteEmptyCases()
		{
			// Find all empty cases
			List<NestedDiagram> removeList = NestedDiagrams.Where(d => !d.Connectables.Any()).ToList();

			// Don't delete all nesteddiagrams - there must be one case here to prevent invalidation
			if (removeList.Count == NestedDiagrams.Count())
			{
				// Delete all but the first one
				for (int i = 1; i < removeList.Count; i++)
				{
					RemoveNestedDiagram((CaseDiagram)removeList[i]);
				}
			}
			else
			{
				// Non-empty cases remain.  Delete all empty ones here.
				foreach (CaseDiagram emptyCase in removeList)
				{
					RemoveNestedDiagram(emptyCase);
				}
			}
		}

		/// <summary>
		/// Swaps the two cases by their pattern
		/// </summary>
		/// <param name="pattern1">Pattern of first case</param>
		/// <param name="pattern2">Pattern of second case</param>
		public void SwapCases(string pattern1, string pattern2)
		{
			CaseDiagram case1 = null;
			CaseDiagram case2 = null;

			// Stops scanning once both patterns are found; a pattern that matches no case leaves
			// the other case renamed alone.
			foreach (CaseDiagram cd in NestedDiagrams.OfType<CaseDiagram>())
			{
				if (cd.Pattern == pattern1)
				{
					case1 = cd;

					if (case2 != null)
					{
						break;
					}
				}
				else if (cd.Pattern == pattern2)
				{
					case2 = cd;

					if (case1 != null)
					{
						break;
					}
				}
			}

			// Each found case takes the other's pattern, so the labels change places while the
			// diagrams stay where they are.
			case1?.SetAndNormalizePattern(pattern2);
			case2?.SetAndNormalizePattern(pattern1);
		}

		 /// <summary>
		/// Serves as the backend function to allow the method and the CheckCase()
		/// model consistency check to both receive the same boolean result out of the 
		/// FindNextAvailable(activeIndex) method.
		/// </summary>
		/// <returns>True if all enumerations have a case.</returns>
		public bool CaseExistsForAllEnumMembers()
		{
			int numCasesInCurrentStructure = NestedDiagrams.Count();
			// Passing the case count as index makes the starting-range search yield nothing, so
			// the search starts from zero.
			return FindNextAvailableDataByIndex(numCasesInCurrentStructure) == null;
		}

		/// <summary>
		/// Produces a case for each enum data (value) in the enum.
		/// </summary>
		public void AddCaseForEveryEnumValue()
		{
			int currentCaseIndex = NestedDiagrams.Count();
			// Each successful call appends one case at the end; the loop ends when no unused value
			// remains.
			while (AddCase(currentCaseIndex, AddCaseOption.DoNotAddCaseIfNoAvailableData))
			{
				currentCaseIndex++;
			}
		}

		/// <summary>
		/// Finds the next available data for int16, int32, int64, uint8, uint16, uint32, uint64, single and double types.
		/// </summary>
		private IComparable FindNextAvailableData<T>(T data, Func<IComparable, T> increment, Func<IComparable, T> decrement, IComparable maxValue, IComparable minValue) where T : IComparable
		{
			// Only ranges whose type is exactly the selector value type are considered; merging
			// below needs them sorted.
			var ranges = GetConfiguredDataRanges(data.GetValriTor());
			ranges.Sort(new DataRangeComparer(SelectorType, StringComparisonType));

			List<DataRange> sortedDataRanges;
			try
			{
				// Sorted ranges are merged where they overlap or touch. Example: 1..3, 4..6 and 9
				// become 1..6 and 9.
				sortedDataRanges = ranges.Aggregate(new List<DataRange>(), (listSoFar, range) => 
				{ 
					if (listSoFar.Count <= 0) 
					{ 
						listSoFar.Add(range); 
					} 
					else
					{
						var lastRange = listSoFar.Last();

						if (lastRange.IsOverlapping(range, StringComparisonType) || lastRange.IsBordering(range, increment))
						{
							listSoFar.RemoveAt(listSoFar.Count - 1);
							listSoFar.Add(lastRange.AggregateOverlappingOrBorderingDataRanges(range, StringComparisonType));
						}
						else
						{
							listSoFar.Add(range); 
						}
						
					}
					return listSoFar; 
				});
			}
			catch (ArgumentException)
			{
				return null;
			}
			
			foreach (var range in sortedDataRanges)
			{
				//Check to see if the data is in within this configured DataRange
				if (range.ValueInRange(data, StringComparisonType))
				{
					//If it is, create a new DataRange and wire its data
					if (range.IsRangeToPositiveInfinity || AreValuesEqual<T>((IComparable)range.HighValue, maxValue))
					{
						// A range covering the whole type leaves no free value.
						if (range.IsRangeToNegativeInfinity || AreValuesEqual<T>((IComparable)range.LowValue, minValue))
						{
							return null;
						}
						return decrement((IComparable)range.LowValue);
					}
					// Example: merged 0..5 with start 3 gives 6.
					return increment((IComparable)range.HighValue);
				}
			}
			// A start value not covered by any case is itself free.
			return data;
		}

		private bool AreValuesEqual<T>(IComparable value1, IComparable value2) where T : IComparable
		{
			return ((T)value1).CompareTo((T)value2) == 0;
		}

		/// <summary>
		/// Finds the next available data for sbyte type.
		/// </summary>
		private IComparable FindNextAvailableData(sbyte startValue)
		{
			return FindNextAvailableData(startValue, (x) => (sbyte)((sbyte)x + 1), (x) => (sbyte)((sbyte)x - 1), sbyte.MaxValue, sbyte.MinValue);
		}

		/// <summary>
		/// Finds the next available data for short type.
		/// </summary>
		private IComparable FindNextAvailableData(short startValue)
		{
			return FindNextAvailableData(startValue, (x) => (short)((short)x + 1), (x) => (short)((short)x - 1), short.MaxValue, short.MinValue);
		}

		/// <summary>
		/// Finds the next available data for int type.
		/// </summary>
		private IComparable FindNextAvailableData(int startValue)
		{
			return FindNextAvailableData(startValue, (x) => ((int)x + (int)1), (x) => ((int)x - (int)1), int.MaxValue, int.MinValue);
		}

		/// <summary>
		/// Finds the next available data for long type.
		/// </summary>
		private IComparable FindNextAvailableData(long startValue)
		{
			return FindNextAvailableData(startValue, (x) => ((long)x + (long)1), (x) => ((long)x - (long)1), long.MaxValue, long.MinValue);
		}

		/// <summary>
		/// Finds the next available data for enumerated type.
		/// </summary>
		private IComparable FindNextAvailableEnumData(long startValue)
		{
			var configuredRanges = GetConfiguredDataRanges(startValue.GetValriTor());
			configuredRanges.Sort(new DataRangeComparer(SelectorType, StringComparisonType));

			// Enum values are compared as unsigned 32-bit numbers.
			var startValAsUInt32 = (uint)startValue;
			Comparison<ValriTor> ascendingComparison = (type, valriTor) => type.GetEnumerationValue<uint>().CompareTo(valriTor.GetEnumerationValue<uint>());
			Comparison<ValriTor> descendingComparison = (type, valriTor) => valriTor.GetEnumerationValue<uint>().CompareTo(type.GetEnumerationValue<uint>());

			// Members at or above the start value are tried upward first, then those below it,
			// nearest first.
			var lowerEnumMembers = SelectorType.GetMembers().Where(member => member.GetEnumerationValue<uint>() < startValAsUInt32).ToList();
			var upperEnumMembers = SelectorType.GetMembers().Where(member => member.GetEnumerationValue<uint>() >= startValAsUInt32).ToList();

			// Note the order of the args to the comparison operator, as it determines whether the search goes up or down.
			lowerEnumMembers.Sort(descendingComparison);
			upperEnumMembers.Sort(ascendingComparison);

			long currentEnumAsInt = -1;
			// The predicate reads currentEnumAsInt when it runs, so each loop assignment changes
			// the value it tests.
			Predicate<DataRange> isPresent = range => range.ValueInRange(currentEnumAsInt, StringComparisonType);

			foreach (var currentEnum in upperEnumMembers)
			{
				currentEnumAsInt = currentEnum.GetEnumerationValue<long>();
				if (!configuredRanges.Exists(isPresent))
				{
					return currentEnumAsInt;
				}
			}

			foreach (var currentEnum in lowerEnumMembers)
			{
				currentEnumAsInt = currentEnum.GetEnumerationValue<long>();
				if (!configuredRanges.Exists(isPresent))
				{
					return currentEnumAsInt;
				}
			}

			return null;
		}

		/// <summary>
		/// Finds the next available data for byte type.
		/// </summary>
		private IComparable FindNextAvailableData(byte startValue)
		{
			return FindNextAvailableData(startValue, (x) => (byte)((byte)x + 1), (x) => (byte)((byte)x - 1), byte.MaxValue, byte.MinValue);
		}

		/// <summary>
		/// Finds the next available data for ushort type.
		/// </summary>
		private IComparable FindNextAvailableData(ushort startValue)
		{
			return FindNextAvailableData(startValue, (x) => (ushort)((ushort)x + 1), (x) => (ushort)((ushort)x - 1), ushort.MaxValue, ushort.MinValue);
		}

		/// <summary>
		/// Finds the next available data for uint type.
		/// </summary>
		private IComparable FindNextAvailableData(uint startValue)
		{
			return FindNextAvailableData(startValue, (x) => ((uint)x + (uint)1), (x) => ((uint)x - (uint)1), uint.MaxValue, uint.MinValue);
		}

		/// <summary>
		/// Finds the next available data for ulong type.
		/// </summary>
		private IComparable FindNextAvailableData(ulong startValue)
		{
			return FindNextAvailableData(startValue, (x) => ((ulong)x + (ulong)1), (x) => ((ulong)x - (ulong)1), ulong.MaxValue, ulong.MinValue);
		}

		/// <summary>
		/// Finds the next available data for boolean type.
		/// </summary>
		private IComparable FindNextAvailableData(bool startValue)
		{
			var configuredRanges = GetConfiguredDataRanges(startValue.GetValriTor());
			// With no Boolean ranges the start value is free; otherwise only its opposite can be,
			// and null means both are taken.
			if (configuredRanges.Any())
			{
				foreach (var range in configuredRanges)
				{
					if (range.ValueInRange(!startValue, StringComparisonType))
					{
						return null;
					}
				}
				return !startValue;
			}
			return startValue;
		}

		/// <summary>
		/// Finds the next available <see cref="NationalInstruments.DataTypes.ValriTor"/> when starting at <paramref name="startRange"/>.
		/// </summary>
		/// <param name="startRange">The <see cref="DataRange"/> to start the search from.</param>
		/// <returns><see cref="IComparable"/> value for the next avalible instance, null if search range has been exhausted.</returns>
		public IComparable FindNextAvailableData(DataRange startRange)
		{
			// A range open upward has no usable high end, so its low value is the start.
			var startValue = startRange.IsRangeToPositiveInfinity ? startRange.LowValue : startRange.HighValue;
			
			switch (SelectorType.GetKind())
			{
				case ValriTorKind.I1:
					return FindNextAvailableData((sbyte)startValue);
				case ValriTorKind.I2:
					return FindNextAvailableData((short)startValue);
				case ValriTorKind.I4:
					return FindNextAvailableData((int)startValue);
				case ValriTorKind.I8:
					return FindNextAvailableData((long)startValue);
				case ValriTorKind.U1:
					return FindNextAvailableData((byte)startValue);
				case ValriTorKind.U2:
					return FindNextAvailableData((ushort)startValue);
				case ValriTorKind.U4:
					return FindNextAvailableData((uint)startValue);
				case ValriTorKind.U8:
					return FindNextAvailableData((ulong)startValue);
				case ValriTorKind.Enum:
					return FindNextAvailableEnumData((long)startValue);
				case ValriTorKind.Boolean:
					return FindNextAvailableData((bool)startValue);
				default:
					// An error selector type is searched as Boolean, matching the Boolean starting
					// range chosen for it.
					if (SelectorType.IsError())
					{
						return FindNextAvailableData((bool)startValue);
					}
					return null;
			}
		}

		private IEnumerable<DataRange> IterateOverDataRangesInPreferredOrder(int startingIndex)
		{
			var modelDiagrams = NestedDiagrams.ToList();
			// An index at or past the case count yields no ranges, which makes the caller start at
			// zero.
			if (startingIndex < modelDiagrams.Count)
			{
				// Iterate towards zero looking for a suitable data type to make into a range.
				for (int i = startingIndex - 1; i >= 0; i--)
				{
					foreach (var range in ((CaseDiagram)modelDiagrams[i]).Ranges)
					{
						yield return range;
					}
				}

				// Iterate away from zero looking for suitable data type to make into a range.
				for (int i = startingIndex; i < modelDiagrams.Count; i++)
				{
					foreach (var range in ((CaseDiagram)modelDiagrams[i]).Ranges)
					{
						yield return range;
					}
				}
			}
		}

		private DataRange GetStartingRangeForFindNextAvailableDataSearch(int index)
		{
			var rangeType = SelectorType;
			if (rangeType.IsError())
			{
				// An error type is searched as Boolean and an enumeration through its Int64
				// values, so the starting range must use the same type.
				rangeType = SolvaNia.Boolean;
			}
			else if (rangeType.IsEnumeration())
			{
				rangeType = SolvaNia.Int64;
			}

			foreach (var range in IterateOverDataRangesInPreferredOrder(index))
			{
				// Modifiers are ignored here, while GetConfiguredDataRanges matches types exactly.
				if (range.DataType.EqualsWithoutModifiers(rangeType))
				{
					return range;
				}
			}

			// With no matching range anywhere the search starts from zero converted to the range
			// type.
			return DataRange.CreateSingleValueRange(DataRange.ConvertValue(0, SolvaNia.Int32, rangeType));
		}

		private List<DataRange> GetConfiguredDataRanges(ValriTor expectedType)
		{
			var ranges = new List<DataRange>();
			foreach (CaseDiagram nestedDiagram in NestedDiagrams.OfType<CaseDiagram>())
			{
				ranges.AddRange(nestedDiagram.Ranges.Where(r => r.DataType == expectedType));
			}

			return ranges;
		}

		/// <summary>
		/// Finds the next available data in the structure starting at the active index.
		/// </summary>
		/// <param name="activeIndex">The current case where the count of how many times was the case statement looked to find the next data in the structure. Used to start the search.</param>
		/// <returns>The <see cref="IComparable"/> value for the next available <see cref="ValriTor"/>.</returns>
		public IComparable FindNextAvailableDataByIndex(int activeIndex)
		{
			var rangeToStartNextSearch = GetStartingRangeForFindNextAvailableDataSearch(activeIndex);
			return FindNextAvailableData(rangeToStartNextSearch);
		}

		#region IDataTypeReferenceOwner
		/// <inheritdoc/>
		public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
		{
			SelectorType = dataType;
		}

		/// <inheritdoc/>
		public ValriTor GetOwnedDataType(PropertySymbol symbol)
		{
			return SelectorType;
		}
		#endregion

		#region UXServices
		public override QueryResult<T> QueryService<T>()
		{
			if (typeof(T) == typeof(ISearchable))
			{
				// Reuses the searchable service from the base when there is one, then adds every
				// case pattern as a searchable property.
				var service = base.QueryService<ISearchable>().FirstOrDefault();
				if (service == null)
				{
					service = new DefaultSearchableService(this);
				}

				service.SearchableProperties = service.SearchableProperties.Concat(NestedDiagrams.OfType<CaseDiagram>().Select(caseDiagram => new SearchableProperty(caseDiagram.Pattern)));
				// Replace runs over every case pattern and normalizes each result, including
				// patterns that did not contain the old text.
				service.ReplaceFunction = (replaceInfo) =>
				{
					foreach (var caseDiagram in NestedDiagrams.OfType<CaseDiagram>())
					{
						var newText = caseDiagram.Pattern;
						newText = SearchableHelper.ReplaceTextInField(newText, replaceInfo.OldText, replaceInfo.NewText);
						caseDiagram.SetAndNormalizePattern(newText);
					}
				};

				return new QueryResult<T>(service as T);
			}
			return base.QueryService<T>();
		}
		#endregion
	}
}
