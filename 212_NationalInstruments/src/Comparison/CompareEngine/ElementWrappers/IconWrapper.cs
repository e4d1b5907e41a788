using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Represents a wrapper around a <see cref="NationalInstruments.SourceModel.Icon">Icon</see>.
    /// </summary>
    public class IconWrapper : ContentWrapper
    {
        /// <summary>
        /// The artificial property used for comparing two icon visuals.
        /// </summary>
        public static readonly ArtificialPropertySymbol IconVisualPropertySymbol =
        new ArtificialPropertySymbol("Icon_Visual", LocalizedStrings.Element_IconVisualChange_PropertyName,
            (owner, source, target, types) =>
            {
                Verifier.VerifyArgumentIsOfType<NationalInstruments.SourceModel.Icon>(source,
                    "Argument must of type correct type"); //$NON-NLS-2$
                Verifier.VerifyArgumentIsOfType<NationalInstruments.SourceModel.Icon>(target,
                    "Argument must of type correct type"); //$NON-NLS-2$
                return new ArtificialPropertyDifferenceDescription(owner, source, target, IconVisualPropertySymbol,
                    types);
            });

        /// <summary>
        /// The artificial property used for comparing two ListView icon.
        /// </summary>
        public static readonly ArtificialPropertySymbol ListViewVisualPropertySymbol =
        new ArtificialPropertySymbol("ListView_Visual", LocalizedStrings.Element_ListViewVisualChange_PropertyName,
            (owner, source, target, types) =>
            {
                Verifier.VerifyArgumentIsOfType<NationalInstruments.SourceModel.Icon>(source,
                    "Argument must of type correct type"); //$NON-NLS-2$
                Verifier.VerifyArgumentIsOfType<NationalInstruments.SourceModel.Icon>(target,
                    "Argument must of type correct type"); //$NON-NLS-2$
                return new ArtificialPropertyDifferenceDescription(owner, source, target, ListViewVisualPropertySymbol,
                    types);
            });


        /// <summary>
        /// Gets the specific icon.
        /// </summary>
        public NationalInstruments.SourceModel.Icon SpecificIcon => (NationalInstruments.SourceModel.Icon)Content;

        /// <inheritdoc/>
        public override NationalInstruments.SourceModel.Element HighlightElement => SpecificIcon.Model;

        /// <summary>
        /// Gets the icon group type.
        /// </summary>
        public static Type IconGroupType => typeof(NationalInstruments.SourceModel.Icon);

        /// <inheritdoc/>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf =>
            base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty => dynamicProperty.Key != NationalInstruments.SourceModel.Icon.ListViewIconCropSymbol && dynamicProperty.Key != NationalInstruments.SourceModel.Icon.ListViewIconCropStyleSymbol);

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWrapper"/> class.
        /// </summary>
        /// <param name="icon">The associated icon.</param>
        /// <param name="ownerWrapper">The owner.</param>
        public IconWrapper(NationalInstruments.SourceModel.Icon icon, ContentWrapper ownerWrapper)
        : base(icon, ownerWrapper)
        {
        }

        /// <inheritdoc/>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // Visual model followers are left out of the ordinary follower comparison.
            // CustomizeCompareResult compares them itself and folds any of their differences, plus
            // any stacking order change, into a single Icon_Visual difference.
            return base.GetFollowerPairsToCompare(source, target, matchResultSet).Where(x => !(x.Key is VisualModelWrapper) && !(x.Value is VisualModelWrapper)).ToList();
        }

        /// <inheritdoc/>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            //Comparing the subfollowers of IconGroupModel.
            GetAllIconOrConnectorPaneFollowerPairsToCompare(Followers, target.Followers, matchResult);
            // This runs after the recursive UpdateMatchedResult pass above, so the base comparison
            // sees the updated matches for nested followers.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            //Comparing the visual models and their ZOrder.
            var followerPairs = base.GetFollowerPairsToCompare(Followers, target.Followers, matchResult).Where(x => x.Key is VisualModelWrapper && x.Value is VisualModelWrapper);
            //If some visualModels are changed, we don't need to compare ZOrder, since they are all changed.
            var different = false;
            // Stops at the first visual model pair with any difference. One change is enough to
            // report, and the stacking order check below is then skipped.
            foreach (var pair in followerPairs)
            {
                if (pair.Key.Compare(pair.Value, matchResult).DifferenceCount > 0)
                {
                    different = true;
                    break;
                }
            }

            //If all visualModels are the same, we can check the ZOrder of the visual models.
            if (!different)
            {
                // CompareZOrder fills this list, and only its count is used. The individual
                // stacking order results are never added to compareResult.
                var zOrderCompareResult = new List<CompareResult>();
                // The two dictionaries map content to wrapper for the source side (true, the pair
                // keys) and the target side (false, the pair values).
                NationalInstruments.Restricted.Comparison.CompareEngine.ZOrderCompareUtilities.CompareZOrder(matchResult, zOrderCompareResult, null, GetContentDictionary(matchResult, true), GetContentDictionary(matchResult, false));
                if (zOrderCompareResult.Count > 0)
                {
                    different = true;
                }
            }

            if (different)
            {
                // Exactly one difference is reported for the whole icon, however many visual
                // models changed and whether or not the stacking order moved.
                var difference = IconVisualPropertySymbol.CreateDifference(compareResult, Element, target.Element, DifferenceTypes.VisualChanged);
                compareResult.Add(difference);
            }

            //The NationalInstruments.SourceModel.Icon.ListViewIconSymbol is an dynamic property. We do not compare this directly
            //But we compared its two attached properties: ListViewIconCrop and ListViewCropStyle.
            var leftCrop = SpecificIcon.GetPropertyValue(NationalInstruments.SourceModel.Icon.ListViewIconCropSymbol);
            // Crop and crop style are filtered out of ComparableDynamicPropertiesFromSelf. They
            // are compared only here, through serializer equality, and reported as one
            // ListView_Visual difference.
            var rightCrop = target.Element.GetPropertyValue(NationalInstruments.SourceModel.Icon.ListViewIconCropSymbol);
            var leftCropStyle = SpecificIcon.GetPropertyValue(NationalInstruments.SourceModel.Icon.ListViewIconCropStyleSymbol);
            var rightCropStyle = target.Element.GetPropertyValue(NationalInstruments.SourceModel.Icon.ListViewIconCropStyleSymbol);

            var ListViewIconCropSymbol = NationalInstruments.SourceModel.Icon.ListViewIconCropSymbol as SerializablePropertySymbol;
            var ListViewIconCropStyleSymbol = NationalInstruments.SourceModel.Icon.ListViewIconCropStyleSymbol as SerializablePropertySymbol;
            // Both symbols must be serializable property symbols, because their serializers supply
            // the equality test used below.
            Log.Assert(485773342,
                        ListViewIconCropSymbol != null,
                        "[Internal Error] PropertySymbol not found."); //$NON-NLS-2$
            Log.Assert(3250603193,
                        ListViewIconCropStyleSymbol != null,
                        "[Internal Error] PropertySymbol not found."); //$NON-NLS-2$
            // The serializers are obtained with the source icon as context and are used to compare
            // both sides.
            var rectCropSerializer = ListViewIconCropSymbol.GetSerializer(SpecificIcon) as IElementPropertySerializer;
            var enumCropStyleSerializer = ListViewIconCropStyleSymbol.GetSerializer(SpecificIcon) as IElementPropertySerializer;
            // A change to the crop rectangle, the crop style or both gives the same single
            // difference.
            if (!rectCropSerializer.AreEqual(leftCrop, rightCrop) ||
                !enumCropStyleSerializer.AreEqual(leftCropStyle, rightCropStyle))
            {
                var difference = ListViewVisualPropertySymbol.CreateDifference(compareResult, Element, target.Element, DifferenceTypes.VisualChanged);
                compareResult.Add(difference);
            }
        }

        /// <summary>
        /// Gets the dictionary containing content and their corresponding wrapper.
        /// </summary>
        /// <param name="matchResult">The match result set.</param>
        /// <param name="isKey">To decide which side of the paired wrappers' content is included in the dictionary.</param>
        /// <returns>A dictionary containing content and their corresponding wrapper.</returns>
        private IDictionary<Content, ContentWrapper> GetContentDictionary(IMatchResultSet matchResult, bool isKey)
        {
            var result = new Dictionary<Content, ContentWrapper>();
            foreach (var pair in matchResult.MatchedPairs)
            {
                // Matched pairs whose wrapper on the chosen side is not a ContentWrapper are
                // skipped.
                var wrapper = (isKey ? pair.Key : pair.Value) as ContentWrapper;
                if (wrapper != null)
                {
                    // If two pairs share the same content, the later pair overwrites the earlier
                    // one.
                    result[wrapper.Content] = wrapper;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets all follower pairs to compare and updates their match results.
        /// </summary>
        /// <param name="source">The source wrapper.</param>
        /// <param name="target">The target wrapper.</param>
        /// <param name="matchResult">The match result.</param>
        private void GetAllIconOrConnectorPaneFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResult)
        {
            // Pairs with a missing side (added or removed elements) are dropped, so only matched
            // pairs are updated and descended into.
            var followerPairs = base.GetFollowerPairsToCompare(source, target, matchResult).Where(x => x.Key != null && x.Value != null);
            foreach (var pair in followerPairs)
            {
                matchResult.UpdateMatchedResult(pair.Key, pair.Value);
                // Recursion follows the nesting until either side has no follower collection.
                if (pair.Key.Followers != null && pair.Value.Followers != null)
                {
                    GetAllIconOrConnectorPaneFollowerPairsToCompare(pair.Key.Followers, pair.Value.Followers, matchResult);
                }
            }
        }
    }
}
