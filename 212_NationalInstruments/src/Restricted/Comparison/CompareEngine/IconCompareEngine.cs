using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
   ///<summary>
   /// CompareEngine that supports generating a normalized data structure for icon in definition based source model file.
   ///</summary>
   public static class IconCompareEngine
   {
      /// <summary>
      /// Builds wrapped content hierarchy from an Icon.
      /// </summary>
      /// <param name="definitionContent">The source definition.</param>
      /// <param name="builder">The wrapper hierarchy builder.</param>
      /// <returns>A dict containing source model contents and wrappers.</returns>
      public static IDictionary<Content, ContentWrapper> BuildWrappers(Definition definitionContent, WrapperHierarchyBuilder builder)
      {
         IDictionary<Content, ContentWrapper> contentWrappers;
         // Build runs inside the using block, so the icon elements are read while the locking
         // manager is alive. FinishBuildingWrapperHierarchy runs only after the manager has been
         // disposed.
         using (SourceModelHierarchyLockingManager lockManager = new SourceModelHierarchyLockingManager())
         {
            contentWrappers = builder.Build(definitionContent.GetElements<Icon>(lockManager), null);
         }

         // IsLeafNode treats every IconWrapper as a leaf and every other wrapper type as a
         // non-leaf.
         WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(contentWrappers, IsLeafNode);
         return contentWrappers;
      }

      /// <summary>
      /// Compare the icon in the source model with the one in target model file.
      /// </summary>
      /// <param name="sourceDictionary">The source dictionary containing the content and the content wrappers.</param>
      /// <param name="targetDictionary">The target dictionary containing the content and the content wrappers.</param>
      /// <returns>Compare result.</returns>
      public static CompareResult CompareIcon(IDictionary<Content, ContentWrapper> sourceDictionary, IDictionary<Content, ContentWrapper> targetDictionary)
      {
         // Only the first entry of each dictionary is compared. Both dictionaries must be
         // non-empty, or First throws InvalidOperationException.
         var source = sourceDictionary.First().Value;
         var target = targetDictionary.First().Value;
         var result = source.Compare(target) as CompareResultModified;
         // A result with zero differences is reported as null, so callers treat null as "icons are
         // the same".
         if (result.DifferenceCount > 0)
         {
            return result;
         }
         return null;
      }

      /// <summary>
      /// Groups the icon compare result.
      /// </summary>
      /// <param name="iconCompareResult">The icon comparison result.</param>
      /// <param name="sourceIcon">The source icon.</param>
      /// <param name="targetIcon">The target icon.</param>
      /// <returns>Result groups which contains a group of icon results.</returns>
      public static IEnumerable<ResultGroup> GroupIconCompareResult(CompareResult iconCompareResult, Content sourceIcon, Content targetIcon)
      {
         // A null result, meaning no differences, yields an empty sequence rather than null.
         if (iconCompareResult != null)
         {
            // There is always exactly one group, which holds the whole icon result. It is tagged
            // with both icons as its owners.
            List<ResultGroup> resultGroups = new List<ResultGroup> { new ResultGroup(iconCompareResult) };
            resultGroups.ForEach(r =>
            {
               r.GroupSourceOwner = sourceIcon;
               r.GroupTargetOwner = targetIcon;
            });

            return resultGroups;
         }

         return Enumerable.Empty<ResultGroup>();
      }

      /// <summary>
      /// This method returns true if the content is leaf node in the wrapper hierarchy.
      /// </summary>
      /// <param name="content">The content to look at.</param>
      /// <returns>
      /// True, if content is a leaf node else returns false.
      /// </returns>
      private static bool IsLeafNode(ContentWrapper content)
      {
         // The test is on the wrapper's own type, not on the wrapped element. The definition
         // engine tests the element instead.
         return content is IconWrapper;
      }
   }
}
