/*
 * Lets a user pick image files from a project in a modal tree dialog. For each supported extension
 * it queries the project for "Keyword" envoys with that key and narrows them with the optional
 * ImageFilter. It then turns them into relative dependency names and arranges those into a
 * hierarchy. The single- and multiple-selection entry points share one private method, which sets
 * the selection mode and returns the chosen names, or none when the dialog is not confirmed.
 */
using NationalInstruments.Core;
using NationalInstruments.Panel.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.PanelCommon.Design;

public class ImageBrowserDialog
{
    private static readonly string[] _defaultImageFileExtensions = { ".bmp", ".jpeg", ".jpg", ".png", ".svg" }; 

    public Collection<string> SupportedFileExtensions { get; } = new(_defaultImageFileExtensions);

    public Predicate<Envoy>? ImageFilter { get; set; }

    public string Title { get; set; }

    public string ImagesNotFoundMessage { get; set; } = LocalizedStrings.ImageBrowserDialog_NoItemsMessage;

    public async Task<QualifiedName> ShowSingleSelectionDialogAsync(Project project, DocumentEditSite site,
        QualifiedName initialSelection)
    {
        // An empty initial name means nothing is preselected, so it is never looked up in the
        // hierarchy.
        var initialValueCollection = initialSelection.IsEmpty
            ? Enumerable.Empty<QualifiedName>()
            : initialSelection.ToEnumerable();
        // FirstOrDefault returns the default QualifiedName when the dialog is cancelled or nothing
        // is selected.
        return (await ShowDialogAsync(project, site, initialValueCollection, true)).FirstOrDefault();
    }

    public Task<IEnumerable<QualifiedName>> ShowMultipleSelectionDialogAsync(Project project, DocumentEditSite site,
        IEnumerable<QualifiedName> initialSelection) => ShowDialogAsync(project, site, initialSelection, false);

    internal async Task<IEnumerable<Envoy>> GetFilteredImageEnvoysWithFileExtensionsAsync(Project project)
    {
        var imageEnvoys = new List<Envoy>();
        // Results are appended in extension order, so with the defaults every ".bmp" match comes
        // before any ".jpeg" match.
        foreach (var extension in SupportedFileExtensions)
        {
            var envoys = await project.GetEnvoysWithKindAndKeyAsync("Keyword",
                extension);
            // When no filter is set, every envoy found for the extension is kept.
            var filteredEnvoys = ImageFilter != null ? envoys.Where(envoy => ImageFilter(envoy)) : envoys;
            imageEnvoys.AddRange(filteredEnvoys);
        }

        return imageEnvoys;
    }

    private async Task<IEnumerable<QualifiedName>> ShowDialogAsync(Project project, DocumentEditSite site,
        IEnumerable<QualifiedName> initialSelection, bool singleSelection)
    {
        var items = (await GetFilteredImageEnvoysWithFileExtensionsAsync(project))
            .Select(envoy => envoy.MakeRelativeDependencyName());

        var hierarchyResult = RelativeDependencyQualifiedNameHierarchyCreator.CreateHierarchy(items, project);
        // This projection is lazy; the ToList call below resolves each initial name to its tree
        // item once, before the window is built.
        var initialTreeViewItems =
            initialSelection.Select(qualifiedName => hierarchyResult.GetHierarchyItem(qualifiedName));
        var dialog = new FilteredTreeViewSelectionWindow(hierarchyResult.Hierarchy, initialTreeViewItems.ToList())
        {
            Title = Title,
            ShowInTaskbar = false,
            Owner = site.RootVisual.AsFrameworkElement as Window,
            Width = 300,
            Height = 400,
            MinWidth = 250,
            MinHeight = 300,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            NoItemsMessage = ImagesNotFoundMessage,
        };

        dialog.FilteredTreeView.SelectionMode = singleSelection
            ? Controls.Shell.FilteredTreeView.FilteredTreeViewSelectionMode.Single
            : Controls.Shell.FilteredTreeView.FilteredTreeViewSelectionMode.Multiple;
        // Only leaves can be chosen, so folder nodes of the hierarchy are never returned as
        // images.
        dialog.FilteredTreeView.OnlyLeavesSelectable = true;
        dialog.ShowModal(site?.RootVisual);
        // DialogResult is a nullable bool; false or null both give an empty result, and OfType
        // drops any selected item that is not a QualifiedNameTreeViewDataItem.
        return dialog.DialogResult == true
            ? dialog.FilteredTreeView.SelectedItems.OfType<QualifiedNameTreeViewDataItem>().Select(item => item.Content)
            : Enumerable.Empty<QualifiedName>();
    }
}
