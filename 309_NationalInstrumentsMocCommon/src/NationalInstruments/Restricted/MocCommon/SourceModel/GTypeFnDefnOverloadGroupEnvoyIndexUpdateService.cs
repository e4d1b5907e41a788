using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
	/// <summary>Factory that creates <see cref="FunctionDefinitionOverloadGroupEnvoyIndexUpdateService"/> instances.</summary>
	/// <exclude />
	[ExportEnvoyIndexUpdateServiceFactory(typeof(FunctionDefinitionOverloadGroupEnvoyIndexUpdateService))]
	internal sealed class FunctionDefinitionOverloadGroupEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
	{
		/// <summary>Creates a new instance of <see cref="FunctionDefinitionOverloadGroupEnvoyIndexUpdateService"/>.</summary>
		/// <returns>A new instance of <see cref="FunctionDefinitionOverloadGroupEnvoyIndexUpdateService"/>.</returns>
		protected override EnvoyService CreateService()
		{
			return new FunctionDefinitionOverloadGroupEnvoyIndexUpdateService();
		}
	}

	/// <summary>Service that updates FunctionDefinition OverloadGroup indexes.</summary>
	/// <exclude />
	internal sealed class FunctionDefinitionOverloadGroupEnvoyIndexUpdateService : FunctionSignatureEnvoyIndexUpdateService
	{
		/// <summary>
		/// Create KindAndKeys for each envoy defined in the given source file.  Assumes
		/// the file is well formed and contains no duplicate KindAndKeys.  Duplicates
		/// will be detected in EnvoyIndexUpdateService and a build error will occur.
		/// </summary>
		/// <param name="envoy">The envoy of the source file.</param>
		/// <param name="sourceFile">The source file to index.</param>
		/// <returns>The overload group index of the file's function definition, if any.</returns>
		protected override IEnumerable<KindAndKey> GetEnvoyIndexesFromSourceFile(Envoy envoy, SourceFile sourceFile)
		{
			var fnDefn = sourceFile.MainDefinition as FunctionDefinition;

			// Covers a main definition that is not a FunctionDefinition as well as an empty group,
			// so such files add no index entry.
			if (string.IsNullOrEmpty(fnDefn?.OverloadGroup))
			{
				return Enumerable.Empty<KindAndKey>();
			}

			// A file yields at most one key, the overload group under OverloadKind; files sharing
			// a group name share this key.
			return new List<KindAndKey> { new KindAndKey(EnvoyIndexesUserSettingExtension.OverloadKind, fnDefn.OverloadGroup) };
		}
	}
}
