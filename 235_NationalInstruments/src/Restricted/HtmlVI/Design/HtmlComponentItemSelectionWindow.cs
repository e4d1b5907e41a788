/*
 * Builds a modal tree-view picker over a component definition's namespaces and returns the envoys
 * the user picks. CreateWindow builds the tree from the root namespace by recursing through
 * ConstructTreeViewItem, which keeps namespaces plus the envoys the caller's filter accepts. It
 * then sets the window's selection mode from the multiselect flag. ShowDialogAsync turns the modal
 * close callback into a Task through a TaskCompletionSource that is completed when the dialog
 * closes. The internal helpers recognise such a window by its ComponentTreeViewItem items and find
 * the tree item for an envoy by walking the whole hierarchy depth first.
 */
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Window = System.Windows.Window;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
    public static class HtmlComponentItemSelectionWindow
    {
        /// <summary>
        /// The returned task does not complete here; it completes inside the close callback given
        /// to ShowModal, with either the selected envoys or an empty sequence.
        /// </summary>
        public static Task<IEnumerable<Envoy>> ShowDialogAsync(
            ComponentDefinition componentDefinition, 
            Predicate<Envoy> envoyFilter, 
            string title,
            string noMatchingFilesPlaceholder,
            bool multiselect)
        {
            FilteredTreeViewSelectionWindow window = CreateWindow(componentDefinition, envoyFilter, title, noMatchingFilesPlaceholder, multiselect);
            TaskCompletionSource<IEnumerable<Envoy>> result = new TaskCompletionSource<IEnumerable<Envoy>>();

            window.ShowModal(
                     window.Owner,
                     (_, __) =>
                     {
                         // DialogAccepted is nullable, and only an explicit true counts as
                         // acceptance, so both null and false produce an empty result.
                         bool? accepted = window.DialogAccepted;
                         IList selectedEnvoys = window.FilteredTreeView.SelectedItems;
                         if (accepted.HasValue && accepted.Value && selectedEnvoys != null)
                         {
                             // OfType drops any selected object that is not a
                             // ComponentTreeViewItem before each item is projected to its Envoy.
                             result.SetResult(selectedEnvoys.OfType<ComponentTreeViewItem>().Select(i => i.Envoy));
                         }
                         else
                         {
                             // An empty sequence rather than null, so callers can enumerate the
                             // result without a null check.
                             result.SetResult(Enumerable.Empty<Envoy>());
                         }
                     },
                     null);

            return result.Task;
        }

        /// <summary>
        /// Returns true only for a FilteredTreeViewSelectionWindow whose top-level items include at
        /// least one ComponentTreeViewItem; that class is private here, so only windows built by
        /// CreateWindow qualify, and a window with no items source gives false.
        /// </summary>
        internal static bool IsHtmlComponentItemSelectionWindow(Window window)
        {
            IEnumerable treeViewItems = (window as FilteredTreeViewSelectionWindow)?.FilteredTreeView?.ItemsSource;
            return treeViewItems != null && treeViewItems.OfType<ComponentTreeViewItem>().Any();
        }

        internal static IFilteredTreeViewDataItem GetTreeViewItemForEnvoy(FilteredTreeViewSelectionWindow window, Envoy envoy)
        {
            // Linear depth-first search comparing each item's Envoy with ==; returns null when
            // nothing matches or when the window has no items source.
            return GetAllItemsInHierarchy(window).FirstOrDefault(item => item.Envoy == envoy);
        }

        private static IEnumerable<ComponentTreeViewItem> GetAllItemsInHierarchy(FilteredTreeViewSelectionWindow window)
        {
            IEnumerable topLevelParents = window.FilteredTreeView?.ItemsSource;
            if (topLevelParents != null)
            {
                // SelectMany concatenates each root's pre-order sequence; CreateWindow supplies
                // exactly one root.
                return topLevelParents.OfType<ComponentTreeViewItem>().SelectMany(GetItemAndDescendants);
            }
            return Enumerable.Empty<ComponentTreeViewItem>();
        }

        /// <summary>
        /// Recursive pre-order iterator: it yields the item itself, then each child's subtree in
        /// ChildItems order, which ConstructTreeViewItem has already sorted by name.
        /// </summary>
        private static IEnumerable<ComponentTreeViewItem> GetItemAndDescendants(ComponentTreeViewItem item)
        {
            yield return item;
            foreach (var child in item.ChildItems.OfType<ComponentTreeViewItem>())
            {
                foreach (var descendant in GetItemAndDescendants(child))
                {
                    yield return descendant;
                }
            }
        }

        private static FilteredTreeViewSelectionWindow CreateWindow(
            ComponentDefinition componentDefinition, 
            Predicate<Envoy> envoyFilter,
            string title,
            string noMatchingFilesPlaceholder,
            bool multiselect)
        {
            // The tree always has a single root, the component definition's root namespace.
            List<ComponentTreeViewItem> rootEnvoys = new List<ComponentTreeViewItem>();
            rootEnvoys.Add(ConstructTreeViewItem(componentDefinition.RootNamespace, envoyFilter, noMatchingFilesPlaceholder));
            // Owner is the first application window that is active, or null when none is;
            // ShowDialogAsync passes this same Owner to ShowModal.
            FilteredTreeViewSelectionWindow inputSelect = new FilteredTreeViewSelectionWindow(rootEnvoys)
            {
                Title = title,
                ShowInTaskbar = false,
                Owner = Application.Current.Windows.Cast<Window>().FirstOrDefault(window => window.IsActive),
                Width = 300,
                Height = 400,
                MinWidth = 250,
                MinHeight = 300,                
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                FilteredTreeView = { 
                    SelectionMode = multiselect ? FilteredTreeView.FilteredTreeViewSelectionMode.ZeroOrMore : FilteredTreeView.FilteredTreeViewSelectionMode.Single, 
                    OnlyLeavesSelectable = true,
                    AllNodesExpandedAtStartup = true,
                },

            };

            return inputSelect;
        }

        /// <summary>
        /// Namespaces are recognised by implementing IQualifiedScope, and ConstructTreeViewItem
        /// keeps them whatever the filter says.
        /// </summary>
        private static bool IsNamespace(Envoy envoy) => envoy is IQualifiedScope;

        /// <summary>
        /// Each envoy becomes a node whose children are its components that are namespaces or pass
        /// envoyFilter, ordered by user-visible name. For example, children "b", folder "A" and "c"
        /// where only "b" passes the filter give the nodes "A" and then "b", and "A" is built the
        /// same way.
        /// </summary>
        private static ComponentTreeViewItem ConstructTreeViewItem(
            Envoy envoy, 
            Predicate<Envoy> envoyFilter,
            string noMatchingFilesPlaceholder)
        {
            ComponentTreeViewItem dataItem = new ComponentTreeViewItem();
            dataItem.Envoy = envoy;
            dataItem.DisplayContent = envoy.Name.ToUserVisibleString();
            var childEnvoys = envoy.Components.OfType<Envoy>()
                                  .Where(e => IsNamespace(e) || envoyFilter(e))
                                  .OrderBy(e => e.Name.ToUserVisibleString());
            foreach (var childScope in childEnvoys)
            {
                dataItem.ChildItems.Add(ConstructTreeViewItem(childScope, envoyFilter, noMatchingFilesPlaceholder));
            }

            // A namespace left with no children gets one placeholder leaf that shows the caller's
            // text, has no Envoy and is marked IsSelectionStateUnchangeable. A non-namespace envoy
            // stays a plain leaf.
            if (dataItem.ChildItems.Count == 0 && IsNamespace(envoy))
            {
                dataItem.ChildItems.Add(new ComponentTreeViewItem()
                {
                    DisplayContent = noMatchingFilesPlaceholder,
                    IsSelectionStateUnchangeable = true
                });
            }
            return dataItem;
        }

        /// <summary>
        /// Tree node adapter. SearchContent contains only the display text, so searching matches
        /// names only; group name, info tip, style and icon are all null.
        /// </summary>
        private class ComponentTreeViewItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
        {
            public ComponentTreeViewItem()
            {
                ChildItems = new List<ComponentTreeViewItem>();
            }

            public Envoy Envoy { get; set; }

            public string DisplayContent { get; set; }

            public IEnumerable<string> SearchContent => new List<string>() { DisplayContent };

            /// <summary>
            /// Typed as IList, but ConstructTreeViewItem adds only ComponentTreeViewItem instances,
            /// and the traversal filters with OfType anyway.
            /// </summary>
            public IList ChildItems { get; }

            public string GroupName => null;

            public InfoTipProvider InfoTipProvider => null;

            public Style InfoTipStyle => null;

            public bool IsSelectionStateUnchangeable { get; set; }

            public PlatformImage Icon => null;
        }
    }
}
