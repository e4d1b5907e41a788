/*
 * Supplies a ComponentOperationCommandService through an envoy service factory whose attributes
 * bind it to the component definition model type, to the library base-type and native-application
 * execution keywords, and to owning targets that carry the in-process native desktop target
 * keyword.
 */
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Design;

/// <summary>
/// Factory for exporting <see cref="ComponentOperationCommandService"/>.
/// </summary>
[ExportEnvoyServiceFactory(typeof(ComponentOperationCommandService))]
[BindsToModelDefinitionType("ComponentDefinition")] //$NON-NLS-1$
[BindsToKeyword("ComponentBaseType_Library", "http://www.ni.com/GComponent.xsd")] //$NON-NLS-1$ //$NON-NLS-2$
[BindsToKeyword("ComponentExecution_NativeApplication", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")] //$NON-NLS-1$ //$NON-NLS-2$
[BindsIfOwningTargetHasKeyword("InProcessNativeDesktopTarget", "")] //$NON-NLS-1$
internal sealed class DesktopComponentOperationCommandServiceFactory : EnvoyServiceFactory
{
    /// <inheritdoc/>
    protected override EnvoyService CreateService()
    {
        // Each call builds a new service with its default constructor; the factory keeps no state
        // between calls.
        return new ComponentOperationCommandService();
    }
}
