using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Search.Plugins.SearchSettings;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace NationalInstruments.Restricted.Search.Plugins.SearchSettings
{
    /// <summary>
    /// ViewModel for the Search panel.
    /// </summary>
    public class SearchSettingsViewModel : ViewModelBase
    {
        private readonly HashSet<string> _paletteElementsWithDuplicateName = new HashSet<string>();
        private readonly Dictionary<string, Palette> _loadedPalettes = new Dictionary<string, Palette>();

        private bool _replaceRemainingConflicts;
        private bool _foundInvalidObjectIds;
        private string _previousPaletteIdentifier;

        private int _selectObjectIndex = -1;
        private string _shortcut;
        private string _objectName;
        private readonly ICompositionHost _host;

        /// <summary>
        /// Constructs the view model for the Quick Drop Shortcuts search setting section.
        /// </summary>
        /// <param name="host">host for MEF</param>
        public SearchSettingsViewModel(ICompositionHost host)
        {
            _host = host;
            _replaceRemainingConflicts = false;
            _foundInvalidObjectIds = false;
            NodeShortcutsList = new ObservableCollection<QuickDropNodeViewModel>();
            var paletteController = _host.GetSharedExportedValue<PaletteController>();
            Palettes = new ObservableCollection<PaletteType>();
            // Palettes are listed in order of their display name, and the first one becomes the
            // initial selection.
            foreach (var palette in paletteController.UserPalettes.OrderBy(palette => palette.Value))
            {
                Palettes.Add(new PaletteType(palette.Value, palette.Key));
            }
            SelectedPaletteIdentifier = Palettes.Count > 0 ? Palettes[0].PaletteIdentifier : string.Empty;
            PaletteNodesList = new ObservableCollection<QuickDropNodeViewModel>();

            ImportShortcutsCommand = new ShellRelayCommand(ImportShortcutsHandler);
            ExportShortcutsCommand = new ShellRelayCommand(ExportShortcutsHandler);
            AddShortcutCommand = new RelayCommand(OnAddShortcut, CanAddShortCutHandler);
            RemoveShortcutsCommand = new RelayCommand(RemoveShortCutsHandler, CanRemoveShortCutsHandler);

            // The palette tree is built before the shortcuts are read, so that the duplicate-name
            // set is already populated when the shortcut list is filled.
            PopulatePaletteEntriesWithPaletteTree();

            // The OrDefault lookup may return null, yet the next line calls it without a check, so
            // a QuickDropModel export has to be present.
            QuickDropModel = host.GetSharedExportedValueOrDefault<QuickDropModel>();
            QuickDropModel.ReadShortcutsFromPreference();
            PopulateNodeShortcutsListWithQuickDropData();
        }

        /// <summary>
        /// Gets the collection of data bound palettes.
        /// </summary>
        public ObservableCollection<PaletteType> Palettes { get; private set; }

        /// <summary>
        /// Gets the collection of data bound Palette nodes.
        /// </summary>
        public ObservableCollection<QuickDropNodeViewModel> PaletteNodesList { get; private set; }

        /// <summary>
        /// Gets the collection of data bound node shortcuts.
        /// </summary>
        public ObservableCollection<QuickDropNodeViewModel> NodeShortcutsList { get; private set; }

        /// <summary>
        /// Gets or sets the shortcut pertaining to a Palette node.
        /// </summary>
        public string Shortcut
        {
            get { return _shortcut; }
            set 
            { 
                _shortcut = value;
                NotifyPropertyChanged("Shortcut");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedObjectIndex pertaining to a Palette node.
        /// </summary>
        public int SelectedObjectIndex
        {
            get 
            {
                return _selectObjectIndex;
            }
            set 
            {
                _selectObjectIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the Object name pertaining to a Palette node.
        /// </summary>
        public string ObjectName
        {
            get { return _objectName; }
            set 
            { 
                _objectName = value;
                NotifyPropertyChanged("ObjectName");
            }
        }

        /// <summary>
        /// Gets or sets the selected Palette identifier.
        /// </summary>
        public string SelectedPaletteIdentifier { get; set; }

        /// <summary>
        /// Gets the QuickDropModel, which stores Quick Drop shortcuts.
        /// </summary>
        public QuickDropModel QuickDropModel { get; private set; }

        /// <summary>
        /// Gets the command to import shortcuts from a file.
        /// </summary>
        public ICommandEx ImportShortcutsCommand { get; private set; }

        /// <summary>
        /// Gets the command to export shortcuts to a file.
        /// </summary>
        public ICommandEx ExportShortcutsCommand { get; private set; }

        /// <summary>
        /// Gets the command to add shortcuts
        /// </summary>
        public ICommand AddShortcutCommand { get; private set; }

        /// <summary>
        /// Gets the command to remove shortcuts
        /// </summary>
        public ICommand RemoveShortcutsCommand { get; private set; }

        /// <summary>
        /// Resets to the default set of shortcuts.
        /// </summary>
        public void ResetToDefaults()
        {
            QuickDropModel.ResetToDefaults();
            PopulateNodeShortcutsListWithQuickDropData();
        }

        /// <summary>
        /// Called when a palette node is selected.
        /// </summary>
        public void PopulatePaletteEntriesWithPaletteTree()
        {
            // Rebuilding only happens when the palette selection changes, so repeated calls with
            // the same selection keep the existing list and its view models.
            if (_previousPaletteIdentifier != SelectedPaletteIdentifier)
            {
                _previousPaletteIdentifier = SelectedPaletteIdentifier;
                PaletteNodesList.Clear();
                var paletteIdentifier = SelectedPaletteIdentifier;
                if (!string.IsNullOrEmpty(paletteIdentifier))
                {
                    var palette = GetPaletteWithOnlyStaticPaletteElements(paletteIdentifier);
                    if (palette != null)
                    {
                        var paletteFilter = GetPaletteFilter();

                        // Add all palette items to the list sorted by palette item name.
                        var addedItems = new List<string>();
                        var paletteElementWithNameMap = new Dictionary<string, QuickDropNodeViewModel>();
                        // Only leaf items with a display name are offered. Items under a Mode
                        // category are excluded, as are items that the feature set's filter
                        // rejects either for the item itself or for any of its ancestors.
                        foreach (var paletteElement in palette.PaletteElements.Where(
                            paletteElement => paletteElement is PaletteElementLeaf 
                                              && !string.IsNullOrEmpty(paletteElement.Display) 
                                              && !PaletteElementIsInModePalette(paletteElement)
                                              && !ShouldBeFiltered(paletteElement, paletteFilter))
                            .OrderBy(paletteElement => paletteElement.Display)
                            .Select(paletteElement => paletteElement))
                        {
                            // Avoid potential duplicate items in the list.
                            if (!addedItems.Contains(paletteElement.UniqueId))
                            {
                                var paletteElementViewModel = new QuickDropNodeViewModel(paletteElement);
                                addedItems.Add(paletteElement.UniqueId);
                                PaletteNodesList.Add(paletteElementViewModel);

                                // Check if there is another element by the same name which is already in the list.
                                // If so, set the IncludingLocation property of both elements to true. This is used to extend the display
                                // name of the element in the ComboBox list to include its location. Also, add both unique ids to a hashSet
                                // which will be used later when populating the list of shortcuts.
                                // If there are no duplicate entries just add this element to the Dictionary of <elementName, viewmodel>
                                QuickDropNodeViewModel foundElement;
                                if (paletteElementWithNameMap.TryGetValue(paletteElement.Display, out foundElement))
                                {
                                    foundElement.IncludingLocation = true;
                                    paletteElementViewModel.IncludingLocation = true;
                                    // Duplicate-name ids are added to a set that is never cleared,
                                    // so they accumulate across palettes.
                                    // PopulateNodeShortcutsListWithQuickDropData reads this set to
                                    // show the location next to each duplicated name in the
                                    // shortcut list.
                                    _paletteElementsWithDuplicateName.Add(paletteElement.UniqueId);
                                    _paletteElementsWithDuplicateName.Add(foundElement.UniqueId);
                                }
                                else
                                {
                                    // Only the first element with a given name goes into the map.
                                    // A third element with the same name is therefore matched
                                    // against the first one, which already has its location shown.
                                    paletteElementWithNameMap[paletteElement.Display] = paletteElementViewModel;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check if the element or any of its sub-palette categories are in the exclude list.
        /// </summary>
        /// <returns>If the sub-palette category is in the exclude list.</returns>
        private bool ShouldBeFiltered(PaletteElement paletteElement, IPaletteFilter paletteFilter)
        {
            if (paletteFilter != null)
            {
                while (paletteElement != null)
                {
                    if (paletteFilter.FilterPaletteElement(SelectedPaletteIdentifier, paletteElement))
                    {
                        return true;
                    }
                    paletteElement = paletteElement.Parent;
                }
            }

            return false;
        }

        private IPaletteFilter GetPaletteFilter()
        {
            return _host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<IPaletteFilter>().FirstOrDefault();
        }

        private Palette GetPaletteWithOnlyStaticPaletteElements(string paletteIdentifier)
        {
            Palette palette;
            // Palettes are loaded once per identifier and then reused. This keeps element
            // instances stable, which the reference comparison in PromptToOverwriteShortcut
            // depends on.
            if (!_loadedPalettes.TryGetValue(paletteIdentifier, out palette))
            {
                palette =_host.GetSharedExportedValue<PaletteController>().GetPalette(null, paletteIdentifier, null);
                _loadedPalettes.Add(paletteIdentifier, palette);
            }
            return palette;
        }

        /// <summary>
        /// Populate the node keyboard shortcut list whenever the selected palette (e.g. FP, BD, or Mode.*) changes.
        /// </summary>
        public void PopulateNodeShortcutsListWithQuickDropData()
        {
            NodeShortcutsList.Clear();
            var shortcutsList = new List<QuickDropNodeViewModel>();

            // Iterate over each (PaletteElement, List<Shortcut>) tuple in ShortcutsForAllPalettes.
            Dictionary<string, List<string>> shortcuts;
            // If there are no stored shortcuts for the selected palette, the list is left empty.
            if (!QuickDropModel.ShortcutsForAllPalettes.TryGetValue(SelectedPaletteIdentifier, out shortcuts))
            {
                return;
            }

            foreach (var paletteElementIdAndShortcuts in shortcuts)
            {
                var paletteElementUniqueIdOrElementId = paletteElementIdAndShortcuts.Key;
                var paletteElementShortcuts = paletteElementIdAndShortcuts.Value;

                // Check if this element displays as an element with a duplicate name.
                var includingLocation = _paletteElementsWithDuplicateName.Contains(paletteElementUniqueIdOrElementId);

                // Find this element in the specific palette by its unique id or element id.
                var paletteElement = GetPaletteItem(SelectedPaletteIdentifier, paletteElementUniqueIdOrElementId);

                // paletteElement may be null when the stored id no longer resolves. The row is
                // still added, and its Display falls back to an empty string.
                shortcutsList.AddRange(paletteElementShortcuts.Select(shortcut => new QuickDropNodeViewModel(paletteElement, shortcut, includingLocation)));
            }

            // Sort the shortcuts entries alphabetically.
            foreach (var nodeShortcut in shortcutsList.OrderBy(nodeShortcut => nodeShortcut.Shortcut))
            {
                NodeShortcutsList.Add(nodeShortcut);
            }
        }

        /// <summary>
        /// Persists the shortcut preferences.
        /// </summary>
        public void CommitSearchSettingUpdate()
        {
            QuickDropModel.PersistShortcutPreferences();
        }

        /// <summary>
        /// Imports shortcut data from a previously exported file.
        /// </summary>
        /// <param name="fileName">name of the file to be imported.</param>
        internal void ImportShortcutsFromFile(string fileName)
        {
                List<QuickDropShortcut> importedShortcuts;
                try
                {
                    // ToList forces the whole file to be parsed inside the try block, so parse
                    // failures are reported here and no partial import is applied.
                    importedShortcuts = QuickDropModel.ParseShortcutsFromFile(fileName).ToList();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    ShowDialogForFailingToImportShortcutsFile(fileName);
                    return;
                }

                // Update the shortcuts after importing them.
                foreach (var importedShortcut in importedShortcuts)
                {
                    AddOrReplaceShortcut(importedShortcut.PaletteId, importedShortcut.Shortcut, importedShortcut.PaletteElementId, importingFromFile: true);
                }

                // reset the replaced conflicts for next import dialog pop-up
                _replaceRemainingConflicts = false;

                if (_foundInvalidObjectIds)
                {
                    ShowWarningDialogForInvalidImportedShortcutObjectId();
                    // The flag is cleared only after the warning has been shown, so one import
                    // produces at most one warning.
                    _foundInvalidObjectIds = false;
                }

                PopulateNodeShortcutsListWithQuickDropData();
                QuickDropShortcutImportExportUsageEvent.Log("Import", importedShortcuts.Count);
        }

        /// <summary>
        /// Exports shortcut data to a file.
        /// </summary>
        /// <param name="fileName">name of the file where the shortcuts will be exported to.</param>
        internal void ExportShortcutsToFile(string fileName)
        {
            var exportedShortcutCount = 0;
            try
            {
                exportedShortcutCount = QuickDropModel.SaveShortcutsToFile(fileName);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // let the user know the shortcuts were not saved
                NIMessageBox.Show(e.Message,
                    LocalizedStrings.QuickDropShortcutMessageBoxCaptionId,
                    NIMessageBoxButton.OK, MessageBoxImage.Exclamation, NIMessageBoxResult.OK);
            }
            // The usage event is logged even when the export fails, in which case the count is
            // zero.
            QuickDropShortcutImportExportUsageEvent.Log("Export", exportedShortcutCount);
        }

        /// <summary>
        /// Handler for Import Shortcut command.
        /// </summary>
        private void ImportShortcutsHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var openFileDialog = new OpenFileDialog
            {
                Filter = StringUtilities.MakeFileNameFilter(LocalizedStrings.XmlFileFilter, new[] { ".xml" })
            };

            if (openFileDialog.ShowDialog() == true)
            {
                ImportShortcutsFromFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Handler for Export Shortcut command.
        /// </summary>
        private void ExportShortcutsHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = StringUtilities.MakeFileNameFilter(LocalizedStrings.XmlFileFilter, new[] { ".xml" })
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                ExportShortcutsToFile(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Handler to check validity of object name
        /// </summary>
        private void OnAddShortcut(object parameter)
        {
            // The typed name must exactly match the display text at the selected index. A name
            // that was typed but not picked from the list is rejected, and so is a list entry
            // showing its location when the text omits it.
            if (SelectedObjectIndex < 0 || PaletteNodesList[SelectedObjectIndex].Display != ObjectName)
            {
                NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.InvalidObjectMessageBoxText, ObjectName),
                    LocalizedStrings.InvalidObjectMessageBoxCaption);
                return;
            }

            // Set the selection index to the unique id of the selected item and create a shortcut.
            if (AddOrReplaceShortcut(SelectedPaletteIdentifier, Shortcut, PaletteNodesList[SelectedObjectIndex].UniqueId, importingFromFile: false))
            {
                PopulateNodeShortcutsListWithQuickDropData();
                // The input fields are cleared only after a successful add. A declined replacement
                // keeps them for editing.
                Shortcut = string.Empty;
                ObjectName = string.Empty;
            }
        }

        /// <summary>
        /// This method will attempt to add a shortcut. When it encounters a conflict, the user will be prompted
        /// to replace the existing shortcut.
        /// </summary>
        /// <param name="paletteId">id of the palette in which the shortcut exists.</param>
        /// <param name="shortcut">shortcut key that will be added.</param>
        /// <param name="paletteItemUniqueIdOrElementId">id of the palette item this shortcut will attach to.
        /// If the palette item is from the Vi Analyzer palette, this can also be an element id.</param>
        /// <param name="importingFromFile">Whether this method is called as a result of a user attempting to
        /// import shortcuts from a file. If so, a different dialog will be shown when conflict occurs.</param>
        /// <returns>whether the add shortcut attempt is successful.</returns>
        private bool AddOrReplaceShortcut(string paletteId, string shortcut, string paletteItemUniqueIdOrElementId, bool importingFromFile)
        {
            var newElement = GetPaletteItem(paletteId, paletteItemUniqueIdOrElementId);

            // If there is a mismatch between the number of valid Ids in the file and the number of valid objects imported,
            // the error is denoted by SelectedPaletteItem being null.
            if (newElement == null && importingFromFile)
            {
                _foundInvalidObjectIds = true;
                return false;
            }
            // Conflicts are detected per palette and per shortcut text, so the same shortcut in
            // different palettes never conflicts.
            var existingPaletteItemUniqueId = QuickDropModel.GetPaletteItemIdAssociatedWithShortcut(paletteId, shortcut);
            if (!string.IsNullOrEmpty(existingPaletteItemUniqueId))
            {
                var existingElement = GetPaletteItem(paletteId, existingPaletteItemUniqueId);

                if (PromptToOverwriteShortcut(existingElement, newElement, shortcut, importingFromFile))
                {
                    QuickDropModel.RemoveShortcut(paletteId, shortcut, existingPaletteItemUniqueId);
                    // Uses newElement.UniqueId rather than the id passed in, so a match found
                    // through ElementId is stored under its unique id once it replaces a conflict.
                    // When newElement is null on a manual add, this line throws.
                    QuickDropModel.AddShortcut(paletteId, shortcut, newElement.UniqueId);
                    return true;
                }

                return false;
            }

            // if the paletteItemUniqueId or elementId has not been assigned to any conflicting shortcut, no confirmation dialog needed.
            QuickDropModel.AddShortcut(paletteId, shortcut, paletteItemUniqueIdOrElementId);
            return true;
        }

        /// <summary>
        /// Show the message box to warn user about conflict. 
        /// </summary>
        /// <returns>whether to overwrite the old shortcut</returns>
        private bool PromptToOverwriteShortcut(PaletteElement oldElement, PaletteElement newElement, string shortcut, bool importingFromFile)
        {
            // skip if user has chosen to overwrite all remaining conflicts
            if (_replaceRemainingConflicts)
            {
                return true;
            }

            // skip if the shortcut is already assigned to the same element
            if (oldElement == newElement)
            {
                return false;
            }

            // The current owner of the shortcut may no longer resolve in the palette, so its name
            // falls back to an empty string in the message.
            var oldElementName = oldElement == null ? string.Empty : oldElement.Display;
            var newElementName = newElement.Display;
            bool overwrite = false;
            // The dialog is marshalled through the host. The flag set inside the callback is read
            // after Invoke returns, which assumes Invoke completes the callback before returning.
            _host.Invoke(() =>
            {
                var messageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.QuickDropShortcutMessageBoxTextId, shortcut, oldElementName, newElementName);
                if (importingFromFile)
                {
                    overwrite = ShowReplaceDialogForUserImportFromFile(messageBoxText);
                }
                else
                {
                    overwrite = ShowReplaceDialogForUserAddShortcut(messageBoxText);
                }
            }, "PromptToOverwriteShortcut");

            return overwrite;
        }

        /// <summary>
        /// Warn the user that an invalid Shortcut was encountered.
        /// </summary>
        private void ShowWarningDialogForInvalidImportedShortcutObjectId()
        {
            NIMessageBox.Show(LocalizedStrings.QuickDropImportInvalidShortcutWarning_Message,
                LocalizedStrings.QuickDropImportInvalidShortcutWarning_Caption,
                NIMessageBoxButton.OK, MessageBoxImage.Exclamation, NIMessageBoxResult.OK);
        }

        /// <summary>
        /// Reports a problem with finding or parsing a previously exported settings file.
        /// </summary>
        /// <param name="filePath"></param>
        private void ShowDialogForFailingToImportShortcutsFile(string filePath)
        {
            NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.QuickDropImportShortcutsFailed_Message, filePath),
                LocalizedStrings.QuickDropImportInvalidShortcutWarning_Caption,
                NIMessageBoxButton.OK, MessageBoxImage.Exclamation, NIMessageBoxResult.OK);
        }

        /// <summary>
        /// Show the message box to warn user about conflict with "yes" & "no" options. 
        /// </summary>
        /// <returns>whether to overwrite the old shortcut</returns>
        private bool ShowReplaceDialogForUserAddShortcut(string messageBoxText)
        {
            return (NIMessageBoxResult)NIMessageBox.Show(messageBoxText,
                            LocalizedStrings.QuickDropShortcutMessageBoxCaptionId,
                            NIMessageBoxButton.YesNo,
                            MessageBoxImage.Exclamation) == NIMessageBoxResult.Yes;
        }

        /// <summary>
        /// Show the message box to warn user about conflict with "yes" & "cancel" options. 
        /// </summary>
        /// <returns>whether to overwrite the old shortcut</returns>
        private bool ShowReplaceDialogForUserImportFromFile(string messageBoxText)
        {
            var result = NIMessageBox.ShowCustomThreeButtonDialog(null,
                messageBoxText,
                LocalizedStrings.QuickDropShortcutMessageBoxCaptionId,
                PublicResources.DialogYes,
                LocalizedStrings.QuickDropShortcutMessageBox_YesToAll,
                PublicResources.DialogNo,
                NIMessageBoxImage.Exclamation);

            // CustomButton2 is the "Yes to all" button, so choosing it also answers yes to the
            // current conflict.
            if (result == NIMessageBoxResult.CustomButton2)
            {
                _replaceRemainingConflicts = true;
            }

            return result == NIMessageBoxResult.CustomButton1 || result == NIMessageBoxResult.CustomButton2;
        }

        private PaletteElement GetPaletteItem(string paletteId, string paletteItemUniqueIdOrElementId)
        {
            var result = GetPaletteWithOnlyStaticPaletteElements(paletteId);
            var element = result?.GetPaletteElement(paletteItemUniqueIdOrElementId);

            // Not found using UniqueItemId Look through all palette elements and return the leaf if the ElementID matches.
            if (element == null && result != null)
            {
                // This is the fallback for ids that are not unique ids, such as the element ids
                // allowed for the Vi Analyzer palette. The first leaf whose UniqueId or ElementId
                // matches is returned.
                foreach (PaletteElementLeaf paletteElement in result.PaletteElements.OfType<PaletteElementLeaf>())
                {
                    if (paletteElement.UniqueId == paletteItemUniqueIdOrElementId ||
                        paletteElement.ElementId == paletteItemUniqueIdOrElementId)
                    {
                        element = paletteElement;
                        break;
                    }
                }
            }

            return element;
        }

        private bool CanAddShortCutHandler(object parameter)
        {
            return !string.IsNullOrEmpty(Shortcut) && !string.IsNullOrEmpty(ObjectName);
        }

        /// <summary>
        /// Handler for Remove the selected rows of Shortcuts
        /// </summary>
        /// <param name="parameter"></param>
        private void RemoveShortCutsHandler(object parameter)
        {
            var selectedRows = parameter as ObservableCollection<object>;
            if (selectedRows != null)
            {
                // Iterates Count times but always reads index 0, because the bound collection is
                // assumed to drop each row from the selection when it is removed from
                // NodeShortcutsList. If a row is not a QuickDropNodeViewModel, or its removal does
                // not shrink selectedRows, the same row is visited again and later rows are never
                // reached.
                for (int i = selectedRows.Count; i > 0; i--)
                {
                    // Reads the first remaining selected row rather than selectedRows[i], since
                    // earlier removals shift the remaining rows toward the front of the selection.
                    var quickDropNodeVm = selectedRows[0] as QuickDropNodeViewModel;
                    if (quickDropNodeVm != null)
                    {
                        QuickDropModel.RemoveShortcut(SelectedPaletteIdentifier, quickDropNodeVm.Shortcut,
                            quickDropNodeVm.UniqueId ?? QuickDropModel.GetPaletteItemIdAssociatedWithShortcut(SelectedPaletteIdentifier, quickDropNodeVm.Shortcut));
                        NodeShortcutsList.Remove(quickDropNodeVm);
                    }
                }
            }
        }

        private bool CanRemoveShortCutsHandler(object parameter)
        {
            // Removal is enabled only for a non-empty selection collection. A null parameter fails
            // the type test on its own, so the separate null check is redundant.
            return parameter != null && parameter is ObservableCollection<object>
                && (parameter as ObservableCollection<object>).Count != 0;
        }

        private bool PaletteElementIsInModePalette(PaletteElement paletteElement)
        {
            var category = paletteElement.Parent;

            while (category != null)
            {
                // Any ancestor category that requires the Modes keyword counts as a Mode palette.
                // The element's own keywords are not checked.
                if (category.RequiredKeywords.Contains(BindingKeyword.Modes))
                {
                    return true;
                }

                category = category.Parent;
            }

            return false;
        }
    }

    /// <summary>
    /// Class to represent each Quick Drop Node (corresponding to UI item in SearchUserSettingsView.xaml)
    /// </summary>
    public class QuickDropNodeViewModel
    {
        private const string LocationSeparator = "->";

        private readonly PaletteElement _paletteElement;

        /// <summary>
        /// Initializes a new instance of the QuickDropNode class.
        /// </summary>
        public QuickDropNodeViewModel(PaletteElement paletteElement)
        {
            _paletteElement = paletteElement;
        }

        /// <summary>
        /// Initializes a new instance of the QuickDropNode class.
        /// </summary>
        public QuickDropNodeViewModel(PaletteElement paletteElement, string shortcut, bool includingLocation)
        {
            _paletteElement = paletteElement;
            IncludingLocation = includingLocation;
            Shortcut = shortcut;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the display name includes the element's location.
        /// </summary>
        internal bool IncludingLocation { get; set; }

        /// <summary>
        /// Gets the shortcut key for the item in the palette tree.
        /// </summary>
        public string Shortcut { get; set; }

        /// <summary>
        /// Gets the node display in the palette tree.
        /// </summary>
        public string Display
        {
            get
            {
                if (IncludingLocation)
                {
                    string location = string.Empty;
                    // Walks up until a PaletteElementRoot is reached, so the root's own name never
                    // appears in the location. The element must have a root ancestor, or category
                    // becomes null and the next Display read fails.
                    for (var category = _paletteElement.Parent; !(category is PaletteElementRoot); category = category.Parent)
                    {
                        location = category.Display + LocationSeparator + location;
                    }

                    // Each loop pass appends a trailing separator, so the last one is stripped
                    // before wrapping in parentheses. For an element under Root > Math > Numeric,
                    // location is built as "Math->Numeric->", which becomes " ( Math->Numeric )".
                    // An element sitting directly under the root leaves location empty, so no
                    // location is appended.
                    var separatorIndex = location.LastIndexOf(LocationSeparator, StringComparison.Ordinal);
                    location = separatorIndex < 0 ? string.Empty : " ( " + location.Remove(separatorIndex) + " )";
                    return _paletteElement.Display + location;
                }

                // Only this path tolerates a null element, which occurs when a stored shortcut
                // refers to an item no longer found in the palette. The location branch above
                // dereferences _paletteElement without a check.
                return _paletteElement?.Display ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the UniqueId of the Element
        /// </summary>
        public string UniqueId
        {
            get
            {
                return _paletteElement?.UniqueId;
            }
        }
    }

    /// <summary>
    /// Class to represent the palette types
    /// </summary>
    public class PaletteType
    {
        /// <summary>
        /// display names
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// ids
        /// </summary>
        public string PaletteIdentifier { get; set; }

        /// <summary>
        /// Constructor for PaletteType
        /// </summary>
        /// <param name="display"></param>
        /// <param name="paletteIdentifier"></param>
        public PaletteType(string display, string paletteIdentifier)
        {
            Display = display;
            PaletteIdentifier = paletteIdentifier;
        }
    }
}
