using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    /// <summary>
    /// Sets up the localization menu command.
    /// </summary>
    [BindsToKeyword("StudioWindow")]
    [ExportPushCommandContent]
    public class LocalizationContentProvider : PushCommandContent
    {
        /// <inheritdoc />
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);

            context.Add(LocalizationMenuCommand);
            context.Add(MakeAllFilesInProjectLocalizableCommand);
            context.Add(LocalizeProjectCommand);
        }

        private static void OnMakeAllFilesInProjectLocalizable(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var docMgr = host.GetSharedExportedValue<IDocumentManager>();
            var project = docMgr.ActiveProject;
            var progress = new LocalizationProgressDialog();
            progress.ViewModel.Title = "Marking Localizable";
            progress.ViewModel.Description = string.Format("Setting localization policy in project '{0}' to Localize.", project.ProjectFileName);
            var activity = new BasicAsyncFuncActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriority.UIFeedback,
                "Set LocalizationPolicy",
                () => true,
                () => MakeAllDefinitionsInProjectLocalizableAsync(project, s => { progress.ViewModel.UpdateText = s; }));
            // The busy dialog appears only if the work takes longer than one second. The command
            // handler returns without awaiting it.
            site.ShowBusyDialogAsync(progress, activity, millisecondsBeforeShowingBusyDialog: 1000).IgnoreAwait();
        }

        private static bool CanMakeAllFilesInProjectLocalizable(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var docMgr = host.GetSharedExportedValue<IDocumentManager>();
            return docMgr?.ActiveProject != null;
        }

        private static void OnLocalizeProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var docMgr = host.GetSharedExportedValue<IDocumentManager>();
            var project = docMgr.ActiveProject;
            var select = host.CreateInstance<SelectLanguageDialog>();
            select.ShowLanguagesForProject(project);
            select.ShowModal(null, (w, d) =>
            {
                // The work starts only after the dialog is confirmed with a selected language.
                if (w.DialogResult.HasValue && w.DialogResult.Value)
                {
                    var culture = ((SelectLanguageDialog)d).SelectedLanguage;
                    if (culture != null)
                    {
                        var progress = new LocalizationProgressDialog();
                        progress.ViewModel.Title = "Localizing Source Code";
                        progress.ViewModel.Description = string.Format("Generating localized sources for project: {0}", project.ProjectFileName);
                        var localizeProjectBehaviors = LocalizationBehaviors.None;
                        var activity = new BasicAsyncFuncActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriority.UIFeedback,
                            "Generate Localized Source",
                            () => true,
                            () => LocalizeAllDefinitionsInProjectAsync(project, localizeProjectBehaviors, s => { progress.ViewModel.UpdateText = s; }, culture));
                        site.ShowBusyDialogAsync(progress, activity, millisecondsBeforeShowingBusyDialog: 1000).IgnoreAwait();
                    }
                }
            }, select);
        }

        private static bool CanLocalizeProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var docMgr = host.GetSharedExportedValue<IDocumentManager>();
            var project = docMgr?.ActiveProject;
            // The command is enabled only when the project folder contains at least one subfolder
            // named after a valid culture.
            return project != null && GetAvailableDictionaryLanguages(project).Any();
        }

        /// <summary>
        /// Searches all persistent envoys in the project and tries to mark those that are
        /// not under a null target as translatable if they have a reference definition.
        /// </summary>
        /// <param name="project">Project to process</param>
        /// <param name="progressFunc">Optional progress function called per envoy</param>
        /// <returns>Asynchronous task</returns>
        public static async Task MakeAllDefinitionsInProjectLocalizableAsync(Project project, Action<string> progressFunc)
        {
            var wanted = project.GetDescendantsBreadthFirst()
                .OfType<Envoy>().Where(e => !e.IsNullTargetOrUnderNullTarget());

            var visitedDefinitions = new List<Definition>();
            int numMarked = 0;

            // Only persistent envoys that are not under a null target are considered. Load
            // failures are skipped silently, so the final count excludes them.
            foreach (var envoy in wanted.Where(e => e.Persistent))
            {
                // Here we avoid environment definitions.
                // These envoys are persistent, but don't have a target and thus don't appear in some destinations.
                // This causes errors for some use cases, as we try to generate translation strings for those missing targets.
                if (!envoy.IsUnderRepositoryManagerDefinition())
                {
                    try
                    {
                        using (var lsf = await envoy.LoadAsync())
                        {
                            var def = envoy.ReferenceDefinition;

                            // Some definition instances are shared by multiple envoys, usually due to copy/paste operations.
                            // In those instances, we need to exclude certain definitions we've already segregated.
                            // Therefore, we use an Except(...) below here.

                            if (def != null)
                            {
                                // Get a list of definitions...marking a UI model as "Localizable" should mark all contained definitions as "Localizable",
                                // as long as the definitions own a reference, and not merely a copy reference.
                                // I.E. Localize GObj, Localize any contained Axis, don't try to localize the Graph itself, which has shared Axis references.
                                var defs = envoy.GetLocalizableDefinitions().Except(visitedDefinitions);
                                // The count includes envoys whose definitions were all visited
                                // already.
                                numMarked++;
                                progressFunc?.Invoke("Setting policy on: " + envoy.Name);

                                defs.SetLocalizationPolicy(Core.LocalizationPolicy.Localize);
                                visitedDefinitions.AddRange(defs);
                            }
                        }
                    }
                    catch (EnvoyLoadException)
                    {
                        // ignore
                    }
                }
            }

            progressFunc?.Invoke("DONE! Visited " + numMarked + " envoys.");
        }

        /// <summary>
        /// Generates localized source for project
        /// </summary>
        /// <param name="project">Project to localize</param>
        /// <param name="onCompleteBehaviors">Specifies the behaviors to use on completion of the localization process</param>
        /// <param name="progressFunc">Optional progress function called per envoy</param>
        /// <param name="language">Language to localize to</param>
        /// <returns>Asynchronous task</returns>
        public static async Task LocalizeAllDefinitionsInProjectAsync(Project project, LocalizationBehaviors onCompleteBehaviors, Action<string> progressFunc, CultureInfo language)
        {
            // Copy the project source files to a "language" directory
            // Load into studio and call LocalizeAsync to replace each loaded definition's string literals with resource strings.
            // Save it.
            // At this point, we have sources that are ready to localize.

            var projectToLocalizePath = CopyToLanguageDirectory(project, language);
            var appFeatures = project.Host.GetSharedExportedValue<IApplicationFeatureSet>();
            // The copied project opens in a new studio window with a clone of the current feature
            // set. All later edits go through that window's document manager, not the caller's.
            var homeHost = await ShellApplication.Current.LaunchStudioWindowInApplicationAsync((ApplicationFeatureSet)appFeatures.Clone(), $"-openProject \"{projectToLocalizePath}\"");

            // get orig dictionary base dir
            var originalProjectDirectory = GetProjectDirectory(project);

            var documentManager = homeHost.GetSharedExportedValue<IDocumentManager>();
            progressFunc?.Invoke("Opening: " + project.ProjectFileName);
            // Opening the project makes it the active project, which LocalizeAsync then reads.
            await documentManager.OpenProjectAsync(false, null, projectToLocalizePath);
            var dictionariesUsed = await LocalizeAsync(documentManager.ActiveProject, originalProjectDirectory, progressFunc, language);

            if (onCompleteBehaviors.HasFlag(LocalizationBehaviors.SaveOnComplete))
            {
                // Save, close and delete only happen when requested. The menu command passes None,
                // so the localized project is left open and unsaved.
                Log.Assert(4000314475u, await documentManager.SaveAllAsync(), "Failed to save localization changes!");
            }
            if (onCompleteBehaviors.HasFlag(LocalizationBehaviors.CloseDocumentManagerOnComplete))
            {
                await documentManager.CloseProjectAsync(false);
                var success = documentManager.ActiveProject == null;
                Log.Assert(1204213302u, success, "Failed to close localized project!");
            }
            if (onCompleteBehaviors.HasFlag(LocalizationBehaviors.DeleteSourceDictionariesOnComplete) && dictionariesUsed != null)
            {
                // Only dictionary directories inside the original project directory are deleted,
                // each one at most once. A directory not named after the target culture trips the
                // assert below but is still deleted.
                foreach (var dict in dictionariesUsed.Select(d => Core.IO.LongPath.GetDirectoryName(d)).Where(d => d.StartsWith(originalProjectDirectory)).Distinct())
                {
                    var dirname = Core.IO.LongPath.GetFileName(dict);
                    // assert that we got a good dir name...
                    Log.Assert(644840647u, language.Name == dirname, "Got a bogus dictionary directory!");

                    if (LongPathDirectory.Exists(dict))
                    {
                        try
                        {
                            LongPathDirectory.Delete(dict, true);
                        }
                        catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                        {
                            Log.Assert(3210332485u, false, "Error deleting dictionary directory: " + dict);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies localized strings based on the specified project and culture
        /// </summary>
        /// <param name="project">Project of which to localize</param>
        /// <param name="originalDictionariesBaseDirectory">Base directory of the original dictionaries. May be null.</param>
        /// <param name="progressFunc">Optional progress function called per envoy</param>
        /// <param name="culture">The culture to set</param>
        /// <param name="envoyFilter">Used to filter envoys in the project by determining that they should be excluded.</param>
        /// <returns>Asynchronous task.</returns>
        public static async Task<IEnumerable<string>> LocalizeAsync(Project project, string originalDictionariesBaseDirectory, Action<string> progressFunc, CultureInfo culture, Func<Envoy, bool> envoyFilter = null)
        {
            // In non-invariant cases, culture would be "en-US", for example
            if (culture == null || culture.Equals(CultureInfo.InvariantCulture))
            {
                // An empty sequence, not null, is returned. With a null or invariant culture,
                // nothing is localized and the caller deletes nothing.
                return Enumerable.Empty<string>();
            }

            var projectPath = GetProjectPath(project);

            // get a list of them
            var envoys = project.GetDescendantsBreadthFirst().OfType<Envoy>().Where(e => e.Persistent && !e.IsNullTargetOrUnderNullTarget() && (envoyFilter == null || !envoyFilter(e))).ToList();

            // load them all...this involved inspecting each envoy's referenced file for contained definitions...
            foreach (var envoy in envoys)
            {
                // Every envoy is loaded before any strings are applied. Each envoy is loaded only
                // when it has no reference definition or that definition still needs loading. Load
                // failures are ignored, and such envoys are then skipped by the null check below.
                if (envoy.ReferenceDefinition == null || envoy.ReferenceDefinition.NeedsLoading)
                {
                    progressFunc?.Invoke("Loading: " + envoy.Name.Last);
                    try
                    {
                        await envoy.LoadAsync();
                    }
                    catch (EnvoyLoadException)
                    {
                        // ignore
                    }
                }
            }

            // localize everything in them...
            var definitions = new List<Definition>();

            // cache the dictionaries to ensure we don't have a race condition.
            var dictionaries = new Dictionary<string, LocalizedStringsDictionary>();
            var counter = 0;
            // for each envoy, load it, and apply strings and images...
            foreach (var envoy in envoys)
            {
                // Envoys under a repository manager definition are skipped, matching the marking
                // pass.
                if ((envoy.ReferenceDefinition != null) && !envoy.IsUnderRepositoryManagerDefinition())
                {
                    // Get the dictionary for this envoy, update to new base string path, and ensure it's cached.
                    var dictpath = envoy.QueryService<ILocalizableContentService>().First().MakeLocalizedStringsDictionaryPath(envoy, culture);
                    if (!string.IsNullOrEmpty(originalDictionariesBaseDirectory))
                    {
                        // update the path to grab new localized dictionaries
                        var basepath = Core.IO.LongPath.GetDirectoryName(projectPath);
                        // The dictionary path is computed relative to the copied project. Swapping
                        // its base directory for the original project's directory makes lookups
                        // hit the original dictionaries. The copies were deleted in
                        // CopyToLanguageDirectory.
                        dictpath = dictpath.Replace(basepath, originalDictionariesBaseDirectory);
                    }

                    LocalizedStringsDictionary dictionary;
                    // A dictionary path is loaded at most once, even when the load returns null.
                    // The null result is cached too, so later envoys sharing that path skip the
                    // load and skip string localization.
                    if (!dictionaries.TryGetValue(dictpath, out dictionary))
                    {
                        // didn't find it? load it...
                        dictionary = LocalizedStringsDictionary.LoadDictionaryFromPath(dictpath);
                        dictionaries[dictpath] = dictionary;
                    }

                    if (dictionary != null)
                    {
                        counter++;
                        progressFunc?.Invoke("Localizing: " + envoy.Name.Last);

                        // Except is lazy, so it is evaluated against the current contents of
                        // definitions each time it is enumerated. Localize enumerates it before
                        // AddRange, so both see the same set. A definition shared with an earlier
                        // envoy is therefore skipped, not localized twice.
                        var defs = envoy.GetLocalizableDefinitions().Except(definitions);
                        Localize(defs, dictionary);
                        definitions.AddRange(defs);
                    }

                    if (envoy.IsExternalFile())
                    {
                        // External files and guided-help documents are added to the visited list,
                        // so later envoys that share the same definition do not localize it again.
                        definitions.Add(envoy.ReferenceDefinition);
                        var referenceFileService = envoy.GetReferencedFileService();

                        // replace original file name within project folder with translated file of same name in language folder
                        var originalBaseDir = Core.IO.LongPath.Combine(originalDictionariesBaseDirectory, referenceFileService.RelativeStoragePath);
                        var translatedFile = referenceFileService.StoragePath;
                        CopyLocalizedFile(originalBaseDir, translatedFile, culture);
                    }

                    if (envoy.ReferenceDefinition is NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelp)
                    {
                        definitions.Add(envoy.ReferenceDefinition);
                        var translatedAssetsFile = Core.IO.LongPath.ChangeExtension(envoy.GetReferencedFileService().StoragePath, ".wbassets");
                        var originalStorageAssetsPath = Core.IO.LongPath.ChangeExtension(envoy.GetReferencedFileService().RelativeStoragePath, ".wbassets");
                        var originalBaseDir = Core.IO.LongPath.Combine(originalDictionariesBaseDirectory, originalStorageAssetsPath);
                        CopyLocalizedFile(originalBaseDir, translatedAssetsFile, culture);
                    }
                }
            }

            progressFunc?.Invoke("DONE! Localized " + counter + " envoys.");

            // The keys are every dictionary path tried, including those that failed to load. The
            // caller uses them to find and delete dictionary directories.
            return dictionaries.Keys;
        }

        private static void CopyLocalizedFile(string originalFilePath, string targetFilePath, CultureInfo culture)
        {
            // Nothing is copied unless there is a target path and the original file exists. The
            // culture-folder variant is chosen by LocalizationHelpers. When it resolves to the
            // target itself, no copy is made.
            if (!string.IsNullOrEmpty(targetFilePath) && LongPathFile.Exists(originalFilePath))
            {
                var localizedFile = LocalizationHelpers.GetLocalizedContentFileFromCultureFolder(originalFilePath, f => LongPathFile.Exists(f), culture);

                if (localizedFile != targetFilePath)
                {
                    LongPathFile.Copy(localizedFile, targetFilePath, true);
                }
            }
        }

        private static void Localize(IEnumerable<Definition> definitions, LocalizedStringsDictionary dictionary)
        {
            // A null or empty dictionary leaves the definitions untouched, including their
            // localization policy.
            if (dictionary != null && dictionary.Any())
            {
                foreach (var def in definitions)
                {
                    using (var trans = def.TransactionManager.BeginTransaction("Localizing", TransactionPurpose.NonUser))
                    {
                        ApplyLocalizedStrings(def, dictionary);
                        // After strings are applied, the policy becomes PreventLocalize, so the
                        // localized definition is not treated as a source to localize again. Both
                        // changes are committed in one transaction.
                        def.LocalizationPolicy = Core.LocalizationPolicy.PreventLocalize;
                        trans.Commit();
                    }
                }
            }
        }

        private static string CopyToLanguageDirectory(Project project, CultureInfo culture)
        {
            var projectPath = GetProjectPath(project);
            var projectName = Core.IO.LongPath.GetFileNameWithoutExtension(projectPath);
            // get home folder of project, make language folder
            var languageDirectoryPath = GetCopyProjectDestinationPath(project.Host, projectPath, culture);

            // and copy the project file to it...
            // Don't copy it to the "Source" folder, that causes the project to load references from there, which may not exist yet...
            var projectFileCopyDestination = Core.IO.LongPath.Combine(languageDirectoryPath, projectName, Core.IO.LongPath.GetFileName(projectPath));
            StorageExtensions.CopyAndRenameDiskProject(project.Host, projectPath, projectName, projectFileCopyDestination, languageDirectoryPath, true);

            // Directories named after any dictionary language are removed from the copy, so the
            // copied project never carries its own dictionaries. Strings and files come only from
            // the original project's dictionaries, passed as the base directory to LocalizeAsync.
            var languageDirsToDelete = GetAvailableDictionaryLanguages(project).Select(c => c.Name);
            var dirsToDelete = LongPathDirectory.EnumerateDirectories(Core.IO.LongPath.GetDirectoryName(projectFileCopyDestination), "*", System.IO.SearchOption.AllDirectories).Where(d => languageDirsToDelete.Contains(Core.IO.LongPath.GetFileName(d)));

            foreach (var languageDir in dirsToDelete)
            {
                try
                {
                    // A directory may already be gone because its parent was deleted earlier in
                    // this loop. That case is ignored.
                    LongPathDirectory.Delete(languageDir, true);
                }
                catch (DirectoryNotFoundException)
                {
                }
            }

            return projectFileCopyDestination;
        }

        private static string GetCopyProjectDestinationPath(ICompositionHost host, string projectPath, CultureInfo culture)
        {
            // we can't leave this next to the existing Source directory,
            // studio will load the sources, as they already in the directory
            return Core.IO.LongPath.Combine(Core.IO.LongPath.GetDirectoryName(Core.IO.LongPath.GetDirectoryName(projectPath)), culture.Name);
        }

        /// <summary>
        /// Uses the specified <see cref="LocalizedStringsDictionary"/> to update the element's "localizable" properties.
        /// This will also update the child elements, so you should only call this once per root element of a project.
        /// </summary>
        /// <param name="element">The element to update with localized strings based on the specified dictionary</param>
        /// <param name="dictionary">The string dictionary</param>
        public static void ApplyLocalizedStrings(Element element, LocalizedStringsDictionary dictionary)
        {
            // First go through all components
            foreach (var elem in element.ComponentsForGenerate(new ElementGenerationOptions(GenerationReason.Save)))
            {
                ApplyLocalizedStrings(elem, dictionary);
            }

            ApplyLocalizedStringsCore(element, dictionary, null);
        }

        /// <summary>
        /// This reads the "ILocalizedContentService" implementations for the type of the element, and retrieves string for the corresponding resource keys.
        /// It recurses child elements as well.
        /// </summary>
        /// <param name="element">Current element to update</param>
        /// <param name="dictionary">Dictionary of strings to use</param>
        /// <param name="keyBase">Optional base used for resource key production, used when processing elements that are sub-elements of other base elements.</param>
        public static void ApplyLocalizedStringsCore(Element element, LocalizedStringsDictionary dictionary, string keyBase)
        {
            var localizableService = element.QueryService<ILocalizableContentService>().FirstOrDefault();
            if (localizableService != null)
            {
                // Only properties reported as localizable by the element's first localizable
                // content service are visited. Elements without such a service are left unchanged,
                // and so are their children.
                var localizablePropertSymbols = localizableService.GetLocalizablePropertySymbols(element, null, true);

                // need to walk ALL elements in all properties...for example it may be a vector, list, or dictionary of UIModel items..
                foreach (var propSymbol in element.GetAllProperties().Where(a => localizablePropertSymbols.Contains(a.Key)))
                {
                    var key = element.GetLocalizedAttributeResourceKey(propSymbol.Key, keyBase);
                    var value = propSymbol.Value;
                    var subElement = value as Element;
                    if (subElement != null)
                    {
                        ApplyLocalizedStringsCore(subElement, dictionary, key);
                    }
                    else
                    {
                        // it's ok if our dictionary doesn't contain our key...don't mangle the data...
                        try
                        {
                            var symbol = propSymbol.Key;
                            string localizedValue;
                            // A key missing from the dictionary leaves the property unchanged.
                            if (dictionary.TryGetValue(key, out localizedValue))
                            {
                                SetValueFromLocalizationDictionaryString(element, symbol, localizedValue);
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            // Unsupported value types are reported but do not stop localization of
                            // the remaining properties.
                            Core.Log.Assert(1648261912u, false, $"Unsupported property value! element: {element.XmlElementName}, property: {propSymbol.Key.Name}, value type: {value?.GetType().FullName}");
                        }
                    }
                }

                // also need to walk child elements, as they themselves contain localizable properties...
                foreach (var propSymbol in element.GetDefinedSymbolsForType(element.GetType()).Where(s => s.ValueType != null && s.ValueType.IsSubclassOf(typeof(Element))))
                {
                    var subElement = element.GetPropertyValue(propSymbol) as Element;
                    if (subElement != null)
                    {
                        // Each child-element property in this loop builds its key on the
                        // original keyBase.
                        var childKeyBase = element.GetLocalizedAttributeResourceKey(propSymbol, keyBase);
                        ApplyLocalizedStringsCore(subElement, dictionary, childKeyBase);
                    }
                }
            }
        }

        private static void SetValueFromLocalizationDictionaryString(Element element, PropertySymbol symbol, string localizedValue)
        {
            var value = element.GetPropertyValue(symbol);

            // Property expressions hold either an image or a string; only strings are replaced here.
            PropertyExpression propertyExpression = value as PropertyExpression;
            if (propertyExpression != null)
            {
                // This cast assumes any element whose property holds a PropertyExpression is a
                // UIModel.
                var uiModel = (UIModel)element;
                var immediateValue = propertyExpression.ImmediateValue;
                var currentValue = propertyExpression.CurrentValue;
                var image = immediateValue as ImageModel;
                // The current value is consulted for an image only when no immediate value is set.
                // A property that holds an image is never overwritten with a string.
                if (immediateValue == null && currentValue != null)
                {
                    image = currentValue as ImageModel;
                }

                if (image == null)
                {
                    uiModel.SetOrReplaceImmediateValue(symbol, localizedValue);
                }
            }
            else if (value is String)
            {
                element.SetPropertyValue(symbol, localizedValue);
            }
            else
            {
                throw new InvalidOperationException("Unknown or unsupported property symbol value.");
            }
        }

        public static readonly ICommandEx LocalizationMenuCommand = new RelayCommandEx(RelayCommandEx.HandleNoOp)
        {
            UniqueId = "LocalizationContentProvider.LocalizationMenuCommand",
            LabelTitle = "Localization",
            MenuParent = MenuPathCommands.DiagnosticsMenu
        };

        private static readonly ICommandEx MakeAllFilesInProjectLocalizableCommand = new ShellRelayCommand(OnMakeAllFilesInProjectLocalizable, CanMakeAllFilesInProjectLocalizable)
        {
            UniqueId = "LocalizationContentProvider.MakeAllFilesInProjectLocalizableCommand",
            LabelTitle = "Set Localization Policy on all Documents to Localizable",
            MenuParent = LocalizationMenuCommand
        };

        private static readonly ICommandEx LocalizeProjectCommand = new ShellRelayCommand(OnLocalizeProject, CanLocalizeProject)
        {
            UniqueId = "LocalizationContentProvider.LocalizeProjectCommand",
            LabelTitle = "Localize All Files in Project...",
            MenuParent = LocalizationMenuCommand
        };

        /// <summary>
        /// Gets a collection of available languages from existing dictionaries within the
        /// specified project.
        /// </summary>
        /// <param name="project">Project</param>
        /// <returns>Collection of languages that have dictionaries in the project.</returns>
        public static IEnumerable<CultureInfo> GetAvailableDictionaryLanguages(Project project)
        {
            if (project != null && project.ProjectSourceFile != null)
            {
                var directory = GetProjectDirectory(project);
                if (!string.IsNullOrEmpty(directory))
                {
                    return GetAvailableDictionaryLanguages(directory);
                }
            }

            return Enumerable.Empty<CultureInfo>();
        }

        /// <summary>
        /// Gets a collection of available languages from existing dictionaries within the
        /// specified directory.
        /// </summary>
        /// <param name="directory">Directory</param>
        /// <returns>Collection of languages that have dictionaries in the directory.</returns>
        public static IEnumerable<CultureInfo> GetAvailableDictionaryLanguages(string directory)
        {
            var cultures = new HashSet<CultureInfo>();

            foreach (var dir in LongPathDirectory.EnumerateDirectories(directory))
            {
                try
                {
                    // Folder names that are not culture names are skipped. The HashSet removes
                    // duplicates that compare equal.
                    var culture = new CultureInfo(Core.IO.LongPath.GetFileName(dir));
                    cultures.Add(culture);
                }
                catch (CultureNotFoundException)
                {
                }
            }

            return cultures;
        }

        private static string GetProjectPath(Project project)
        {
            var projectPath = project.StoragePath;
            if (!Core.IO.LongPath.IsPathRooted(projectPath))
            {
                // Relative storage paths are resolved through the storage manager, so callers
                // always get a rooted path.
                projectPath = project.StorageManager.MakeFullStoragePath(projectPath);
            }

            return projectPath;
        }

        private static string GetProjectDirectory(Project project)
        {
            var projectPath = GetProjectPath(project);
            if (!string.IsNullOrEmpty(projectPath))
            {
                return Core.IO.LongPath.GetDirectoryName(projectPath);
            }

            return null;
        }
    }
}
