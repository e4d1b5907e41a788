using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Comparison;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using StructureWrapper = NationalInstruments.Comparison.CompareEngine.ElementWrappers.StructureWrapper;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{

    /// <summary>
    /// This wrapper represents a stacked structure in a block diagram.
    /// </summary>
    public class StackedStructureWrapper : StructureWrapper
    {
        /// <summary>
        /// Name of the selected case property.
        /// </summary>
        public const string SelectedCaseProperty = "StackedStructure_SelectedCase";

        /// <summary>
        /// Name of the user selector position property.
        /// </summary>
        public const string UserSelectorPositionProperty = "StackedStructure_UserSelectorPosition";

        /// <summary>
        /// Name of the user selector size property.
        /// </summary>
        public const string UserSelectorSizeProperty = "StackedStructure_UserSelectorSize";

        /// <summary>
        /// Gets the stacked structure to which this wrapper corresponds.
        /// </summary>
        public StackedStructure SpecificStackedStructure => (StackedStructure) Content;

        /// <summary>
        /// Creates a stacked structure wrapper.
        /// </summary>
        /// <param name="stackedStructure">StackedStructure in block diagram</param>
        /// <param name="ownerWrapper">ContentWrapper that owns the model</param>
        public StackedStructureWrapper(StackedStructure stackedStructure, ContentWrapper ownerWrapper)
            : base(stackedStructure, ownerWrapper)
        {
        }
        /// <summary>
        /// This is used to customize the mechanism to match the followers. 
        /// Matching may revolve around a label in a case structure or a sequence local in a sequence structure.
        /// </summary>
        /// <param name="source">Collection of source wrappers.</param>
        /// <param name="target">Collection of target wrappers.</param>
        /// <param name="matchResultSet">Set of the match results</param>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
          IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // Without match results no matching can be looked up, so every follower falls back to
            // the base pairing.
            if (matchResultSet == null) return base.GetFollowerPairsToCompare(source, target, matchResultSet);
            // Labels are paired by the base matching alone. Terminal wrappers are in neither this
            // pass nor the loop below, so they are never paired here.
            IList<KeyValuePair<ElementWrapper, ElementWrapper>> followerDifferences =
              base.GetFollowerPairsToCompare(source.Where((x) => x is DiagramLabelWrapper).ToList(), target.Where((x) => x is DiagramLabelWrapper).ToList(), matchResultSet);

            // All remaining followers are paired through the match result set rather than by the
            // base logic.
            var outerFollowerDynamicPropertiesFromSelf =
              source.Where((element) => !(element is TerminalWrapper) && !(element is DiagramLabelWrapper));
            var outerFollowerDynamicPropertiesFromTarget =
              target.Where((element) => !(element is TerminalWrapper) && !(element is DiagramLabelWrapper));
            // Holds every lookup result, including nulls and targets outside this collection, so
            // the last step can find target followers nobody matched.
            var matchTargets = new List<ElementWrapper>();

            foreach (var followerSource in outerFollowerDynamicPropertiesFromSelf)
            {
                var matchTarget = matchResultSet.FindMatchedTarget(followerSource);
                matchTargets.Add(matchTarget);
                // A match counts only if it belongs to this structure's target followers.
                // Otherwise the source follower is paired with null and reported as removed.
                if (matchTarget != null && target.Contains(matchTarget))
                    followerDifferences.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(followerSource, matchTarget));
                else
                   followerDifferences.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(followerSource, null));
            }

            // Target followers that no source follower matched become additions paired with a null
            // source. Example: source {A, B} and target {A', C} where only A matches A' give (A,
            // A'), (B, null) and (null, C).
            followerDifferences.AddRange(outerFollowerDynamicPropertiesFromTarget.Where((iterm) => !matchTargets.Contains(iterm)).Select((iterm) => new KeyValuePair<ElementWrapper, ElementWrapper>(null, iterm)));
            return followerDifferences;
        }

        /// <summary>
        /// This adds the differences in the user selector position and size.
        /// </summary>
        /// <param name="target">Target element wrapper</param>
        /// <param name="matchResult">Match Result</param>
        /// <param name="compareResult">Comparison result</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The base differences are gathered first, then the selector bounds are added as
            // separate position and size entries.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            StackedStructureWrapper targetWrapper = target as StackedStructureWrapper;
            // A target that is not a stacked structure gets no selector differences.
            if (targetWrapper != null)
            {
                // CompareBounds splits the rectangles under the two artificial symbols, so a moved
                // selector and a resized selector are reported separately.
                SMRect sourceUserSelectorBounds = GetUserSelectorBounds(this);
                SMRect targetUserSelectorBounds = GetUserSelectorBounds(targetWrapper);
                CompareUtilities.CompareBounds(
                    sourceUserSelectorBounds,
                    targetUserSelectorBounds,
                    compareResult,
                    UserSelectorPositionPropertySymbol,
                    UserSelectorSizePropertySymbol);
            }
        }

        /// <summary>
        /// Set of dynamic properties from source wrapper that have meaningful differences to target
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf => base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty => ((dynamicProperty.Key != StackedStructure.SelectedDiagramIdReferencePropertySymbol) && dynamicProperty.Key != StackedStructure.UserSelectorBoundsPropertySymbol));

        /// <summary>
        /// Returns UserSelectorRect if the wrapper is a StackedStructureWrapper
        /// </summary>
        SMRect GetUserSelectorBounds(ContentWrapper wrapper)
        {
            // Both callers in this class pass stacked structure wrappers, so the empty-rectangle
            // fallback is not reached from CustomizeCompareResult.
            StackedStructureWrapper ownerStackedStructureWrapper = wrapper as StackedStructureWrapper;
            if (ownerStackedStructureWrapper != null)
            {
                return ownerStackedStructureWrapper.SpecificStackedStructure.UserSelectorRect;
            }
            return SMRect.EmptySMRect;
        }

        #region ArtificialPropertySymbols

        /// <summary>
        /// Represents SelectedCase differences
        /// </summary>
        public static readonly ArtificialPropertySymbol SelectedCasePropertySymbol = new ArtificialPropertySymbol(
          "StackedStructure_SelectedCase",
          CompareEngine.Resources.LocalizedStrings.StackedStructure_SelectedCase_PropertyName,
          (CompareResult owner, object source, object target, DifferenceTypes types) =>
          {
              // The key string must stay equal to SelectedCaseProperty. Both values are required
              // to be strings; any other type fails verification.
              Verifier.VerifyArgumentIsOfType<String>(source, "Argument must of type correct type");
              Verifier.VerifyArgumentIsOfType<String>(target, "Argument must of type correct type");
              return new ArtificialPropertyDifferenceDescription(
                owner,
                source,
                target,
                SelectedCasePropertySymbol,
                types);
          }
          );


        /// <summary>
        /// Represents UserSelectorPosition differences
        /// </summary>
        public static readonly ArtificialPropertySymbol UserSelectorPositionPropertySymbol = new ArtificialPropertySymbol(
          "StackedStructure_UserSelectorPosition",
          CompareEngine.Resources.LocalizedStrings.StackedStructure_UserSelectorPosition_PropertyName,
          (CompareResult owner, object source, object target, DifferenceTypes types) =>
          {
              // The key string must stay equal to UserSelectorPositionProperty. Both values must
              // be SMPoint.
              Verifier.VerifyArgumentIsOfType<SMPoint>(source, "Argument must of type correct type");
              Verifier.VerifyArgumentIsOfType<SMPoint>(target, "Argument must of type correct type");
              return new ArtificialPropertyDifferenceDescription(
                owner,
                source,
                target,
                UserSelectorPositionPropertySymbol,
                types);
          }
          );


        /// <summary>
        /// Represents UserSelectorSize differences
        /// </summary>
        public static readonly ArtificialPropertySymbol UserSelectorSizePropertySymbol = new ArtificialPropertySymbol(
          "StackedStructure_UserSelectorSize",
          CompareEngine.Resources.LocalizedStrings.StackedStructure_UserSelectorSize_PropertyName,
          (CompareResult owner, object source, object target, DifferenceTypes types) =>
          {
              // The key string must stay equal to UserSelectorSizeProperty. Both values must be
              // SMSize.
              Verifier.VerifyArgumentIsOfType<SMSize>(source, "Argument must of type correct type");
              Verifier.VerifyArgumentIsOfType<SMSize>(target, "Argument must of type correct type");
              return new ArtificialPropertyDifferenceDescription(
                owner,
                source,
                target,
                UserSelectorSizePropertySymbol,
                types);
          }
          );

        #endregion ArtificialPropertySymbols
    }
}
