using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Defines helper methods used while generating merge scripts.
	/// </summary>
	internal static class TypeDefinitionMergeHelpers
	{
		/// <summary>
		/// Returns a merge script from the type definitions referencing envoy, optionally generating a new merge script if
		/// one doesn't currently exist.
		/// </summary>
		/// <param name="typeDefinition">The type definition.</param>
		/// <param name="clipboardFormat">The clipboard format of to return.</param>
		/// <remarks>
		/// The caller should check for null because a viable merge script might not be available due to a compile failure.
		/// </remarks>
		internal static string GetReplacementMergeScript(TypeDefinition typeDefinition, string clipboardFormat)
		{
			// A null type definition or no script in the requested format both give null.
			if (typeDefinition != null)
			{
				// Only the first script with a matching clipboard format is used.
				var mergeScriptData = ProvideMergeScriptDataHelpers.GetMergeScriptData(typeDefinition.ReferencingEnvoy).FirstOrDefault(data => data.ClipboardDataFormat == clipboardFormat);
				if (mergeScriptData != null)
				{
					return mergeScriptData.MergeText;
				}
			}
			return null;
		}
	}
}
