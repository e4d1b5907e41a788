using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wraps a ConnectorPane instance. Supports ConnectorPaneTerminals.
    /// </summary>
    public class ConnectorPaneWrapper : ContentWrapper
    {
        #region Fiedls

        /// <summary>
        /// Name of the list view layout property.
        /// </summary>
        private static readonly string ListViewLayoutProperty = LocalizationHelpers.NotLocalized("ConnectorPane_ListViewLayout");

        #endregion

        /// <summary>
        /// Gets reference to wrapped ConnectorPane instance.
        /// </summary>
        public ConnectorPane SpecificConnectorPane
        {
            get { return (ConnectorPane)Content; }
        }

        /// <summary>
        /// Gets type of wrapped ConnectorPane.
        /// </summary>
        public static Type ConnectorPaneType
        {
            get { return typeof(ConnectorPane); }
        }

        /// <summary>
        /// Gets Width of wrapped ConnectorPane.
        /// </summary>
        public float Width
        {
            get { return SpecificConnectorPane.Width; }
        }

        /// <summary>
        /// Gets Heigth of wrapped ConnectorPane.
        /// </summary>
        public float Height
        {
            get { return SpecificConnectorPane.Height; }
        }

        /// <summary>
        /// Represents a ConnectorPane template.
        /// </summary>
        public static readonly ArtificialPropertySymbol TemplatePropertySymbol = new ArtificialPropertySymbol("Template_Change", Resources.LocalizedStrings.Element_TemplateChange_PropertyName, (owner, source, target, types) =>
        {
            // Both values must be strings, since CustomizeCompareResult passes the templates'
            // ToString results.
            Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
            Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");
            return new ArtificialPropertyDifferenceDescription(owner, source, target, TemplatePropertySymbol, types);
        });

        /// <summary>
        /// Left empty until the Bounds setter is used. Empty means "derive from Width and Height".
        /// </summary>
        private SMRect _bounds = SMRect.EmptySMRect;

        /// <summary>
        /// Represents a list view layout of a ConnectorPane.
        /// </summary>
        public static readonly ArtificialPropertySymbol ListViewLayoutPropertySymbol = new ArtificialPropertySymbol(ListViewLayoutProperty, Resources.LocalizedStrings.ConnectorPane_ListView_Layout, (owner, source, target, types) =>
        {
            return new ArtificialPropertyDifferenceDescription(owner, source, target, ListViewLayoutPropertySymbol, types);
        });

        /// <summary>
        /// Initializes a new instance of the ConnectorPaneWrapper class.
        /// </summary>
        /// <param name="connectorPane">ConnectorPane which will be wrapped</param>
        /// <param name="ownerWrapper">Owner wrapper.</param>
        public ConnectorPaneWrapper(ConnectorPane connectorPane, ContentWrapper ownerWrapper)
            :
            base(connectorPane, ownerWrapper)
        {
            SpecificConnectorPane.Terminals.Where(x => x.IsConnected).ToList().Sort(
            (terminalX, terminalY) => terminalX.ListViewHotspot.Y != terminalY.ListViewHotspot.Y ?
                                    terminalX.ListViewHotspot.Y.CompareTo(terminalY.ListViewHotspot.Y) : terminalX.ListViewHotspot.X.CompareTo(terminalY.ListViewHotspot.X));
        }

        /// <summary>
        /// Gets or sets ConnectorPane bounds, usually used to construct the template.
        /// </summary>
        public override SMRect Bounds
        {
            get
            {
                // While no bounds have been assigned, the pane's current size at the origin is
                // returned, so the value follows later size changes.
                if (!_bounds.IsEmpty)
                {
                    return _bounds;
                }
                return new SMRect(0, 0, SpecificConnectorPane.Width, SpecificConnectorPane.Height);
            }

            internal set
            {
                // Both are set so the base bounds and this override return the same value.
                base.Bounds = value;
                _bounds = value;
            }
        }

        /// <summary>
        /// Returns the follower pairs of the base wrapper, leaving out pairs that hold connector pane terminals.
        /// </summary>
        /// <param name="source">Source element.</param>
        /// <param name="target">Target element.</param>
        /// <param name="matchResultSet">Match result set of compared source and target.</param>
        /// <returns>List of pairs to be compared.</returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // Terminal pairs are removed from the generic follower comparison because
            // CustomizeCompareResult matches and compares them itself. Keeping them would report
            // each terminal twice.
            return base.GetFollowerPairsToCompare(source, target, matchResultSet).Where(x => (!(x.Key is ConnectorPaneTerminalWrapper)) && !(x.Value is ConnectorPaneTerminalWrapper)).ToList();
        }

        /// <summary>
        /// Overrides standard GetDifferenceTypesForDynamicProperty.
        /// </summary>
        /// <param name="propertySymbol">Property symbol.</param>
        /// <param name="sourceValue">Source value.</param>
        /// <param name="targetValue">Target value.</param>
        /// <returns>Difference type use to compare the content.</returns>
        protected override DifferenceTypes GetDifferenceTypesForDynamicProperty(PropertySymbol propertySymbol, object sourceValue, object targetValue)
        {
            // Changes to pane size and list view size are reported as visual only, not functional.
            if (propertySymbol == ConnectorPane.HeightPropertySymbol || propertySymbol == ConnectorPane.WidthPropertySymbol || propertySymbol == ConnectorPane.ListViewHeightPropertySymbol || propertySymbol == ConnectorPane.ListViewWidthPropertySymbol)
            {
                return DifferenceTypes.VisualChanged;
            }

            return base.GetDifferenceTypesForDynamicProperty(propertySymbol, sourceValue, targetValue);
        }

        /// <summary>
        /// Compare the matched connector pane, create different description between
        /// them and add the description to the compare result.
        /// </summary>
        /// <param name="target">The matched connector pane of the source</param>
        /// <param name="matchResult">Match result of these two</param>
        /// <param name="compareResult">Compare result will be updated with
        /// different description</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // remove the size difference from the result
            if (compareResult.DifferenceDescriptions.Contains(SizePropertySymbol))
            {
                // The loop breaks right after Remove, so the enumerator never advances over the
                // changed collection. Only the first size description is dropped.
                foreach (var description in compareResult.DifferenceDescriptions)
                {
                    if (description.Symbol == ContentWrapper.SizePropertySymbol)
                    {
                        compareResult.Remove(description);
                        break;
                    }
                }
            }

            // Get template change
            ConnectorPaneWrapper targetWrapper = target as ConnectorPaneWrapper;
            // These bounds come from Width and Height, not from the Bounds property, so a value
            // assigned through the Bounds setter does not change the template. Target must be a
            // ConnectorPaneWrapper, or reading its Width fails.
            SMRect sourceBounds = new SMRect(0, 0, Width, Height);
            SMRect targetBounds = new SMRect(0, 0, targetWrapper.Width, targetWrapper.Height);

            // Templates use every terminal's Hotspot, connected or not. The list view layout is
            // handled separately through ListViewHotspot.
            NodeTerminalsTemplate template = GetConnectorPaneTemplate(SpecificConnectorPane.Terminals, sourceBounds);
            NodeTerminalsTemplate targetTemplate = GetConnectorPaneTemplate(targetWrapper.SpecificConnectorPane.Terminals, targetBounds);

            // add the template difference if template number is not equal
            if (!template.EqualHotspotsNumber(targetTemplate))
            {
                ArtificialPropertyDifferenceDescription difference = TemplatePropertySymbol.CreateDifference(compareResult, template.ToString(), targetTemplate.ToString(), DifferenceTypes.VisualChanged);
                compareResult.Add(difference);
            }

            // Compare connector pane terminals
            ICollection<ConnectorPaneTerminalWrapper> terminalsSource = GetTerminalSubComponents(Followers);
            ICollection<ConnectorPaneTerminalWrapper> terminalsTarget = GetTerminalSubComponents(target.Followers);

            // Match the connector pane terminals
            MatchConnectorPaneTerminals(terminalsSource, matchResult, target as ConnectorPaneWrapper);

            // Compare the matched terminals
            CompareConnectorPaneTerminals(terminalsSource, terminalsTarget, matchResult, compareResult);

            // compare the list view layout
            CompareListView(terminalsSource, terminalsTarget, matchResult, compareResult);
        }

        /// <summary>
        /// Get connector pane custom component from wrapper collection.
        /// </summary>
        /// <param name="elements">Collection of elements</param>
        /// <returns>get a list of connector pane terminal</returns>
        private ICollection<ConnectorPaneTerminalWrapper> GetTerminalSubComponents(IEnumerable<ElementWrapper> elements)
        {
            // get all connector pane terminals from the element
            Collection<ConnectorPaneTerminalWrapper> terminals = new Collection<ConnectorPaneTerminalWrapper>();
            foreach (ElementWrapper element in elements)
            {
                ConnectorPaneTerminalWrapper terminal = element as ConnectorPaneTerminalWrapper;
                if (terminal != null)
                {
                    terminals.Add(terminal);
                }
            }

            return terminals;
        }

        #region List View Related

        /// <summary>
        /// Compare list view layout of source and target
        /// </summary>
        /// <param name="terminalsSource">Terminals of source</param>
        /// <param name="terminalsTarget">Terminals of target</param>
        /// <param name="matchResult">Match result of source and target</param>
        /// <param name="compareResult">Compare result will be updated when
        /// the list view layout changed</param>
        private void CompareListView(ICollection<ConnectorPaneTerminalWrapper> terminalsSource, ICollection<ConnectorPaneTerminalWrapper> terminalsTarget, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // Check if the list view layout changed
            bool differenceInListView = AnyDifferenceOnListViewTerminalConnection(
                terminalsSource.Where(terminal => terminal.SpecificConnectorPaneTerminal.Parameter != null),
                terminalsTarget.Where(terminal => terminal.SpecificConnectorPaneTerminal.Parameter != null),
                matchResult);

            // Add difference if the list view layout changed
            if (differenceInListView)
            {
                // The difference carries null values because it only flags that the layout
                // changed. It is FunctionalChanged, whereas a template change is VisualChanged.
                ArtificialPropertyDifferenceDescription difference = ListViewLayoutPropertySymbol.CreateDifference(compareResult, null, null, DifferenceTypes.FunctionalChanged);
                compareResult.Add(difference);
            }
        }

        /// <summary>
        /// Check if the terminals have difference which made list view layout changed
        /// </summary>
        /// <param name="terminalsSource">Terminals of source</param>
        /// <param name="terminalsTarget">Terminals of target</param>
        /// <param name="matchResult">Match result of source and target</param>
        /// <returns>True if the list view layout changed, otherwise false</returns>
        private bool AnyDifferenceOnListViewTerminalConnection(IEnumerable<ConnectorPaneTerminalWrapper> terminalsSource, IEnumerable<ConnectorPaneTerminalWrapper> terminalsTarget, IMatchResultSet matchResult)
        {
            // if the connected terminals number is different,
            // we can say the hotspot has changed
            if (terminalsSource.Count() != terminalsTarget.Count())
            {
                return true;
            }

            // check all source terminals that have been connected exist on the target
            // could not find the terminal on target, then means the terminal has been moved
            foreach (var terminal in terminalsSource)
            {
                bool found = false;
                // This pass checks only that each source hotspot is present somewhere on the
                // target. It does not check which terminal sits there.
                foreach (var targetTerminal in terminalsTarget)
                {
                    if (terminal.SpecificConnectorPaneTerminal.ListViewHotspot == targetTerminal.SpecificConnectorPaneTerminal.ListViewHotspot)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return true;
                }
            }

            // check all source terminals have matched target terminals with the sanme hotspot.
            foreach (var sourceTerminal in terminalsSource)
            {
                // A connected source terminal with no matched target also counts as a layout
                // change.
                var targetTerminal = matchResult.FindMatchedTarget(sourceTerminal) as ConnectorPaneTerminalWrapper;
                if (targetTerminal == null
                    || targetTerminal.SpecificConnectorPaneTerminal.ListViewHotspot != sourceTerminal.SpecificConnectorPaneTerminal.ListViewHotspot)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get the left and right terminals of the list view layout.
        /// </summary>
        /// <param name="terminals">All terminals get from connector pane compare</param>
        /// <returns>Sorted left and right terminals of the list view layout</returns>
        internal ListViewLeftAndRightTerminals GetListViewLeftAndRightTerminals(ICollection<ConnectorPaneTerminalWrapper> terminals)
        {
            // only connected terminals have ListViewHotspot, so just need handle these connected terminals
            IEnumerable<ConnectorPaneTerminalWrapper> connectedTerminals = terminals.Where(terminal => terminal.SpecificConnectorPaneTerminal.Parameter != null);

            if (!connectedTerminals.IsEmpty())
            {
                // find the left terminals, which are in the vertical line that has 0 X hotspot
                // then sort them by Y
                List<ConnectorPaneTerminalWrapper> leftTerminals = connectedTerminals
                    .Where(terminal => terminal.SpecificConnectorPaneTerminal.ListViewHotspot.X == 0)
                    .OrderBy(terminal => terminal.SpecificConnectorPaneTerminal.ListViewHotspot.Y)
                    .ToList();

                // other connected terminals are terminals are with right terminals
                // then sort them by Y
                List<ConnectorPaneTerminalWrapper> rightTerminals = connectedTerminals
                    .Where(terminal => !leftTerminals.Contains(terminal))
                    .OrderBy(terminal => terminal.SpecificConnectorPaneTerminal.ListViewHotspot.Y)
                    .ToList();

                return new ListViewLeftAndRightTerminals(leftTerminals, rightTerminals);
            }
            else
            {
                // if no terminal is connected, return empty left and right terminals
                return new ListViewLeftAndRightTerminals(new List<ConnectorPaneTerminalWrapper>(), new List<ConnectorPaneTerminalWrapper>());
            }
        }

        /// <summary>
        /// Left and right connector pane terminals separated from whole 
        /// terminal collection of connector pane.
        /// </summary>
        internal class ListViewLeftAndRightTerminals
        {
            /// <summary>
            /// Left connector pane terminals of connector pane.
            /// </summary>
            public IList<ConnectorPaneTerminalWrapper> LeftTerminals { get; private set; }

            /// <summary>
            /// Right connector pane terminals of connector pane.
            /// </summary>
            public IList<ConnectorPaneTerminalWrapper> RightTerminals { get; private set; }

            /// <summary>
            /// Initializes a new instance of ListViewLeftAndRightTerminals class.
            /// </summary>
            /// <param name="leftTerminals">Left terminals of connector pane.</param>
            /// <param name="rightTerminals">Right terminals of connector pane.</param>
            public ListViewLeftAndRightTerminals(IList<ConnectorPaneTerminalWrapper> leftTerminals, IList<ConnectorPaneTerminalWrapper> rightTerminals)
            {
                LeftTerminals = leftTerminals;
                RightTerminals = rightTerminals;
            }

            /// <summary>
            /// Convert list view to 2 dimentional sting array, first in array left terminals,
            /// second is right terminal. Must be sorted before calling this method.
            /// </summary>
            /// <returns>Connector pane list view as 2 dimentional array of string.</returns>
            public string[,] ConvertListViewTerminalToText()
            {
                // With no right terminals, rows follow list order, one per terminal, and column 1
                // stays null. The array is sized to the full count, so terminals without a
                // parameter leave unfilled rows at the end.
                if (RightTerminals.IsEmpty())
                {
                    string[,] leftTerminalLayout = new string[LeftTerminals.Count, 2];
                    int leftCount = 0;
                    foreach (ConnectorPaneTerminalWrapper leftTerminal in LeftTerminals)
                    {
                        if (leftTerminal.SpecificConnectorPaneTerminal.Parameter != null)
                        {
                            leftTerminalLayout[leftCount, 0] = leftTerminal.SpecificConnectorPaneTerminal.Parameter.Name;
                            leftCount++;
                        }
                    }

                    return leftTerminalLayout;
                }

                if (LeftTerminals.IsEmpty())
                {
                    // Mirror of the left-only case: only column 1 is filled and column 0 stays
                    // null.
                    string[,] rightTerminalLayout = new string[RightTerminals.Count, 2];
                    int rightCount = 0;
                    foreach (ConnectorPaneTerminalWrapper rightTerminal in RightTerminals)
                    {
                        if (rightTerminal.SpecificConnectorPaneTerminal.Parameter != null)
                        {
                            rightTerminalLayout[rightCount, 1] = rightTerminal.SpecificConnectorPaneTerminal.Parameter.Name;
                            rightCount++;
                        }
                    }

                    return rightTerminalLayout;
                }

                // When both sides have terminals, each distinct Y becomes one row, in ascending Y.
                // For example, left terminals a (Y 0) and b (Y 20) with right terminals c (Y 20)
                // and d (Y 40) give three rows: [a, null], [b, c], [null, d].
                var terminalGrouping = LeftTerminals.Concat(RightTerminals)
                                        .GroupBy(terminal => terminal.SpecificConnectorPaneTerminal.ListViewHotspot.Y)
                                        .OrderBy(group => group.Key);

                // The row count is the number of distinct Y values, not the number of terminals,
                // so a left and a right terminal at the same Y share a row.
                string[,] result = new string[terminalGrouping.Count(), 2];

                // The column is decided by comparing each X to the first left terminal's X. When
                // the lists come from GetListViewLeftAndRightTerminals, that X is 0.
                float xValue = LeftTerminals.First().SpecificConnectorPaneTerminal.ListViewHotspot.X;

                // each row holds the terminals that share the same Y hotspot
                int row = 0;
                foreach (IGrouping<float, ConnectorPaneTerminalWrapper> group in terminalGrouping)
                {
                    foreach (ConnectorPaneTerminalWrapper wrapperTerminal in group)
                    {
                        // terminals at the X hotspot of the left terminals are on the left side
                        if (wrapperTerminal.SpecificConnectorPaneTerminal.ListViewHotspot.X == xValue)
                        {
                            // Parameter is read without a null check. Every terminal must have a
                            // parameter, which GetListViewLeftAndRightTerminals ensures by
                            // filtering on it.
                            result[row, 0] = wrapperTerminal.SpecificConnectorPaneTerminal.Parameter.Name;
                        }
                        else
                        {
                            result[row, 1] = wrapperTerminal.SpecificConnectorPaneTerminal.Parameter.Name;
                        }
                    }

                    row++;
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Match source connector pane terminals with the target terminals whose
        /// parameters are connected to the matched elements.
        /// </summary>
        /// <param name="sourceTerminals">Source connector pane terminals</param>
        /// <param name="matchResult">Match result that will be updated with the matched terminals</param>
        /// <param name="targetConnectorPane">Target connector pane</param>
        internal void MatchConnectorPaneTerminals(IEnumerable<ConnectorPaneTerminalWrapper> sourceTerminals, IMatchResultSet matchResult, ConnectorPaneWrapper targetConnectorPane)
        {
            // collect the elements of the already matched pairs
            Dictionary<Element, Element> matchedElements = new Dictionary<Element, Element>();
            // Dictionary.Add throws on a duplicate key, so each source element may appear in at
            // most one matched pair.
            foreach (KeyValuePair<ElementWrapper, ElementWrapper> pair in matchResult.MatchedPairs)
            {
                matchedElements.Add(pair.Key.Element, pair.Value.Element);
            }

            foreach (ConnectorPaneTerminalWrapper sourceTerminal in sourceTerminals)
            {
                // A terminal whose parameter has no element is never paired here.
                // CompareConnectorPaneTerminals then reports it as deleted, because its parameter
                // is not null.
                if (sourceTerminal.SpecificConnectorPaneTerminal.Parameter != null && sourceTerminal.SpecificConnectorPaneTerminal.Parameter.Element != null)
                {
                    Element connectedElementSource = sourceTerminal.SpecificConnectorPaneTerminal.Parameter.Element;
                    Element connectedElementTarget = null;
                    // On a miss, TryGetValue leaves the value null, which sends the lookup to the
                    // fallback below.
                    matchedElements.TryGetValue(connectedElementSource, out connectedElementTarget);

                    if (connectedElementTarget == null)
                    {
                        ElementWrapper matchedWrapper = matchResult.FindMatchedTarget(connectedElementSource);
                        if (matchedWrapper != null)
                        {
                            connectedElementTarget = matchedWrapper.Element;
                        }
                    }

                    if (connectedElementTarget != null)
                    {
                        // find the target terminal connected to the matched element
                        ElementWrapper targetTerminal = targetConnectorPane.Followers.FirstOrDefault(item =>
                        {
                            ConnectorPaneTerminalWrapper terminal = item as ConnectorPaneTerminalWrapper;
                            return terminal != null
                                && terminal.SpecificConnectorPaneTerminal.Parameter != null
                                && terminal.SpecificConnectorPaneTerminal.Parameter.Element == connectedElementTarget;
                        });

                        if (targetTerminal != null)
                        {
                            matchResult.UpdateMatchedResult(sourceTerminal, targetTerminal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compare child terminals between source and target
        /// </summary>
        /// <param name="sourceTerminals">Source connector pane terminals</param>
        /// <param name="targetTerminals">Target connector pane terminals</param>
        /// <param name="matchResult">Match result of source and target</param>
        /// <param name="compareResult">Compare result will be updated with 
        /// compared terminals difference</param>
        private void CompareConnectorPaneTerminals(ICollection<ConnectorPaneTerminalWrapper> sourceTerminals, ICollection<ConnectorPaneTerminalWrapper> targetTerminals, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // compare source terminals with its matched terminal
            foreach (var terminal in sourceTerminals)
            {
                // there will be no difference detected if parameter is null
                if (terminal.SpecificConnectorPaneTerminal.Parameter != null)
                {
                    // Only terminals with a parameter are compared. A source terminal with no
                    // matched target is reported as deleted.
                    var matchedTerminal = matchResult.FindMatchedTarget(terminal);
                    if (matchedTerminal != null)
                    {
                        // compare matched terminals
                        var diff = terminal.Compare(matchedTerminal, matchResult);
                        // Matched terminals are added as a child only when the comparison found at
                        // least one difference.
                        if (diff.DifferenceCount > 0)
                        {
                            compareResult.AddChild(diff);
                        }
                    }
                    else
                    {
                        // no matched terminal, then means the source terminal has been deleted on the target
                        CompareResultDeleted diff = new CompareResultDeleted(terminal, DifferenceTypes.FunctionalChanged);
                        compareResult.AddChild(diff);
                    }
                }
            }

            // compare all unmatched terminals collection on target with source
            foreach (ConnectorPaneTerminalWrapper terminal in targetTerminals)
            {
                // there will be no difference detected if parameter is null
                if (terminal.SpecificConnectorPaneTerminal.Parameter != null
                    && matchResult.FindMatchedSource(terminal) == null)
                {
                    // no matched source, hence the terminal has been added
                    CompareResultAdded diffBoundTerminal = new CompareResultAdded(terminal, DifferenceTypes.FunctionalChanged);
                    compareResult.AddChild(diffBoundTerminal);
                }
            }
        }

        #region NodeTerminalsTemplate

        /// <summary>
        /// Get connector pane terminal from terminals.
        /// </summary>
        /// <param name="terminals">Terminals of the connector pane</param>
        /// <param name="bounds">Bound of connector pane</param>
        /// <returns>The template of connector pane terminals</returns>
        internal NodeTerminalsTemplate GetConnectorPaneTemplate(IEnumerable<ConnectorPaneTerminal> terminals, SMRect bounds)
        {
            // Uses the pane Hotspot, not ListViewHotspot. The list order is the enumeration order
            // of the terminals.
            var pointList = new List<SMPoint>(terminals.Select(x => x.Hotspot));
            return NodeTerminalsTemplate.GetNodeTerminalsAllIndex(pointList, bounds);
        }

        #endregion
    }
}
