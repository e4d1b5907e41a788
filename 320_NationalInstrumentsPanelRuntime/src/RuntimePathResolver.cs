using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core.IO;

namespace NationalInstruments.PanelRuntime
{
    internal sealed class RuntimePathResolver : IRuntimePathResolver
    {
        // Holds the top level executable that is currently being printed
        private ITopLevelPanelExecutable _topLevelPanelExecutable;

        /// <summary>
        /// Caches the resolved path of an encoded value during print runtime, prevents us from doing another expense component path resolve trip over bus
        /// </summary>
        private readonly Dictionary<string, string> _resolvedImagePaths = new Dictionary<string, string>();

        #region IRuntimePathResolver Implementation

        /// <summary>
        /// Stores the values that are passed in from either the top level or child executable. 
        /// </summary>
        /// <param name="topLevelPanelExecutable"></param>
        internal void SetExecutable(ITopLevelPanelExecutable topLevelPanelExecutable)
        {
            _topLevelPanelExecutable = topLevelPanelExecutable;
            _resolvedImagePaths.Clear();
        }

        public string GetRuntimePath(string encodedPath, string encodedPathRelativeToComponent)
        {
            string? resolvedPath;
            // Cached by the encoded path alone, so a second call with the same encoded path but a
            // different relative path returns the first result.
            if (_resolvedImagePaths.TryGetValue(encodedPath, out resolvedPath))
            {
                return resolvedPath!;
            }
            // A null or empty component path means the name did not resolve; nothing is cached,
            // and the null result is returned.
            var executionComponentPath = (_topLevelPanelExecutable?.RuntimeExecutionTarget as IComponentPathResolver)?.GetComponentPathFromName(encodedPath);
            if (!String.IsNullOrEmpty(executionComponentPath))
            {
                // "::" separators become backslashes, so "images::logo.png" becomes
                // "images\logo.png" under the component directory.
                var relativePath = encodedPathRelativeToComponent.Replace("::", @"\");
                resolvedPath = LongPath.Combine(executionComponentPath, relativePath);
                _resolvedImagePaths[encodedPath] = resolvedPath;
            }
            return resolvedPath;
        }

        #endregion IRuntimePathResolver Implementation
    }
}
