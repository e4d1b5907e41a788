/*
 * Registers an ILockDocument service for envoys bound to the ReferencedComponentDefinition model
 * type. The service reports the document as always locked, so deleting, renaming and moving it are
 * all disallowed.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Exports an <see cref="EnvoyServiceFactory"/> that creates an <see cref="ReferencedComponentLockService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [BindsToModelDefinitionType("ReferencedComponentDefinition")]
    public class ReferencedComponentLockServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ReferencedComponentLockService();
        }
    }
}
