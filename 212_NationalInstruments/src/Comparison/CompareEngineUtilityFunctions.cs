using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;

using NationalInstruments.Restricted.Comparison.CompareEngine.ElementMatcher;
using System.Text;
using NationalInstruments.Comparison.SourceModel;
using System.Windows;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using System.Globalization;
using SMColor = NationalInstruments.Core.SMColor;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Utility functions for compare engine.
    /// </summary>
    public static class CompareEngineUtilityFunctions
    {
        #region Methods

        /// <summary>
        /// Precondition for lookups in a wrapper map. Throws the element-not-found exception,
        /// carrying the content identifier as text, when the content has no wrapper.
        /// </summary>
        internal static void CheckModels(IDictionary<Content, NationalInstruments.Comparison.CompareEngine.ElementWrappers.ContentWrapper> models, Content content)
        {
            if (!models.ContainsKey(content))
            {
                throw CompareExceptionHelper.ElementNotFoundException(content.Identifier.IdToString());
            }
        }

        /// <summary>
        /// Generates a matched result from the compare results.
        /// </summary>
        /// <param name="compareResults">The compare results.</param>
        /// <returns>The matched results.</returns>
        public static IMatchResultSet GenerateMatchResult(params CompareResult[] compareResults)
        {
            // Null entries are skipped. Source and Target are cast with as, so a side that is not
            // a ContentWrapper reaches UpdateMatchedResult as null.
            var matchResults = new MatchResultSet();
            foreach (var result in compareResults)
            {
                if (result != null)
                {
                    matchResults.UpdateMatchedResult(result.Source as ContentWrapper, result.Target as ContentWrapper);
                }
            }
            return matchResults;
        }

        /// <summary>
        /// Builds the element wrappers.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="builder">The builder.</param>
        /// <param name="needToWrap">The need to wrap.</param>
        /// <param name="isLeaf">The is leaf.</param>
        /// <returns>The element wrappers.</returns>
        public static IDictionary<Content, NationalInstruments.Comparison.CompareEngine.ElementWrappers.ContentWrapper> BuildWrappers(this Definition definition, WrapperHierarchyBuilder builder, Predicate<Element> needToWrap, Predicate<NationalInstruments.Comparison.CompareEngine.ElementWrappers.ContentWrapper> isLeaf)
        {
            // The definition is passed as a one-item sequence. FinishBuildingWrapperHierarchy must
            // run on the finished map, after Build has created every wrapper.
            var models = builder.Build(definition.ToEnumerable(), needToWrap);
            WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(models, isLeaf);
            return models;
        }

        /// <summary>
        /// Inserts space between words.
        /// </summary>
        /// <param name="word">The give word.</param>
        /// <returns>The words that has space inserted into.</returns>
        public static string InsertSpaceBetweenWords(string word)
        {
            // The localized system designer label is returned as is and never split.
            if (word == Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_SystemDesigner)
            {
                return word;
            }
            HashSet<int> indexInsertSpaceBefore = new HashSet<int>();
            // A boundary is a lowercase ASCII letter followed by an uppercase ASCII letter, and
            // the space goes before the uppercase one. "ProjectName" becomes "Project Name",
            // "myURL" becomes "my URL", and "XMLFile" has no boundary, so it is unchanged. The
            // loop stops at Length - 1 so word[i + 1] stays in range; empty and one-character
            // words come back unchanged.
            for (int i = 0; i + 1 < word.Length; i++)
            {
                if (word[i] >= 'a' && word[i] <= 'z' && word[i + 1] >= 'A' && word[i + 1] <= 'Z')
                {
                    indexInsertSpaceBefore.Add(i + 1);
                }
            }
            // Capacity is exactly the final length: one extra character per recorded boundary.
            StringBuilder stringWithSpace = new StringBuilder(word.Length + indexInsertSpaceBefore.Count);
            for (int i = 0; i < word.Length; i++)
            {
                if (indexInsertSpaceBefore.Contains(i))
                {
                    stringWithSpace.Append(' ');
                }

                stringWithSpace.Append(word[i]);
            }
            return stringWithSpace.ToString();
        }

        /// <summary>
        /// Find the only element in the file of the specific type.
        /// </summary>
        /// <typeparam name="T">The specific type.</typeparam>
        /// <param name="definition">The document.</param>
        /// <returns>The only element in the file of the specific type.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "SourceModelHierarchyLockingManager initialized with default value in its constructor, since we are not using any diagram store, we do not need to worry to much about how to manage them")]
        public static T FindUniqueElement<T>(this Definition definition) where T : Content
        {
            T result;
            using (SourceModelHierarchyLockingManager lockingManager = new SourceModelHierarchyLockingManager())
            {
                // First is evaluated inside the using block so the enumeration runs while the
                // locking manager is still alive. It throws InvalidOperationException when the
                // definition holds no T; with several, the first one enumerated is returned.
                result = definition.GetElements<T>(lockingManager).First<T>();
            }
            return result;
        }

        /// <summary>
        /// Add compareResultToBeAdded to compareResult.
        /// </summary>
        /// <param name="compareResultToBeAdded">compare result to be added</param>
        /// <param name="compareResult">compare result</param>
        public static void CombineCompareResult(CompareResultModified compareResultToBeAdded, CompareResultModified compareResult)
        {
            // Only dynamic and artificial property differences are carried over, each rebuilt with
            // compareResult as its owner. Any other description kind is not copied.
            foreach (var difference in compareResultToBeAdded.DifferenceDescriptions)
            {
                if (difference is DynamicPropertyDifferenceDescription)
                {
                    DynamicPropertyDifferenceDescription description = difference as DynamicPropertyDifferenceDescription;
                    compareResult.Add(
                        new DynamicPropertyDifferenceDescription(
                            compareResult,
                            description.SourceValue,
                            description.TargetValue,
                            description.DynamicPropertySymbol,
                            description.SourceModelOwnerElement,
                            description.DifferenceTypes));
                }
                else if (difference is ArtificialPropertyDifferenceDescription)
                {
                    ArtificialPropertyDifferenceDescription description = difference as ArtificialPropertyDifferenceDescription;
                    compareResult.Add(
                        new ArtificialPropertyDifferenceDescription(
                            compareResult,
                            description.SourceValue,
                            description.TargetValue,
                            description.PropertySymbol,
                            description.DifferenceTypes));
                }
            }
            // The child result objects themselves are added, not copies.
            foreach (var childResult in compareResultToBeAdded.ChildResults)
            {
                compareResult.AddChild(childResult);
            }
        }

        /// <summary>
        /// Find the CompareResultModified which contains comparison results of the specific property of the owner element.
        /// If can be find, move the comparison results to the owner element result.
        /// </summary>
        /// <param name="sourceWrapper">The element wrapper in source version element</param>
        /// <param name="targetWrapper">The element wrapper in target version element</param>
        /// <param name="compareResult">Owner element compare result </param>
        /// <param name="matchResult">The match result</param>
        public static void MoveSpecificWrapperPropertyChangeToOwner(ElementWrapper sourceWrapper, ElementWrapper targetWrapper,
            CompareResultModified compareResult, IMatchResultSet matchResult)
        {
            // Nothing happens unless both wrappers are given.
            if (sourceWrapper != null && targetWrapper != null)
            {
                CompareResultModified childCompareResultToMove = compareResult.ChildResults.FirstOrDefault(result =>
                    result is CompareResultModified && result.Source.Equals(sourceWrapper) && result.Target.Equals(targetWrapper)) as CompareResultModified;
                // This means the name of the two link target labels are the same.
                if (childCompareResultToMove != null)
                {
                    // The child is removed before its differences are merged, so the owner does
                    // not list the same change both as a child and as its own differences.
                    compareResult.RemoveChild(childCompareResultToMove);
                    CombineCompareResult(childCompareResultToMove, compareResult);
                }
                else
                {
                    // FirstOrDefault picks one child: whichever of the added-target or
                    // deleted-source results comes first in ChildResults.
                    CompareResult childCompareResultToBeRedone = compareResult.ChildResults.FirstOrDefault(result =>
                        (result is CompareResultAdded && result.Target.Equals(targetWrapper)) ||
                        (result is CompareResultDeleted && result.Source.Equals(sourceWrapper)));
                    // This means the link target labels needs to be compared manually.
                    if (childCompareResultToBeRedone != null)
                    {
                        compareResult.RemoveChild(childCompareResultToBeRedone);
                        // Re-runs the comparison of the pair with the owner result as its third
                        // argument, in place of the removed added or deleted child.
                        sourceWrapper.Compare(targetWrapper, matchResult, compareResult);
                    }
                }
            }
        }

        /// <summary>
        /// Get the absolute bounding rects of the element wrapper.
        /// </summary>
        /// <param name="elementWrapper">The element wrapper</param>
        /// <returns>All the bounding rects</returns>
        public static IEnumerable<SMRect> GetBoundingRects(ElementWrapper elementWrapper)
        {
            // Wires yield their own rects, possibly several, and their followers are not visited.
            var wireWrapper = elementWrapper as WireWrapper;
            if (wireWrapper != null)
            {
                foreach (SMRect boundingBox in wireWrapper.GetAbsoluteBoundingRects())
                {
                    yield return boundingBox;
                }
            }
            else
            {
                // Other wrappers yield their own bounds first, then each follower's rects depth
                // first. A wrapper that is not a ContentWrapper yields SMRect.EmptySMRect here.
                yield return GetAbsoluteBounds(elementWrapper);
                foreach (var follower in elementWrapper.Followers)
                {
                    foreach (SMRect boundingBox in GetBoundingRects(follower))
                    {
                        yield return boundingBox;
                    }
                }
            }
        }

        /// <summary>
        /// Get the unioned absolute bounds of the element wrapper and its followers.
        /// </summary>
        /// <param name="elementWrapper">The element wrapper</param>
        /// <returns>Unioned rect</returns>
        public static SMRect GetAbsoluteBoundsWithFollowers(this ElementWrapper elementWrapper)
        {
            var dockedConstantWrapper = elementWrapper as LiteralWrapper;
            // A docked constant reports its view bounds alone. Followers are not added, and the
            // Scale adjustment in GetAbsoluteBounds is not applied.
            if (dockedConstantWrapper != null && dockedConstantWrapper.SpecificLiteral.Facade == LocalizationHelpers.NotLocalized("DockedConstantFacade"))
            {
                return dockedConstantWrapper.ViewAbsoluteBounds;
            }

            // Stays EmptySMRect for wrappers that are not ContentWrappers.
            SMRect result = SMRect.EmptySMRect;
            var contentWrapper = elementWrapper as ContentWrapper;
            if (contentWrapper != null)
            {
                // Seeded with the element's own bounds, so a hidden or zero-size root still
                // contributes its rect even though UpdateAbsoluteBoundsWithFollowers returns early
                // for it.
                result = GetAbsoluteBounds(contentWrapper);
                UpdateAbsoluteBoundsWithFollowers(contentWrapper, ref result);
            }

            return result;
        }

        /// <summary>
        /// Get the absolute bounds of the element wrapper, noting that this method is used for diagrams view only.
        /// </summary>
        /// <param name="elementWrapper">The element wrapper</param>
        /// <returns>The absolute bounds</returns>
        public static SMRect GetAbsoluteBounds(ElementWrapper elementWrapper)
        {
            ContentWrapper contentWrapper = elementWrapper as ContentWrapper;
            if (contentWrapper != null)
            {
                // ClearAbsoluteBounds runs before each read of ViewAbsoluteBounds below; keep that
                // order.
                contentWrapper.ClearAbsoluteBounds();
                IViewElement viewElement = contentWrapper.Content as IViewElement;
                if (viewElement == null || viewElement.Scale == 1)
                {
                    return contentWrapper.ViewAbsoluteBounds;
                }
                else
                {
                    // Only the size is scaled; the origin stays. X=10, Y=20, W=40, H=30 with Scale
                    // 2 gives X=10, Y=20, W=80, H=60.
                    return new SMRect(
                        contentWrapper.ViewAbsoluteBounds.X,
                        contentWrapper.ViewAbsoluteBounds.Y,
                        contentWrapper.ViewAbsoluteBounds.Width * viewElement.Scale,
                        contentWrapper.ViewAbsoluteBounds.Height * viewElement.Scale);
                }
            }

            return SMRect.EmptySMRect;
        }

        /// <summary>
        /// Grows result by the wrapper's bounds and, recursively, by its followers' bounds. A null
        /// wrapper, as from a follower that is not a ContentWrapper, is skipped.
        /// </summary>
        private static void UpdateAbsoluteBoundsWithFollowers(ContentWrapper contentWrapper, ref SMRect result)
        {
            if (contentWrapper != null)
            {
                VisualModelWrapper visualModelWrapper = contentWrapper as VisualModelWrapper;
                if (visualModelWrapper != null && !visualModelWrapper.Visible)
                {
                    // A hidden wrapper ends the walk here, so its followers are left out too,
                    // whether or not they are visible.
                    return;
                }

                DiagramDecorationWrapper diagramDecorationWrapper = contentWrapper as DiagramDecorationWrapper;

                if (diagramDecorationWrapper != null && !diagramDecorationWrapper.SpecificDiagramDecoration.Visible)
                {
                    return;
                }

                SMRect viewAbsoluteBounds = GetAbsoluteBounds(contentWrapper);
                // Zero-size or invalid bounds are left out of the union, and so are that wrapper's
                // followers.
                if ((viewAbsoluteBounds.Width == 0 && viewAbsoluteBounds.Height == 0) || viewAbsoluteBounds.IsInvalid)
                {
                    return;
                }

                // For the root this unions with the rect it was seeded with, which leaves that
                // rect unchanged.
                result.Union(viewAbsoluteBounds);
                foreach (var follower in contentWrapper.Followers)
                {
                    UpdateAbsoluteBoundsWithFollowers(follower as ContentWrapper, ref result);
                }
            }
        }

        /// <summary>
        /// Get plot area margin value.
        /// </summary>
        /// <param name="plotAreaMargin">plotAreaMargin</param>
        /// <param name="isAutoSize">isAutoSize</param>
        /// <returns>The value of plot area margin</returns>
        public static string PlotAreaMarginValue(SMThickness plotAreaMargin, bool isAutoSize)
        {
            if (!isAutoSize)
            {
                // Arguments go in Left, Top, Right, Bottom order to fill placeholders 0 to 3 of
                // the localized format, formatted with the current culture.
                return string.Format(
                            CultureInfo.CurrentCulture,
                            Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.GraphBaseModel_PlotAreaMargin_NotAutoSize,
                            plotAreaMargin.Left,
                            plotAreaMargin.Top,
                            plotAreaMargin.Right,
                            plotAreaMargin.Bottom);
            }
            else
            {
                // With auto size the margin values are ignored.
                return Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.GraphBaseModel_PlotAreaMargin_AutoSize;
            }
        }

        /// <summary>
        /// Match source ElementWrappers with target ElementWrappers based on their ModelType.
        /// The algorithm is:
        /// 1. List all ModelType in sourcecodeModel and targetModulModel, for ModelType common to the two models, match all ElementWrappers.
        /// </summary>
        /// <param name="source">source ElementWrappers</param>
        /// <param name="target">target ElementWrappers</param>
        /// <returns>List of key value pairs, with key == source, value == target</returns>
        public static IList<KeyValuePair<ElementWrapper, ElementWrapper>> MatchElementWrappersByElementType(
            IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target)
        {
            // Grouping is by the exact runtime type of each Element, so a subclass is never paired
            // with its base type.
            IDictionary<Type, IList<ElementWrapper>> sourceElements = CreateTypeToElementWrapperInstancesMapping(source);
            IDictionary<Type, IList<ElementWrapper>> targetElements = CreateTypeToElementWrapperInstancesMapping(target);

            var results = new List<KeyValuePair<ElementWrapper, ElementWrapper>>();
            foreach (var kvp in sourceElements)
            {
                IList<ElementWrapper> elementWrappers;
                targetElements.TryGetValue(kvp.Key, out elementWrappers);
                if (elementWrappers != null)
                {
                    //Pair up the elements up to the common minimum count in source vs target
                    int i = 0;
                    // Pairing is by position within each type. Source A1, A2, A3 against target A1
                    // gives (A1, A1), (A2, null), (A3, null). Because i is declared outside the
                    // loops, the next two loops resume where this one stopped, and at most one of
                    // them adds anything.
                    for (i = 0; i < kvp.Value.Count && i < elementWrappers.Count; ++i)
                    {
                        results.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(kvp.Value[i], elementWrappers[i]));
                    }
                    //If the count of source elements are more than the target
                    for (; i < kvp.Value.Count; ++i)
                    {
                        results.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(kvp.Value[i], null));
                    }
                    //If the count of target elements are more than the source
                    for (; i < elementWrappers.Count; ++i)
                    {
                        results.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(null, elementWrappers[i]));
                    }
                }
                // No matching
                else
                {
                    results.AddRange(kvp.Value.Select(elementWrapper => new KeyValuePair<ElementWrapper, ElementWrapper>(elementWrapper, null)));
                }
            }
            // Types present only in target are appended after all source types, each paired with a
            // null source.
            foreach (Type type in targetElements.Keys)
            {
                if (!sourceElements.ContainsKey(type))
                {
                    results.AddRange(targetElements[type].Select(elementWrapper => new KeyValuePair<ElementWrapper, ElementWrapper>(null, elementWrapper)));
                }
            }

            return results;
        }

        /// <summary>
        /// Create mapping between Type and ElementWrapper instances
        /// </summary>
        /// <param name="elements">ElementWrappers to be mapped</param>
        /// <returns>Mapping between Type and ElementWrapper instances</returns>
        private static IDictionary<Type, IList<ElementWrapper>> CreateTypeToElementWrapperInstancesMapping(IEnumerable<ElementWrapper> elements)
        {
            var typeToInstances = new Dictionary<Type, IList<ElementWrapper>>();
            foreach (var element in elements)
            {
                // Each list keeps the input order, which the positional pairing relies on.
                var type = element.Element.GetType();
                if (!typeToInstances.ContainsKey(type))
                {
                    typeToInstances[type] = new List<ElementWrapper>();
                }

                typeToInstances[type].Add(element);
            }

            return typeToInstances;
        }

        #endregion Methods
    }
}
