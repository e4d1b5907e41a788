using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Encapsulates the expansion of range of actions associated with the case structure.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "This class is instantiated in the Serializable dataSet.")]
    public sealed class CaseSelector : BorderNode
    {
        private readonly List<CaseSelectorRange> _ranges;
        private int _defaultDiagramIndex;

        /// <summary>
        /// Constructing a selector registers it with its parent structure, so a case structure
        /// always has exactly the selector it builds.
        /// </summary>
        internal CaseSelector(CaseStructure parentStructure) : base(parentStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");

            _ranges = new List<CaseSelectorRange>();
            // A default index of -1 means there is no default diagram.
            _defaultDiagramIndex = -1;

            // The single input terminal starts as Void until SetDataType gives it the selector's
            // type.
            CreateStandardTerminals(Direction.Input, 1, 1, SolvaNia.Void);
            parentStructure.AssociateCaseSelector(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseSelector"/> class.
        /// </summary>
        /// <param name="newParentCaseStructure">The parent Case Structure.</param>
        /// <param name="nodeToCopy">The next to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        private CaseSelector(CaseStructure newParentCaseStructure, CaseSelector nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentCaseStructure, nodeToCopy, copyInfo)
        {
            // Ranges are rebuilt as new objects that share the same DataRange values, so later
            // range edits on the copy do not affect the original.
            _ranges = nodeToCopy.Ranges.Select(r => new CaseSelectorRange(r.Range, r.DiagramIndex)).ToList();
            DefaultDiagramIndex = nodeToCopy.DefaultDiagramIndex;
            // Re-association points the copied structure at this copy rather than at the source
            // selector.
            newParentCaseStructure.AssociateCaseSelector(this);
        }

        /// <summary>
        /// Sets the data type of this value.
        /// </summary>
        /// <param name="type">The type to change to.</param>
        /// <remarks>Note this assumes that the underlying type is a scalar.</remarks>
        public void SetDataType(ValriTor type)
        {
            SetAllDataTypes(type);
        }

        #region INodeMethods

        /// <summary>
        /// Invoked by <see cref="NodeCopyInfo.CopyNode"/> for each copied node.
        /// </summary>
        /// <param name="newParentNode">The parent node.</param>
        /// <param name="copyInfo">Information about this node copy.</param>
        /// <returns>A copy of the input object.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CaseSelector((CaseStructure)newParentNode, this, copyInfo);
        }

        #endregion

        #region Selector Properties

        /// <summary>Gets the selector node's 'Node' terminal.</summary>
        /// <value>The selector node's 'Node' terminal.</value>
        /// <remarks>This is a wrapper for convenience with the API.</remarks>
        public Terminal OuterTerminal => Terminals.First();

        /// <summary>
        /// Gets or sets the default case. An exception is thrown if there is out of range error.
        /// </summary>
        /// <value>The default case.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">When the value is not a valid diagram index.</exception>
        public int DefaultDiagramIndex
        {
            get { return _defaultDiagramIndex; }
            set
            {
                // -1 is allowed to mean no default; the index is not checked against the diagram
                // count here.
                Verifier.Verify(value, (value >= -1), ExceptionGenerator.ArgumentOutOfRange, "value");
                _defaultDiagramIndex = value;
                NotifyPropertyChange("DefaultDiagramIndex");
            }
        }

        /// <summary>
        /// Gets a read only list of case selector ranges.
        /// </summary>
        public ReadOnlyCollection<CaseSelectorRange> Ranges => _ranges.AsReadOnly();
        #endregion

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCaseSelector(this);
        }

        /// <summary>
        /// Adds a case range to the selector.
        /// </summary>
        /// <param name="diagramIndex">The diagram case.</param>
        /// <param name="range">The range to be applied to the current diagram.</param>
        /// <returns>The newly created <see cref="CaseSelectorRange"/>.</returns>
        public CaseSelectorRange CreateRange(int diagramIndex, DataRange range)
        {
            // A range may only point at a diagram that already exists, so diagrams must be created
            // before their ranges.
            Verifier.Verify(diagramIndex, diagramIndex >= 0 && diagramIndex < ParentStructure.Diagrams.Count,
                ExceptionGenerator.ArgumentOutOfRange, "diagramIndex");

            var csr = new CaseSelectorRange(range, diagramIndex);

            _ranges.Add(csr);
            NotifyPropertyChange("Ranges");

            return csr;
        }

        /// <summary>
        /// Removes the range with the specified index from the list of ranges.
        /// </summary>
        /// <param name="rangeIndex">The range index to remove.</param>
        public void RemoveRange(int rangeIndex)
        {
            Verifier.Verify(rangeIndex, rangeIndex >= 0 && rangeIndex < Ranges.Count,
                ExceptionGenerator.ArgumentOutOfRange, "rangeIndex");

            _ranges.RemoveAt(rangeIndex);
            NotifyPropertyChange("Ranges");
        }

        /// <summary>
        /// Gets the active diagram for a given select value.
        /// </summary>
        /// <param name="selectValue">The select value from which to compute the active diagram index.</param>
        /// <returns>The index of the diagram that is active for the selector value.</returns>
        public int GetActiveDiagramIndexForValue(object selectValue)
        {
            // If no range matches, the default index is returned, which may be -1.
            int diagramIndex = DefaultDiagramIndex;
            var selectorType = OuterTerminal.DataType;

            if (selectorType.IsString())
            {
                string selectorValue = System.Convert.ToString(selectValue, CultureInfo.InvariantCulture);
                foreach (var range in Ranges)
                {
                    // For strings the first matching range wins; the numeric and Boolean branches
                    // below instead let the last match win.
                    if (range.CaseWithinRange(selectorValue))
                    {
                        diagramIndex = range.DiagramIndex;
                        break;
                    }
                }
            }
            else if (selectorType.IsBoolean())
            {
                bool booleanValue = System.Convert.ToBoolean(selectValue, CultureInfo.InvariantCulture);
                foreach (var range in Ranges)
                {
                    // This assumes each Boolean range stores its value in HighValue; a range with
                    // a non-Boolean HighValue makes the cast throw.
                    if (booleanValue == (bool)range.Range.HighValue)
                    {
                        diagramIndex = range.DiagramIndex;
                    }
                }
            }
            else if (selectorType.IsError())
            {
                // Only the first field of the error cluster decides the case, the error status
                // flag.
                var cluster = (ICluster)selectValue;
                bool errorValue = System.Convert.ToBoolean(cluster[0], CultureInfo.InvariantCulture);

                foreach (var range in Ranges)
                {
                    if (errorValue == (bool)range.Range.HighValue)
                    {
                        diagramIndex = range.DiagramIndex;
                    }
                }
            }
            else if (selectorType.IsUInt64())
            {
                ulong value;
                if (selectValue is Number)
                {
                    // Number values are converted explicitly; other values go through Convert,
                    // which throws on values it cannot convert or that are out of range.
                    value = (ulong)(Number)selectValue;
                }
                else
                {
                    value = System.Convert.ToUInt64(selectValue, CultureInfo.InvariantCulture);
                }

                foreach (var range in Ranges)
                {
                    if (range.CaseWithinRange(value))
                    {
                        diagramIndex = range.DiagramIndex;
                    }
                }
            }
            else
            {
                // All other selector types, such as signed integers and enums, are compared as
                // 64-bit signed values.
                long value;
                if (selectValue is Number)
                {
                    value = (long)(Number)selectValue;
                }
                else
                {
                    value = System.Convert.ToInt64(selectValue, CultureInfo.InvariantCulture);
                }

                foreach (var range in Ranges)
                {
                    if (range.CaseWithinRange(value))
                    {
                        diagramIndex = range.DiagramIndex;
                    }
                }
            }

            return diagramIndex;
        }

        /// <summary>
        /// Determines if the current <paramref name="compareAgainst"/> is functionally equivalent to the current structure.
        /// </summary>
        /// <param name="compareAgainst">The case selector to compare against.</param>
        /// <returns>True if the structure is functionally equivalent; false otherwise.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            // The base check has already passed, so compareAgainst is taken to be a CaseSelector
            // here.
            var compareSelector = (CaseSelector)compareAgainst;

            // Check if the case selectors have the same number of ranges.
            if (Ranges.Count != compareSelector.Ranges.Count)
                return false;

            // Check if both case structures have a valid default diagram. If not, then they are not equivalent.
            if ((DefaultDiagramIndex == -1) ^ (compareSelector.DefaultDiagramIndex == -1))
                return false;

            // Check if the same ranges exist in both case structures.
            var thisRanges = new HashSet<DataRange>(Ranges.Select(r => (DataRange)r.Range));
            // Ranges are compared as sets, so order does not matter, but duplicate ranges
            // collapse; the count check above partly guards against that.
            var compRanges = new HashSet<DataRange>(compareSelector.Ranges.Select(r => (DataRange)r.Range));

            if (!thisRanges.SetEquals(compRanges))
                return false;

            // Check if the diagram being executed per range is the same for each ranges.
            var diagramIndexMap = new Dictionary<int, int>();
            foreach (var thisRange in Ranges)
            {
                foreach (var compRange in compareSelector.Ranges)
                {
                    if (!thisRange.Range.Equals(compRange.Range))
                        continue;

                    int value;
                    // The map requires each of this selector's diagram indices to go to one single
                    // index in the other, so the diagrams may be numbered differently but must be
                    // grouped the same way.
                    if (diagramIndexMap.TryGetValue(thisRange.DiagramIndex, out value))
                    {
                        if (value != compRange.DiagramIndex)
                            return false;
                    }
                    else
                    {
                        diagramIndexMap.Add(thisRange.DiagramIndex, compRange.DiagramIndex);
                    }
                }
            }

            // Values that match no range go to the default diagram, so the defaults must
            // correspond under the same diagram mapping.
            if (DefaultDiagramIndex != -1)
            {
                int mappedDefault;
                if (diagramIndexMap.TryGetValue(DefaultDiagramIndex, out mappedDefault))
                {
                    if (mappedDefault != compareSelector.DefaultDiagramIndex)
                        return false;
                }
                else if (diagramIndexMap.ContainsValue(compareSelector.DefaultDiagramIndex))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
