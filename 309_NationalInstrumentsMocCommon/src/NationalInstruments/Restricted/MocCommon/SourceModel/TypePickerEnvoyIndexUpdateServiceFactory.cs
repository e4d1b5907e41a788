/*
 * Exports an index-update factory for TypePickerEnvoyIndexUpdateService; it adds no binding check
 * of its own and only constructs the service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary> Factory to create <see cref="TypePickerEnvoyIndexUpdateService"/> </summary>
    [ExportEnvoyIndexUpdateServiceFactory(typeof(TypePickerEnvoyIndexUpdateService))]
    internal sealed class TypePickerEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call returns a new instance, so services share no state.
            return new TypePickerEnvoyIndexUpdateService();
        }
    }
}
