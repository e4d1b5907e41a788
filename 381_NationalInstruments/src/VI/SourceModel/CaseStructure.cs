using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{ 
	/// <summary>Represents a Case Structure, which executes one Case Diagram depending on the value of its Case Selector</summary>
	public class CaseStructure : StackedStructure, IDataTypeReferenceOwner
	{
		private CaseDiagram _defaultCase;
		private bool _ignoreUpperLowerCase;
 		private const string ElementName = "CaseStructure";
		
		/// <summary>
		/// Gets the XmlName for the element
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
		}

		/// <summary>Create method</summary>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
		public static new CaseStructure Create(IElementCreateInfo elementCreateInfo)
		{
			// Parsed elements get no new selector, because the saved selector arrives among the
			// components and FixupCaseStructure adopts it.
			var element = new CaseStructure(!elementCreateInfo.ForParse);
			element.Init(elementCreateInfo);
			return element;
		}
		
		/// <inhe/>
		protected override void Init(IElementCreateInfo info)
		{
			base.Init(info);
			if (info.ForParse)
			{
				// These calls order this fixup relative to the pattern and data type fixups, so
				// that it runs with the selector type and case patterns in the state it expects.
				info.FixupRegistrar.AddPostParseFixupOrder(CaseStructurePostParseFixupName, CaseDiagramPatternSerializer.CaseDiagramPatternSerializerPostParseFixupName);
				info.FixupRegistrar.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, CaseStructurePostParseFixupName);
				info.FixupRegistrar.RegisterPostParseFixup(this, FixupCaseStructure, CaseStructurePostParseFixupName);
			}

			//Initialize load-time properties.
			LoadSelectorType = PFTypes.Void;
		}
		
		/// <inhe/>
		public static new CaseStructure Create()
		{
			return Create(ElementCreateInfo.ForNew);
		}
		
		/// <inhe/>
		public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
		{
            get
			{
				foreach (ParsableNamespaceVersionCompatibility compatibilityInfo in base.ParsableNamespaceVersionCompatibility)
                    yield return compatibilityInfo;
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.VI", NamespaceSchema.VersionZero);
            }
		}
		
		/// <summary>
		/// Constructor for the CaseStructure class.
		/// </summary>
		protected CaseStructure()
			: this(true)
		{
		}

		/// <summary>
		/// Constructor for the CaseStructure class.
		/// </summary>
		/// <param name="createCaseSelector">Flag indicating whether to create the selector or not.</param>
		protected CaseStructure(bool createCaseSelector)
		{
			if (createCaseSelector)
			{
				Selector = new CaseSelector();
				AddBorderNode(Selector);
				AddTerminalAlias(Selector.PrimaryOuterTerminal);
			}
		}

        /// <summary>Gets the reference to the selector so that callers don't have to iterate over all border nodes to find it.</summary>
		public CaseSelector Selector { get; private set; }

		/// <summary>
		/// Gets or sets the load-time representation of the SelectorType.
		/// </summary>
		private ValriTor LoadSelectorType { get; set; }

		/// <summary>Gets or sets the selector data type.</summary>
		public virtual ValriTor SelectorType
		{
			get
			{
				if (Selector != null && Selector.PrimaryOuterTerminal != null)
					return Selector.PrimaryOuterTerminal.DataType;
				return PFTypes.Void;
			}
			set
			{
				// During parse there may be no selector yet, so the type is kept in
				// LoadSelectorType and applied in FixupCaseStructure.
				if (Selector != null && Selector.PrimaryOuterTerminal != null)
					Selector.PrimaryOuterTerminal.DataType = value;		
				else
				    LoadSelectorType = value;
			}
		}

        /// <summary>
        /// Gets or sets whether or not to ignore lower and upper case until needed, or instead force a case sensitive comparison
        /// </summary>
        public bool IgnoreUpperLowerCase
		{ 
			get 
			{
				return _ignoreUpperLowerCase;
			}
			
			set
			{
				if (value != _ignoreUpperLowerCase)
				{
					bool oldValue = _ignoreUpperLowerCase;
							
					_ignoreUpperLowerCase = value;

					// Enlist this change in the recruiter. 
					TransactionRecruiter.EnlistNonPersistedElementChange(
							this,
							"IgnoreUpperLowerCase",
							oldValue,
							_ignoreUpperLowerCase,
							(value2, reason) => { _ignoreUpperLowerCase = value2; },
							TransactionHints.Semantic);
				}
			}
		}

        /// <summary>
        /// Gets the appropriate StringComparison type for the current structure.
        /// </summary>
        internal StringComparison StringComparisonType
        {
            get
            {
                // Ordinal comparison, ignoring case when IgnoreUpperLowerCase is set.
                return IgnoreUpperLowerCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            }
        }

		/// <summary>
		/// Gets whether or not stubs or other external containers can put default cases in the case pattern when generating or synchronzing cases.
		/// </summary>
		public virtual bool PutDefaultInPattern
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets or sets the default case that executes when another case does not explicitly handle the case selector value.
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
					var oldVal = _defaultCase;
					_defaultCase = value;

					// Enlist this change in the recruiter.
					TransactionRecruiter.EnlistNonPersistedElementChange(
						this,
						"DefaultCase",
						oldVal,
						_defaultCase,
						(newValue, _) => _defaultCase = newValue,
						TransactionHints.Semantic);

					// Both the old and the new default case are notified, so each can refresh its
					// own default state.
					if (oldVal != null)
					{
						oldVal.IsDefaultChanged();
					}
					if (_defaultCase != null)
					{
						_defaultCase.IsDefaultChanged();
					}
				}
			}
		}

		/// <summary>
		/// Gets and sets the CaseDiagram that is currently visible on the panel.
		/// </summary>
		public CaseDiagram SelectedCase
		{
			get
			{
				return (CaseDiagram) SelectedDiagram;
			}
			set
			{
				SelectedDiagram = value;
			}
		}
    
        /// <inhe/>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            SMPoint topLeft = this.GetMaxXYForBorderNode(borderNode);
            // The selector is kept off the top edge, while other border nodes may use any side.
            var avoidSide = borderNode is CaseSelector ? RectangleSides.Top : RectangleSides.All;
            var bottom = topLeft.Y + borderNode.Height + OuterBorderThickness.Bottom;
            var right = topLeft.X + borderNode.Width + OuterBorderThickness.Right;
          
            var rect = new RectangleBorderNodeGuide(
                                        new SMRect(0, 0, right, bottom),
                                        avoidSide,
                                        BorderNodeDocking.Outside,
                                        OuterBorderThickness,
                                        GetAvoidRects(borderNode))
                                        {
                                            EdgeOverflow = 4
                                        };

            return rect;
        }
        
        /// <inhe/>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
		{
			return this.MakeDefaultTunnelCore<CaseTunnel>(startDiagram, endDiagram, wire);
		}

        /// <inhe/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vIvisitor = visitor as IVirtualInstrumentVisitor;
            if (vIvisitor != null)
            {
                if (vIvisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSelf)
                    base.AcceptVisitor(visitor);

                vIvisitor.VisitCaseStructure(this);

                if (vIvisitor.BaseCalling == ElementVisitorBaseCalling.AfterSelf)
                    base.AcceptVisitor(visitor);
            }
            else        
    			base.AcceptVisitor(visitor);		
        }

        /// <inhe/>
        public override void EnsureView(EnsureViewHints hints)
        {
            CoreEnsureView();
            //snap the diagram geometry to the correct location
            foreach (Diagram diagram in this.NestedDiagrams)
            {
                // Every case fills the area inside the border, so all cases share one geometry.
                diagram.Left = OuterBorderThickness.Left;
                diagram.Top = OuterBorderThickness.Top;
                diagram.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
                diagram.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
            }

            // Guarantees that a visible case exists whenever there is at least one case.
            if (SelectedCase == null && this.NestedDiagrams.Any())
            {
                SelectedCase = (CaseDiagram)this.NestedDiagrams.ElementAt(0); 
            }
        }

        /// <summary>
        /// Snaps the diagram geometry to the correct location.
        /// </summary>
        protected void CoreEnsureView()
        {
            base.EnsureView(EnsureViewHints.All);
        }

        /// <inhe/>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(NestedDiagrams.Any(), "Must have at least one case diagram.");
            return base.CheckModel(context);
        }

		/// <inhe/>
		public override NestedDiagram CreateNestedDiagram()
		{
			return CaseDiagram.Create(ElementCreateInfo.ForNew);
		}
        
        /// <summary>
        /// Adds a case to the Case Structure.  Adds tunnels as well.
        /// </summary>
        public void AddCase(CaseDiagram caseDiagram, bool wireLinkedTunnels)
		{
		    UpdateBoundsForNewCase(caseDiagram);

			AddComponent(caseDiagram);

			foreach (var borderNode in BorderNodes)
			{
                var tunnel = borderNode as CaseTunnel;
				if ( tunnel != null && tunnel.GetPrimaryTerminal(caseDiagram) == null)
					tunnel.AddInnerTerminal(caseDiagram);
		    }

            if (wireLinkedTunnels)
                  WireLinkedTunnels(caseDiagram);
		}

        /// <summary>
        /// Insert a case diagram and wire associated tunnels. Does not set the case pattern.
        /// </summary>
        public void AddCase(CaseDiagram caseDiagram)
        {
            AddCase(caseDiagram, true);
        }

        /// <summary>
        /// Creates and adds a case at the specified index.  This method will create tunnels as needed.
        /// </summary>
        /// <param name="index">The index for the new case. Index of 0 is most left index.</param>
        /// <param name="option">AddCaseOption</param>
        /// <returns>true if a case is created, false if one is not.</returns>
        public bool AddCase(int index, AddCaseOption option)
        {
            // The new value is derived from the ranges near index, before the case is inserted.
            IComparable newData = FindNextAvailableDataByIndex(index);

            // if user didn't pass in enable creation option, or there is an available data fill in the case diagram with it.
            //otherwise return false.
            if (option == AddCaseOption.CreateCaseIfNoAvailableData || newData != null)
            {
                CaseDiagram diagram = CaseDiagram.Create(ElementCreateInfo.ForNew);

                // force new case to be the selected case because it may not always be when it is inserted.
                InsertCase(index, diagram);
                if (newData != null)
                {
                    diagram.AddRange(DataRange.CreateSingleValueRange(newData));
                }
                // This is explicitly for auto-tool.
                SelectedCase = diagram;
                // Returns true whenever a case was created.
                // AddCaseForEveryEnumValue stops on false.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts a case diagram.  Adds tunnels as well.  Does not set pattern.
        /// </summary>
        public void InsertCase(int index, CaseDiagram caseDiagram, bool wireLinkedTunnels)
        {
            // Bounds are set before insertion, so a new case takes the geometry of the existing
            // cases.
            UpdateBoundsForNewCase(caseDiagram);

            ComponentsForModify.InsertTyped(index, caseDiagram);

            foreach (var borderNode in BorderNodes)
            {
                CaseTunnel tunnel = borderNode as CaseTunnel;
                if (tunnel != null && tunnel.GetPrimaryTerminal(caseDiagram) == null)
                {
                    Terminal newTerminal = tunnel.AddInnerTerminal(caseDiagram);
                    // Set the right hotspot for the new tunnel, so multi-case tunnel isn't snapped after synchronize
                    var innerTerminal = tunnel.InnerTerminals.FirstOrDefault(t => !(t == newTerminal));
                    if (innerTerminal != null && newTerminal.Hotspot != innerTerminal.Hotspot)
                    {
                        newTerminal.Hotspot = innerTerminal.Hotspot;
                    }
                }
            }

            if (wireLinkedTunnels)
                WireLinkedTunnels(caseDiagram);
        }
        /// <summary>
        /// Inserts a case diagram.  Adds tunnels as well.
        /// </summary>
        public void InsertCase(int index, CaseDiagram caseDiagram)
        {
            InsertCase(index, caseDiagram, true);
        }

        /// <summary>
        /// Updates the bounds for the new case to be on top of an existing case or the geometry of a single-case structure.
        /// Should only be done if the structure has no cases on first display.
        /// </summary>
        /// <param name="caseDiagram">New case diagram to be placed in the structure</param>
        protected void UpdateBoundsForNewCase(CaseDiagram caseDiagram)
        {
            // The first case serves as the template for size and placement. With no cases yet, the
            // structure's view is ensured first.
            var diagram = NestedDiagrams.FirstOrDefault();
            if (diagram != null)
            {
                caseDiagram.Bounds = diagram.Bounds;
            }
            else EnsureView(EnsureViewHints.All);
        }
        
        /// <inhe/>
        protected override void NestedDiagramRemoved(NestedDiagram diagram)
        {
            // Removing the default case leaves no default. DefaultCase is cleared so it never
            // points at a diagram outside this structure.
            if (DefaultCase == diagram)
                DefaultCase = null;
        }

        /// <summary>
        /// Deletes all cases that are empty (no connectables)
        /// </summary>
        public void DeleteEmptyCases()
        {
            // The list is materialized before any removal, since removal changes NestedDiagrams.
            var emptyCases = NestedDiagrams.Where(d => !d.Connectables.Any()).ToList();

            // Don't delete all cases
            if (emptyCases.Count == NestedDiagrams.Count())
                emptyCases.RemoveAt(0);

            for (int i = 0; i < emptyCases.Count; ++i)
            {
                RemoveNestedDiagram((CaseDiagram)emptyCases[i]);
            }   
        }

		/// <summary>
		/// Swaps two cases, given their patterns.
		/// </summary>
		/// <param name="pattern1">The pattern of the first case.</param>
		/// <param name="pattern2">The pattern of the second case.</param>
        public void SwapCases(string pattern1, string pattern2)
        {
            CaseDiagram diagram1 = null;
            CaseDiagram diagram2 = null;

            // The else-if means one diagram cannot match both patterns. When the patterns are
            // equal, only the first match is found, and it keeps the same pattern.
            foreach (CaseDiagram diagram in NestedDiagrams.OfType<CaseDiagram>())
            {
                if (diagram.Pattern == pattern1)
                {
                    diagram1 = diagram;
                    if (diagram2 != null)
                    {
                        break;
                    }
                }
                else if (diagram.Pattern == pattern2)
                {
                    diagram2 = diagram;
                    if (diagram1 != null)
                    {
                        break;
                    }
                }
            }

            // If only one pattern is found, that case still takes the other pattern.
            if (diagram1 != null)
            {
                diagram1.SetAndNormalizePattern(pattern2);
            }

            if (diagram2 != null)
            {
                diagram2.SetAndNormalizePattern(pattern1);
            }
        }

        /// <summary>
        /// Checks whether every available selector value is already handled by a case.
        /// </summary>
        /// <returns>True if no unused selector value remains; otherwise False.</returns>
        public bool CaseExistsForAllEnumMembers()
        {
            // Passing an index past the last case makes the search start from 0 rather than from a
            // case's range.
            int index = NestedDiagrams.Count();
            return this.FindNextAvailableDataByIndex(index) == null;
        }

        /// <summary>
        /// While data exists, add a case with that data.
        /// </summary>
        public void AddCaseForEveryEnumValue()
        {
            int index = NestedDiagrams.Count();
            // Each call appends a case with the next unused value. The loop ends once no value
            // remains, or once one addition finds none.
            while (this.AddCase(index, AddCaseOption.DoNotAddCaseIfNoAvailableData))
            {
                index++;
            }
        }

        /// <summary>
        /// Finds the next selector value not covered by any case, searching outward from data.
        /// increment and decrement define the step for T. Returns null when the ranges cannot be
        /// combined or when one range spans the whole domain.
        /// </summary>
        private IComparable FindNextAvailableData<T>(T data, Func<IComparable, T> increment, Func<IComparable, T> decrement)
            where T : IComparable
        {
            // Only ranges whose type matches data are considered. Ranges of other kinds are
            // ignored rather than converted.
            var existingRanges = (from diagram in this.NestedDiagrams
                from range in ((CaseDiagram)diagram).Ranges
                where range.DataType == DataExtensions.GetValriTor(data)
                select range).ToList();
            // The merge below only works on a sorted list, because it compares each range only
            // with the last merged one.
            existingRanges.Sort(new DataRangeComparer(this.SelectorType, this.StringComparisonType));

            // aggregate all overlapping, bordering or duplicate data ranges
            List<DataRange> aggregatedRanges;
            try
            {
                // Merges overlapping or adjacent ranges so a gap is found only where a value is
                // really unused. For example, cases 0..2 and 3 border each other and become 0..3,
                // so a start of 1 yields 4 instead of 3.
                aggregatedRanges = existingRanges.Aggregate(new List<DataRange>(),
                    (listSoFar, range) =>
                    {
                        // nothing here so far, just add it
                        if (listSoFar.Count <= 0)
                        {
                            listSoFar.Add(range);
                        }
                        else
                        {
                            // merge the last item on the list so far with the current range item
                            // if they overlap each other or border each other
                            // otherwise put them separate on the list
                            var lastRange = listSoFar.Last();
                            // Bordering uses increment, so ranges of type T are adjacent when the
                            // high value of one plus one step equals the low value of the next.
                            if (lastRange.IsOverlapping(range, this.StringComparisonType) ||
                                lastRange.IsBordering(range, increment))
                            {
                                listSoFar.RemoveAt(listSoFar.Count - 1);
                                listSoFar.Add(lastRange.AggregateOverlappingOrBorderingDataRanges(
                                    range, this.StringComparisonType));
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
                // combining the data ranges failed, so no next available data can be determined
                return null;
            }

            // find the next available data past the range that contains the data
            using (var rangeEnumerator = aggregatedRanges.GetEnumerator())
            {
                while (rangeEnumerator.MoveNext())
                {
                    // Only the first merged range that contains data matters. The merged ranges
                    // never overlap, so at most one can contain it.
                    if (rangeEnumerator.Current.ValueInRange(data, this.StringComparisonType))
                    {
                        // if the range goes to positive infinity, look for the value just below its low value
                        if (rangeEnumerator.Current.IsRangeToPositiveInfinity)
                        {
                            // if it is both, then there is no next range, and no next available data
                            if (rangeEnumerator.Current.IsRangeToNegativeInfinity)
                            {
                                return null;
                            }
                            else
                            {
                                return decrement(rangeEnumerator.Current.LowValue);
                            }
                        }

                        // For example, merged range 10..12 containing the start value yields 13.
                        return increment(rangeEnumerator.Current.HighValue);
                    }
                }
            }

            // previous max doesn't exist in any range, so add it
            return (IComparable) data;
        }

        private IComparable FindNextAvailableData(sbyte startValue)
        {
            return this.FindNextAvailableData(startValue, x => (sbyte)((sbyte)x + 1), x => (sbyte)((sbyte)x - 1));
        }

        private IComparable FindNextAvailableData(short startValue)
        {
            return this.FindNextAvailableData(startValue, x => (short)((short)x + 1), x => (short)((short)x - 1));
        }

        private IComparable FindNextAvailableData(int startValue)
        {
            return this.FindNextAvailableData(startValue, x => (int)x + 1, x => (int)x - 1);
        }

        private IComparable FindNextAvailableData(long startValue)
        {
            return this.FindNextAvailableData(startValue, x => (long)x + 1, x => (long)x - 1);
        }

        /// <summary>
        /// Enum selectors are searched over the declared members, not by stepping, because member
        /// values need not be contiguous. Members at or above startValue are tried in ascending
        /// order, then members below it in descending order. The first member not covered by a case
        /// wins.
        /// </summary>
        private IComparable FindNextAvailableEnumData(long startValue)
        {
            var existingRanges = (from diagram in this.NestedDiagrams
                from range in ((CaseDiagram) diagram).Ranges
                where range.DataType == DataExtensions.GetValriTor(startValue)
                select range).ToList();

            // Now sort by value
            existingRanges.Sort(new DataRangeComparer(this.SelectorType, this.StringComparisonType));

            // Member values are compared as uint, so startValue is narrowed the same way.
            var aValue = (uint)startValue;

            // Comparisons for sorting the enum values
            Comparison<ValriTor> type1Comparison =
                    (type, valriTor) => type.GetValue().CompareTo(valriTor.GetValue());

            Comparison<ValriTor> type2Comparison =
                    (type, valriTor) => valriTor.GetValue().CompareTo(type.GetValue());

            // Get the list of enum values that are less than startValue and greater than or equal to startValue
            List<ValriTor> lessThanList = this.SelectorType.GetMembers().Where(member => member.GetValue() < aValue).ToList();
            List<ValriTor> greaterThanList = this.SelectorType.GetMembers().Where(member => member.GetValue() >= aValue).ToList();

            // Sort the lists
            lessThanList.Sort(type2Comparison);
            greaterThanList.Sort(type1Comparison);

            // matchFunc captures this variable, so each assignment in the loops below changes the
            // value being tested.
            long currentEnumAsInt = -1;
            Predicate<DataRange> matchFunc = range => range.ValueInRange(currentEnumAsInt, this.StringComparisonType);
            // Iterate greater than or equal to list to see if we find a value that's not already used
            foreach (ValriTor enumType in greaterThanList)
            {
                currentEnumAsInt = enumType.GetValue();
                if (!existingRanges.Exists(matchFunc))
                {
                    return currentEnumAsInt;
                }
            }

            // Otherwise, go through the less than list to see if we find a value.  
            foreach (ValriTor enumType in lessThanList)
            {
                currentEnumAsInt = enumType.GetValue();
                if (!existingRanges.Exists(matchFunc))
                {
                    return currentEnumAsInt;
                }
            }

            // Every enum member already has a case.
            return null;
        }

        private IComparable FindNextAvailableData(byte startValue)
        {
            return this.FindNextAvailableData(startValue, x => (byte)((byte)x + 1), x => (byte)((byte)x - 1));
        }

        private IComparable FindNextAvailableData(ushort startValue)
        {
            return this.FindNextAvailableData(startValue, x => (ushort)((ushort)x + 1), x => (ushort)((ushort)x - 1));
        }

        private IComparable FindNextAvailableData(uint startValue)
        {
            return this.FindNextAvailableData(startValue, x => (uint)x + 1, x => (uint)x - 1);
        }

        private IComparable FindNextAvailableData(ulong startValue)
        {
            return this.FindNextAvailableData(startValue, x => (ulong)x + 1, x => (ulong) x - 1);
        }

        /// <summary>
        /// A Boolean has only two values, so stepping in either direction flips it. If the start
        /// value is used, the other value is proposed. If both are used, the merged range covers
        /// the start value and the search finds no free value.
        /// </summary>
        private IComparable FindNextAvailableData(bool startValue)
        {
            // Booleans are simply toggled, both for increment and decrement
            return this.FindNextAvailableData(startValue, x => !(bool) x, x => !(bool) x);
        }

        /// <summary>
        /// Find the next unused data value given the range.
        /// </summary>
        /// <param name="startRange">The range that data cannot belong to.</param>
        /// <returns>The next available data value; null if no such data value exists.</returns>
        public IComparable FindNextAvailableData(DataRange startRange)
        {
            // The starting value, based upon whether the starting range went to infinity or not
            var startVal = startRange.IsRangeToPositiveInfinity ? startRange.LowValue : startRange.HighValue;

            // depending on the range type, adding a value may need to be done in different ways.
            // Cast and find the next available data value
            switch (this.SelectorType.GetKind())
            {
                // Each integer kind gets its own overload so that stepping keeps the selector's
                // width and signedness.
                case ValriTorKind.I1:
                    return this.FindNextAvailableData((sbyte)startVal);
                case ValriTorKind.I2:
                    return this.FindNextAvailableData((short)startVal);
                case ValriTorKind.I4:
                    return this.FindNextAvailableData((int)startVal);
                case ValriTorKind.I8:
                    return this.FindNextAvailableData((long)startVal);
                case ValriTorKind.UI1:
                    return this.FindNextAvailableData((byte)startVal);
                case ValriTorKind.UI2:
                    return this.FindNextAvailableData((ushort)startVal);
                case ValriTorKind.UI4:
                    return this.FindNextAvailableData((uint)startVal);
                case ValriTorKind.UI8:
                    return this.FindNextAvailableData((ulong)startVal);
                case ValriTorKind.Enum:
                    // Enum values travel as long here, because the starting range for an enum is
                    // built as Int64.
                    return this.FindNextAvailableEnumData((long)startVal);
                case ValriTorKind.Boolean:
                    return this.FindNextAvailableData((bool)startVal);
            }

            // error selectors are handled like booleans
            if (this.SelectorType.IsError())
                return this.FindNextAvailableData((bool) startVal);

            // no next value for any other selector type
            return null;
        }

        /// <summary>
        /// Iterates over data ranges high-to-low, starting with modelDiagrams[startingIndex], then low-to-high, starting with modelDiagrams[startingIndex + 1].
        /// </summary>
        /// <param name="startingIndex">The index of the diagram.</param>
        /// <returns>The iterated ranges.</returns>
        private IEnumerable<DataRange> IterateOverDataRangesInPreferredOrder(int startingIndex)
        {
            // Ranges are taken from the case at startingIndex, then from the cases to its left,
            // nearest first, then from the cases to its right. An index at or past the last case
            // yields nothing.
            List<NestedDiagram> modelDiagrams = this.NestedDiagrams.ToList();

            if (startingIndex < modelDiagrams.Count)
            {
                for (int i = startingIndex; i >= 0; i--)
                {
                    foreach (DataRange range  in ((CaseDiagram)modelDiagrams[i]).Ranges)
                    {
                        yield return range;
                    }
                }

                for (int i = startingIndex + 1; i < modelDiagrams.Count; i++)
                {
                    foreach (DataRange range in ((CaseDiagram)modelDiagrams[i]).Ranges)
                    {
                        yield return range;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the range that seeds the search: the nearest range of the selector's type, looking
        /// from index outward. Error selectors use Boolean ranges and enums use Int64, matching how
        /// their values are stored.
        /// </summary>
        private DataRange GetStartingRangeForFindNextAvailableDataSearch(int index)
        {
            var caseSelectorType = this.SelectorType;
            
            if (caseSelectorType.IsError())
            {
                caseSelectorType = PFTypes.Boolean;
            }
            else if (caseSelectorType.IsEnumeration())
            {
                caseSelectorType = PFTypes.Int64;
            }
            
            // find the next range that has the same type as the case selector type, and use it as a starting point for finding the
            // next available data
            foreach (DataRange dataRange in IterateOverDataRangesInPreferredOrder(index))
            {
                if (dataRange.DataType.EqualsWithoutModifiers(caseSelectorType))
                {
                    return dataRange;
                }
            }
            
            // if there are no data ranges, then treat 0 as the starting range data value
            return DataRange.CreateSingleValueRange(DataRange.ConvertValue(0, PFTypes.Int32, caseSelectorType));
        }

        /// <summary>
        /// Finds the next unused data value near activeIndex.
        /// </summary>
        /// <param name="activeIndex">The index around which to search.</param>
        /// <returns>The next available data value; null if no such data value exists.</returns>
        public IComparable FindNextAvailableDataByIndex(int activeIndex)
        {
            return this.FindNextAvailableData(this.GetStartingRangeForFindNextAvailableDataSearch(activeIndex));
        }

        #region IDataTypeReferenceOwner Members

        /// <inhe/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            this.SelectorType = dataType;
        }

        /// <inhe/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return this.SelectorType;
        }

        #endregion

        #region IAdaptable Overrides

        /// <inhe/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                
                searchableService.SearchableProperties =
                    searchableService.SearchableProperties.Concat(
                        this.NestedDiagrams.OfType<CaseDiagram>().Select(
                            caseDiagram => new SearchableProperty(caseDiagram.Pattern)));

                // Replace rewrites every case pattern and renormalizes it, not only the patterns
                // that matched the search.
                searchableService.ReplaceFunction = replaceInfo =>
                {
                    foreach (CaseDiagram caseDiagram in this.NestedDiagrams.OfType<CaseDiagram>())
                    {
                        string pattern = caseDiagram.Pattern;
                        pattern = pattern.ReplaceTextInField(replaceInfo.OldText, replaceInfo.NewText);
                        caseDiagram.SetAndNormalizePattern(pattern);
                    }
                };

                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }

        #endregion

        #region Dynamic Property Symbols

        /// <summary>
        /// Gets dynamic property symbols for this element
        /// </summary>
        public static readonly new PropertySymbol AutoGrowPropertySymbol =
            Structure.ExposeAutoGrowProperty<CaseStructure>(defaultValue: true);

        /// <summary>
        /// Represents the XML Name DataType
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<CaseStructure>(
                "DataType",
                owner => owner.SelectorType,
                (owner, value) => owner.SelectorType = (ValriTor) value,
                VIPropertySerializers.CaseStructureDataTypeSerializer,
                PFTypes.Boolean);

        /// <summary>
        /// Represents the XML Name IgnoreCase
        /// </summary>
        public static readonly PropertySymbol IgnoreCasePropertySymbol =
            ExposeStaticProperty<CaseStructure>(
                "IgnoreUpperLowerCase",
                owner => owner.IgnoreUpperLowerCase,
                (owner, value) => owner.IgnoreUpperLowerCase = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Represents the XML Name DefaultCase
        /// </summary>
        public static readonly PropertySymbol DefaultCaseIdReferencePropertySymbol =
            ExposeStaticProperty<CaseStructure>(
                "Default",
                obj => obj.DefaultCase,
                (obj, value) => obj.DefaultCase = (CaseDiagram) value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer,
                null);



        #endregion

        /// <inhe/>
        public static readonly string CaseStructurePostParseFixupName = "SetupCaseStructure".NotLocalized();

        /// <summary>
        /// Runs after parsing. It adopts the parsed selector, supplies a selector type when none
        /// was loaded, and assigns roles to tunnel terminals.
        /// </summary>
        private static void FixupCaseStructure(Element element, IElementServices services)
        {
            var thiz = (CaseStructure)element;

            thiz.EnsureView(EnsureViewHints.All);

            // Set up the first selector border node found among the components.
            var firstSelector = thiz.Components.OfType<CaseSelector>().FirstOrDefault();

            if (firstSelector != null)
            {
                var terminal = firstSelector.BorderNodeTerminals.First();
                terminal.Direction = Direction.Out;

                // If neither the terminal nor the loaded type gives a type, the selector falls
                // back to Boolean, the same default as DataTypePropertySymbol.
                if (terminal.DataType.IsUnset() || terminal.DataType.IsVoid())
                {
                    if (thiz.LoadSelectorType.IsUnset() || thiz.LoadSelectorType.IsVoid())
                    {
                        terminal.DataType = PFTypes.Boolean;
                    }
                    else
                    {
                        terminal.DataType = thiz.LoadSelectorType;
                    }
                }

                // Match the hotspots for backwards compatibility.
                terminal.Hotspot = TerminalHotspots.Input1;

                thiz.Selector = firstSelector;
            }
            
            // Patch Tunnels that are handled differently from CaseStructure 9.0 to newer ones.
            foreach (var tunnel in thiz.BorderNodes.OfType<CaseTunnel>().ToList())
            {
                // A loaded tunnel must have one outer terminal plus exactly one inner terminal per
                // case. Any other count makes the file unreadable.
                if (tunnel.Terminals.Count() == thiz.NestedDiagrams.Count() + 1)
                {
                    var containingTerminal = tunnel.BorderNodeTerminals.First();
                    containingTerminal.Primary = true;
                    containingTerminal.Role = BorderNodeTerminalRole.AllCases;

                    if (tunnel.TerminalIdentifiersMatchAliasParent)
                        thiz.AddTerminalAlias(containingTerminal);

                    var diagrams = thiz.NestedDiagrams.GetEnumerator();
                    var terminals = tunnel.BorderNodeTerminals.GetEnumerator();
                    // Skips the first terminal, which is the outer one marked AllCases above. The
                    // remaining terminals are paired with the cases in order.
                    terminals.MoveNext();
                    while (terminals.MoveNext() && diagrams.MoveNext())
                    {
                        terminals.Current.Primary = true;
                        terminals.Current.Role = BorderNodeTerminalRole.SingleCase;
                        diagrams.Current.AddTerminalAlias(terminals.Current);
                    }
                }
                else
                {
                    throw new InvalidParseException(
                        "Attempting to setup tunnels on CaseStructure ID=".NotLocalized() + thiz.Identifier
                        + " at post-parse fixup, CaseStructure has malformed tunnel without enough terminals.".NotLocalized());
                }
                tunnel.EnsureView(EnsureViewHints.All);
            }
        }
    }
}
