using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    // Written new: nothing registered ComponentEditNotificationService, which the component symbol table provider and
    // the component project item query on a component's envoy; bound as the composition caches (070, 217) list it: to
    // ComponentDefinition envoys, immediately.

    /// <summary>
    /// The service factory of the <see cref="ComponentEditNotificationService"/> of a component's envoy.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentEditNotificationService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [ImmediateBind]
    public class ComponentEditNotificationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new ComponentEditNotificationService();
    }
}
