using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The service factory to expose the <see cref="IInitializeEnvoy" /> service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    public class ComponentDefinitionInitializeEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the return service.
        /// </summary>
        /// <returns>The service to return</returns>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service for a "ComponentDefinition" model.
            return new ComponentDefinitionInitializeEnvoyService();
        }

        /// <summary>
        /// Verify if the envoy should be bound.
        /// </summary>
        /// <param name="envoy">envoy</param>
        /// <returns>true if the envoy should be bound, false otherwise.</returns>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Envoys under a null target are not bound, so they never get this initialization and
            // never receive the component keyword.
            return !envoy.IsUnderNullTarget();
        }
    }

    /// <summary>
    /// The implementation for <see cref="ComponentDefinitionInitializeEnvoyServiceFactory" />.
    /// </summary>
    public class ComponentDefinitionInitializeEnvoyService : EnvoyService, IInitializeEnvoy
    {
        /// <summary>
        /// Called when a new model definition of this type is being added to a clean file instead of an existing file,
        /// or when an existing definition is being cleared.
        /// </summary>
        /// <remarks>
        /// Note that this will be called on the model definition's envoy after NewModelDefinition() has been called on
        /// all envoy services. Also note that this will happen only in response to a user action, not when the definition
        /// predates the editor extension.
        /// </remarks>
        /// <param name="envoy">envoy</param>
        /// <param name="addKeywords">Keywords that should be bound to the owning project.</param>
        /// <param name="removeKeywords">Keywords that should not be bound to the owning project.</param>
        /// <param name="newDefinition">True if this is a newly created definition.</param>
        /// <returns>
        /// Returns a single keyword (not a list) that optionally should be added to the project by newly created definitions.
        /// For example, envoy services controlling top-level definitions may add a keyword so that the project itself gets
        /// the item type. This capability is used primarily by the editor framework itself.
        /// </returns>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // Added on every call, new or existing definition alike, since newDefinition is not
            // consulted; this is what binds the owning project to the component plugin.
            addKeywords.Add(ComponentMocPlugin.ComponentMocEnvoyKeyword);
            // The component keyword travels only through addKeywords; the returned keyword carries
            // no name of its own.
            return new BindingKeyword(string.Empty);
        }

        /// <summary>
        /// Called after <see cref="InitializeItem" /> has been called on an envoy manager and its members.
        /// </summary>
        /// <param name="envoy">envoy</param>
        /// <param name="newDefinition">True if this is a newly created definition.</param>
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
        }

        /// <summary>
        /// Creates default resources for a new project item, especially a top-level item.
        /// </summary>
        public void InitializeProject()
        {
        }
    }
}
