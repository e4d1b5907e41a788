using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// An instance of this class is a factory for instances of the locally defined EnvoyService class
    /// that finds an envoy given a component file path of that envoy
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IFindEnvoyForStoragePathService))]
    [BindsToModelDefinitionType(nameof(ComponentDefinition))]
    public class ComponentFilePathToEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// This method returns a newly allocated IFindEnvoyForStoragePathService service
        /// </summary>
        /// <returns>A newly allocated IFindEnvoyForStoragePathService service</returns>
        protected override EnvoyService CreateService()
        {
            return new ComponentFilePathToEnvoyService();
        }

        /// <summary>
        /// This class is an implementation of IFindEnvoyForStoragePathService.
        /// This class maps a file path under a component folder to the appropriate envoy instance.
        /// </summary>
        private class ComponentFilePathToEnvoyService : EnvoyService, IFindEnvoyForStoragePathService
        {
            /// <summary>
            /// Find the envoy for the give path.
            /// </summary>
            /// <param name="scope">The scope from which to find the path</param>
            /// <param name="path">The file path</param>
            /// <returns>The found envoy or an error message</returns>
            public async Task<FindOrCreateEnvoyResult> FindEnvoyAsync(IQualifiedScopeService scope, string path)
            {
                // Must run on the host's thread; every later step reads envoys and the storage
                // manager, which are only consistent there.
                Host.CheckAccess();

                // Without an associated component there is no folder to resolve against, so the
                // path is reported as unavailable rather than not found.
                if (AssociatedEnvoy == null)
                {
                    return GetComponentUnavailableResult(path);
                }

                // Stays the "unknown" name if loading throws before the real type is read, so the
                // final not-found message still has a type to show.
                var componentTypeName = LocalizedStrings.UnknownComponent_DisplayName;
                var associatedEnvoy = AssociatedEnvoy;
                var host = associatedEnvoy.Host;
                var storageManager = associatedEnvoy.Project.StorageManager;

                // Null when the path is outside the component folder or is the folder itself;
                // such a path is reported as not found.
                var relativePath = GetPathRelativeToComponentFolder(path);
                if (relativePath == null)
                {
                    return GetEnvoyNotFoundResult(path, componentTypeName);
                }

                try
                {
                    // Keeps the component loaded for the whole walk so ReferenceDefinition and the
                    // namespace envoys stay valid; disposing releases it on every return path.
                    using (var locked = await associatedEnvoy.LoadAsync())
                    {
                        var componentDefinition = (ComponentDefinition)associatedEnvoy.ReferenceDefinition;
                        Log.Assert(2189017379, componentDefinition != null, "ComponentFilePathToEnvoyService cannot access ComponentDefinition");

                        componentTypeName = GetComponentTypeName(associatedEnvoy);
                        var fileName = storageManager.GetFileName(relativePath);
                        // Each segment is matched in order from the root namespace, e.g.
                        // "Bar\Baz.cs" is checked as namespace "Bar" and then file "Baz.cs"; no
                        // segment may be skipped.
                        var pathSegments = relativePath.Split(LongPath.DirectorySeparatorChar);
                        var currentNamespace = componentDefinition.RootNamespace;
                        foreach (var segment in pathSegments)
                        {
                            // The entire relativePath must be dependency names under the component folder.
                            // These dependency names will be either be item folders or namespaces.

                            // If we encounter the file name here, then the entire relativePath is valid,
                            // and all envoys under an item folder have been handled appropriately.
                            if (segment == fileName)
                            {
                                // The file name compares equal to a segment only at the end of the
                                // walk, so this resolves the file in the namespace reached so far.
                                // A folder with the same name as the file would also match here
                                // early.
                                return FindEnvoyInNamespace((ITargetScopeService)currentNamespace, path, fileName, componentTypeName);
                            }

                            // Whether segment is an item folder or a namespace, it must be a valid dependency in the
                            // component namespace hierarchy (it cannot be skipped over)
                            var extension = LongPath.GetExtension(segment);

                            // Otherwise, if there is a non-empty extension and the extension indicates an item folder, it 
                            // is assumed to be an item folder; it is the responsibility of the item folder's envoy to produce
                            // a diagnostic if this assumption is wrong.
                            if (!string.IsNullOrEmpty(extension) && EnvoyExtensions.RequiresItemFolder(host, extension))
                            {
                                // The item folder's own service resolves the rest of the path, so
                                // the walk stops here and does not descend further.
                                return await FindEnvoyUnderItemFolderAsync((ITargetScopeService)currentNamespace, path, segment, componentTypeName);
                            }

                            // At this point, segment must be a namespace. If it isn't, short-circuit and return an
                            // appropriate error saying the folder should have a namespace of the same name.
                            currentNamespace = GetSubNamespace(currentNamespace, segment);
                            // A folder with no namespace of the same name ends the search with an
                            // error instead of skipping to deeper folders.
                            if (currentNamespace == null)
                            {
                                return GetNamespaceNotFoundResult(path, segment);
                            }
                        }
                    }
                }
                catch (EnvoyLoadException)
                {
                    // A component that fails to load is reported like a missing one, so callers
                    // get a result rather than an exception.
                    return GetComponentUnavailableResult(path);
                }

                // Reached only when no segment equals the file name, for example an empty relative
                // path.
                return GetEnvoyNotFoundResult(path, componentTypeName);
            }

            /// <summary>
            /// Null-tolerant: any envoy whose definition is not a component definition gives the
            /// "unknown" display name.
            /// </summary>
            private string GetComponentTypeName(Envoy associatedEnvoy)
            {
                var componentDefinition = associatedEnvoy?.ReferenceDefinition as ComponentDefinition;
                if (componentDefinition == null)
                {
                    return LocalizedStrings.UnknownComponent_DisplayName;
                }

                // Every component type other than Application is reported as a library.
                if (componentDefinition.ComponentType == ComponentType.Application)
                {
                    return LocalizedStrings.ComponentBaseType_Application;
                }

                return LocalizedStrings.ComponentBaseType_Library;
            }

            private Task<FindOrCreateEnvoyResult> FindEnvoyUnderItemFolderAsync(
                ITargetScopeService scope,
                string path,
                string itemFolderName,
                string componentTypeName)
            {
                // Item folders are looked up by their full segment name, extension included, as an
                // ordinary member of the current namespace.
                var itemFolderEnvoy = FindEnvoyInNamespace(scope, path, itemFolderName, componentTypeName).Envoy;
                if (itemFolderEnvoy == null)
                {
                    var errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_ExcludedItemFolder, path, componentTypeName);
                    return Task.FromResult(new FindOrCreateEnvoyResult(path, null, errorMessage));
                }

                // The first registered service wins if the folder envoy exposes several.
                var folderFilePathToEnvoyService = itemFolderEnvoy?
                    .QueryService<IFindEnvoyForStoragePathService>()
                    .FirstOrDefault();

                // A folder whose envoy cannot map paths cannot resolve the file, so an
                // unknown-folder error is returned.
                if (folderFilePathToEnvoyService == null)
                {
                    var folderResult = GetUnknownItemFolderResult(path, itemFolderName);
                    return Task.FromResult(folderResult);
                }

                // The original full path is passed on, not the remainder, so the folder's service
                // does its own relative resolution.
                return folderFilePathToEnvoyService.FindEnvoyAsync(scope, path);
            }

            private Envoy GetSubNamespace(Envoy parentNamespace, string name)
            {
                // Matches on the last name identifier only; the first match wins if several
                // children share a name.
                return parentNamespace.Envoys.FirstOrDefault(e => e.Name.Last == name);
            }

            private FindOrCreateEnvoyResult FindEnvoyInNamespace(ITargetScopeService namespaceScope, string path, string name, string componentTypeName)
            {
                // LocalResolve looks only in this scope, not in parent scopes, so a name defined
                // higher up does not count.
                var originalEnvoys = namespaceScope.Scope.LocalResolve(new QualifiedName(name));
                if (!originalEnvoys.Any())
                {
                    var errorMessage = string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.FilePathToEnvoyError_NoEnvoyUnderNamespace,
                        name,
                        namespaceScope.Envoy.Name.Last,
                        componentTypeName);

                    return new FindOrCreateEnvoyResult(path, null, errorMessage);
                }

                // Several matches are an error rather than a pick; the message shows the qualified
                // name relative to the namespace plus the name.
                if (originalEnvoys.HasMoreThan(1))
                {
                    var qualifiedNameIdentifiers = namespaceScope.Envoy.MakeRelativeDependencyName().Identifiers.ToList();
                    qualifiedNameIdentifiers.Add(name);

                    var qualifiedName = new QualifiedName(qualifiedNameIdentifiers);
                    var errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_AmbiguousResolve, qualifiedName);
                    return new FindOrCreateEnvoyResult(path, null, errorMessage);
                }

                return new FindOrCreateEnvoyResult(path, originalEnvoys.First(), string.Empty);
            }

            /// <summary>
            /// Converts the given path to a path relative to the component folder. E.g. if the component folder is at "C:\Foo", and
            /// the given path is "C:\Foo\Bar\Baz.cs", then the path returned is "Bar\Baz.cs"
            /// </summary>
            /// <param name="path">The full, absolute path to a file under the component folder</param>
            /// <returns>The path of the given path relative to the component folder</returns>
            private string GetPathRelativeToComponentFolder(string path)
            {
                // The component folder is the directory holding the component's referenced file.
                var componentFolderPath = AssociatedEnvoy.Project.StorageManager.GetDirectory(AssociatedEnvoy.GetReferencedFileService().StoragePath);
                // The comparison ignores case to match Windows paths. The length check rejects the
                // folder path itself, which has nothing left after the separator.
                if (!path.StartsWith(componentFolderPath, StringComparison.InvariantCultureIgnoreCase)
                    || path.Length <= componentFolderPath.Length
                    || path[componentFolderPath.Length] != LongPath.DirectorySeparatorChar)
                {
                    return null;
                }

                // + 1 for the path separator that is removed.
                var closedItemPath = path.Substring(componentFolderPath.Length + 1);
                // Substring keeps only what follows the separator, e.g. folder "C:\Foo" and
                // "C:\Foo\Bar\Baz.cs" give "Bar\Baz.cs".
                Log.Assert(3637351727, !string.IsNullOrEmpty(closedItemPath), $"Path must be under component item folder. Path = {path}. Component folder = {componentFolderPath}");
                return closedItemPath;
            }

            private FindOrCreateEnvoyResult GetComponentUnavailableResult(string path)
            {
                // Only the file name goes into the message, not the full path.
                var errorMessage = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.FilePathToEnvoyError_ComponentUnavailable,
                    LongPath.GetFileName(path));

                return new FindOrCreateEnvoyResult(path, null, errorMessage);
            }

            private FindOrCreateEnvoyResult GetEnvoyNotFoundResult(string path, string componentTypeName)
            {
                var errorMessage = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.FilePathToEnvoyError_EnvoyNotFound,
                    LongPath.GetFileName(path),
                    componentTypeName);

                return new FindOrCreateEnvoyResult(path, null, errorMessage);
            }

            private FindOrCreateEnvoyResult GetNamespaceNotFoundResult(string path, string namespaceName)
            {
                var errorMessage = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.FilePathToEnvoyError_FolderWithoutNamespace,
                    namespaceName);

                return new FindOrCreateEnvoyResult(path, null, errorMessage);
            }

            private FindOrCreateEnvoyResult GetUnknownItemFolderResult(string path, string itemFolderName)
            {
                var errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FilePathToEnvoyError_UnknownItemFolder, path, itemFolderName);
                return new FindOrCreateEnvoyResult(path, null, errorMessage);
            }
        }
    }
}
