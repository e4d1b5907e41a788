using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Narrows a look-up of the project's envoy indexes (309's and 381's overload searches): with an owning scope, only the
    /// envoys defined under that scope's envoy are given. Written new: declared in no part of this generation.
    /// </summary>
    public class EnvoyIndexesUserSettingOptions
    {
        /// <summary>Gets or sets the scope whose envoys alone are given, or null for every scope.</summary>
        public ITargetScopeService OwningScope { get; set; }
    }

    /// <summary>
    /// The kinds of envoy index the language's services fill, and the look-up of an index with options.
    /// </summary>
    public static class EnvoyIndexesUserSettingExtension
    {
        /// <summary>The kind of the index of envoys by the overload group they belong to.</summary>
        public const string OverloadKind = "OverloadGroup";

        /// <summary>Gets the envoys of the project indexed under a kind and key, narrowed by the options.</summary>
        /// <param name="project">The project.</param>
        /// <param name="kind">The kind of the index.</param>
        /// <param name="key">The key within the kind.</param>
        /// <param name="options">The options, or null.</param>
        /// <returns>The task of the envoys.</returns>
        public static async Task<IEnumerable<Envoy>> GetEnvoysWithKindAndKeyAsync(this Project project, string kind, string key, EnvoyIndexesUserSettingOptions options)
        {
            var envoys = await project.GetEnvoysWithKindAndKeyAsync(kind, key).ConfigureAwait(true);
            var owner = options?.OwningScope?.Envoy;
            return owner == null ? envoys : envoys.Where(envoy => envoy.GetSelfAndAncestors().Contains(owner)).ToList();
        }
    }
}
