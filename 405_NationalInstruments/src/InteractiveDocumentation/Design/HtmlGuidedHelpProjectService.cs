/*
 * Provides the project service for Html guided help items, along with the factory that creates it
 * for items bound to that model definition type. When attached, the service reads the item's
 * guided help id. If that id is not empty, it registers an IToolWindowType export with the item's
 * composition host; the export's value is created on demand and cached in
 * _guidedHelpToolWindowType. Detach removes that export and may close the reader. Renaming moves
 * the item's ".wbassets" file along with the item. The static methods find this service among an
 * envoy's IProjectItemInfo services and forward show, close and title-update requests to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.InteractiveDocumentation.Model;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.InteractiveDocumentation;
using NationalInstruments.Restricted.InteractiveDocumentation.View;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.InteractiveDocumentation.Design
{
    /// <summary>
    /// Factory for <see cref="HtmlGuidedHelpProjectService"/>.
    /// </summary>
    [ExportProjectServiceFactory(typeof(IProjectItemInfo))]
    [ImmediateBind]
    [BindsToModelDefinitionType("NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp")]
    public class HtmlGuidedHelpProjectServiceFactory : ProjectServiceFactory
    {
        /// <inheritdoc />
        protected override IProjectService CreateService()
        {
            return Host.CreateInstance<HtmlGuidedHelpProjectService>();
        }
    }

    /// <summary>
    /// The info service for Guided Help associated with Html.
    /// </summary>
    public class HtmlGuidedHelpProjectService : ProjectItemInfoDefaultService
    {
        /// <summary>
        /// Holds the part added in Attach and stays non-null only while the export is registered.
        /// Detach uses it to remove exactly that part.
        /// </summary>
        ComposablePart _part;
        /// <summary>
        /// Assigned only when composition asks for the export's value. Until then it is null, and
        /// the close and title helpers do nothing.
        /// </summary>
        private GuidedHelpToolWindowType _guidedHelpToolWindowType;
        /// <summary>
        /// An empty id means no export was registered, and ShowWorkbookReader returns null.
        /// </summary>
        private System.Guid _guidedHelpId;

        /// <inheritdoc /> 
        public override void Attach(Envoy envoy)
        {
            base.Attach(envoy);
            _guidedHelpId = HtmlGuidedHelp.GetGuidedHelpId(AssociatedItem);
            // Items without a guided help id get no tool window registration.
            if (_guidedHelpId != System.Guid.Empty)
            {
                var compositionBatch = new CompositionBatch();
                // GetGuidedHelpToolWindowType is passed as the export's value getter, so the tool
                // window type is only created when the export's value is requested.
                var dataExport = new Export(typeof(IToolWindowType).FullName, CreateToolWindowRegistrationMetadata(_guidedHelpId), GetGuidedHelpToolWindowType);
                _part = compositionBatch.AddExport(dataExport);
                // Composing the batch adds the export to the item's host.
                AssociatedItem.Host.Compose(compositionBatch);
            }
        }
        
        /// <inheritdoc />
        public override void Detach()
        {
            // The same part is removed in a new batch to undo Attach. Clearing _part afterwards
            // stops a second Detach from removing it again.
            if (_part != null)
            {
                var compositionBatch = new CompositionBatch();
                compositionBatch.RemovePart(_part);
                AssociatedItem.Host.Compose(compositionBatch);
                _part = null;
            }

            // The reader is closed and disposed only when the project itself is not closing.
            if (!AssociatedItem.Project.IsClosing)
            {
                CloseAndDisposeWorkbookReader();
            }

            // Resetting the id makes ShowWorkbookReader return null after detach.
            _guidedHelpId = System.Guid.Empty;
            base.Detach();
        }

        /// <inheritdoc />
        public override void OnRename(string name, Action renameComplete)
        {
            string oldAssetsFilePath = HtmlGuidedHelp.GetAssociatedAssetsFileFullPath(AssociatedItem);
            // A new unsaved item, or one with no assets file on disk, has nothing to move, so the
            // base rename and a title update are enough.
            if (AssociatedItem.IsNewAndUnsaved || !File.Exists(oldAssetsFilePath))
            {
                base.OnRename(name, renameComplete);
                UpdateWorkbookReaderTitle();
                return;
            }
            var newAssetsFilePath = string.Empty;
            // Captured before the rename so the completion callback can tell whether the name
            // really changed.
            string oldWorkbookName = AssociatedItem.Name.Last;
            try
            {
                // For example, the name "Lab2" gives "Lab2.wbassets" in the same directory as the
                // current assets file.
                var newWorkbookName = Path.ChangeExtension(name, ".wbassets");
                newAssetsFilePath = Path.Combine(Path.GetDirectoryName(oldAssetsFilePath), newWorkbookName);
                // When a file or directory already uses the target name, an error is shown and the
                // method returns without calling base.OnRename. The item is then not renamed and
                // renameComplete is never called.
                if (File.Exists(newAssetsFilePath) || Directory.Exists(newAssetsFilePath))
                {
                    var currentWorkbookName = Path.ChangeExtension(AssociatedItem.Name.First, ".wbassets");
                    NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.HtmlGuidedHelpProjectItemInfoService_ErrorRenameTargetFileExistsFormat,
                        currentWorkbookName, newWorkbookName),
                        LocalizedStrings.HtmlGuidedHelpProjectItemInfoService_ErrorTitleRenameError_NameConflict);
                    return;
                }
            }
            catch (ArgumentException)
            {
                // If the name contains invalid characters. ChangeExtension will throw this exception.
            }
            // If ChangeExtension threw, newAssetsFilePath is still empty here, and the rename goes
            // ahead anyway. The move runs only after the base rename calls back.
            base.OnRename(name, () =>
                {
                    // If the name did not change, there is nothing to move.
                    if (oldWorkbookName.Equals(AssociatedItem.Name.Last, System.StringComparison.Ordinal))
                    {
                        return;
                    }
                    try
                    {
                        // Only an IOException from the move is caught and shown. The title update
                        // and renameComplete still run after such a failure.
                        AssociatedItem.Project.StorageManager.Move(oldAssetsFilePath, newAssetsFilePath);
                    }
                    catch (IOException ex)
                    {
                        NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                        LocalizedStrings.HtmlGuidedHelpProjectItemInfoService_RenameErrorFormat,
                        Path.ChangeExtension(oldWorkbookName, ".wbassets"), ex.Message),
                        LocalizedStrings.HtmlGuidedHelpProjectItemInfoService_RenameError_Title);
                    }
                    UpdateWorkbookReaderTitle();
                    renameComplete();
                });
        }
        #region Overrides of ProjectItemDefaultInfoService

        /// <inheritdoc />
        public override void EditDocument(EditInfo info)
        {
            // A user request shows the reader and refreshes its page, and initial creation falls
            // back to the base behaviour. Any other request does nothing.
            if (info.IsForUserRequest)
            {
                GuidedHelpReaderControl readerControl = ShowWorkbookReader();
                if (readerControl == null)
                {
                    string title = LocalizedStrings.HtmlGuidedHelpProjectItemInfoService_ErrorTitle_OpenError;
                    NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.HtmlGuidedHelpProjectItemInfoService_ErrorUnableToShowWorkbookReaderFormat,
                        AssociatedItem.Name.First), title);
                    return;
                }

                // The reader control may not have a view model yet, in which case no refresh
                // happens.
                if (readerControl.ViewModel != null)
                {
                    readerControl.ViewModel.RefreshPage();
                }
            }
            else if (info.IsForInitialCreation)
            {
                base.EditDocument(info);
            }
        }

        #region Overrides of ProjectService

        /// <inheritdoc />
        public override bool CanDuplicate => false;

        #endregion
        #endregion

        /// <summary>
        /// Runs as the export's value getter. Each call creates a new tool window type and replaces
        /// the cached one.
        /// </summary>
        private GuidedHelpToolWindowType GetGuidedHelpToolWindowType()
        {
            _guidedHelpToolWindowType = new GuidedHelpToolWindowType(AssociatedItem);
            return _guidedHelpToolWindowType;
        }

        /// <summary>
        /// UniqueID is the same guided help id that ShowWorkbookReader later passes to
        /// ShowToolWindow. Name and MenuName both come from the item's file name without its
        /// extension.
        /// </summary>
        private Dictionary<string, object> CreateToolWindowRegistrationMetadata(System.Guid id)
        {
            return new Dictionary<string, object>
                    {
                        {"ExportTypeIdentity", typeof(IToolWindowType).FullName},
                        {"UniqueID", id.ToString()},
                        {"Name", AssociatedItem.Name.Last.GetFileNameWithoutExtension()},
                        {"MenuName", AssociatedItem.Name.Last.GetFileNameWithoutExtension()},
                        {"SmallImagePath", "HtmlGuidedHelp/Images/GuidedHelpIcon_16x16.png"},
                        {"LargeImagePath", null},
                        {"DefaultCreationTime", ToolWindowCreationTime.UserRequested},
                        {"DefaultCreationMode", ToolWindowCreationMode.Pinned},
                        {"DefaultLocation", ToolWindowLocation.Bottom},
                        {"AssociatedDocumentType", "NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp"},
                        {"Weight", 0.5},
                        {"FloatsOnCreation", true},
                        {"InitialFloatingLocationXOffset", 20.0},
                        {"InitialFloatingLocationYOffset", 20.0},
                        {"ForceOpenPinned", false},
                        {"UsesRestrictedDockHarbor", false},
                        {"VisibleInApplicationMenu", VisibilityOption.None},
                        {"ShowWindowTabBarWhileDocked", true},
                        {"ShowWindowTabBarWhileFloating", true},
                        {"StandardWidth", 650.0},
                        {"StandardHeight", 500.0},
                        {"CanMaximizeRestoreAndClose", true}
                    };
        }

        private GuidedHelpReaderControl ShowWorkbookReader()
        {
            // Returns null when no id is set or when the shown window's Visual is not a
            // GuidedHelpReaderControl.
            if (_guidedHelpId != System.Guid.Empty)
            {
                return AssociatedProjectItemViewModel.ProjectExplorerViewModel.EditSite.ShowToolWindow(_guidedHelpId, true).Visual as GuidedHelpReaderControl;
            }
            return null;
        }

        /// <summary>
        /// Used by the static CloseWorkbookReader; it only closes the reader.
        /// </summary>
        private void CloseWorkbookReader() 
        {
            if (_guidedHelpToolWindowType != null)
                _guidedHelpToolWindowType.CloseReader();
        }

        /// <summary>
        /// Used by Detach; it closes the reader and also disposes it.
        /// </summary>
        private void CloseAndDisposeWorkbookReader()
        {
            if (_guidedHelpToolWindowType != null)
                _guidedHelpToolWindowType.CloseAndDisposeReader();
        }

        /// <summary>
        /// Does nothing until the tool window type exists.
        /// </summary>
        private void UpdateWorkbookReaderTitle()
        {
            if (_guidedHelpToolWindowType == null)
            {
                return;
            }
            var htmlGuidedHelp = AssociatedItem.ReferenceDefinition as HtmlGuidedHelp;
            // A custom title is used only when the definition is an HtmlGuidedHelp with
            // UseDefaultTitle off. Otherwise the title is the file name without its extension.
            var title = htmlGuidedHelp != null && !htmlGuidedHelp.UseDefaultTitle ?
                htmlGuidedHelp.Title : AssociatedItem.Name.Last.GetFileNameWithoutExtension();
            _guidedHelpToolWindowType.UpdateName(title);
        }

        /// <summary>
        /// Uses the first HtmlGuidedHelpProjectService among the envoy's IProjectItemInfo services.
        /// A null envoy, or no such service, gives null.
        /// </summary>
        private static GuidedHelpReaderControl ShowWorkbookReaderCore(Envoy envoy)
        {
            GuidedHelpReaderControl readerControl = null;
            if (envoy != null)
            {
                var projectItemInfoWorkbookService = envoy.QueryService<IProjectItemInfo>()
                    .OfType<HtmlGuidedHelpProjectService>().FirstOrDefault();
                if (projectItemInfoWorkbookService != null)
                {
                    readerControl = projectItemInfoWorkbookService.ShowWorkbookReader();
                }
            }
            return readerControl;
        }

        /// <summary>
        /// Show the Guided Help associated with the <paramref name="envoy"/>.
        /// </summary>
        /// <param name="envoy">Associated item.</param>
        public static bool ShowWorkbookReader(Envoy envoy)
        {
            // Returns true only if a reader control was obtained.
            return ShowWorkbookReaderCore(envoy) != null;
        }

        /// <summary>
        /// Show the Guided Help associated with the <paramref name="envoy"/> as the <paramref name="pageNumber"/>.
        /// </summary>
        /// <param name="envoy">Associated item.</param>
        /// <param name="pageNumber">Selected page number.</param>
        public static bool ShowWorkbookReader(Envoy envoy, int pageNumber)
        {
            var readerControl = ShowWorkbookReaderCore(envoy);
            if (readerControl != null)
            {
                // The page number is set after the window has been shown.
                readerControl.InitialPageNumber = pageNumber;
            }
            return readerControl != null;
        }

        /// <summary>
        /// Close the Guided Help Reader.
        /// </summary>
        /// <param name="envoy">Associated item.</param>
        public static void CloseWorkbookReader(Envoy envoy)
        {
            // A null envoy, or an envoy without this service, makes the call a no-op.
            if (envoy != null)
            {
                var projectItemInfoWorkbookService = envoy.QueryService<IProjectItemInfo>().OfType<HtmlGuidedHelpProjectService>().FirstOrDefault();
                if (projectItemInfoWorkbookService != null)
                {
                    projectItemInfoWorkbookService.CloseWorkbookReader();
                }
            }
        }

        /// <summary>
        /// Update the Guided Help Reader's title.
        /// </summary>
        /// <param name="envoy">Associated item.</param>
        public static void UpdateWorkbookReaderTitle(Envoy envoy)
        {
            // A null envoy, or an envoy without this service, makes the call a no-op.
            if (envoy != null)
            {
                var projectItemInfoWorkbookService = envoy.QueryService<IProjectItemInfo>().OfType<HtmlGuidedHelpProjectService>().FirstOrDefault();
                if (projectItemInfoWorkbookService != null)
                {
                    projectItemInfoWorkbookService.UpdateWorkbookReaderTitle();
                }
            }
        }
    }
}
