using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Merge script creation for VIs.
   /// </summary>
   public class VIMergeScriptDataService : EnvoyService, IProvideMergeScriptData
   {
      #region IProvideMergeScriptData Members

      /// <summary>
      /// Collection of merge scripts, typically used for copy/paste.
      /// </summary>
      public virtual IEnumerable<MergeScriptData> MergeScriptData
      {
         // Nothing is yielded when there is no associated envoy, so callers get an empty sequence
         // rather than null.
         get
         {
            if (AssociatedEnvoy != null)
            {
               MergeScriptBuilder mergeBuilder = new MergeScriptBuilder(Host);
               // Falls back to the associated envoy when no preferred one is found; the signature
               // cache and the qualified name both come from whichever envoy wins.
               var preferredEnvoy = CreateItemsInScopeRulesHelper.TryGetPreferredEnvoy(AssociatedEnvoy) ?? AssociatedEnvoy;
               var signatureCache = preferredEnvoy.GetFunctionDefinitionSignatureCache();
               MethodCall methodCall = CreateMethodCall(signatureCache);
               // The method call goes into the builder before the icon table, so the call element
               // comes first in the script text.
               mergeBuilder.AddElement(new MergeElementInfo(methodCall));
               AddIconToBuilder(mergeBuilder, methodCall, signatureCache);

               string text = mergeBuilder.ToString();
               // The diagram script is yielded first; callers that take only the first entry get
               // the pasteable diagram content.
               yield return new MergeScriptData(text, VIDiagramControl.ClipboardDataFormat, "Diagram");
               // Yield a secondary clipboard type that tells the VI dialog to open which VI this represents

               yield return new MergeScriptData(preferredEnvoy.MakeAbsoluteQualifiedName().ToEncodedString(), VirtualInstrument.VIReferenceControlFormat);

            }
         }
      }

      /// <summary>
      /// Construct a merge script representing an envoy instead.
      /// Used by the drag/drop system, among other potential uses.
      /// </summary>
      /// <param name="filter">Filter used during fetching, passed by caller asynchronously -- used to enable
      /// providing different copy/cut/paste strings such as a differently formatted copy data.</param>
      public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
      {
         return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
      }

      #endregion

      #region Helpers
      /// <summary>
      /// Create MethodCall element for merge script creation.
      /// </summary>
      private MethodCall CreateMethodCall(FunctionSignatureCache signatureCache)
      {
         MocCommonMethodCall methodCall = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
         // The target is taken from the associated envoy, not the preferred one, so it can name a
         // different item than the cached signature.
         methodCall.Target = AssociatedEnvoy.MakeRelativeDependencyName();
         // Without a signature cache the call keeps the default size from creation and, in
         // CreateTerminals, gets no terminals.
         if (signatureCache != null)
         {
            methodCall.Bounds = new SMRect(
               methodCall.Left,
               methodCall.Top,
               signatureCache.Width,
               signatureCache.Height);
         }
         CreateTerminals(methodCall, signatureCache);
         return methodCall;
      }

      private void CreateTerminals(MethodCall methodCall, FunctionSignatureCache signatureCache)
      {
         IEnumerable<FunctionParameterCacheInfo> parameters = signatureCache?.CachedParameters;
         if (parameters != null)
         {
            foreach (FunctionParameterCacheInfo param in parameters)
            {
               // The side index becomes the terminal identifier as a decimal string, for example
               // side index 3 gives "3".
               NodeTerminal created = new NodeTerminal(
                  PFTypes.ParameterCallDirectionToDirection(param.CallDirection),
                  param.DataType,
                  param.SideIndex.ToString(),
                  param.Hotspot);
               methodCall.AddTerminal(created);
            }
         }
      }

      private void AddIconToBuilder(MergeScriptBuilder builder, MethodCall methodCall, FunctionSignatureCache signatureCache)
      {
         if (signatureCache?.IconModel != null)
         {
            // Icon generation is requested for the Copy reason, and the table may be null, in
            // which case no icon element is added.
            ElementGenerationOptions genReason = new ElementGenerationOptions(GenerationReason.Copy);
            IconTable table = IconTable.GetIconTableToGenerate(methodCall, genReason);
            if (table != null)
            {
               table.AddIcon(methodCall.Target, signatureCache.IconModel);
               builder.AddElement(new MergeElementInfo(table));
            }
         }
      }
      #endregion
   }
}
