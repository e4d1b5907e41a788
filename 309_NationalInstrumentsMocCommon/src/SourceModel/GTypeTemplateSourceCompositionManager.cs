using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Dynamic composition manager for <see cref="GTypeTemplateSource"/> files.
   /// </summary>
   [ExportDynamicComposition(typeof(GTypeTemplateSourceCompositionManager), ".gtypetemplates")]
   public class GTypeTemplateSourceCompositionManager : NationalInstruments.Composition.DynamicComposition
   {
      private readonly string _exportType = typeof(GTypeTemplateSource).FullName;

      /// <summary>
      /// Overrides the base UpdateMetadata and adds gtype template metadata to the composition host.
      /// </summary>
      /// <param name="filePath">Template source file path</param>
      /// <param name="compositionHost">Composition host to add the exported value to</param>
      ///<param name="dynamicHost">Dynamic host to add the exported value to</param>
      /// <returns>A generator for gtype template exports</returns>
      public override IEnumerable<Export> UpdateMetadata(string filePath, ICompositionHost compositionHost, IDynamicCompositionHost dynamicHost)
      {
         var metadata = CreateMetaDataDictionary();
         // The export is cached with a null provider id. GetExportCreator ignores the provider id
         // and metadata anyway.
         dynamicHost.AddDynamicCompositionCacheExport(typeof(GTypeTemplateSourceCompositionManager).FullName, filePath, null, _exportType, metadata);
         // The lambda delays building the template source until the export value is first
         // requested.
         yield return new Export(_exportType, metadata, () => GetExportCreator(filePath, null, null, compositionHost));
      }

      /// <inheritdoc/>
      public override object GetExportCreator(string filePath, string providerId, IDictionary<string, object> metadata, ICompositionHost host)
      {
         // Each call creates a new source for that file path. Instances are not shared between
         // calls.
         return new GTypeTemplateSource(filePath);
      }

      /// <summary>
      /// Creates metadata for the export. This data is used to select GTypeTemplateSources.
      /// </summary>
      private Dictionary<string, object> CreateMetaDataDictionary()
      {
         // The same metadata is used for every template file, so every template source advertises
         // the same template file names, found relative to its own directory.
         var metadata = new Dictionary<string, object>()
         {
            {"ExportTypeIdentity", _exportType},
            {"BasicTemplateName", "ClassMemberTemplate_MemberTemplate.gvi"},
            {"ReadTemplateName", "ClassMemberTemplate_ReadTemplate.gvi"},
            {"ReadWithoutErrorsTemplateName", "ClassMemberTemplate_ReadTemplate_NoErrorTerminals.gvi"},
            {"WriteTemplateName", "ClassMemberTemplate_WriteTemplate.gvi"},
            {"WriteWithoutErrorsTemplateName", "ClassMemberTemplate_WriteTemplate_NoErrorTerminals.gvi"},
            {"FileDescription", LocalizedStrings.GTypeTemplateSource_FileDescription},
            {"FileIconPath", string.Empty}
         };

         return metadata;
      }
   }
}
