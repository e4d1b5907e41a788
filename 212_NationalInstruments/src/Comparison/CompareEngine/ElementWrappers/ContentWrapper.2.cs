using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Element wrapper for content. 
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ID = {Identifier}, Model = {Content}, Owner = {Owner}")]
    public class ContentWrapper : ElementWrapper
    {
        // Similarity
        private const int SameTypeSimilarity = 1000;
        /// <summary>
        /// A type match outweighs everything else. Same type plus CanBeMatched scores 1001, same
        /// type alone scores 1000, and different types score 0 whatever CanBeMatched would say.
        /// </summary>
        private const int SameSpecificTypeSimilarity = 1;

        /// <summary>
        /// The <see cref="PropertySymbol"/> of position.
        /// </summary>
        public static readonly string PositionProperty = LocalizationHelpers.NotLocalized("Content_Position");

        /// <summary>
        /// The <see cref="PropertySymbol"/> of size.
        /// </summary>
        public static readonly string SizeProperty = LocalizationHelpers.NotLocalized("Content_Size");

        /// <summary>
        /// The <see cref="ArtificialPropertySymbol"/> of position.
        /// </summary>
        public static readonly ArtificialPropertySymbol PositionPropertySymbol =
            new ArtificialPropertySymbol(PositionProperty, LocalizedStrings.PropertyName_Content_Position,
                (CompareResult owner, object source, object target, DifferenceTypes types) =>
                {
                    // Position differences must carry SMPoint values on both sides; any other type
                    // fails verification.
                    Verifier.VerifyArgumentIsOfType<SMPoint>(source, "Argument must of type correct type");
                    Verifier.VerifyArgumentIsOfType<SMPoint>(target, "Argument must of type correct type");
                    return new ArtificialPropertyDifferenceDescription(owner, source, target, PositionPropertySymbol, types);
                });

        /// <summary>
        /// The <see cref="ArtificialPropertySymbol"/> of size.
        /// </summary>
        public static readonly ArtificialPropertySymbol SizePropertySymbol =
            new ArtificialPropertySymbol(SizeProperty, LocalizedStrings.Propertyname_Content_Size,
                (CompareResult owner, object source, object target, DifferenceTypes types) =>
                {
                    Verifier.VerifyArgumentIsOfType<SMSize>(source, "Argument must of type correct type");
                    Verifier.VerifyArgumentIsOfType<SMSize>(target, "Argument must of type correct type");
                    return new ArtificialPropertyDifferenceDescription(owner, source, target, SizePropertySymbol, types);
                });

        /// <summary>
        /// EmptySMRect marks "no bounds", and both absolute bounds properties then return empty
        /// without looking at the owner.
        /// </summary>
        private SMRect _bounds = SMRect.EmptySMRect;
        /// <summary>
        /// A null cache means not yet computed; setting Bounds resets both caches.
        /// </summary>
        private SMRect? _absoluteBounds;
        private SMRect? _viewAbsoluteBounds;

        /// <summary>
        /// Gets the Element that should be highlighted when this is
        /// selected in the tree
        /// </summary>
        public override Element HighlightElement => Element;

        /// <summary>
        /// <see cref="Content"/>
        /// The attribute command of content model.
        /// </summary>
        public Content Content => (Content)Element;

        /// <summary>
        /// The attribute command of identifier, same as content.ID
        /// </summary>
        public ContentId Identifier => Content.Identifier;

        /// <summary>
        /// Gets the bounds of the content relative to the top left of it's owner.
        /// </summary>
        public virtual SMRect Bounds
        {
            get => _bounds;
            internal set
            {
                // Only this wrapper's caches are reset; wrappers beneath it keep whatever they
                // cached from the old offsets.
                _absoluteBounds = null;
                _viewAbsoluteBounds = null;
                _bounds = value;
            }
        }

        /// <summary>
        /// Gets bounds relative to the highest parent wrapper in the wrapper tree.
        /// </summary>
        public SMRect AbsoluteBounds
        {
            get
            {
                if (Bounds == SMRect.EmptySMRect)
                {
                    _absoluteBounds = SMRect.EmptySMRect;
                }

                if (!_absoluteBounds.HasValue)
                {
                    SMRect boundsRelativeToDirectParent = GetBoundsRelativeToWrapperOwner();

                    // With no ContentWrapper owner, or an owner whose absolute bounds are empty,
                    // the relative bounds are used unchanged. Example: relative (5,5) under a
                    // parent at (100,40) gives (105,45).
                    SMRect parentAbsoluteBounds = (Owner as ContentWrapper)?.AbsoluteBounds ?? SMRect.EmptySMRect;

                    _absoluteBounds = parentAbsoluteBounds.IsEmpty ?
                        boundsRelativeToDirectParent : boundsRelativeToDirectParent.Offseted(parentAbsoluteBounds.TopLeft());
                }
                return _absoluteBounds.Value;
            }
        }

        /// <summary>
        /// Gets bounds relative to the highest parent wrapper in the wrapper tree.
        /// This uses the view absolute bounds of the parent rather than the model absolute bounds
        /// which avoids cases where the some parent structures don't include their subitems'
        /// bounds in their model bounds.
        /// </summary>
        public SMRect ViewAbsoluteBounds
        {
            get
            {
                if (Bounds == SMRect.EmptySMRect)
                {
                    _viewAbsoluteBounds = SMRect.EmptySMRect;
                }

                if (!_viewAbsoluteBounds.HasValue)
                {
                    SMRect boundsRelativeToDirectParent = GetBoundsRelativeToWrapperOwner();

                    // Unlike AbsoluteBounds, any ContentWrapper owner applies its offset, even
                    // when its own view bounds are empty; only a missing owner skips the offset.
                    SMRect? parentViewAbsoluteBounds = (Owner as ContentWrapper)?.ViewAbsoluteBounds;

                    _viewAbsoluteBounds = parentViewAbsoluteBounds == null ?
                        boundsRelativeToDirectParent : boundsRelativeToDirectParent.Offseted(parentViewAbsoluteBounds.Value.TopLeft());
                }
                return _viewAbsoluteBounds.Value;
            }
        }

        /// <summary>
        /// Gets the bounds of the content relative to it's owner.
        /// </summary>
        private SMRect GetBoundsRelativeToWrapperOwner()
        {
            // The walk adds up the top-left corner of each model owner between the content and the
            // wrapper owner's element. It stops at that element or at the first owner that is not
            // an IViewElement. Example: an owner at (20,30) under the wrapper owner moves bounds
            // at (10,10) to (30,40).
            SMPoint offsetRelativeToParent = new SMPoint(0.0f, 0.0f);
            Element wrapperOwnerElement = Owner?.Element;
            if (wrapperOwnerElement != null)
            {
                // The owner chain is read under the wrapper owner's model read lock.
                using (wrapperOwnerElement.AcquireModelReadLock())
                {
                    Element ownerOfContent = Element.Owner;
                    IViewElement ownerOfContentAsView = ownerOfContent as IViewElement;
                    while (ownerOfContentAsView != null && ownerOfContent != wrapperOwnerElement)
                    {
                        offsetRelativeToParent = offsetRelativeToParent.OffsetBy(ownerOfContentAsView.Bounds.Left, ownerOfContentAsView.Bounds.Top);
                        ownerOfContent = ownerOfContent.Owner;
                        ownerOfContentAsView = ownerOfContent as IViewElement;
                    }
                }
            }

            return Bounds.Offseted(offsetRelativeToParent);
        }

        /// <summary>
        /// gets all the dynamic properties except identifier property.
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            // The identifier is dropped so that differing IDs on matched contents are never
            // reported as a property change.
            get { return base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty => dynamicProperty.Key != Content.IdentifierPropertySymbol); }
        }

        /// <summary>
        /// Initializes a new instance of the ContentWrapper class
        /// </summary>
        /// <param name="content">The content that this wrapper wraps</param>
        /// <param name="ownerWrapper">The owner of this ContentWrapper</param>
        public ContentWrapper(Content content, ElementWrapper ownerWrapper)
            : base(content, ownerWrapper)
        {
        }

        /// <summary>
        /// customize compare result.
        /// </summary>
        /// <param name="target">Target ElementWrapper</param>
        /// <param name="matchResult">Match result</param>
        /// <param name="compareResult">Compare result</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);
            ContentWrapper targetContentWrapper = (ContentWrapper)target;

            bool consideredAsAddedOrDeleted = false;
            
            // Positions and sizes.
            if (Owner == null ^ targetContentWrapper.Owner == null)
            {
                // This runs when exactly one side has an owner; when neither side has one, the
                // bounds comparison below runs instead.
                consideredAsAddedOrDeleted = true;
            }
            else if (Owner != null && targetContentWrapper.Owner != null)
            {
                // in generating compare reult stage, the structure wrapper are also match with its original
                // matched terminals, so when PrototypeAllElements is set, also compare the terminal wrapper.
                if (matchResult == null || matchResult.FindMatchedTarget(Owner) != targetContentWrapper.Owner)
                {
                    // This is also taken when no match result is supplied at all.
                    consideredAsAddedOrDeleted = true;
                }
            }

            if (consideredAsAddedOrDeleted)
            {
                // When owner is different, the owner change is recorded instead of position and size.
                DifferenceTypes differenceTypes = ((this.Content is UIModel || Content is IDiagramDecoration)) ? DifferenceTypes.VisualChanged : DifferenceTypes.FunctionalChanged;

                // An owner difference replaces the position and size differences for this pair.
                // UIModel and diagram decorations count as visual changes, and everything else
                // counts as functional.
                ArtificialPropertyDifferenceDescription differenceDescription = OwnerPropertySymbol.CreateDifference(compareResult, Owner, target.Owner, differenceTypes);

                compareResult.Add(differenceDescription);
            }
            else
            {
                // Positions are taken relative to the logical owner, so moving a parent alone does
                // not report its children as moved.
                SMRect sourceBounds = GetContentBounds(this);
                SMRect targetBounds = GetContentBounds(targetContentWrapper);
                
                CompareUtilities.CompareBounds(sourceBounds, targetBounds, compareResult, PositionPropertySymbol, SizePropertySymbol);
            }
        }

        /// <summary>
        /// Begin defining Find matching method.
        /// </summary>
        /// <param name="targetContentWrapper">The ContentWrapper will be compared.</param>
        /// <param name="matchResult">Not used.</param>
        /// <returns>The compare result of two element.</returns>
        public virtual int CompareForMatch(ContentWrapper targetContentWrapper, IMatchResultSet matchResult)
        {
            int similarity = 0;
            if (Content.GetType() == targetContentWrapper.Content.GetType())
            {
                similarity += SameTypeSimilarity;
                if (CanBeMatched(targetContentWrapper))
                {
                    similarity++;
                }
            }

            return similarity;
        }

        /// <summary>
        /// Only the model absolute bounds cache is reset; the view absolute bounds cache keeps its
        /// value.
        /// </summary>
        internal void ClearAbsoluteBounds()
        { 
            _absoluteBounds = null;
        }

        /// <summary>
        /// Get the absolute bounds in the lowest wrapper owner, for example, node or structure. This is
        /// use when comparing.
        /// </summary>
        /// <param name="wrapper">ContentWrapper</param>
        /// <returns>Absolute bounds in lowest wrapper owner</returns>
        private SMRect GetContentBounds(ContentWrapper wrapper)
        {
            SMPoint offsetRelativeToParent;
            ContentWrapper parentWrapper = wrapper.LogicalOwner as ContentWrapper;
            if (parentWrapper != null && !parentWrapper.AbsoluteBounds.IsEmpty)
            {
                // Example: wrapper absolute at (120,60) under a logical owner at (100,40) gives
                // position (20,20); the size always comes from Bounds.
                offsetRelativeToParent = wrapper.AbsoluteBounds.TopLeft() - parentWrapper.AbsoluteBounds.TopLeft();
            }
            else
            {
                // With no logical ContentWrapper owner, or one with empty absolute bounds, the
                // absolute top-left is used as is.
                offsetRelativeToParent = wrapper.AbsoluteBounds.TopLeft();
            }

            return new SMRect(offsetRelativeToParent, wrapper.Bounds.Size());
        }
    }
}
