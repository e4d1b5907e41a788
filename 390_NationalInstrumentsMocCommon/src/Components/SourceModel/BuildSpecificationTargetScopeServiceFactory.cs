using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Makes a build specification a target scope (written new: a new scope of the PlatformFramework is a target scope only
    /// where a service factory binds one to its type; <see cref="BuildSpecificationExtensions.AddNewBuildSpecification"/>
    /// hands on the build specification's target scope, and the default build specification of a target is found and
    /// made through it).
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetScopeService))]
    [BindsToModelDefinitionType(BuildSpecificationDefinition.ModelDefinitionTypeString)]
    internal sealed class BuildSpecificationTargetScopeServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService() => new TargetScopeService();
    }
}
