using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;


namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// This factory lets SD content be mirrored when opened in a VIM workspace even
    /// when SystemModel isn't installed.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeMirroringEnvoys))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel")]
    class InitializeMirroringEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <returns>The new service.</returns>
        protected override EnvoyService CreateService()
        {
            // A new service is built on each call, so each envoy the factory serves gets its own
            // instance with its own Content.
            return new InitializeMirroringEnvoyService();
        }

        /// <summary>
        /// Derives from ProcessBackedEnvoyService so Content and its owning target process are
        /// available when Initialize runs.
        /// </summary>
        class InitializeMirroringEnvoyService : ProcessBackedEnvoyService, IInitializeMirroringEnvoys
        {
            #region IInitializeMirroringEnvoys implementation

            /// <summary>
            /// Determines if we should mirror with the given envoy.
            /// </summary>
            /// <param name="potentialParent">The potential mirrored envoy.</param>
            /// <returns>Whether or not we want to mirror the potential parent.</returns>
            public bool ShouldMirror(Envoy potentialParent)
            {
                // SD was opened through VIM without using the cloner definition, so we will always mirror the target.
                return true;
            }

            /// <summary>
            /// Called when the mirroring envoy has just been created to allow some initialization.
            /// </summary>
            /// <param name="mirroringEnvoy">The mirroring envoy.</param>
            public void Initialize(Envoy mirroringEnvoy)
            {
                // Normally, the ClonerDefinition will transfer the binding keywords, namespace
                // aliases, and such to the mirroring envoy.
                // Now that we don't require ClonerDefinition in VIM workspace, we need to explicitly
                // transfer the bindings keywords in this scenario.
                var bindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(Content, Content.FindOwningTargetProcess());
                // Keywords are computed against the source content's target process, so the mirror
                // binds like the source. The second argument is passed as null.
                mirroringEnvoy.ChangeBindingKeywords(bindingKeywords, null);
            }

            #endregion
        }
    }
}
