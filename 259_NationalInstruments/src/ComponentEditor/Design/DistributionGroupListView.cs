/*
 * A list of a distribution group's items that keeps its selection in step with the document
 * designer's selection, but only when the UX improvements toggle is on at construction. Loaded
 * subscribes to the designer's selection-changed event, which it reaches through the group view
 * model's edit control. Unloaded unsubscribes from the designer stored at subscription time.
 * Changes to the list's own selection are pushed to the edit control, and designer selection
 * changes ask the edit control whether the list should unselect everything. The list also creates
 * DistributionGroupListViewItem containers and swallows bring-into-view requests aimed at itself.
 */
#region Using Directives

using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.FeatureToggles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace NationalInstruments.ComponentEditor.Design
{
    public class DistributionGroupListView : NationalInstruments.Controls.Shell.ListView
    {
        static DistributionGroupListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DistributionGroupListView), new FrameworkPropertyMetadata(typeof(DistributionGroupListView)));
        }

        public DistributionGroupListView()
        {
            // The toggle is read once per instance, so a list built while the toggle is off never
            // hooks any of these events.
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                Loaded += OnLoaded;
                Unloaded += OnUnloaded;
                SelectionChanged += OnSelectionChanged;
                RequestBringIntoView += OnRequestBringIntoView;
            }
        }

        // The designer the handler was added to: the group's edit control is gone once its data
        // context changes or the group is cleaned up, so removal can't look it up again.
        private DependencyObject _subscribedDesigner;

        /// <summary>
        /// Null when the DataContext is another type or unset; every caller goes through ?. and
        /// then does nothing.
        /// </summary>
        private DistributionGroupViewModel DistributionGroupViewModel
        {
            get => DataContext as DistributionGroupViewModel;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            AddDocumentSelectionChangedHandler();
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            RemoveDocumentSelectionChangedHandler();
        }

        /// <summary>
        /// When there is no view model or edit control yet, nothing is subscribed and
        /// _subscribedDesigner keeps its previous value.
        /// </summary>
        internal void AddDocumentSelectionChangedHandler()
        {
            var editControl = DistributionGroupViewModel?.EditControl;
            if (editControl != null)
            {
                DocumentEditControl.AddSelectionChangedHandler(editControl.Designer, HandleDocumentSelectionChanged);
                _subscribedDesigner = editControl.Designer;
            }
        }

        /// <summary>
        /// Clearing the field makes a second call a no-op, so the handler is never removed twice.
        /// </summary>
        internal void RemoveDocumentSelectionChangedHandler()
        {
            if (_subscribedDesigner != null)
            {
                DocumentEditControl.RemoveSelectionChangedHandler(_subscribedDesigner, HandleDocumentSelectionChanged);
                _subscribedDesigner = null;
            }
        }

        private void HandleDocumentSelectionChanged(object sender, RoutedEventArgs routedEventArgs)
        {
            // The `as` cast passes null for other event argument types. The `== true` turns a
            // missing view model or edit control into "don't clear".
            if (DistributionGroupViewModel?.EditControl?.ShouldClearSelection((routedEventArgs as SelectionGroupChangedEventArgs), GetSelectedViewModels()) == true)
            {
                UnselectAll();
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            DistributionGroupViewModel?.EditControl?.NotifySelectionChanged(GetSelectedViewModels());
        }

        /// <summary>
        /// Only DistributionItemViewModel entries are reported; selected items of any other type
        /// are dropped.
        /// </summary>
        private IEnumerable<DistributionItemViewModel> GetSelectedViewModels() => SelectedItems.OfType<DistributionItemViewModel>();

        protected override DependencyObject GetContainerForItemOverride() => new DistributionGroupListViewItem();

        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs args)
        {
            // This prevents scrolls caused by selection change, since those are irrelevant
            // and problematic to users
            if (object.Equals(args.TargetObject, this))
            {
                // Only requests whose target is the list itself are marked handled; requests
                // raised by child elements keep bubbling.
                args.Handled = true;
            }
        }
    }
}
