using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Collections;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.Comparison.Matching.ElementMatchers;
using NationalInstruments.Restricted.Comparison.TotalCommander;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// ContentWrapper
    /// </summary>
    public class ContentWrapper : ElementWrapper
    {
        private readonly SelfOnlyLocatedInHierarchyMatchTarget _matchTarget;

        /// <summary>
        /// Initializes a new instance of the ContentWrapper class.
        /// </summary>
        public ContentWrapper(Content content, ElementWrapper owner) : base(content, owner)
        {
            // A single match target is created per wrapper and reused for all of its children.
            _matchTarget = new SelfOnlyLocatedInHierarchyMatchTarget(this);
        }

        /// <summary>
        /// RelativeLocationFromOwner
        /// </summary>
        public SMRect RelativeLocationFromOwner
        {
            get
            {
                // Anything that is not a node gets a zero rectangle, so two non-node contents
                // always compare equal here.
                if(!(Content is Node))
                {
                    return new SMRect(default(SMPoint), default(SMSize));
                }

                var resultRectangle = new SMRect(((Node)Content).TopLeft, ((Node)Content).SpecificSize);

                // For the moment we are limiting these comparisions to siblings since we only
                // care about the relative position of two siblings.  To do more than this
                // would require a different type of real relative comparison, comparing
                // this location relative to the grandfather with the target's location relative
                // to the grandfather, for example.
                if(Owner != null && Owner.Content is Node)
                {
                    var ownerRect = new SMRect(((Node)Owner.Content).TopLeft, ((Node)Owner.Content).SpecificSize);
                    // The location becomes relative to the owner's top left. Example: owner at
                    // (100,50), node at (130,70) gives (30,20).
                    resultRectangle.Subtract(ownerRect.TopLeft);
                }
                return resultRectangle;
            }
        }
        
        /// <summary>
        /// Does a single comparison of the wrapper and the corresponding match target.
        /// </summary>
        protected override void CompareSingle(ElementWrapper matchTarget, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            //compare position context between two peer objects only if the owners are same.
            if(matchResult.FindMatchedTarget(Owner) == matchTarget.Owner)
            {
                // Location is compared only for peers whose owners matched each other, since
                // relative positions under different owners are not comparable.
                if(RelativeLocationFromOwner != ((ContentWrapper)matchTarget).RelativeLocationFromOwner)
                {
                    switch (EngineSettingsProvider.Instance.DiffMode)
                    {
                        case ComparisonMode.IgnoreStackOrder:
                            // Reports the absolute offset between the two relative positions.
                            // Example: (30,20) against (10,25) gives (20,5).
                            compareResult.Add(LocationDescription.Create(compareResult, this, matchTarget, new SMPoint(Math.Abs(RelativeLocationFromOwner.Left - ((ContentWrapper) matchTarget).RelativeLocationFromOwner.Left), Math.Abs(RelativeLocationFromOwner.Top - ((ContentWrapper)matchTarget).RelativeLocationFromOwner.Top)), DifferenceTypes.VisualChanged));
                            break;
                        default:
                            // In the other modes the source's relative rectangle itself is
                            // reported.
                            compareResult.Add(LocationDescription.Create(compareResult, this, matchTarget, RelativeLocationFromOwner, DifferenceTypes.VisualChanged));
                            break;
                    }
                }
                    
            }

            base.CompareSingle(matchTarget, matchResult, compareResult);
        }

        /// <summary>
        /// Compares the wrappers
        /// </summary>
        /// <param name="target">The target to compared with the wrapper to.</param>
        /// <param name="matchResult">The match results for the children. (DataAccessorViewModel may need to use this later)</param>
        /// <param name="compareResult">The compare result to file differences against.</param>
        protected override void CompareChildren(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            ContentWrapper contentTarget = target as ContentWrapper;
            if (contentTarget != null)
            {
                // Children are compared only at the top, or when the owner has exactly one match
                // maker. Otherwise no child differences are produced at all.
                if (Owner == null || contentTarget.Owner == null || matchResult.FindMatchMakers(Owner).Count() == 1)
                {
                    if (EngineSettingsProvider.Instance.DiffMode == ComparisonMode.UseStackOrder)
                    {
                        // Indices count, in order, only the children that take part in the
                        // z-order comparison.
                        var elementIndexComparerSelf = new ElementIndexComparer(Children.Where(c => c.ParticipateZOrderComparison));
                        var elementIndexComparerTarget = new ElementIndexComparer(contentTarget.Children.Where(c => c.ParticipateZOrderComparison));
                        int index = 0;
                        while (index < Children.Count)
                        {
                            var wrapper = Children[index++];
                            // In this mode children that do not take part in the z-order
                            // comparison are not compared at all.
                            if (wrapper.ParticipateZOrderComparison)
                            {
                                var matchedWrapper = matchResult.FindMatchedTarget(wrapper);
                                if (matchedWrapper != null && matchedWrapper.ParticipateZOrderComparison)
                                {
                                    CompareResultModified compareChildrenResult = null;
                                    int elementIndex = elementIndexComparerSelf.GetElementIndex(wrapper);
                                    // GetElementIndex throws if the matched wrapper is not among
                                    // the target's children.
                                    int matchedElementIndex = elementIndexComparerTarget.GetElementIndex(matchedWrapper);
                                    if (elementIndex != matchedElementIndex)
                                    {
                                        // Indices are formatted with the invariant culture, so the
                                        // text does not depend on the user's locale.
                                        var difference = new ElementZOrderDifferenceDescription(compareResult,
                                            new StringTagData(StringTagManager.Instance.Index, elementIndex.ToString(CultureInfo.InvariantCulture)),
                                            new StringTagData(StringTagManager.Instance.Index, matchedElementIndex.ToString(CultureInfo.InvariantCulture)));
                                        // When the stack position differs, only the z-order
                                        // difference is reported for this child. Its own property
                                        // comparison is skipped.
                                        compareChildrenResult = new CompareResultModified(matchedWrapper, difference);
                                        compareResult.AddChild(compareChildrenResult);
                                    }
                                    else
                                    {
                                        compareChildrenResult = wrapper.Compare(matchedWrapper, matchResult);
                                        if (compareChildrenResult.DifferenceCount > 0)
                                        {
                                            compareResult.AddChild(compareChildrenResult);
                                        }
                                    }
                                }  
                            }
                        }
                    }
                    else
                    {
                        base.CompareChildren(target, matchResult, compareResult);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the MatchTarget for the child wrapper given the provides and the matching rules.
        /// </summary>
        public override ElementWrapperMatchTarget GetMatchTargetForChildren()
        {
            return _matchTarget;
        }

        private class SelfOnlyLocatedInHierarchyMatchTarget : ElementWrapperMatchTarget
        {
            public SelfOnlyLocatedInHierarchyMatchTarget(ContentWrapper matchTarget)
            {
                MatchTarget = matchTarget;
                // Children are matched only within this wrapper, not across the rest of the
                // hierarchy.
                HierarchyMatchRules = HierarchyMatchRules.OnlyForSelf;
            }
        }

        /// <summary>
        /// Retuns the symbols that wrappers will ignore while comparing.
        /// </summary>

        public override ISet<PropertySymbol> SymbolsToIgnoreComparing
        {
            get
            {
                // The set is built on first use and the same instance is returned afterwards.
                if (_symbolToIngnore != null)
                {
                    return _symbolToIngnore;
                }

                // Children are compared through CompareChildren, so the children property itself
                // is not compared.
                _symbolToIngnore = new LookupSet<PropertySymbol>
                {
                    Content.ChildrenPropertySymbol
                };
                return _symbolToIngnore;
            }
        }

        private class ElementIndexComparer
        {
            private readonly Dictionary<ElementWrapper, int> _elementIndices;

            public ElementIndexComparer(IEnumerable<ElementWrapper> elements)
            {
                _elementIndices = new Dictionary<ElementWrapper, int>();
                int index = 0;
                foreach (var element in elements)
                {
                    // Add throws on a duplicate wrapper, so every element must appear only once in
                    // the sequence.
                    _elementIndices.Add(element, index++);
                }
            }

            public int GetElementIndex(ElementWrapper element)
            {
                return _elementIndices[element];
            }
        }

        /// <summary>
        /// Gets the dynamic properties comparable from Self
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                var dynamicProperties = base.ComparableDynamicPropertiesFromSelf;
                var boundsPropertySymbol = dynamicProperties.SingleOrDefault(p => p.Key == Node.BoundsPropertySymbol).Key;

                // since we have a special location difference class for nodes, get rid of the extra bounds difference.
                if (boundsPropertySymbol != null && dynamicProperties.Contains(Node.TopLeftPropertySymbol) &&
                    ((Node)Content).LockingMode == LockingMode.Unlocked)
                {
                    // Bounds are dropped only when TopLeft is also present and the node is
                    // unlocked. A locked node keeps its bounds difference.
                    dynamicProperties = dynamicProperties.Remove(Node.BoundsPropertySymbol);
                }
                return dynamicProperties;
            }
        }

        /// <summary>
        /// Gets the element to be highlighted for this ContentWrapper
        /// Subtypes should overide this as necessary
        /// </summary>
        public virtual Element HighlightElement
        {
            get
            {
                var systemDocumentContent = Content as ISystemDocumentContent;
                if (systemDocumentContent != null)
                {
                    var systemModelContent = systemDocumentContent.SystemModelContent as ISystemModelContent;
                    if (systemModelContent != null)
                        return systemModelContent.Children.OfType<ISystemDocumentContent>().Select(x => x.SystemModelContent).FirstOrDefault(x => SystemModelContentKindMatcher.GetEqualitySpecification().IsSatisfiedBy(systemModelContent, x));
                }
                // The default is the wrapped element itself.
                return this.Element;
            }
        }

        /// <summary>
        /// Get the documentation for this wrapper
        /// </summary>
        /// <returns>IDocumentation for element</returns>
        public virtual IDocumentation GetDocumentation()
        {
            IDocumentation documentation;
            NationalInstruments.SourceModel.Persistence.EditOperationContinuation editContinuation;
            // Null when documentation cannot be created for this content.
            return DocumentationUtilities.TryCreateContentDocumentationForContent(CriticalModel, Content, true, out editContinuation, out documentation) ? documentation : null;
        }
    }
}
