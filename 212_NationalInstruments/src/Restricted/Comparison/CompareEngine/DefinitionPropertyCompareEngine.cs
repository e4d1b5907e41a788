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
   /// CompareEngine that supports generating a normalized data structure for document properties in
   /// definition based source model file.
   ///</summary>
   public static class DefinitionPropertyCompareEngine
   {
      /// <summary>
      /// Builds an ElementWrapper from a Definition.
      /// </summary>
      /// <param name="definition">The Definition.</param>
      /// <returns>The root ElementWrapper.</returns>
      public static ContentWrapper BuildDefinitionWrapper(Definition definition)
      {
         // The builder takes its host and model definition type from the definition being wrapped.
         var builder = new WrapperHierarchyBuilder(definition.Host, definition.ModelDefinitionType);
         // The predicate is true only for the definition passed in.
         var contentWrappers = builder.Build(new[] { definition }, e => e.Equals(definition));
         WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(contentWrappers, IsLeafNode);

         // Single expects exactly one entry and throws if the build produced none or more than
         // one.
         return contentWrappers.Single().Value;
      }

      /// <summary>
      /// Compares the source definition to the target definition and returns a comparison result.
      /// </summary>
      /// <param name="sourceContent">The source definition.</param>
      /// <param name="targetContent">The target definition.</param>
      /// <returns>Comparison result.</returns>
      public static CompareResult CompareDefinition(ContentWrapper sourceContent, ContentWrapper targetContent)
      {
         // A missing wrapper on either side gives null, the same as a comparison with no
         // differences.
         if (sourceContent != null && targetContent != null)
         {
            var compareResult = sourceContent.Compare(targetContent) as CompareResultModified;
            if (compareResult.DifferenceCount > 0)
            {
               return compareResult;
            }
         }
         return null;
      }

      /// <summary>
      /// Groups the definition property compare result.
      /// </summary>
      /// <param name="definitionCompareResult">The definition comparison result.</param>
      /// <param name="source">The source definition.</param>
      /// <param name="target">The target definition.</param>
      /// <returns>Result groups which contains a group of definition results.</returns>
      public static IEnumerable<ResultGroup> GroupDefinitionCompareResult(CompareResult definitionCompareResult,
          Definition source, Definition target)
      {
         if (definitionCompareResult != null)
         {
            List<ResultGroup> resultGroups = new List<ResultGroup> { new ResultGroup(definitionCompareResult) };
            resultGroups.ForEach(r =>
            {
               // Only these groups set this flag. Icon groups leave it unset, so consumers can
               // tell document-property results apart.
               r.IsDefinitionPropertyResult = true;
               r.GroupSourceOwner = source;
               r.GroupTargetOwner = target;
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
      public static bool IsLeafNode(ContentWrapper content)
      {
         // The leaf test looks at the wrapped element's type. Any wrapper holding a Definition
         // counts as a leaf.
         return content.Element is Definition;
      }
   }
}
