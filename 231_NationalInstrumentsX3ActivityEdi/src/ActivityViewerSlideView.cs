using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// View for Activity Viewer Content. Displays a Template from the Activity ViewModel.
    /// Tries to fit content in a space of 770x250 or 442x398.
    /// </summary>
    public partial class ActivityViewerSlideView : UserControl, IPartImportsSatisfiedNotification
    {
        [Import]
        public IGetCopyrightYear GetCopyrightYear { get; set; }

        public Grid SlideContentGrid
        {
            get { return _slideContentGrid; }
        }

        public ActivityViewerSlideView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(ActivityViewerSlideView_Loaded);
        }

        private void ActivityViewerSlideView_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first means import composition happens at most once per control.
            Loaded -= new RoutedEventHandler(ActivityViewerSlideView_Loaded);

            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }

        public void OnImportsSatisfied()
        {
            // This uses the same format as the editor slide view's constant, with the year taken
            // from the imported IGetCopyrightYear.
            _copyrightText.Text = string.Format("©{0} The LEGO Group.", GetCopyrightYear.CopyrightYear);
        }
    }
}
