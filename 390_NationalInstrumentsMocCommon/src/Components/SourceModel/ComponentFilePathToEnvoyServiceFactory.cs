/*
 * Maps a storage path inside a component's folder to the envoy that path stands for, for envoys
 * bound to ComponentDefinition. The factory creates the service, and FindEnvoyAsync strips the
 * component folder prefix, loads the component and walks the remaining segments from its root
 * namespace down through sub-namespaces named like folders. The walk ends at the segment equal to
 * the storage manager's file name, resolved in the current namespace, or at a segment whose
 * extension needs an item folder, which hands the full path to that item's own
 * IFindEnvoyForStoragePathService. Each failure comes back as a FindOrCreateEnvoyResult with a
 * null envoy and a localized message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// This service factory is attached to ComponentDefinition and produces a service that finds envoys by path. This is intended
    /// to be used with a redirect path service to do operations like navigate-to.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IFindEnvoyForStoragePathService))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    internal class ComponentFilePathToEnvoyServiceFactory : EnvoyServiceFactory
    {
        // needs to be public for MEF to instantiate it
        public ComponentFilePathToEnvoyServiceFactory()
        {
        }

        protected override EnvoyService CreateService()
        {
            return new ComponentFilePathToEnvoyService();
        }

        private class ComponentFilePathToEnvoyService : EnvoyService, IFindEnvoyForStoragePathService
        {
            public async Task<FindOrCreateEnvoyResult> FindEnvoyAsync(IQualifiedScopeService scope, string path)
            {
                // Verifies the caller is on the host's access context before any envoy or storage
                // state is read.
                Host.CheckAccess();

                if (AssociatedEnvoy == null)
                {
                    return GetComponentUnavailableResult(path);
                }

                // Generic display name used in the message when the path is outside the component
                // folder; it is replaced once the component has loaded.
                string componentTypeName = LocalizedStrings.UnknownComponent_DisplayName;
                ICompositionHost host = AssociatedEnvoy.Host;
                IStorageManager storageManager = AssociatedEnvoy.Project.StorageManager;

                // Null when the path is not under the component folder, which is reported as not
                // found.
                string relativePath = GetPathRelativeToComponentFolder(path);
                // For example, with component directory D, the path D<sep>A<sep>B<sep>f yields
                // "A<sep>B<sep>f", while D2<sep>f or D itself yields null.
                if (relativePath == null)
                {
                    return GetEnvoyNotFoundResult(path, componentTypeName);
                }

                try
                {
                    // The loaded handle stays alive for the whole walk and is disposed on every
                    // return inside it; resuming on the captured context keeps the rest of the
                    // method on the calling context.
                    using (await AssociatedEnvoy.LoadAsync().ConfigureAwait(continueOnCapturedContext: true))
                    {
                        var componentDefinition = (ComponentDefinition)AssociatedEnvoy.ReferenceDefinition;
                        // The assert covers a null definition only; a definition of another type
                        // would already fail at the cast.
                        Log.Assert(2189017379u, componentDefinition != null, "ComponentFilePathToEnvoyService cannot access ComponentDefinition");
                        componentTypeName = GetComponentTypeName(AssociatedEnvoy);

                        // there must be some element somewhere in code folder
                        string fileName = storageManager.GetFileName(relativePath);

                        // Split always returns at least one segment, so the loop runs at least
                        // once.
                        string[] pathSegments = relativePath.Split(new[] { LongPath.DirectorySeparatorChar });
                        Envoy currentNamespace = componentDefinition.RootNamespace;

                        foreach (string pathSegment in pathSegments)
                        {
                            // The first segment equal to the file name wins, even if an earlier
                            // folder has the same name, and that name is resolved in the namespace
                            // reached so far.
                            if (pathSegment == fileName)
                            {
                                return FindEnvoyInNamespace((ITargetScopeService)currentNamespace, path, fileName, componentTypeName);
                            }

                            string extension = LongPath.GetExtension(pathSegment);
                            // Segments without an extension, or whose extension needs no item
                            // folder, are treated as namespace folders.
                            if (!String.IsNullOrEmpty(extension) && host.RequiresItemFolder(extension))
                            {
                                return await FindEnvoyUnderItemFolderAsync((ITargetScopeService)currentNamespace, path, pathSegment, componentTypeName).ConfigureAwait(continueOnCapturedContext: true);
                            }

                            // A folder with no matching child envoy ends the search with a
                            // folder-without-namespace message naming that segment.
                            currentNamespace = GetSubNamespace(currentNamespace, pathSegment);
                            if (currentNamespace == null)
                            {
                                return GetNamespaceNotFoundResult(path, pathSegment);
                            }
                        }
                    }
                }
                catch (EnvoyLoadException)
                {
                    // if we can't load the component or it has no content then it is unavailable
                    return GetComponentUnavailableResult(path);
                }

                // Reached only when every segment was a namespace, so the path named a folder
                // rather than an element.
                return GetEnvoyNotFoundResult(path, componentTypeName);
            }

            private string GetComponentTypeName(Envoy associatedEnvoy)
            {
                var definition = associatedEnvoy?.ReferenceDefinition as ComponentDefinition;
                if (definition == null)
                {
                    return LocalizedStrings.UnknownComponent_DisplayName;
                }

                // Anything other than Application is reported as a Library.
                return definition.ComponentType == ComponentType.Application ? LocalizedStrings.ComponentBaseType_Application : LocalizedStrings.ComponentBaseType_Library;
            }

            private Task<FindOrCreateEnvoyResult> FindEnvoyUnderItemFolderAsync(ITargetScopeService scope, string path, string itemFolderName, string componentTypeName)
            {
                // The item folder is looked up like a file and must itself be an Element to have
                // services queried.
                Element itemFolder = FindEnvoyInNamespace(scope, path, itemFolderName, componentTypeName).Envoy as Element;
                if (itemFolder == null)
                {
                    return Task.FromResult(GetUnknownItemFolderResult(path, itemFolderName));
                }

                // The original full path and the current namespace scope are passed on unchanged;
                // if the element has no such service, the unknown-item-folder result is used
                // instead.
                return itemFolder.QueryService<IFindEnvoyForStoragePathService>().FirstOrDefault()?.FindEnvoyAsync(scope, path)
                       ?? Task.FromResult(GetUnknownItemFolderResult(path, itemFolderName));
            }

            private Envoy GetSubNamespace(Envoy parentNamespace, string name)
            {
                // Matches only on the last segment of each child's name and takes the first match,
                // so duplicate child names resolve to whichever comes first.
                return parentNamespace.Envoys.FirstOrDefault(e => e.Name.Last == name);
            }

            private FindOrCreateEnvoyResult FindEnvoyInNamespace(ITargetScopeService namespaceScope, string path, string name, string componentTypeName)
            {
                // Resolution is local to this namespace and uses the single-segment name.
                IEnumerable<Envoy> foundEnvoys = namespaceScope.Scope.LocalResolve(new QualifiedName(name));
                if (!foundEnvoys.Any())
                {
                    string message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_NoEnvoyUnderNamespace, name, namespaceScope.Envoy.Name.Last, componentTypeName);
                    return new FindOrCreateEnvoyResult(path, null, message);
                }
                // More than one match is reported as ambiguous, with the name given relative to
                // its dependency root so the user can tell which namespace it is in.
                if (foundEnvoys.HasMoreThan(1))
                {
                    var relativeName = namespaceScope.Envoy.MakeRelativeDependencyName().Add(name);
                    string message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_AmbiguousResolve, relativeName);
                    return new FindOrCreateEnvoyResult(path, null, message);
                }
                // Exactly one match gives an empty message, which marks success.
                return new FindOrCreateEnvoyResult(path, foundEnvoys.First(), String.Empty);
            }

            // The given path must be `rootedPath`:`relativePath` and return `relativePath`
            // path is in storage path syntax
            private string GetPathRelativeToComponentFolder(string path)
            {
                // The component directory is the folder holding the component's own referenced
                // file.
                string componentDirectory = AssociatedEnvoy.Project.StorageManager.GetDirectory(ReferencedFileServiceHelpers.GetReferencedFileService(AssociatedEnvoy).StoragePath);
                // in the null case, there no path mapping has been created for this path so it must not be rooted at the component folder
                if (!path.StartsWith(componentDirectory, StringComparison.InvariantCultureIgnoreCase) || path.Length <= componentDirectory.Length
                    || path[componentDirectory.Length] != LongPath.DirectorySeparatorChar)
                {
                    return null;
                }

                // The extra one skips the separator that the check above required right after the
                // directory prefix.
                string relativePath = path.Substring(componentDirectory.Length + 1);

                // A path ending right at that separator would give an empty relative path and trip
                // this assert.
                Log.Assert(3637351727u, !String.IsNullOrEmpty(relativePath),
                            $"Path must be under component item folder. Path = {path}. Component folder = {componentDirectory}");
                return relativePath;
            }

            private FindOrCreateEnvoyResult GetComponentUnavailableResult(string path)
            {
                // Messages use only the file name of the path, not the full path, except the
                // unknown-item-folder message, which includes the whole path.
                string message = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_ComponentUnavailable, LongPath.GetFileName(path));
                return new FindOrCreateEnvoyResult(path, null, message);
            }

            private FindOrCreateEnvoyResult GetEnvoyNotFoundResult(string path, string componentTypeName)
            {
                string message = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_EnvoyNotFound, LongPath.GetFileName(path), componentTypeName);
                return new FindOrCreateEnvoyResult(path, null, message);
            }

            private FindOrCreateEnvoyResult GetNamespaceNotFoundResult(string path, string namespaceName)
            {
                string message = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_FolderWithoutNamespace, namespaceName);
                return new FindOrCreateEnvoyResult(path, null, message);
            }

            private FindOrCreateEnvoyResult GetUnknownItemFolderResult(string path, string itemFolderName)
            {
                string message = String.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_UnknownItemFolder, path, itemFolderName);
                return new FindOrCreateEnvoyResult(path, null, message);
            }
        }
    }
}
