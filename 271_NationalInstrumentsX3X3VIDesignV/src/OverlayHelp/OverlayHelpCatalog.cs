/*
 * Holds a static table mapping overlay help ids to layouts, each with a screen location, an arrow
 * direction, localized text and a maximum text width. It also tags elements that XAML cannot
 * easily reach. The static constructor builds the table once, resolving every text through
 * X3Localizer. The two Attach methods search the visual tree under the root view and set the
 * OverlayHelp.Id attached property on what they find. They must run after those elements exist;
 * elements that are not found stay untagged.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.X3VI.Design.View.App;
using NationalInstruments.X3.X3VI.Design.View.Palette;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ActivityEditorToggleButton = NationalInstruments.X3.ActivityEditor.Design.View.ActivityToggleButton;

namespace NationalInstruments.X3.X3VI.Design.View.OverlayHelp
{
    public static class OverlayHelpCatalog
    {
        /// <summary>
        /// The field is public and mutable, so any caller can replace or edit the shared table.
        /// </summary>
        public static Dictionary<int, OverlayHelpLayout> OverlayHelpDictionary;

        static OverlayHelpCatalog()
        {
            // In this table the hundreds digit follows the location: 101 is shown in both places,
            // 2xx in the lobby and 3xx in the editor. Entries 305, 307 and 308 take the default
            // width of 300.
            OverlayHelpDictionary = new Dictionary<int, OverlayHelpLayout>
            {
                { 101, new OverlayHelpLayout(OverlayHelpLocation.Both, OverlayHelpArrowDirection.UpLeft, GetOverlayHelpLocalizedString("NewProject"), 105) },
                { 201, new OverlayHelpLayout(OverlayHelpLocation.Lobby, OverlayHelpArrowDirection.DownLeft, GetOverlayHelpLocalizedString("LobbySearch"), 300) },
                { 301, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.UpLeft, GetOverlayHelpLocalizedString("EditorOpenLobby"), 105) },
                { 302, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.UpRight, GetOverlayHelpLocalizedString("EditorMoveBlocks"), 90) },
                { 303, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.UpLeft, GetOverlayHelpLocalizedString("EditorMoveCanvas"), 90) },
                { 304, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.UpRight, GetOverlayHelpLocalizedString("EditorContentEditor"), 160) },
                { 305, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.DownRight, GetOverlayHelpLocalizedString("EditorBlocks")) },
                { 306, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.Down, GetOverlayHelpLocalizedString("EditorPalette"), 290) },
                { 307, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.Down, GetOverlayHelpLocalizedString("EditorDownload")) },
                { 308, new OverlayHelpLayout(OverlayHelpLocation.Editor, OverlayHelpArrowDirection.Right, GetOverlayHelpLocalizedString("EditorDownloadAndRun")) }
            };
        }

        private static string GetOverlayHelpLocalizedString(string identifier)
        {
            // Texts are looked up only while the static constructor runs, so each layout keeps the
            // text resolved when the class was first used.
            return X3Localizer.GetString("OverlayHelp", identifier);
        }

        /// <summary>
        /// Helper function to attach OverlayHelp to an image since there's no good way to attach OverlayHelp properties outside of XAML
        /// </summary>
        public static void AttachOverlayHelpToLobbyItems()
        {
            // Takes the first Image named "searchbtn". The cast throws if the root visual does not
            // implement IRootView.
            var searchBtn = VisualTreeWalker.FindVisualChild<Image>(((IRootView)UIHelpers.RootVisual).RootView, searchImage => { return searchImage.Name == "searchbtn"; });
            
            if (searchBtn != null)
            {
                OverlayHelp.SetId(searchBtn, 201);
            }
        }
        public static void AttachOverlayHelpToEditorItems()
        {
            RootView rootView = ((IRootView)UIHelpers.RootVisual).RootView;
            // Only the first element of each type found under the root view is tagged.
            var activityToggleButton = VisualTreeWalker.FindVisualChild<ActivityEditorToggleButton>(rootView);
            if (activityToggleButton != null)
            {
                OverlayHelp.SetId(activityToggleButton, 304);
            }
            
            var paletteControl = VisualTreeWalker.FindVisualChild<X3SelectedItemControl>(rootView);
            if (paletteControl != null)
            {
                OverlayHelp.SetId(paletteControl, 305);
            }
        }
    }
}
