using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of the envoy index services that index the source files of a project by what their content declares (309's
    /// overload groups of function definitions and member functions): an envoy is indexed by its loaded source file.
    /// Written new: declared in no part of this generation (206's and 295's export caches name it in this namespace).
    /// </summary>
    public abstract class FunctionSignatureEnvoyIndexUpdateService : EnvoyIndexUpdateService
    {
        /// <inheritdoc />
        protected override IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy)
        {
            var sourceFile = (envoy as SourceFileReference)?.ReferencedFile as SourceFile;
            return sourceFile == null ? Enumerable.Empty<KindAndKey>() : GetEnvoyIndexesFromSourceFile(envoy, sourceFile) ?? Enumerable.Empty<KindAndKey>();
        }

        /// <summary>Gets the indexes of an envoy from its source file.</summary>
        /// <param name="envoy">The envoy of the source file.</param>
        /// <param name="sourceFile">The source file.</param>
        /// <returns>The kinds and keys the envoy is found under.</returns>
        protected abstract IEnumerable<KindAndKey> GetEnvoyIndexesFromSourceFile(Envoy envoy, SourceFile sourceFile);
    }
}
