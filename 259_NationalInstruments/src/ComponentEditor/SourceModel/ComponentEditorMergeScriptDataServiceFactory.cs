using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Factory for creating the service that supports merging of component editor envoys
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This class is a generated factory that inherits from the EnvoyServiceFactory.")]
    internal class ComponentEditorMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create a service instance that is to be bound to the envoy for which this factory is providing a service.
        /// </summary>
        /// <returns>A service instance to be bound to an envoy.</returns>
        protected override EnvoyService CreateService()
        {
            // A new service instance is created for each envoy that binds.
            return new ComponentEditorMergeScriptDataService();
        }

        /// <summary>
        /// Evaluates whether the specified envoy can be bound to a service from this factory.
        /// The factory is selected by the factory type and this method.
        /// </summary>
        /// <param name="envoy">The envoy attempting to get a service from this factory.</param>
        /// <returns>
        ///   <c>true</c> if the envoy can be bound to this provider; otherwise, <c>false</c>.
        /// </returns>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Binds to referenced file envoys and to envoys of the external file model type; the
            // base check must also pass.
            return (envoy.IsReferencedFileEnvoy() || envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType") && base.VerifyBinding(envoy);
        }
    }
}
