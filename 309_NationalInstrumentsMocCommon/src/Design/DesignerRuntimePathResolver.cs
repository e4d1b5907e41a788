namespace NationalInstruments.MocCommon.Design
{
    using System.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.Linking;
    using ExecutionFramework;
    using PanelRuntime;

    /// <summary>
    /// Implements runtime path resolver that is used at design-time to resolve references.
    /// </summary>
    public class DesignerRuntimePathResolver : IRuntimePathResolver
    {
        private readonly Envoy _associatedEnvoy;

        /// <summary>
        /// Initializes a new instance of the DesignerRuntimePathResolver class
        /// </summary>
        /// <param name="envoy">The associated envoy.</param>
        public DesignerRuntimePathResolver(Envoy envoy)
        {
            _associatedEnvoy = envoy;
        }

        /// <summary>
        /// Gets the file-system path for a reference encoded in the specified path.
        /// </summary>
        /// <param name="encodedPath">The encoded path.</param>
        /// <param name="encodedPathRelativeToComponent">
        /// Any subpath to the current componet at design-time.  At deployment we may get back a different
        /// component, so this path is provided in case encodedPath is relative to the component, so that a
        /// resolver can remove the path from the component's root to reconstruct a component-relative path,
        /// so that it's possible to always resolve an identical QN.
        /// </param>
        /// <returns>The path to the file associated with the reference</returns>
        public string GetRuntimePath(string encodedPath, string encodedPathRelativeToComponent)
        {
            var targetScopeService = _associatedEnvoy.GetOwningTrueTargetScope();
            // The runtime name is mapped back to an editor name relative to the owning target
            // scope, then parsed so that only its source name is used to resolve.
            var neededName = CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(CompilableDefinitionNameExtensions.RuntimeNameToEditorName(encodedPath, targetScopeService.Envoy.MakeAbsoluteQualifiedName()));

            var referencedEnvoy = _associatedEnvoy.Project.Resolve(neededName.SourceName).FirstOrDefault();
            if (referencedEnvoy == null)
            {
                // An unresolved reference yields null rather than a path.
                return null;
            }

            return referencedEnvoy.GetFilePath();
        }
    }
}
