using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a <see cref="DisableStructure"/> in VI Compare operation.
    /// It is used for compare structure elements.
    /// </summary>
    public class DisableStructureWrapper : StackedStructureWrapper
    {
        #region Public properties

        /// <summary>
        /// Gets the specific DisableStructure in this DisableStructureWrapper.
        /// </summary>
        /// <value>The specific DisableStructure in this DisableStructureWrapper.</value>
        public DisableStructure SpecificDisableStructure => (DisableStructure)Content;

        /// <summary>
        /// A artificial PropertySymbol used for adding a Difference
        /// to indicate the position of the "Enable" DisableDiagram mismatch between a DisableStructure wrapper.
        /// </summary>
        public static readonly ArtificialPropertySymbol EnableCasePositionPropertySymbol =
            new ArtificialPropertySymbol(EnableCasePositionProperty,
                                         Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.
                                             DisableStructure_EnableCasePosition_PropertyName,
                                         (owner, source, target, types) =>
                                             {
                                                 // Both values must be strings. Callers pass case
                                                 // indices formatted with the invariant culture.
                                                 Verifier.VerifyArgumentIsOfType<string>(source,
                                                                                         "Argument must of type correct type");
                                                 Verifier.VerifyArgumentIsOfType<string>(target,
                                                                                         "Argument must of type correct type");
                                                 return new ArtificialPropertyDifferenceDescription(owner, source, target, EnableCasePositionPropertySymbol, types);
                                             });

        #endregion

        #region Constants

        /// <summary>
        /// Constant for looking up the position of the 'Enable' DisableDiagram mismatch between match sets.
        /// </summary>
        public const string EnableCasePositionProperty = "DisableStructure_EnableCasePosition";

        #endregion

        /// <summary>
        /// A constructor of the DisableStructureWrapper.
        /// </summary>
        /// <param name="disableStructure">The DisableStructure wrapped into the DisableStructureWrapper.</param>
        /// <param name="ownerWrapper">The owner of the DisableStructureWrapper.</param>
        public DisableStructureWrapper(DisableStructure disableStructure, ContentWrapper ownerWrapper)
            : base(disableStructure, ownerWrapper)
        {
        }

        #region Override methods

        /// <inheritdoc />
        /// <summary> Ignore Disable Structure's property key values which pointer to guid. </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // The default-diagram identifier reference is excluded. Structures that differ
                // only in that reference therefore show no property difference.
                return base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty =>
                {
                    var each = dynamicProperty;
                    return each.Key != DisableStructure.DefaultDiagramIdReferencePropertySymbol;
                });
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Customize compare result between wrappers.
        /// </summary>
        /// <param name="target">Target wrapper.</param>
        /// <param name="matchResult">Match result.</param>
        /// <param name="compareResult">Compare result.</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // Base differences come first; this override only adds descriptions to them.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // Without a match result, the selected cases cannot be paired. In that case only the
            // base differences are reported.
            if (matchResult == null)
            {
                return;
            }
            // A target of any other type gets no selected-case or Enable-position difference.
            var targetDisableStructure = target as DisableStructureWrapper;
            if (targetDisableStructure != null)
            {
                // Source.
                var disableDiagramsForSrc = from eachFollower in Followers select eachFollower as DisableDiagramWrapper
                                            into disableDiagram where disableDiagram != null select disableDiagram;
                // Target.
                var disableDiagramsForTar = from eachFollower in targetDisableStructure.Followers
                                            select eachFollower as DisableDiagramWrapper
                                            into disableDiagram where disableDiagram != null select disableDiagram;

                // Source selected case.
                var disableDiagramSource = SpecificDisableStructure.SelectedDisableDiagram;

                // Target selected case.
                var disableDiagramTarget = targetDisableStructure.SpecificDisableStructure.SelectedDisableDiagram;

                // Source selected case content wrapper.
                var srcContentWrapper = GetContentWrapperFromElement(Followers, disableDiagramSource);

                // Target selected case content wrapper.
                var tarContentWrapper = GetContentWrapperFromElement(targetDisableStructure.Followers, disableDiagramTarget);

                // Compare whether the selected cases are different.
                if (matchResult.FindMatchedTarget(srcContentWrapper) != tarContentWrapper)
                {
                    // Indices count only DisableDiagramWrapper followers; other followers are
                    // skipped. For example, if the source selects its second diagram and the
                    // target its first, the result reads "1" against "0".
                    var indexOfSrcCase = EnumerableExtensions.IndexOf<ContentWrapper>(disableDiagramsForSrc, srcContentWrapper);
                    var indexOfTarCase = EnumerableExtensions.IndexOf<ContentWrapper>(disableDiagramsForTar, tarContentWrapper);
                    // Selected-case changes are reported as cosmetic differences.
                    var dynamicPropertyDifferenceDescription = (ArtificialPropertyDifferenceDescription)
                                                                SelectedCasePropertySymbol.CreateDifference(compareResult,
                                                                        indexOfSrcCase.ToString(
                                                                            CultureInfo.InvariantCulture),
                                                                        indexOfTarCase.ToString(
                                                                            CultureInfo.InvariantCulture),
                                                                        DifferenceTypes.Cosmetic);
                    compareResult.Add(dynamicPropertyDifferenceDescription);
                }

                // Runs whether or not the selected cases differed. Both differences can appear
                // together.
                CompareEnableCasePosition(disableDiagramsForSrc, disableDiagramsForTar, compareResult);
            }
        }

        //Gets the content wrapper of a element from a collection of element wrappers.
        private ContentWrapper GetContentWrapperFromElement(IEnumerable<ElementWrapper> collection, Element element)
        {
            // Picks the first wrapper whose Element is the very same instance; equal but distinct
            // elements do not count.
            var enumerator = collection.Where(item => ReferenceEquals(item.Element, element)).GetEnumerator();
            enumerator.MoveNext();
            // The as cast yields null when the found wrapper is not a ContentWrapper.
            return enumerator.Current as ContentWrapper;

        }

        /// <summary>
        /// Compares whether the DisableStructure are same if moving the DisableDiagram that the Selector is set to "Enable" to different case positions. 
        /// </summary>
        /// <param name="disableDiagramSource">first Disable Diagram wrapper</param>
        /// <param name="disableDiagramTarget">second Disable Diagram wrapper</param>
        /// <param name="compareResult">compare results</param>
        private void CompareEnableCasePosition(IEnumerable<DisableDiagramWrapper> disableDiagramSource, IEnumerable<DisableDiagramWrapper> disableDiagramTarget, CompareResultModified compareResult)
        {
            // Position of the "Enable" DisableDiagram in DisableStructure of the first operand. 
            var enableCasePositionFirst = EnumerableExtensions.IndexOf(disableDiagramSource, item => item.SpecificDisableDiagram.Pattern == "Enable");
            // Position of the "Enable" DisableDiagram in DisableStructure of the second operand.
            var enableCasePositionSecond = EnumerableExtensions.IndexOf(disableDiagramTarget, item => item.SpecificDisableDiagram.Pattern == "Enable");

            // Reported only when both sides contain an "Enable" diagram at different indices, for
            // example 0 against 2. If either side has none, nothing is added.
            if (enableCasePositionFirst != -1 && enableCasePositionSecond != -1 && enableCasePositionFirst != enableCasePositionSecond)
            {
                // The position change is recorded as cosmetic, with both indices formatted in the
                // invariant culture.
                ArtificialPropertyDifferenceDescription dynamicPropertyDifferenceDescription = (ArtificialPropertyDifferenceDescription)EnableCasePositionPropertySymbol.CreateDifference(compareResult, enableCasePositionFirst.ToString(CultureInfo.InvariantCulture), enableCasePositionSecond.ToString(CultureInfo.InvariantCulture), DifferenceTypes.Cosmetic);

                compareResult.Add(dynamicPropertyDifferenceDescription);
            }
        }
        #endregion

        #region override Method
        /// <inheritdoc />
        /// <summary>
        /// Calculate score before do compare to target wrapper.
        /// </summary>
        /// <param name="targetContentWrapper">target wrapper</param>
        /// <param name="matchResult">Matching results</param>
        /// <returns>Match score.</returns>
        public override int CompareForMatch(ContentWrapper targetContentWrapper, IMatchResultSet matchResult)
        {
            // The score counts every source and target disable-diagram pair with equal Pattern.
            // For example, source {Enable, Disable} against target {Enable, Disable, Disable}
            // scores 1 + 2 = 3. The base score is not used.
            var result = 0;

            // First need check the target wrapper matches diable structure wrapper or not
            //  and do only on time cast
            var targetDisableStructure = targetContentWrapper as DisableStructureWrapper;
            if (targetDisableStructure == null)
            {
                // Any other target type scores 0.
                return 0;
            }

            //  Then count the disable diagrams with the same pattern
            System.Collections.Generic.ICollection<DisableDiagram> sourceDisableDiagrams = new System.Collections.Generic.List<DisableDiagram>();
            foreach(var sourceNestedDiagram in this.SpecificDisableStructure.NestedDiagrams)
            {
                if(sourceNestedDiagram is DisableDiagram)
                {
                    sourceDisableDiagrams.Add((DisableDiagram)sourceNestedDiagram);
                }
            }

            foreach(DisableDiagram sourceDisablediagram in sourceDisableDiagrams)
            {
                // The target list is rebuilt for each source diagram, with the same contents every
                // time.
                System.Collections.Generic.ICollection<DisableDiagram> targetDisableDiagrams = new System.Collections.Generic.List<DisableDiagram>();
                foreach(var targetNestedDiagram in targetDisableStructure.SpecificDisableStructure.NestedDiagrams)
                {
                    if(targetNestedDiagram is DisableDiagram)
                    {
                        targetDisableDiagrams.Add((DisableDiagram)targetNestedDiagram);
                    }
                }

                foreach(var targetDisablediagram in targetDisableDiagrams)
                {
                    // Patterns are compared as strings with ==, which is ordinal and
                    // case-sensitive.
                    if(sourceDisablediagram.Pattern == targetDisablediagram.Pattern)
                    {
                        result++;
                    }
                }
            }
            // The score is zero when either side has no disable diagrams.
            return result;
        }

        #endregion

    }
}
