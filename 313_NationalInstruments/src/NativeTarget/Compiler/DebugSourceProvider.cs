using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Finds a component's members in the component's scope and reads their sources for the component's debug file.
    /// Written new (no part declares it) from its callers: the native application and G library compile handlers make it
    /// over their component's scope when they export functions; <see cref="NativeTargetMemberBuilderBehavior"/> asks it for
    /// each member's <see cref="DebugSource"/> (which <see cref="Restricted.NativeTarget.Compiler.ComponentDebugFile"/> writes
    /// under the member's path relative to the component) and for the member's envoy, whose context help it reads.
    /// </summary>
    public sealed class DebugSourceProvider
    {
        private readonly IQualifiedScope _componentScope;

        /// <summary>
        /// Initializes a new instance of the <see cref="DebugSourceProvider"/> class.
        /// </summary>
        /// <param name="componentScope">The scope the component's members are resolved in.</param>
        public DebugSourceProvider(IQualifiedScope componentScope)
        {
            _componentScope = componentScope;
        }

        /// <summary>
        /// Resolves a component member by name in the component's scope.
        /// </summary>
        /// <param name="memberName">The member's qualified name.</param>
        /// <returns>The member's envoy, or null when the name resolves to none.</returns>
        public async Task<Envoy> ResolveComponentMemberAsync(QualifiedName memberName)
        {
            if (_componentScope == null)
            {
                return null;
            }
            var envoys = await _componentScope.ResolveAsync(memberName);
            return envoys?.FirstOrDefault();
        }

        /// <summary>
        /// Reads a component member's source file.
        /// </summary>
        /// <param name="memberName">The member's qualified name.</param>
        /// <param name="cancellationToken">The compile's cancellation token.</param>
        /// <returns>The member's source and its path relative to the component, or null when the member has no stored file.</returns>
        public async Task<DebugSource> GetDebugSourceAsync(QualifiedName memberName, CompileCancellationToken cancellationToken)
        {
            var envoy = await ResolveComponentMemberAsync(memberName);
            var storageManager = envoy?.Project?.StorageManager;
            var filePath = envoy?.GetFilePath();
            if (storageManager == null || string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            cancellationToken?.ThrowIfCanceled();
            var fullPath = storageManager.MakeFullStoragePath(filePath);
            var componentPath = envoy.EnvoyManager?.StoragePath;
            var componentDirectory = string.IsNullOrEmpty(componentPath) ? null : storageManager.GetDirectory(storageManager.MakeFullStoragePath(componentPath));
            string sourceString;
            using (var stream = await storageManager.OpenReadStreamAsync(fullPath, AsyncTaskPriority.Normal, CancellationToken.None))
            using (var reader = new StreamReader(stream))
            {
                sourceString = await reader.ReadToEndAsync();
            }
            return new DebugSource(storageManager.CreateRelativeStoragePath(fullPath, componentDirectory), sourceString);
        }
    }
}
