/*
 * Provides the go-to-parent command for type definition project items. The command is enabled only
 * when the class has a base type other than the root GObject type. When it runs, it opens the base
 * class and selects it in the project explorer. Availability is read synchronously from the cached
 * type when the cache service is initialized. Otherwise an async path first initializes the cache
 * and then reads the base name from the envoy, and the synchronous check reports false until that
 * task has finished. Running the command resolves the base qualified name through the envoy's
 * dependency scope and edits the first match.
 */
using NationalInstruments.Compiler;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Type Members of a Type Definition project item view model commands
    /// </summary>
    public static class TypeDefinitionProjectItemCommands
    {
        /// <summary>The unique ID for the <see cref="TypeDefinitionProjectItemGoToParentCommand"/>.</summary>
        public const string TypeDefinitionProjectItemGoToParentCommandUniqueId = "NI.TypeDefinitions:TypeDefinitionProjectItemGoToParentCommand";

        /// <summary>
        /// Go to parent command.
        /// </summary>
        public static readonly ICommandEx TypeDefinitionProjectItemGoToParentCommand =
            new ShellRelayCommand(GoToParentCommandHandler, CanExecuteGoToParentCommand)
            {
                LabelTitle = LocalizedStrings.TypeDefinitionCommands_GoToParentClass,
                UniqueId = TypeDefinitionProjectItemGoToParentCommandUniqueId,
            };

        /// <summary>
        /// This is a synchronous CanExecute delegate, so it cannot wait and reports only a result
        /// that is already available.
        /// </summary>
        private static bool CanExecuteGoToParentCommand(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteGoToParentWithoutAsyncCalls(GetPreferredEnvoyFromCommandParameter(parameter), site);
        }

        private static void GoToParentCommandHandler(ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The handler is fire-and-forget: it returns before the parent is opened and selected.
            AsyncHelpers.IgnoreAwait(SelectTypeDefinitionParentProjectItemAndEditAsync(GetPreferredEnvoyFromCommandParameter(parameter), site));
        }

        /// <summary>
        /// The hard casts throw if the parameter is not a command parameter nested inside another
        /// one that holds an Envoy.
        /// </summary>
        private static Envoy GetPreferredEnvoyFromCommandParameter(ICommandParameter parameter)
        {
            // The command parameter nests the command parameter that holds the envoy.
            return ((Envoy)((ICommandParameter)parameter.Parameter).Parameter).GetPreferredEnvoy();
        }
        
        /// <summary>
        /// The async check is started, and this returns true only if it has already finished with
        /// true. A task that is still pending gives false for now.
        /// </summary>
        private static bool CanExecuteGoToParentWithoutAsyncCalls(Envoy envoy, DocumentEditSite site)
        {
            var task = CanExecuteGoToParentAsync(envoy, site);
            bool result = task.Status == TaskStatus.RanToCompletion;
            AsyncHelpers.IgnoreAwait(task);
            // task.Result is read only after the status shows RanToCompletion, through the
            // short-circuiting &&, so it never blocks.
            return result && task.Result;
        }

        internal static async Task<bool> CanExecuteGoToParentAsync(Envoy envoy, DocumentEditSite site)
        {
            // Without a cache service for the envoy, the command is disabled.
            var cacheService = TypeDefinitionCacheService.GetCacheService(envoy);
            if (cacheService is null)
            {
                return false;
            }

            if (cacheService.Initialized)
            {
                // An initialized cache answers without awaiting, so the task returned along this
                // path has already completed.
                return CanExecuteGoToParent(cacheService);
            }

            await InitializeCacheServiceAsync(cacheService);
            return await CanExecuteGoToParentAsync(envoy); // Another envoy write task may have reloaded the cache service, so ask for it again.
        }

        private static async Task<bool> CanExecuteGoToParentAsync(Envoy envoy)
        {
            var baseQualifiedName = await envoy.GetTypeDefinitionBaseQualifiedNameAsync();

            // Asking for a requery after the awaited name read makes the UI run the synchronous
            // check again, by which time the cache may be initialized.
            CommandExtensions.InvalidateRequerySuggested();

            if (baseQualifiedName.IsEmpty)
            {
                return false;
            }
            // For example, a class whose base is GObject gets false, because the root type is not
            // offered as a parent to go to.
            return !baseQualifiedName.EqualsIgnoreResolveUp(TargetCommonTypes.GObjectQualifiedName);
        }

        private static bool CanExecuteGoToParent(TypeDefinitionCacheService cacheService)
        {
            var typeDefinition = cacheService.TypeDefinitionCache.DataType;
            // Only user-defined classes with a valid base type can be enabled; every other type
            // falls through to false.
            if (PFTypes.IsUserDefinedClass(typeDefinition))
            {
                var baseType = typeDefinition.GetBaseType();
                if (!GTypeDefinitionInvalidBaseTypeUtilities.IsInvalidBaseType(baseType))
                {
                    return !baseType.GetTypeDefinitionQualifiedName().EqualsIgnoreResolveUp(TargetCommonTypes.GObjectQualifiedName);
                }
            }
            return false;
        }

        internal static async Task SelectTypeDefinitionParentProjectItemAndEditAsync(Envoy envoy, DocumentEditSite site)
        {
            // A null envoy means there was no base name or no resolution match, and then nothing
            // is opened or selected.
            var parentEnvoy = await GetBaseClassEnvoyAsync(envoy);
            if (parentEnvoy != null)
            {
                // Editing is awaited first, so the project item is looked up and selected only
                // after the parent has been opened.
                await parentEnvoy.TryEditAsync(EditDocumentInfo.UserRequested);
                var projectItemViewModel = ProjectExplorerViewModelUtilities.GetProjectItemViewModel(parentEnvoy, site);
                projectItemViewModel?.SelectAndBringIntoView();
            }
        }

        private static async Task<Envoy> GetBaseClassEnvoyAsync(Envoy envoy)
        {
            var baseQualifiedName = await envoy.GetTypeDefinitionBaseQualifiedNameAsync();
            if (baseQualifiedName.Equals(QualifiedName.Empty))
            {
                return null;
            }

            var resolutionScope = TargetScopeServiceHelpers.GetDependencyResolutionScope(envoy);
            // Resolution may return several envoys; the first one is used, or null when none
            // match.
            var envoys = await resolutionScope.ResolveAsync(baseQualifiedName, AutoResolveModes.ResolveDown);
            return envoys.FirstOrDefault();
        }

        private static async Task InitializeCacheServiceAsync(IDependencyTargetExport cacheService)
        {
            try
            {
                // An EnvoyLoadException is swallowed so the check can continue and read the base
                // name from the envoy. Other exceptions reach the caller.
                await cacheService.InitializeAsync();
            }
            catch (EnvoyLoadException)
            {
                // Use default value of false.
            }
        }
    }
}
