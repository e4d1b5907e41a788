/*
 * Supplies a context palette item for a .NET interface type category whose child items are built
 * lazily the first time they are read. The exported factory creates the view model, and each read
 * of Children before population schedules a UI activity on the host's ScheduledActivityManager,
 * then returns the still-empty collection at once. That activity loads the envoy, finds or creates
 * the namespace and type models inside a transaction, has the category create its palette
 * elements, copies the base children into the local collection and sets _populated. Until then the
 * title and image come from loading-state resources instead of the base class.
 */
namespace NationalInstruments.ExternalCode.DotNetInterface.Design
{
    using Core;
    using ExternalCode.Design;
    using ExternalCode.SourceModel;
    using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
    using ProjectExplorer.Design;
    using Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.Design;
    using DataTypes;

    /// <summary>
    /// Provides the ViewModel for adding a .NET interface type to the diagram's context palette.
    /// </summary>
    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword("DotNetInterfaceExportTypePaletteCategoryKeyword")]
    internal class ExportDotNetTypeContextPaletteItemViewModelProvider : IViewModelFactory
    {
        /// <summary>
        /// The binding keywords are not consulted; each call returns a new view model with its own
        /// population state.
        /// </summary>
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
        {
            return new ExportDotNetTypeContextPaletteItemViewModel();
        }

        private class ExportDotNetTypeContextPaletteItemViewModel : ContextPaletteItemViewModel
        {
            private static readonly string ExportDotNetTypePaletteCategoryIconPath = "DotNetInterface/Resources/ExportDotNetTypePaletteCategory_40x40.xml";

            /// <summary>
            /// The same instance is returned by Children in every state, so views bound to it see
            /// items arrive through collection change notifications once population copies them in.
            /// </summary>
            private readonly ObservableCollection<IPaletteItemViewModel> _children = new ObservableCollection<IPaletteItemViewModel>();
            /// <summary>
            /// Set only after the items have been copied; switches the title, image and Children
            /// getters from their loading-state values to the base values.
            /// </summary>
            private bool _populated;
            /// <summary>
            /// Set when a population run starts, so a second scheduled run skips the work instead
            /// of adding items again.
            /// </summary>
            private bool _populating;

            public override string InfoTipTitle
            {
                get
                {
                    if (_populated)
                    {
                        return base.InfoTipTitle;
                    }

                    // Fills the loading-state title resource with the category Name, so a category
                    // named List shows that name in the placeholder.
                    return string.Format(CultureInfo.CurrentCulture, Resources.DotNetInterfaceCategoryDescriptions.ExportDotNetTypePaletteCategoryInfoTipTitle, Name);
                }
            }

            public override ImageSource Image
            {
                get
                {
                    if (_populated)
                    {
                        return base.Image;
                    }

                    // The icon path is resolved against the assembly of ExternalLibraryDefinition.
                    return ResourceHelpers.LoadImage(typeof(ExternalLibraryDefinition), ExportDotNetTypePaletteCategoryIconPath);
                }
            }

            public override string EmptyPaletteMessage
            {
                get
                {
                    // This won't be shown very often, but is giving the user a little more context in case those
                    // mystical times of loading occur.
                    return Resources.DotNetInterfaceCategoryDescriptions.ExportDotNetTypePaletteCategoryPaletteLoadingMessage;
                }
            }

            public override ObservableCollection<IPaletteItemViewModel> Children
            {
                get
                {
                    if (_populated)
                    {
                        return _children;
                    }

                    var dotNetTypePaletteCategory = (ExportDotNetTypePaletteCategory)ElementModel;
                    // The envoy is held weakly; if it has been collected, dniEnvoy stays null,
                    // nothing is scheduled and the empty collection is returned.
                    dotNetTypePaletteCategory.DotNetInterfaceEnvoy.TryGetTarget(out var dniEnvoy);
                    
                    // The edit site is captured now so that highlighting can later check whether
                    // the same document is still active.
                    var editSite = DocumentEditSite.GetEditSite((PlatformVisual)UIHelpers.RootVisual);

                    if (dniEnvoy != null)
                    {
                        var scheduledActivityManager = dniEnvoy.Host.GetSharedExportedValue<ScheduledActivityManager>();
                        const string activityName = "Creating context palette elements for .Net type";
                        // Both the scheduled activity and the inner task are not awaited, so the
                        // getter returns without waiting for any items.
                        scheduledActivityManager.RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal, activityName, () =>
                            {
                                // Ignoring and not canceling the tasks this creates, since the only method returning them
                                // is asynchronous itself and relies on just checking the results.
                                AsyncHelpers.IgnoreAwait(PopulatePaletteElementsAndHighlightDniAsync(
                                    dotNetTypePaletteCategory, 
                                    dniEnvoy,
                                    editSite));
                            }).IgnoreAwait();

                        return _children;
                    }

                    return _children;
                }
            }

            private async Task PopulatePaletteElementsAndHighlightDniAsync(
                ExportDotNetTypePaletteCategory dotNetTypePaletteCategory,
                Envoy dniEnvoy,
                DocumentEditSite editSite)
            {
                // Every read of Children before population schedules another run, so this check
                // keeps later runs from adding the same items twice once one has started.
                if (!_populated && !_populating)
                {
                    _populating = true;
                    await PopulatePaletteElementsForExportCategoryAsync(dotNetTypePaletteCategory, dniEnvoy);

                    // base.Children holds the elements the category created; adding them one by
                    // one to _children raises add notifications on the collection the view already
                    // holds.
                    foreach (IPaletteItemViewModel paletteItemViewModel in base.Children)
                    {
                        _children.Add(paletteItemViewModel);
                    }
                    _populated = true;

                    // Runs only after the items are in place and _populated is set.
                    HighlightDniDocumentInFilesPane(editSite, dniEnvoy);
                }
            }

            private async Task PopulatePaletteElementsForExportCategoryAsync(ExportDotNetTypePaletteCategory dotNetTypePaletteCategory,  Envoy dniEnvoy)
            {
                // Elements are created only when the category has none to display; otherwise
                // nothing is loaded and whatever base.Children already holds is copied as it is.
                if (dotNetTypePaletteCategory.NumberOfElementsToDisplay == 0)
                {
                    // The usage event scope encloses the load and element creation, so it spans
                    // the whole click until the elements exist.
                    using (AddDotNetTypeContextPaletteUsageEvent.StartLoggingClickUsageEvent(dotNetTypePaletteCategory))
                    {
                        // ReferenceDefinition is read and the elements are created while the
                        // loaded context is held; it is disposed afterwards.
                        using (var dniContext = await dniEnvoy.LoadAsync())
                        {
                            var dotNetInterfaceDefinition = (DotNetInterfaceDefinition)dniEnvoy.ReferenceDefinition;
                            var dotNetTypeModel = CreateDotNetTypeModel(dotNetInterfaceDefinition, dotNetTypePaletteCategory);
                            await dotNetTypePaletteCategory.CreatePaletteElementsForTypeAsync(dotNetTypeModel);
                        }
                    }
                }
            }

            private DotNetTypeModel CreateDotNetTypeModel(DotNetInterfaceDefinition dotNetInterfaceDefinition, DotNetInterfaceTypePaletteCategory dotNetTypePaletteCategory)
            {
                // The Type is looked up from the category's DotNetValriTor and then used directly
                // for its Namespace when the models are built.
                var dotNetType = DotNetTypeParseHelperDeprecated.GetTypeIfPreviouslyConverted(dotNetTypePaletteCategory.DotNetValriTor);

                // The namespace and type models are created inside one user transaction and
                // committed together before the type model is returned.
                using (var transaction =
                    dotNetInterfaceDefinition.TransactionManager.BeginTransaction("Create models", TransactionPurpose.User))
                {
                    var typeModel = CreateOrInitializeTypeModel(dotNetInterfaceDefinition, dotNetType);

                    transaction.Commit();

                    return typeModel;
                }
            }

            private static DotNetTypeModel CreateOrInitializeTypeModel(DotNetInterfaceDefinition dniDefinition, Type dotNetType)
            {
                // Find-or-create means repeated calls for the same namespace and type reuse the
                // existing models rather than adding duplicates.
                var namespaceModel = dniDefinition.FindOrCreateInitializedNamespaceModel(dotNetType.Namespace);
                var typeModel = namespaceModel.FindOrCreateInitializedTypeModel(dotNetType);
                return typeModel;
            }

            private static void HighlightDniDocumentInFilesPane(DocumentEditSite editSite, Envoy dotNetInterfaceDefinitionEnvoy)
            {
                // Highlighting is skipped when the root visual's edit site differs from the one
                // captured at scheduling, for example after the user switched documents while
                // loading.
                if (DocumentEditSite.GetEditSite((PlatformVisual)UIHelpers.RootVisual) == editSite)
                {
                    NationalInstruments.SystemModel.Envoys.EnvoyUtilities.HighlightInProjectExplorer(dotNetInterfaceDefinitionEnvoy, editSite);
                }
            }
        }
    }
}
