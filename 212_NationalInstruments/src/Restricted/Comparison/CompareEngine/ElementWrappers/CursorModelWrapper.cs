using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Specific <see cref="ElementWrapper" /> for handling <see cref="CursorModel" />s so that PlotModels and CrosshairStyle can be compared.
    /// </summary>
    public class CursorModelWrapper : UIComponentModelWrapper
    {
        /// <summary>
        /// For derived classes to retrieve typed Content object of this instance.
        /// </summary>
        public CursorModel SpecificCursorModel
        {
            // Returns null when Content is not a CursorModel.
            get { return Content as CursorModel; }
        }

        /// <inheritdoc />
        public CursorModelWrapper(CursorModel cursorModel, ContentWrapper ownerWrapper) : base(cursorModel, ownerWrapper)
        {
        }

        /// <summary>
        /// List of properties that should be utilized in comparison.
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Crosshair lengths and allowable plots are left out of the generic property
                // comparison. CustomizeCompareResult reports them as the synthetic CrosshairStyle
                // and WatchedPlots differences instead.
                return base.ComparableDynamicPropertiesFromSelf.Where(item => 
                    item.Key != CursorModel.HorizontalCrosshairLengthSymbol && 
                    item.Key != CursorModel.VerticalCrosshairLengthSymbol &&
                    item.Key != CursorModel.AllowablePlotsSymbol);
            }
        }

        /// <inheritdoc />
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            CursorModel sourceCursor = Element as CursorModel;
            CursorModel targetCursor = target.Element as CursorModel;
            var specificCursorWrapper = target as CursorModelWrapper;
            // The base customization and the crosshair check run only when the target is also a
            // cursor wrapper. The plot check below runs regardless.
            if (specificCursorWrapper != null)
            {
                var tCursorModel = specificCursorWrapper.SpecificCursorModel;
                base.CustomizeCompareResult(target, matchResult, compareResult); // include zorder

                // Both lengths collapse into one CrosshairStyle. A length change that maps to the
                // same style therefore reports no difference.
                CrosshairStyle sourceCrosshairStyle = CursorModel.ConvertCrosshairLengthToCrosshairStyle(SpecificCursorModel.VerticalCrosshairLength,
                SpecificCursorModel.HorizontalCrosshairLength);
                CrosshairStyle targetCrosshairStyle = CursorModel.ConvertCrosshairLengthToCrosshairStyle(tCursorModel.VerticalCrosshairLength,
                    tCursorModel.HorizontalCrosshairLength);
                if (sourceCrosshairStyle != targetCrosshairStyle)
                {
                    ArtificialPropertyDifferenceDescription description =
                        CrosshairStylePropertySymbol.CreateDifference(compareResult, sourceCrosshairStyle, targetCrosshairStyle,
                            DifferenceTypes.VisualChanged);
                    compareResult.Add(description);
                }
            }

            //Special-case the associated plots property
            //Something about the model makes the ZoomManager.MonitoredPlot invalid as a property
            ICollection<PlotBaseModel> plotsSource = sourceCursor.AllowablePlots;
            ICollection<PlotBaseModel> plotsTarget = targetCursor.AllowablePlots;
            bool foundPlotDifference = false;
            // Lists of different sizes differ without any pairing being needed.
            if (plotsSource.Count != plotsTarget.Count)
            {
                foundPlotDifference = true;
            }
            else
            {
                //Lets find the matches
                //Check to see if the source is all contained in the target list
                var matchedPlotsTarget = matchResult.MatchedPairs
                    .Where(
                        x => plotsSource.Any(source => source == x.Key.Element) ||
                             plotsTarget.Any(targetPlot => targetPlot == x.Value.Element)).ToList(); //Get all matches which matches to one-source and one-target
                //Now we have to loop through all of the source children, look up their match locations and find the first plot-plot pair.  This should be our child level
                foreach (PlotBaseModel sourcePlot in plotsSource)
                {
                    //Lets find the match for each plot in the source
                    var match = matchedPlotsTarget.FirstOrDefault(x => x.Key.Element == sourcePlot);
                    //If we didn't find a match OR the match we found didn't match one of our target plots
                    if (match.Equals(default(KeyValuePair<ElementWrapper, ElementWrapper>)) || plotsTarget.All(x => x != match.Value.Element))
                    {
                        foundPlotDifference = true;
                        break;
                    }
                }
            }

            if (foundPlotDifference)
            {
                // Both sides are shown as newline-joined plot labels and reported as a functional
                // change.
                ArtificialPropertyDifferenceDescription description =
                WatchedPlotsSymbol.CreateDifference(compareResult, PlotsLabelsToString(plotsSource), PlotsLabelsToString(plotsTarget),
                    DifferenceTypes.FunctionalChanged);
                compareResult.Add(description);
            }
        }
        
        /// <summary>
        /// Joins labels with newlines. For example, "Sine", "Cosine" gives "Sine\nCosine". An empty
        /// collection gives an empty string. Leading empty labels are absorbed, because the next
        /// label replaces the still-empty result.
        /// </summary>
        private static string PlotsLabelsToString(IEnumerable<PlotBaseModel> plotModels)
        {
            string plotsName = string.Empty;
            plotModels.SafeForEach(x =>
            {
                plotsName = string.IsNullOrEmpty(plotsName) ? x.Label : string.Join("\n", plotsName, x.Label);
            });
            return plotsName;
        }

        /// <summary>
        /// Artificial property symbol to show plots difference.
        /// </summary>
        public static readonly ArtificialPropertySymbol WatchedPlotsSymbol = new ArtificialPropertySymbol("WatchedPlots_Change", LocalizedStrings.CursorModel_AllowablePlots_PropertyName,
    (CompareResult owner, object source, object target, DifferenceTypes types) =>
    {
        // Source and target must be strings, as produced by PlotsLabelsToString.
        Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
        Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");
        return new ArtificialPropertyDifferenceDescription(owner, source, target, WatchedPlotsSymbol, types);
    });

        /// <summary>
        /// Artificial property symbol to show crosshairstyle difference.
        /// </summary>
        public static readonly ArtificialPropertySymbol CrosshairStylePropertySymbol = new ArtificialPropertySymbol("CrosshairStyle_Change", LocalizedStrings.CursorModel_CrosshairStyle_PropertyName,
            (CompareResult owner, object source, object target, DifferenceTypes types) =>
            {
                // Source and target must be CrosshairStyle values, as produced by
                // ConvertCrosshairLengthToCrosshairStyle.
                Verifier.VerifyArgumentIsOfType<CrosshairStyle>(source, "Argument must of type correct type");
                Verifier.VerifyArgumentIsOfType<CrosshairStyle>(target, "Argument must of type correct type");
                return new ArtificialPropertyDifferenceDescription(owner, source, target, CrosshairStylePropertySymbol, types);
            });
    }

    /// <summary>
    /// Specific <see cref="ElementWrapper" /> for handling <see cref="IconTemplateModel" />.
    /// </summary>
    public class IconTemplateModelWrapper : VisualModelWrapper
    {
        #region Public Property

        /// <summary>
        /// For derived classes to retrieve typed Content object of this instance.
        /// </summary>
        public IconTemplateModel SpecificIconTemplateModel
        {
            // Hard cast: throws InvalidCastException when Content is not an IconTemplateModel.
            get { return (IconTemplateModel)Content; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor of <see cref="IconTemplateModelWrapper" />.
        /// </summary>
        /// <param name="iconTemplateModel"><see cref="IconTemplateModel" />.</param>
        /// <param name="owner"><see cref="ContentWrapper" />.</param>
        public IconTemplateModelWrapper(IconTemplateModel iconTemplateModel, ContentWrapper owner) : base(iconTemplateModel, owner)
        {
        }

        #endregion

        #region Protected Method

        /// <inheritdoc/>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // The target owner is read from the first target child. With no target children, the
            // whole source list is paired against nothing.
            ElementWrapper targetOwner = !target.IsEmpty() ? target.First().Owner : null;
            List<KeyValuePair<ElementWrapper, ElementWrapper>> matches = new List<KeyValuePair<ElementWrapper, ElementWrapper>>();
            IEnumerator<Element> sourceElements = SpecificIconTemplateModel.Components.GetEnumerator();
            IEnumerator<Element> targetElements = targetOwner == null ? null : targetOwner.Element.Components.GetEnumerator();
            bool libraryCompare = true;
            bool hasNextIcon = targetOwner != null;

            // The single | evaluates both flags on every pass, so the loop runs until both
            // component sequences are exhausted. Components are paired by position in Components
            // order. For example, 3 source and 2 target components give pairs (s1,t1), (s2,t2) and
            // (s3,null).
            while (libraryCompare | hasNextIcon)
            {
                libraryCompare = sourceElements.MoveNext();
                // Once the target runs out, the && stops further MoveNext calls on it. When there
                // is no target owner, this also keeps the null targetElements from being touched.
                hasNextIcon = hasNextIcon && targetElements.MoveNext();
                Element sourceValue = libraryCompare ? sourceElements.Current : null;
                Element targetValue = hasNextIcon ? targetElements.Current : null;

                ElementWrapper matchedSourceElementWrapper = source.FirstOrDefault(item => item.Element == sourceValue);
                ElementWrapper matchedTargetElementWrapper = target.FirstOrDefault(item => item.Element == targetValue);

                // A component with no wrapper on either side is left out. A pair is kept when at
                // least one side has a wrapper.
                if (matchedSourceElementWrapper != null || matchedTargetElementWrapper != null)
                {
                    matches.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(matchedSourceElementWrapper, matchedTargetElementWrapper));
                }
            }

            return matches;
        }

        #endregion
    }

    /// <summary>
    /// Specific <see cref="ElementWrapper"/> for handling <see cref="NationalInstruments.PanelCommon.SourceModel.LabelModel"/>.
    /// Customize the function <see cref="CustomizeCompareResult"/> appends <see cref="ContentWrapper.SizePropertySymbol"/> to the artificial difference list. 
    /// </summary>
    public class LabelModelWrapper : VisualModelWrapper
    {
        /// <summary>
        /// TRUE if this wrapper participate in Z-Order comparison; otherwise, FALSE. When true,
        /// comparing the stacking order of the element against its peers will be done by checking ZOrder dynamic property.
        /// </summary>
        public override bool ParticipateZOrderComparison
        {
            // Labels never take part in z-order comparison.
            get { return false; }
        }

        /// <inheritdoc />
        protected override DifferenceTypes GetDifferenceTypesForDynamicProperty(PropertySymbol propertySymbol, object sourceValue, object targetValue)
        {
            // A change to the label text takes the Leader's difference types rather than the base
            // classification. The base classification is used only when there is no Leader.
            if (propertySymbol == NationalInstruments.PanelCommon.SourceModel.LabelModel.TextSymbol && Leader != null)
            {
                return Leader.DifferenceTypes;
            }
            return base.GetDifferenceTypesForDynamicProperty(propertySymbol, sourceValue, targetValue);
        }
        #region Constructor

        /// <inheritdoc />
        public LabelModelWrapper(NationalInstruments.PanelCommon.SourceModel.LabelModel labelModel, ContentWrapper owner) : base(labelModel, owner)
        {
        }
        #endregion


        #region Protected Method

        /// <inheritdoc/>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);
            // The size difference is removed only after the base has added its differences.
            // Calling this before base would leave the size difference in place.
            compareResult.RemoveDifference(ContentWrapper.SizePropertySymbol);
        }
        #endregion
    }
    
    /// <summary>
    /// Specific <see cref="ElementWrapper" /> for handling <see cref="LVSelectorModel" />.
    /// </summary>
    public class LVSelectorModelWrapper : VisualModelWrapper
    {
        #region Protected Property

        /// <inheritdoc />
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            // The selector's ValueType is never compared as a dynamic property.
            get { return base.ComparableDynamicPropertiesFromSelf.Where(property => property.Key != LVSelectorModel.ValueTypeSymbol); }
        }

        #endregion

        #region Constructor and Destructor

        /// <inheritdoc />
        public LVSelectorModelWrapper(LVSelectorModel selectorModel, ContentWrapper owner) : base(selectorModel, owner)
        {
        }

        #endregion

    }

    /// <summary>
    /// Specific <see cref="ElementWrapper" /> for handling <see cref="LVTabControlModel" />.
    /// </summary>
    [CanOwnLeafModel]
    public class LVTabControlModelWrapper : VisualModelWrapper
    {
        #region Constructor and Destructor

        /// <inheritdoc />
        public LVTabControlModelWrapper(LVTabControlModel tabControlModel, ContentWrapper owner) : base(tabControlModel, owner)
        {
        }

        #endregion

        #region Protected Method

        /// <inheritdoc />
        /// <summary>
        /// This method returns element wrapper pairs to compare.
        /// </summary>
        /// <param name="source">Children of the source element wrapper to compare.</param>
        /// <param name="target">Children of the target element wrapper to compare.</param>
        /// <param name="matchResultSet">Match results for this element wrapper's subtree economy sorting.</param>
        /// <returns>
        /// Element pairs to compare against each other.
        /// </returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // LabVIEW tab item could have the same name and the actual wrapper object could be different.
            // Change the matching logic so that the tab item wrappers first by FirstOrDefault(item => Header(item wrapper A) == Header(item wrapper B)).
            // In many cases, move a tab to another label won't trigger difference report because the matched tab item wrappers in LCS(longest common sequence) algorithm
            // have the same header.
            IEnumerable<LVTabItemModelWrapper> sourceTabItemWrappers = source.OfType<LVTabItemModelWrapper>();
            IEnumerable<LVTabItemModelWrapper> targetTabItemWrappers = target.OfType<LVTabItemModelWrapper>();
            // Header-based pairs are written into the match result set before the base pairing
            // runs, so later lookups use them instead of the default matching.
            List<KeyValuePair<ElementWrapper, ElementWrapper>> result = MatchTabItem(sourceTabItemWrappers, targetTabItemWrappers);
            foreach (KeyValuePair<ElementWrapper, ElementWrapper> pair in result)
            {
                matchResultSet.UpdateMatchedResult(pair.Key, pair.Value);
            }

            // Children that are not tab items still use the base pairing. Their pairs are appended
            // after the tab item pairs.
            List<ElementWrapper> nonTabItemWrappersInSource = source.Where(x => !(x is LVTabItemModelWrapper)).ToList();
            List<ElementWrapper> nonTabItemWrappersInTarget = target.Where(x => !(x is LVTabItemModelWrapper)).ToList();
            base.GetFollowerPairsToCompare(nonTabItemWrappersInSource, nonTabItemWrappersInTarget, matchResultSet).SafeForEach((x) => { result.Add(x); });
            return result;
        }

        private static List<KeyValuePair<ElementWrapper, ElementWrapper>> MatchTabItem(IEnumerable<LVTabItemModelWrapper> source, IEnumerable<LVTabItemModelWrapper> target)
        {
            List<KeyValuePair<ElementWrapper, ElementWrapper>> matches = new List<KeyValuePair<ElementWrapper, ElementWrapper>>();
            List<LVTabItemModelWrapper> sourceTabItemWrappers = source.ToList();
            List<LVTabItemModelWrapper> targetTabItemWrappers = target.ToList();
            // Step 1: This step will find matches of tab items with the same header label pairs which appear in both source and target element wrappers.
            foreach (LVTabItemModelWrapper tabItemModelWrapper in sourceTabItemWrappers)
            {
                // Step 1 takes the first target with an equal header. Targets already taken are
                // not excluded, so two source tabs sharing a header both pair with the same
                // target.
                LVTabItemModelWrapper targetTabItem = targetTabItemWrappers.FirstOrDefault(x =>
                {
                    return ((LVTabItemModel)x.Element).Header == ((LVTabItemModel)tabItemModelWrapper.Element).Header;
                });
                if (targetTabItem != null)
                {
                    matches.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(tabItemModelWrapper, targetTabItem));
                    continue;
                }
            }

            // Index pass over the longer list, for tab items that Step 1 left unpaired. Example:
            // source [A,B,C] and target [A,X]. Step 1 gives (A,A). Index 0 is skipped, index 1
            // gives (B,X) and index 2 gives (C,null).
            int maxCount = Math.Max(sourceTabItemWrappers.Count, targetTabItemWrappers.Count);
            for (int i = 0; i < maxCount; ++i)
            {
                LVTabItemModelWrapper sourceItem = sourceTabItemWrappers.ElementAtOrDefault(i);
                LVTabItemModelWrapper targetItem = targetTabItemWrappers.ElementAtOrDefault(i);
                bool matchedSourceItemExists = matches.Any(match => match.Key == sourceItem);
                bool matchedTargetItemExists = matches.Any(match => match.Value == targetItem);

                if (matchedSourceItemExists == true && matchedTargetItemExists == true)
                {
                    continue;
                }

                // A paired source item past the end of the target list needs no extra pair.
                if (matchedSourceItemExists == true && targetItem == null)
                {
                    continue;
                }

                if (matchedTargetItemExists == true && sourceItem == null)
                {
                    continue;
                }

                // Step 3: This step match tab labels by their indexes which can't find matches in Step 1 and need to add brand-new or removed label difference.
                matches.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(!matchedSourceItemExists ? sourceItem : null, !matchedTargetItemExists ? targetItem : null));
            }

            return matches;
        }
        #endregion Protected Method
    }

    /// <summary>
    /// LVTabItemModelWrapper for compare normmap.
    /// </summary>
    public class LVTabItemModelWrapper : VisualModelWrapper
    {
        #region Public Method
        /// <inheritdoc />
        public override IDocumentation GetDocumentationForChild(ElementWrapper child)
        {
            // A canvas child reports this tab item's documentation rather than what the base would
            // return.
            if (child.Element is CanvasModel)
            {
                return Element.Documentation;
            }

            return base.GetDocumentationForChild(child);
        }

        #endregion Public Method

        #region Constructor
        /// <inheritdoc />
        public LVTabItemModelWrapper(LVTabItemModel tabItemModel, ContentWrapper owner) : base(tabItemModel, owner)
        {
        }
        #endregion Constructor
    }

    /// <summary>
    /// Specific <see cref="ElementWrapper"/> for handling <see cref="IONameConstant"/>.
    /// </summary>
    public class IONameConstantWrapper : LiteralWrapper
    {
        #region Constructor

        /// <inheritdoc />
        public IONameConstantWrapper(IONameConstant ioNameConstant, ContentWrapper owner) : base(ioNameConstant, owner)
        {
            // This class inherits a literal wrapper, but never wants to be matched with any literals.
            // If this is the case, we would want to recognize the difference between one IONameConstant
            // being changed into a literal.
            MatchKey = typeof(IONameConstant).ToString();
        }

        #endregion
    }

    /// <summary>
    /// Specific <see cref="UIComponentModelWrapper" /> for handling <see cref="NodeTerminal" />.
    /// </summary>
    public class NodeTerminalWrapper : WireableTerminalWrapper
    {
        #region Public Properties

        /// <summary>
        /// Gets the node terminal.
        /// </summary>
        public NodeTerminal NodeTerminal
        {
            get { return Element as NodeTerminal; }
        }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeTerminalWrapper" /> class.
        /// </summary>
        /// <param name="nodeTerminal">The node terminal.</param>
        /// <param name="owner">The owner.</param>
        public NodeTerminalWrapper(NodeTerminal nodeTerminal, ContentWrapper owner) : base(nodeTerminal, owner)
        {
            // The owner adopts this wrapper as a follower as soon as the wrapper is built.
            owner.AdoptFollower(this);
        }

        #endregion Constructors
    }
}
