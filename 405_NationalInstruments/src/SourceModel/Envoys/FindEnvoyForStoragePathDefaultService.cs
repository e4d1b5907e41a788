using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Finds the envoy that stands for a file below an envoy (its item folder: a type definition's members): the envoy under
    /// it whose file has the path. Written new: declared in no part of this generation (309's type definitions derive their
    /// service from it and name the manager in its messages).
    /// </summary>
    public class FindEnvoyForStoragePathDefaultService : EnvoyService, IFindEnvoyForStoragePathService
    {
        /// <summary>Gets the name the messages give the envoy's kind of file; by default the envoy's name.</summary>
        public virtual string EnvoyManagerDisplayName => AssociatedEnvoy?.Name?.Last ?? string.Empty;

        /// <inheritdoc />
        public virtual async Task<FindOrCreateEnvoyResult> FindEnvoyAsync(IQualifiedScopeService scope, string path)
        {
            var owner = AssociatedEnvoy;
            if (owner == null || string.IsNullOrEmpty(path))
            {
                return new FindOrCreateEnvoyResult(path, null, string.Format(CultureInfo.CurrentCulture, "No item stands for \"{0}\".", path));
            }
            try
            {
                using (await owner.LoadAsync().ConfigureAwait(true))
                {
                    var found = owner.GetDescendantsBreadthFirst().OfType<Envoy>()
                        .FirstOrDefault(envoy => string.Equals(envoy.GetFilePath(), path, StringComparison.OrdinalIgnoreCase));
                    return found != null
                        ? new FindOrCreateEnvoyResult(path, found, string.Empty)
                        : new FindOrCreateEnvoyResult(path, null, string.Format(CultureInfo.CurrentCulture, "No item of {0} stands for \"{1}\".", EnvoyManagerDisplayName, path));
                }
            }
            catch (EnvoyLoadException)
            {
                return new FindOrCreateEnvoyResult(path, null, string.Format(CultureInfo.CurrentCulture, "{0} can't be loaded to find \"{1}\".", EnvoyManagerDisplayName, path));
            }
        }
    }
}
