using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// Restricted extensions to the <see cref="EnvoyManager"/> class.
    /// </summary>
    public static class RestrictedEnvoyManagerExtensions
    {
        /// <summary>
        /// Asynchronously loads nested envoy managers based on the options parameter.
        /// </summary>
        /// <param name="envoyManager">The envoy manager on which to run the load asynchronously.</param>
        /// <param name="options">The options indicating how to load the nested envoy managers.</param>
        /// <returns>Task representing the running asynchronous operation. The result of this task
        /// represents all the envoy managers that ended up being loaded asynchronously including
        /// the envoy manager provided as an argument.</returns>
        public static Task<IReadOnlyCollection<EnvoyManager>> LoadNestedEnvoyManagersAsync(EnvoyManager envoyManager, LoadNestedEnvoyManagersOptions options)
        {
            // Passes the call straight through, so the returned collection also includes
            // envoyManager itself, as the summary states.
            return EnvoyManagerExtensions.LoadNestedEnvoyManagersAsync(envoyManager, options);
        }
    }
}
