/*
 * Shows and edits the properties of the current slide. The constructor binds the CurrentSlide
 * dependency property to the DataContext's CurrentSlide, and its change callback either hides and
 * disables the layout or selects the size combo item whose Tag names the slide's GuidedHelpSize.
 * On the first Loaded event, MEF imports are satisfied from the edit site's composition container,
 * and OnImportsSatisfied then builds the child window from the imported commands. The combo box
 * writes the chosen size back to the view model's current slide, and the child window's event
 * writes the chosen command back unless it was canceled.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary> SlidePropertiesPane code behind
    /// 
    /// </summary>
    public partial class SlidePropertiesPane : UserControl, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Only a change callback is given, so the default value is null, which the callback treats
        /// as "no slide".
        /// </summary>
        public static readonly DependencyProperty CurrentSlideProperty = DependencyProperty.Register("CurrentSlide", typeof(Slide), typeof(SlidePropertiesPane), new PropertyMetadata(CurrentSlideChanged));
        /// <summary>
        /// Stays null until OnImportsSatisfied runs, so OnSlideChanged_Click does nothing before
        /// then.
        /// </summary>
        private OnSlideChangedChildWindow _onSlideChangedChildWindow;
        /// <summary> OnSlideChanged commands will allow the slide to change to other views based on where the speaker is in the presentation or based on an animation
        /// 
        /// </summary>
        [ImportMany]
        public List<IOnSlideChange> OnSlideChangeCommands { get; set; }

        /// <summary>
        /// Initializes a new instance of the SlidePropertiesPane class.
        /// </summary>
        public SlidePropertiesPane()
        {
            InitializeComponent();
            SetBinding(CurrentSlideProperty, new Binding("CurrentSlide"));
            // The handler detaches itself on its first run, so imports are satisfied only once
            // even if the pane is unloaded and loaded again.
            Loaded += SlidePropertiesPane_FirstLoaded;
        }

        /// <summary> OnFirstLoaded
        /// 
        /// </summary>
        private void SlidePropertiesPane_FirstLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= SlidePropertiesPane_FirstLoaded;
            // When DoNotUseMe returns true, imports are skipped, so OnSlideChangeCommands and the
            // child window are never set up.
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            DocumentEditSite.GetEditSite(this).Host.CompositionContainer.SatisfyImportsOnce(this);
        }

        /// <summary> OnImportsSatisfied
        /// 
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The window receives the imported command list, and its event is handled below to
            // store the user's choice.
            _onSlideChangedChildWindow = new OnSlideChangedChildWindow(OnSlideChangeCommands);
            _onSlideChangedChildWindow.OnSlideChangeChangedEvent += _onSlideChangedChildWindow_OnSlideChangeChangedEvent;
        }

        /// <summary> Update the UI based on the new property
        /// 
        /// </summary>
        private static void CurrentSlideChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SlidePropertiesPane slidePropertiesPane = (SlidePropertiesPane)d;
            Slide newSlide = e.NewValue as Slide;

            // A null slide fades the pane out and disables input but leaves the combo's last
            // selection in place.
            if (newSlide == null)
            {
                slidePropertiesPane.LayoutRoot.Opacity = 0;
                slidePropertiesPane.LayoutRoot.IsEnabled = false;
                return;
            }

            slidePropertiesPane.LayoutRoot.Opacity = 1;
            slidePropertiesPane.LayoutRoot.IsEnabled = true;
            // Single throws unless exactly one item has the matching Tag. Setting SelectedItem
            // raises SizeComboBox_SelectionChanged, which writes the same size back to the view
            // model's current slide.
            switch (newSlide.SlideProperties.GuidedHelpSize)
            {
                case GuidedHelpSize.Large:
                    slidePropertiesPane._sizeComboBox.SelectedItem = slidePropertiesPane._sizeComboBox.Items.Cast<object>().Where(a => (string)((ComboBoxItem)a).Tag == "Large").Single();
                    break;
                case GuidedHelpSize.SmallHorizontal:
                    slidePropertiesPane._sizeComboBox.SelectedItem = slidePropertiesPane._sizeComboBox.Items.Cast<object>().Where(a => (string)((ComboBoxItem)a).Tag == "SmallHorizontal").Single();
                    break;
                case GuidedHelpSize.SmallVertical:
                    slidePropertiesPane._sizeComboBox.SelectedItem = slidePropertiesPane._sizeComboBox.Items.Cast<object>().Where(a => (string)((ComboBoxItem)a).Tag == "SmallVertical").Single();
                    break;
                case GuidedHelpSize.Full:
                    slidePropertiesPane._sizeComboBox.SelectedItem = slidePropertiesPane._sizeComboBox.Items.Cast<object>().Where(a => (string)((ComboBoxItem)a).Tag == "Full").Single();
                    break;
            }
        }

        /// <summary> Set the OnSlideChangeProperty when we change it.
        /// 
        /// </summary>
        private void _onSlideChangedChildWindow_OnSlideChangeChangedEvent(object sender, OnSlideChangeChangedEventArgs e)
        {
            // A canceled dialog leaves the slide's existing command unchanged.
            if (!e.Canceled)
            {
                var viewModel = DataContext as GuidedHelpViewModel;
                if (viewModel != null)
                {
                    viewModel.CurrentSlide.SlideProperties.OnSlideChangedCommand = e.Action;
                }
            }
        }

        /// <summary> Open up the child window.
        /// 
        /// </summary>
        private void OnSlideChanged_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as GuidedHelpViewModel;
            if (viewModel != null && _onSlideChangedChildWindow != null)
            {
                // The window is shown first, and then it is filled with the slide's current
                // command so that it starts from the stored value.
                _onSlideChangedChildWindow.Show();
                _onSlideChangedChildWindow.SetupInputs(viewModel.CurrentSlide.SlideProperties.OnSlideChangedCommand);
            }
        }

        /// <summary> Set the new size in the viewmodel
        /// 
        /// </summary>
        private void SizeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection adds no items, so it is ignored and never resets the slide's
            // size.
            if (e.AddedItems.Count == 1)
            {
                var viewModel = DataContext as GuidedHelpViewModel;
                if(viewModel != null)
                {
                    // The Tag is parsed without regard to case. For example, the Tag
                    // "SmallVertical" gives GuidedHelpSize.SmallVertical, and an unknown Tag makes
                    // Enum.Parse throw.
                    viewModel.CurrentSlide.SlideProperties.GuidedHelpSize = (GuidedHelpSize)Enum.Parse(typeof(GuidedHelpSize), (string)((ComboBoxItem)e.AddedItems[0]).Tag, true);
                }
            }
        }
    }
}
