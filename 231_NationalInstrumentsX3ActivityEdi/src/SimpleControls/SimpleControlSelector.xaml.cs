using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Interaction logic for SimpleControlSelector.xaml
    /// </summary>
    public partial class SimpleControlSelector : UserControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleControlSelector"/> class.
        /// </summary>
        public SimpleControlSelector()
        {
            // Loaded is hooked here and not edit-site work done here, because the edit site is
            // reached through the visual tree.
            this.InitializeComponent();
            Loaded += new RoutedEventHandler(SimpleControlSelector_FirstLoaded);
        }

        /// <summary>
        /// Runs once: composition and layout hooks need the control to be in the tree so the edit
        /// site can be found.
        /// </summary>
        void SimpleControlSelector_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // Unhooked first so reloading, such as after reparenting, does not compose the part a
            // second time.
            Loaded -= new RoutedEventHandler(SimpleControlSelector_FirstLoaded);
            // When no edit site is to be used, nothing is imported or hooked and the selector
            // stays empty.
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }
            // Imports come from the host's container; after this, OnImportsSatisfied has filled
            // the item sources.
            AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);

            // The "..." button, which opens the full list of controls, is offered only when the
            // ThirdPartyControls token is set.
            if (this.ConfigTokens.ThirdPartyControls )
            {
                _moreButton.Visibility = Visibility.Visible;
            }

            // Layout is recomputed after each layout pass so the picker follows the space its
            // parent gives it.
            this.LayoutUpdated += new EventHandler(this.SimpleControlSelector_LayoutUpdated);
            // Runs once right away because LayoutUpdated may not fire again until something
            // changes.
            LayoutUpdatedCore();
        }

        /// <summary>
        /// Layouts the updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        void SimpleControlSelector_LayoutUpdated(object sender, EventArgs e)
        {
            LayoutUpdatedCore();
        }

        /// <summary>
        /// Layouts the updated core.
        /// </summary>
        void LayoutUpdatedCore()
        {
            bool removeControls = false;
            bool removeSuperSmallControls = false;
            // Sizes come from the parent, not this control, because this control's own size
            // follows what it shows; the parent must be a FrameworkElement.
            double height = ((FrameworkElement)this.Parent).ActualHeight;
            double width = ((FrameworkElement)this.Parent).ActualWidth;

            // The full list is 180 wide when there is room; otherwise NaN lets it take the
            // available width.
            _allControlsLisbox.Width = 180 > width ? double.NaN : 180;
            // Height 130 when it fits; 50 if the parent is under 50 tall; otherwise NaN to fill.
            // For example, height 40 gives 50, height 90 gives NaN and height 200 gives 130.
            _allControlsLisbox.Height = 130 > height ? 50 > height ? 50 : double.NaN : 130;

            if (height < 130)
            {
                removeControls = true;
            }

            if (height < 60)
            {
                removeSuperSmallControls = true;
            }
            // Buttons are 41 square, so 123 is three across and 164 is four; narrower than three
            // needs scaling in the Viewbox.
            if (width < 123)
            {
                SwapItemsControlTo(true);
                // The 6-pixel margin is clamped at 0 so a tiny parent never sets a negative size,
                // which would throw.
                _viewbox.Height = Math.Max(height - 6, 0);
                _viewbox.Width = Math.Max(width - 6, 0);
                // A fixed width of three buttons makes the WrapPanel keep rows that the Viewbox
                // then scales down evenly.
                _simpleControlsItemsControl.Width = 123;
            }
            else if (height < 82)
            {
                // 328 is eight buttons; fewer than two rows of height (82) calls for one wide row.
                if (width > 328)
                {
                    // Over one button height (41), the wide row fits unscaled; at or below it, it
                    // must be scaled.
                    if (height > 41)
                    {
                        SwapItemsControlTo(false);
                        // 246 is six buttons, used when the larger controls are left out.
                        _simpleControlsItemsControl.Width = removeControls ? 246 : 328;
                    }
                    else
                    {
                        SwapItemsControlTo(true);
                        _viewbox.Height = Math.Max(height - 6, 0);
                        _viewbox.Width = Math.Max(width - 6, 0);
                        _simpleControlsItemsControl.Width = removeControls ? 246 : 328;
                    }
                }
                else
                {
                    // With a short, narrow area the panel is wrapped to four or three columns and
                    // the Viewbox shrinks it.
                    SwapItemsControlTo(true);
                    _viewbox.Height = Math.Max(height - 6, 0);
                    _viewbox.Width = Math.Max(width - 6, 0);
                    _simpleControlsItemsControl.Width = removeControls ? 123 : 164;
                }
            }
            else
            {
                // With two or more rows of height, the buttons show unscaled, four across when the
                // width allows.
                if (width > 164)
                {
                    SwapItemsControlTo(false);
                    _simpleControlsItemsControl.Width = removeControls ? 123 : 164;
                }
                else
                {
                    SwapItemsControlTo(false);
                    _simpleControlsItemsControl.Width = 123;
                }
            }
            // Runs last so the item source matches the flags taken from this pass's height.
            RemoveControlsFromSmallAreas(removeControls, removeSuperSmallControls);
        }

        /// <summary>
        /// Removes the controls from small areas.
        /// </summary>
        /// <param name="removeControls">if set to <c>true</c> [remove controls].</param>
        /// <param name="removeSuperSmallControls">if set to <c>true</c> [remove super small controls].</param>
        private void RemoveControlsFromSmallAreas(bool removeControls, bool removeSuperSmallControls)
        {
            // Checked before removeControls because under 60 tall both flags are set, and the
            // smaller list must win.
            if (removeSuperSmallControls)
            {
                _simpleControlsItemsControl.ItemsSource = CommonSimpleControlsOrderedMinusBigControlsAndMore;
            }
            else if (removeControls)
            {
                _simpleControlsItemsControl.ItemsSource = CommonSimpleControlsOrderedMinusBigControls;
            }
            else
            {
                _simpleControlsItemsControl.ItemsSource = CommonSimpleControlsOrdered;
            }
        }

        /// <summary>
        /// Swaps the items control to.
        /// </summary>
        /// <param name="viewBox">if set to <c>true</c> [view box].</param>
        private void SwapItemsControlTo(bool viewBox)
        {
            // The items control is moved between the Viewbox and the plain grid, never copied, so
            // it has only one parent at a time.
            if (viewBox)
            {
                // Only moves when the Viewbox is empty, so repeated layout passes do not move it
                // again.
                if (_viewbox.Child == null)
                {
                    // The grid holds only the items control, so index 0 is it.
                    UIElement child = _nonViewboxGrid.Children[0]; // only one child ever
                    _nonViewboxGrid.Children.Remove(child);
                    _viewbox.Child = child;
                }
            }
            else
            {
                if (_nonViewboxGrid.Children.Count == 0)
                {
                    // Detached from the Viewbox before adding, since an element cannot have two
                    // parents.
                    UIElement child = _viewbox.Child;
                    _viewbox.Child = null;
                    _nonViewboxGrid.Children.Add(child);
                }
            }
        }

        /// <summary>
        /// The MEFAndSerializationHelper
        /// </summary>
        [Import]
        public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

        /// <summary>
        /// config tokens
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Gets or sets the common simple controls shown as selector buttons.
        /// </summary>
        [ImportMany]
        public System.Collections.ObjectModel.ObservableCollection<ISimpleControlButtonSelectorsType> CommonSimpleControls { get; set; }

        /// <summary>
        /// Gets or sets the common simple controls sorted by weight
        /// </summary>
        /// <value>The common simple controls ordered.</value>
        public List<ISimpleControlButtonSelectorsType> CommonSimpleControlsOrdered { get; set; }

        /// <summary>
        /// Gets or sets the common simple controls sorted by weight minus Building Instruction and Table
        /// </summary>
        /// <value>The common simple controls ordered.</value>
        public List<ISimpleControlButtonSelectorsType> CommonSimpleControlsOrderedMinusBigControls { get; set; }

        /// <summary>
        /// Gets or sets the common simple controls sorted by weight minus Building Instruction and Table and Video
        /// </summary>
        /// <value>The common simple controls ordered.</value>
        public List<ISimpleControlButtonSelectorsType> CommonSimpleControlsOrderedMinusBigControlsAndMore { get; set; }

        /// <summary>
        /// Gets or sets the simple controls that are in the view.  These are used to determine what control 
        /// to use in the view for the slide.
        /// </summary>
        [ImportMany]
        public System.Collections.ObjectModel.ObservableCollection<ISimpleControlType> SimpleControls { get; set; }

        /// <summary>
        /// This method is called when imports are satisfied
        /// </summary>
        public void OnImportsSatisfied()
        {            
            // remove the controls that have no name
            ISimpleControlType unwantedControl;
            // Find and Remove repeat until no nameless control remains, so even several of them
            // are all taken out.
            while ((unwantedControl = SimpleControls.Find(a => string.IsNullOrEmpty(a.Name))) != null)
            {
                this.SimpleControls.Remove(unwantedControl);
            }

            // use the weight to order the Simple Controls based on which we want to show first in this list
            this.CommonSimpleControlsOrdered = this.CommonSimpleControls
                .OrderBy(a => a.Weight)
                .ToList();

            // The Building Instruction and Table selectors are filtered by context help key, so
            // renaming those keys stops them being hidden.
            this.CommonSimpleControlsOrderedMinusBigControls = this.CommonSimpleControls
                .OrderBy(a => a.Weight)
                .Where(a =>
                {
                    if (a.ContextHelpKey == "ContentEditorSlideTypePickerBuildingInstruction"
                        || a.ContextHelpKey == "ContentEditorSlideTypePickerTable"
                        )
                    {
                        return false;
                    }

                    return true;
                })
                .ToList();

            // Also drops Video for the smallest heights; the ordering by Weight is kept.
            this.CommonSimpleControlsOrderedMinusBigControlsAndMore = this.CommonSimpleControls
                .OrderBy(a => a.Weight)
                .Where(a =>
                {
                    if (a.ContextHelpKey == "ContentEditorSlideTypePickerBuildingInstruction"
                        || a.ContextHelpKey == "ContentEditorSlideTypePickerTable"
                        || a.ContextHelpKey == "ContentEditorSlideTypePickerVideo"
                        )
                    {
                        return false;
                    }

                    return true;
                })
                .ToList();

            // The full ordered list is the first source; LayoutUpdatedCore may swap it later.
            this._simpleControlsItemsControl.ItemsSource = this.CommonSimpleControlsOrdered;
            this._allControlsLisbox.ItemsSource = this.SimpleControls;         
        }

        /// <summary>
        /// Handles the Click event of the ChangeSimpleControlButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ChangeSimpleControlButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the selector item, and its runtime type carries the
            // export metadata.
            Type type = ((Button)sender).DataContext.GetType();
            ChangeControl(type);
        }

        /// <summary>
        /// Handles the Click event of the More control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void More_Click(object sender, RoutedEventArgs e)
        {
            // Once the full list is shown, nothing here turns the buttons back on.
            this._simpleControlsItemsControl.Visibility = Visibility.Collapsed;
            this._moreButton.Visibility = Visibility.Collapsed;
            this._allControls.Visibility = Visibility.Visible;            
        }

        /// <summary>
        /// Handles the SelectionChanged event of the _allControlsLisbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void _allControlsLisbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a single added item acts; a cleared selection adds none and is ignored.
            if (e.AddedItems.Count == 1)
            {
                this.ChangeControl(e.AddedItems[0].GetType());
            }
        }

        /// <summary>
        /// Changes the control.
        /// </summary>
        /// <param name="type">The type to change to.</param>
        private void ChangeControl(Type type)
        {              
            // The UniqueID is read from the type's ExportMetadata attributes, so it must be on the
            // class itself.
            Attribute[] attrs = Attribute.GetCustomAttributes(type);
            string matchingUniqueID = null;
            foreach (Attribute attr in attrs)
            {
                var exportMetadataAttribute = attr as ExportMetadataAttribute;
                if (exportMetadataAttribute != null)
                {
                    if (exportMetadataAttribute.Name == "UniqueID")
                    {
                        matchingUniqueID = exportMetadataAttribute.Value as string;
                        break;
                    }
                }
            }

            // A type with no UniqueID metadata is silently ignored.
            if (!string.IsNullOrEmpty(matchingUniqueID))
            {
                // The UniqueID must match the one on the data class, or no data object is found.
                var mef = MEFAndSerializationHelper.GetMEFObject<AbstractSimpleData>(matchingUniqueID);
                if (mef != null)
                {
                    GuidedHelpViewModel.ReplaceSimpleControl(this, mef);
                }
                else
                {
                    // A UniqueID with no matching data class is a setup fault, so this throws
                    // rather than doing nothing.
                    throw new InvalidOperationException("Tried to create a SimpleData with an invalid unique ID. If you are a 3rd-Party-Control creator make your your xxxData.cs uniqueID matches your xxxSimpleControl.xaml.cs UniqueID");
                }
            }
        }
    }
}
