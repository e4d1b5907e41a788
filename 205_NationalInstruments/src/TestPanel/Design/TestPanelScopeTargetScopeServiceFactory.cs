using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Makes the test panel's scope (TestPanelHelper's TestPanelScope) a scope of the project (written new: a new scope of
    /// the PlatformFramework's project is a target scope only where a service factory binds one to its type, and the
    /// helper finds and creates the scope among the project's target scopes).
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetScopeService))]
    [BindsToKeyword("TestPanelScope")]
    internal sealed class TestPanelScopeTargetScopeServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new TargetScopeService();
    }
}
