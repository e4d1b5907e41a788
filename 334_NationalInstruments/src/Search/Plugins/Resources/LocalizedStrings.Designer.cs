using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.Search.Plugins.Resources
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized strings.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class LocalizedStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal LocalizedStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NationalInstruments.Search.Plugins.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BrowseWholePalette => ResourceManager.GetString("BrowseWholePalette", resourceCulture);
        internal static string CategoryControl_SeeAllMatches => ResourceManager.GetString("CategoryControl_SeeAllMatches", resourceCulture);
        internal static string CommandId => ResourceManager.GetString("CommandId", resourceCulture);
        internal static string CommentValueId => ResourceManager.GetString("CommentValueId", resourceCulture);
        internal static string Company => ResourceManager.GetString("Company", resourceCulture);
        internal static string ConstantValueId => ResourceManager.GetString("ConstantValueId", resourceCulture);
        internal static string DataId => ResourceManager.GetString("DataId", resourceCulture);
        internal static string DescriptionId => ResourceManager.GetString("DescriptionId", resourceCulture);
        internal static string DiagramId => ResourceManager.GetString("DiagramId", resourceCulture);
        internal static string DocumentId => ResourceManager.GetString("DocumentId", resourceCulture);
        internal static string FilesPaneId => ResourceManager.GetString("FilesPaneId", resourceCulture);
        internal static string FindAllInstances => ResourceManager.GetString("FindAllInstances", resourceCulture);
        internal static string FindAllInstancesOnTarget => ResourceManager.GetString("FindAllInstancesOnTarget", resourceCulture);
        internal static string FindInDocumentControl_FindId => ResourceManager.GetString("FindInDocumentControl_FindId", resourceCulture);
        internal static string FindInDocumentControl_ObjectId => ResourceManager.GetString("FindInDocumentControl_ObjectId", resourceCulture);
        internal static string FindInDocumentControl_ReplaceAllId => ResourceManager.GetString("FindInDocumentControl_ReplaceAllId", resourceCulture);
        internal static string FindInDocumentControl_ReplaceId => ResourceManager.GetString("FindInDocumentControl_ReplaceId", resourceCulture);
        internal static string FindInDocumentControl_ReplaceWithId => ResourceManager.GetString("FindInDocumentControl_ReplaceWithId", resourceCulture);
        internal static string FindInDocumentControl_TextId => ResourceManager.GetString("FindInDocumentControl_TextId", resourceCulture);
        internal static string FindInFileCommandLabel => ResourceManager.GetString("FindInFileCommandLabel", resourceCulture);
        internal static string FindInProjectCommandLabel => ResourceManager.GetString("FindInProjectCommandLabel", resourceCulture);
        internal static string FindInProjectControl_FindInProjectId => ResourceManager.GetString("FindInProjectControl_FindInProjectId", resourceCulture);
        internal static string FindInProjectControl_ReferenceId => ResourceManager.GetString("FindInProjectControl_ReferenceId", resourceCulture);
        internal static string FindInProjectControl_SearchingId => ResourceManager.GetString("FindInProjectControl_SearchingId", resourceCulture);
        internal static string FindInstancesOnAllTargets => ResourceManager.GetString("FindInstancesOnAllTargets", resourceCulture);
        internal static string FindResultsOnDocumentId => ResourceManager.GetString("FindResultsOnDocumentId", resourceCulture);
        internal static string FindSettingsControl_Cancel => ResourceManager.GetString("FindSettingsControl_Cancel", resourceCulture);
        internal static string FindSettingsControl_ExactMatch => ResourceManager.GetString("FindSettingsControl_ExactMatch", resourceCulture);
        internal static string FindSettingsControl_FindSetting => ResourceManager.GetString("FindSettingsControl_FindSetting", resourceCulture);
        internal static string FindSettingsControl_ObjectFilter => ResourceManager.GetString("FindSettingsControl_ObjectFilter", resourceCulture);
        internal static string FindSettingsControl_OK => ResourceManager.GetString("FindSettingsControl_OK", resourceCulture);
        internal static string HelpApiEntryError => ResourceManager.GetString("HelpApiEntryError", resourceCulture);
        internal static string InstallPackageManagerWarningDialogText => ResourceManager.GetString("InstallPackageManagerWarningDialogText", resourceCulture);
        internal static string InvalidHttpResponse => ResourceManager.GetString("InvalidHttpResponse", resourceCulture);
        internal static string InvalidObjectMessageBoxCaption => ResourceManager.GetString("InvalidObjectMessageBoxCaption", resourceCulture);
        internal static string InvalidObjectMessageBoxText => ResourceManager.GetString("InvalidObjectMessageBoxText", resourceCulture);
        internal static string Matches => ResourceManager.GetString("Matches", resourceCulture);
        internal static string NoObjectHint => ResourceManager.GetString("NoObjectHint", resourceCulture);
        internal static string NoReplacementHint => ResourceManager.GetString("NoReplacementHint", resourceCulture);
        internal static string OnId => ResourceManager.GetString("OnId", resourceCulture);
        internal static string OnlineManualDisplayNameId => ResourceManager.GetString("OnlineManualDisplayNameId", resourceCulture);
        internal static string OverlayHelp_SearchBoxTitle => ResourceManager.GetString("OverlayHelp_SearchBoxTitle", resourceCulture);
        internal static string PackageApiEntryError => ResourceManager.GetString("PackageApiEntryError", resourceCulture);
        internal static string PackageManagerId => ResourceManager.GetString("PackageManagerId", resourceCulture);
        internal static string PanelId => ResourceManager.GetString("PanelId", resourceCulture);
        internal static string PrepopulatedFindInDocumentControl_DocumentEditorHitCount => ResourceManager.GetString("PrepopulatedFindInDocumentControl_DocumentEditorHitCount", resourceCulture);
        internal static string ProjectId => ResourceManager.GetString("ProjectId", resourceCulture);
        internal static string ProjectItemDisplayName => ResourceManager.GetString("ProjectItemDisplayName", resourceCulture);
        internal static string PullDownList_DidYouMean => ResourceManager.GetString("PullDownList_DidYouMean", resourceCulture);
        internal static string PullDownList_FrequentSearch => ResourceManager.GetString("PullDownList_FrequentSearch", resourceCulture);
        internal static string PullDownList_SearchAllOfLabVIEW => ResourceManager.GetString("PullDownList_SearchAllOfLabVIEW", resourceCulture);
        internal static string PullDownList_ShowInPaletteId => ResourceManager.GetString("PullDownList_ShowInPaletteId", resourceCulture);
        internal static string PullDownList_ZeroMatches => ResourceManager.GetString("PullDownList_ZeroMatches", resourceCulture);
        internal static string QuickDropImportInvalidShortcutWarning_Caption => ResourceManager.GetString("QuickDropImportInvalidShortcutWarning_Caption", resourceCulture);
        internal static string QuickDropImportInvalidShortcutWarning_Message => ResourceManager.GetString("QuickDropImportInvalidShortcutWarning_Message", resourceCulture);
        internal static string QuickDropImportShortcutsFailed_Message => ResourceManager.GetString("QuickDropImportShortcutsFailed_Message", resourceCulture);
        internal static string QuickDropShortcutMessageBox_YesToAll => ResourceManager.GetString("QuickDropShortcutMessageBox_YesToAll", resourceCulture);
        internal static string QuickDropShortcutMessageBoxCaptionId => ResourceManager.GetString("QuickDropShortcutMessageBoxCaptionId", resourceCulture);
        internal static string QuickDropShortcutMessageBoxTextId => ResourceManager.GetString("QuickDropShortcutMessageBoxTextId", resourceCulture);
        internal static string ReplaceInFileCommandLabel => ResourceManager.GetString("ReplaceInFileCommandLabel", resourceCulture);
        internal static string SearchComputer => ResourceManager.GetString("SearchComputer", resourceCulture);
        internal static string SearchPaneControl_OtherSearches => ResourceManager.GetString("SearchPaneControl_OtherSearches", resourceCulture);
        internal static string SearchPaneControl_Search => ResourceManager.GetString("SearchPaneControl_Search", resourceCulture);
        internal static string SearchPaneControl_SearchComputerLinkId => ResourceManager.GetString("SearchPaneControl_SearchComputerLinkId", resourceCulture);
        internal static string SearchPaneControl_SearchPelnoNixLinkId => ResourceManager.GetString("SearchPaneControl_SearchPelnoNixLinkId", resourceCulture);
        internal static string SearchPaneControl_UnavailableId => ResourceManager.GetString("SearchPaneControl_UnavailableId", resourceCulture);
        internal static string SearchResultsInDocument => ResourceManager.GetString("SearchResultsInDocument", resourceCulture);
        internal static string SearchSettingsControl_AddCommandLabel => ResourceManager.GetString("SearchSettingsControl_AddCommandLabel", resourceCulture);
        internal static string SearchPaletteInstead => ResourceManager.GetString("SearchPaletteInstead", resourceCulture);
        internal static string SearchSettingsControl_ExportShortcuts => ResourceManager.GetString("SearchSettingsControl_ExportShortcuts", resourceCulture);
        internal static string SearchSettingsControl_ImportShortcuts => ResourceManager.GetString("SearchSettingsControl_ImportShortcuts", resourceCulture);
        internal static string SearchSettingsControl_ObjectName => ResourceManager.GetString("SearchSettingsControl_ObjectName", resourceCulture);
        internal static string SearchSettingsControl_PaletteType => ResourceManager.GetString("SearchSettingsControl_PaletteType", resourceCulture);
        internal static string SearchSettingsControl_RemoveSelectedShortcut => ResourceManager.GetString("SearchSettingsControl_RemoveSelectedShortcut", resourceCulture);
        internal static string SearchSettingsControl_Shortcut => ResourceManager.GetString("SearchSettingsControl_Shortcut", resourceCulture);
        internal static string SearchSettingsControl_ShortcutObject => ResourceManager.GetString("SearchSettingsControl_ShortcutObject", resourceCulture);
        internal static string TimeId => ResourceManager.GetString("TimeId", resourceCulture);
        internal static string UnableFindPelnoNixErrorId => ResourceManager.GetString("UnableFindPelnoNixErrorId", resourceCulture);
        internal static string UnableFindNiStoreErrorId => ResourceManager.GetString("UnableFindNiStoreErrorId", resourceCulture);
        internal static string WaitingHint => ResourceManager.GetString("WaitingHint", resourceCulture);
        internal static string XmlFileFilter => ResourceManager.GetString("XmlFileFilter", resourceCulture);
    }
}
