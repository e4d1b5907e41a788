/*
 * Drop-down list of slide templates for the GuidedHelpViewModel in the DataContext. On first load
 * it takes MEF imports from the edit site's composition container and lists every imported
 * ITemplateContainer. Show and Hide switch visibility and add or remove a root-level left-click
 * handler that closes the list when a click lands outside it. Picking an item builds a slide from
 * that container's template, inserts it through the view model and closes the list.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using static NationalInstruments.Core.UIHelpers;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    public partial class TemplateSelectionDropDown : UserControl
    {
        public TemplateSelectionDropDown()
        {
            InitializeComponent();
            Loaded += TemplateSelectionDropDown_FirstLoaded;
        }

        [Import]
        public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }
        [ImportMany]
        public ObservableCollection<ITemplateContainer> LargeContainerList { get; set; }

        public GuidedHelpViewModel ViewModel
        {
            get
            {
                return DataContext as GuidedHelpViewModel;
            }
        }

        /// <summary>
        /// The handler unsubscribes itself first, so imports are satisfied only once even if the
        /// control loads again. When DoNotUseMe returns true, nothing is imported and the list
        /// stays empty with no selection handler.
        /// </summary>
        void TemplateSelectionDropDown_FirstLoaded(object sender, RoutedEventArgs e)
        {
            //don't need to do this many times
            Loaded -= TemplateSelectionDropDown_FirstLoaded;
            if (DocumentEditSite.DoNotUseMe(this))
                return;

                ICompositionService provider = DocumentEditSite.GetEditSite(this).Host.CompositionContainer;
                AttributedModelServices.SatisfyImportsOnce(provider, this);
                _templateListBox.ItemsSource = LargeContainerList;

                _templateListBox.SelectionChanged += _templateListBox_SelectionChanged;
        }

        public void Show()
        {
            // Clearing the selection lets the same template be picked again, because choosing an
            // item that is already selected raises no SelectionChanged.
            _templateListBox.SelectedIndex = -1;
            Visibility = Visibility.Visible;

            // handledEventsToo is true so that clicks other elements have already handled still
            // reach the close check.
            RootVisual.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnAnyLeftClick_CloseDropDown), handledEventsToo: true);
        }

        public void Hide()
        {
            Visibility = Visibility.Collapsed;
            // A new delegate still removes the one added in Show, because delegates with the same
            // target and method compare equal.
            RootVisual.RemoveHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnAnyLeftClick_CloseDropDown));
        }

        /// <summary>
        /// Called when [any left click_ close drop down].
        /// </summary>
        void OnAnyLeftClick_CloseDropDown(object sender, MouseButtonEventArgs e)
        {
            var clickedOn = PlatformSupport.GetVisualAboveTarget(e.OriginalSource as DependencyObject);
            // When GetVisualAboveTarget returns null, the drop-down stays open.
            if (clickedOn != null && !PlatformSupport.IsAncestorOf(this, clickedOn))
            {
                //if it's not an ancestor.  Close it.
                Hide();
            }
        }

        void _templateListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var container = (AbstractContainer)e.AddedItems[0];

                var slide = new Slide();
                slide.SlideProperties.GuidedHelpSize = GuidedHelpSize.SmallHorizontal;
                var template = container.CreateTemplate(MEFAndSerializationHelper);
                // A null template inserts nothing and leaves the list open.
                if (template != null)
                {
                    slide.TemplateData = template;

                    // Outside teacher mode, each new slide gets a child slide built from the Full
                    // template before it is inserted.
                    if (!ViewModel.TeacherMode)
                    {

                        AddTeacherSlide(slide);
                    }

                    ViewModel.InsertSlide(slide);
                    Hide();
                }
            }
        }

        /// <summary>
        /// Builds a SmallHorizontal child slide from the TemplateData that
        /// MEFAndSerializationHelper returns for the key Full. InitializeParts is called on that
        /// template before it is assigned, and the new slide is added to the given slide's
        /// ChildrenSlides.
        /// </summary>
        void AddTeacherSlide(Slide slide)
        {
            var slide2 = new Slide();
            slide2.SlideProperties.GuidedHelpSize = GuidedHelpSize.SmallHorizontal;

            var template = MEFAndSerializationHelper.GetMEFObject<TemplateData>("Full");

            template.InitializeParts();

            slide2.TemplateData = template;
            slide.ChildrenSlides.Add(slide2);
        }
    }
}
