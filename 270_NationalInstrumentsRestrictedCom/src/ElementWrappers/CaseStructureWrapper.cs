using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    #region CaseStructureWrapper

    /// <summary>
    /// Represents a element wrapper of case structure.
    /// </summary>
    public class CaseStructureWrapper : StackedStructureWrapper
    {
        #region Constants

        /// <summary>
        /// The default case property.
        /// </summary>
        public const string DefaultCaseProperty = "CaseStructure_DefaultCase"; //No Logalization

        /// <summary>
        /// The case sequence property.
        /// </summary>
        public const string CaseSequenceProperty = "CaseStructure_CaseSequence"; //No Logalization

        #endregion

        #region Fields

        /// <summary>
        /// Cached by SelectedCaseDiagram on first read and never refreshed, so a later change to
        /// SelectedCase on the structure is not seen by this wrapper.
        /// </summary>
        private CaseDiagram _selectedCaseDiagram;

        #endregion

        #region PropertySymbols

        /// <summary>
        /// This is kind of ArtificialPropertySymbol. It describes the compare result of two case diagrams' sequence.
        /// </summary>
        public static readonly ArtificialPropertySymbol CaseSequencePropertySymbol =
            new ArtificialPropertySymbol(CaseSequenceProperty,
                LocalizedStrings.CaseStructure_CaseSequence_PropertyName,
                (owner, source, target, types) =>
                {
                    // Both case sequence strings are always built before a difference is created,
                    // so neither side may be null here, unlike the default case.
                    Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
                    Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");
                    return new ArtificialPropertyDifferenceDescription(
                        owner,
                        source,
                        target,
                        CaseSequencePropertySymbol,
                        types);
                });

        /// <summary>
        /// This is kind of ArtificialPropertySymbol. It describes the compare result of the default case of two case structures.
        /// </summary>
        public static readonly ArtificialPropertySymbol DefaultCasePropertySymbol =
            new ArtificialPropertySymbol(DefaultCaseProperty,
                LocalizedStrings.CaseStructure_DefaultCase_PropertyName,
                (owner, source, target, types) =>
                {
                    // Either structure may have no default case, so null is accepted on both sides
                    // and only non-null values are type-checked.
                    if (source != null)
                    {
                        Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
                    }

                    if (target != null)
                    {
                        Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");
                    }

                    return new ArtificialPropertyDifferenceDescription(
                        owner,
                        source,
                        target,
                        DefaultCasePropertySymbol,
                        types);
                });

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="caseStructure">The case structure element to be wrapped.</param>
        /// <param name="ownerWrapper">The owner of this element wrapper.</param>
        public CaseStructureWrapper(CaseStructure caseStructure, ContentWrapper ownerWrapper)
            : base(caseStructure, ownerWrapper)
        {
            // The selector is registered as built-in content of this structure, in addition to
            // whatever the base constructor registers.
            BuiltInElementsContents.Add(SpecificCaseStructure.Selector);
        }

        #endregion

        #region Properties

        internal CaseDiagram SelectedCaseDiagram
        {
            get
            {
                // If SelectedCase is null, nothing is cached and it is read again on the next
                // access.
                return _selectedCaseDiagram ?? (_selectedCaseDiagram = SpecificCaseStructure.SelectedCase);
            }
        }

        /// <summary>
        /// The specific case structure represented by this element wrapper.
        /// </summary>
        public CaseStructure SpecificCaseStructure
        {
            // Content is always a CaseStructure because the constructor only accepts one.
            get { return (CaseStructure)Content; }
        }
        #endregion

        #region CompareForMatch

        /// <summary>
        /// Compare this case structure with a target case structure for match. If the target matches 
        /// with the source, it will return an Integer value greater than 0.
        /// </summary>
        /// <param name="targetContentWrapper">The target content wrapper to compare this case structure with.</param>
        /// <param name="matchResult">The result set of match.</param>
        public override int CompareForMatch(ContentWrapper targetContentWrapper, 
            IMatchResultSet matchResult)
        {
            // The score is the number of (source case, target case) pairs whose Pattern strings
            // are equal, and 0 means no match. For example, source cases "1","2","3" against
            // target cases "2","3","4" score 2. Duplicate patterns count once per pair.
            int returnValue = 0;
            var target = targetContentWrapper as CaseStructureWrapper;
            if (target == null)
            {
                // A target of any other wrapper type never matches.
                return returnValue;
            }
            ICollection<CaseDiagram> allSrcCases = new List<CaseDiagram>();
            foreach (NestedDiagram nestedDiagram in this.SpecificCaseStructure.NestedDiagrams)
            {
                if (nestedDiagram is CaseDiagram)
                {
                    allSrcCases.Add(nestedDiagram as CaseDiagram);
                }
            }
            foreach (CaseDiagram srcCase in allSrcCases)
            {
                ICollection<CaseDiagram> allTargetCases = new List<CaseDiagram>();
                foreach (NestedDiagram nestedDiagram in target.SpecificCaseStructure.NestedDiagrams)
                {
                    if (nestedDiagram is CaseDiagram)
                    {
                        allTargetCases.Add(nestedDiagram as CaseDiagram);
                    }
                }
                foreach (CaseDiagram targetCase in allTargetCases)
                {
                    //Determine whether it is the same case diagram by Pattern string.
                    if (srcCase.Pattern == targetCase.Pattern)
                    {
                        returnValue +=1;
                    }
                }
            }
            return returnValue;
        }

        #endregion

        #region CompareCaseSequences

        /// <summary>
        /// Compare the case sequenes of the source and the target.
        /// </summary>
        /// <param name="caseDiagramsSource">The case diagrams list source.</param>
        /// <param name="caseDiagramsTarget">The case diagrams list target.</param>
        /// <param name="matchResult">The match result set.</param>
        /// <param name="compareResult">The compare result.</param>
        private void CompareCaseSequences(IEnumerable<CaseDiagramWrapper> caseDiagramsSource,
            IEnumerable<CaseDiagramWrapper> caseDiagramsTarget, IMatchResultSet matchResult, 
            CompareResultModified compareResult)
        {
            // Without a match set there is no pairing of cases, so no sequence difference is
            // reported.
            if (matchResult == null)
            {
                return;
            }

            // Only cases that have a counterpart on the other side are pushed. Popping then
            // compares the matched cases position by position from last to first.
            var compareStackSource = new Stack<CaseDiagramWrapper>();
            var compareStackTarget = new Stack<CaseDiagramWrapper>();
            foreach (CaseDiagramWrapper wrapper in caseDiagramsSource.Where(wrapper => matchResult.FindMatchedTarget(wrapper) != null))
            {
                compareStackSource.Push(wrapper);
            }
            foreach (CaseDiagramWrapper wrapper in caseDiagramsTarget.Where(wrapper => matchResult.FindMatchedSource(wrapper) != null))
            {
                compareStackTarget.Push(wrapper);
            }

            // A sequence difference is only reported when both sides have the same number of
            // matched cases.
            if (compareStackSource.Count == compareStackTarget.Count)
            {
                while ((compareStackSource.Count != 0) || (compareStackTarget.Count != 0))
                {
                    // A mismatch at any position means the order changed. For example, sources
                    // A,B,C matched to A',B',C' with the target ordered A',C',B' first pops C
                    // against B'.
                    if (matchResult.FindMatchedTarget(compareStackSource.Pop()) !=
                        compareStackTarget.Pop())
                    {
                        // The reported sequences list every case, including unmatched ones, using
                        // the blank template for each entry.
                        string sourcePattern = VICompareUtilityFunctions.BuildStringSequences(
                            caseDiagramsSource.Select(diagram => new {wrapper = diagram, element = diagram.Element as CaseDiagram})
                                              .Select(a => a.element.Pattern),
                                                  LocalizedStrings.CaseChanges_Blank_Template);

                        string targetPattern = VICompareUtilityFunctions.BuildStringSequences(
                            caseDiagramsTarget.Select(diagram => new {wrapper = diagram, element = diagram.Element as CaseDiagram})
                                              .Select(a => a.element.Pattern),
                                                  LocalizedStrings.CaseChanges_Blank_Template);

                        var compareSeqDifference = CaseSequencePropertySymbol.CreateDifference(
                                                                            compareResult,
                                                                            sourcePattern,
                                                                            targetPattern,
                                                                            DifferenceTypes.Unspecified);
                        compareResult.Add(compareSeqDifference);

                        // At most one sequence difference is added per structure, at the first
                        // mismatch.
                        return;
                    }
                }
            }
        }

        #endregion

        #region CustomizeCompareResult

        /// <summary>
        /// Customizes the compare result.
        /// </summary>
        /// <param name="target">The target element to be compared.</param>
        /// <param name="matchResult">The match result of this element and its sub elements.</param>
        /// <param name="compareResult">The compare result.</param>
        protected override void CustomizeCompareResult(ElementWrapper target,
            IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The base differences are added before the case-specific ones below.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            var targetElement = target as CaseStructureWrapper;
            // A target of another type gets only the base differences.
            if (targetElement != null)
            {
                string sourcePattern = this.SelectedCaseDiagram.Pattern;
                string targetPattern = targetElement.SelectedCaseDiagram.Pattern;

                //Compare the case's pattern.
                if (sourcePattern != targetPattern)
                {
                    // The selected case is reported only when its pattern differs between the two
                    // versions.
                    ArtificialPropertyDifferenceDescription sourceDifference = SelectedCasePropertySymbol.CreateDifference(
                                                                                    compareResult,
                                                                                    sourcePattern,
                                                                                    targetPattern,
                                                                                    DifferenceTypes.Unspecified);
                    compareResult.Add(sourceDifference);
                }

                // Compare the case's default states.
                string sourceDefaultCase = this.SpecificCaseStructure.DefaultCase == null
                                               ? null
                                               : this.SpecificCaseStructure.DefaultCase.Pattern;
                string targetDefaultCase = targetElement.SpecificCaseStructure.DefaultCase == null
                                               ? null
                                               : targetElement.SpecificCaseStructure.DefaultCase.Pattern;
                // A default case on one side and none on the other also counts as a difference,
                // since null is compared with a pattern.
                if (sourceDefaultCase != targetDefaultCase)
                {
                    var sourceDifference = DefaultCasePropertySymbol.CreateDifference(
                        compareResult,
                        sourceDefaultCase, targetDefaultCase,
                        DifferenceTypes.ModificationOfExistingElement);
                    compareResult.Add(sourceDifference);
                }

                // Compare the case sequences. There is a Difference only when the sequences do not match.
                var caseDiagramsSource = (from subElement in Followers
                                          select new { subElement, caseDiagram = subElement as CaseDiagramWrapper }
                                              into a
                                              where a.caseDiagram != null
                                              select a.caseDiagram);

                var caseDiagramsTarget =
                    (from subElement in targetElement.Followers
                     select new { subElement, caseDiagram = subElement as CaseDiagramWrapper }
                                              into a
                         where a.caseDiagram != null
                         select a.caseDiagram);
                // These queries are deferred and are evaluated inside CompareCaseSequences. Only
                // followers that are case diagram wrappers take part, in Followers order.
                CompareCaseSequences(caseDiagramsSource, caseDiagramsTarget, matchResult, compareResult);
            }
        }

        #endregion

        #region ComparableDynamicPropertiesFromSelf

        /// <summary>
        /// Gets a collection of comparable dynamic properties from self. A dynamic properties contains a KeyValuePair
        /// whose Key is a property symbol and whose Value is the value of that property. The value can be obtained by 
        /// calling the GetValue method of the wrapper. Nevertheless, this may not be preferable. This method is used 
        /// to get desired dynamic properties from self and its structure content. Any infomation, based on which this 
        /// element wrapper decide that it is matched with its counterpart, should be included in the result value of
        /// this read-only property. Those dynamic properties are then used to creat generic olditem descriptions to be
        /// presented to the user to help him decide whether those two matched element wrappers really match with each other.
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // The default case is compared by pattern in CustomizeCompareResult, so its id
                // reference is left out of the properties used to describe a match.
                return ((IEnumerable<KeyValuePair<PropertySymbol, object>>)base.ComparableDynamicPropertiesFromSelf).Where(
                    dynamicProperty => dynamicProperty.Key !=
                                       CaseStructure.DefaultCaseIdReferencePropertySymbol);
            }
        }

        #endregion
    }

    #endregion
}
