/*
 * Supplies envoy index keys for shared library source files, so that entry points can be found by
 * their overload group. The factory only creates the service. The service reads the loaded entry
 * points of the file's main definition and turns each overload group name that is not empty into
 * an overload-kind key.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ExternalCode.SharedLibrary.SourceModel {
	[ExportEnvoyIndexUpdateServiceFactory (typeof (SharedLibraryOverloadGroupEnvoyIndexUpdateService))]
	class SharedLibraryOverloadGroupEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory {
		protected override EnvoyService CreateService () {
			return new SharedLibraryOverloadGroupEnvoyIndexUpdateService ();
		}
	}

	class SharedLibraryOverloadGroupEnvoyIndexUpdateService : FunctionSignatureEnvoyIndexUpdateService {
		/// <summary>
		/// Any source file whose main definition is not a shared library contributes no keys.
		/// </summary>
		protected override IEnumerable<KindAndKey> GetEnvoyIndexesFromSourceFile (Envoy envoy, SourceFile sourceFile) {
            var sharedLibrary = sourceFile.MainDefinition as SharedLibraryDefinition;
			if (sharedLibrary == null) {
				return Enumerable.Empty<KindAndKey> ();
			}

			// The list is created only when the first key is found. A library without overload
			// groups therefore allocates nothing and gets an empty sequence back.
			List<KindAndKey> envoyIndexes = null;

			// Each entry point adds its own key. Two entry points in the same group produce two
			// equal keys, because nothing removes duplicates here.
			foreach (SharedLibraryEntryPoint entryPoint in sharedLibrary.LoadedEntryPoints) {
				var overloadGroup = entryPoint.OverloadGroup;

				if (!string.IsNullOrEmpty (overloadGroup)) {
					var envoyIndex = new KindAndKey (EnvoyIndexesUserSettingExtension.OverloadKind, overloadGroup);

					envoyIndexes = envoyIndexes ?? new List<KindAndKey> ();
					envoyIndexes.Add (envoyIndex);
				}

			}

			return envoyIndexes ?? Enumerable.Empty<KindAndKey> ();
		}
	}
}
