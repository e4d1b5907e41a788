using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.SourceModel.Shell;
using System.Windows.Threading;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// View for Activity Editor Content. Displays a Template from the Activity ViewModel.
    /// Tries to fit content in a space of 770x250 or 442x398.
    /// </summary>
    public partial class ActivityEditorSlideView : UserControl, IWeakEventListener, IPartImportsSatisfiedNotification
    {
        public const string LEGOCopyrightString = "©{0} The LEGO Group.";
        private DispatcherTimer _screenShotTimer;
        /// <summary>
        /// These hold the pending request's parent and slide indices, which go back unchanged to
        /// the callback and are reset to -1 once a snapshot is sent.
        /// </summary>
        private int _studentSlideIndex;
        private int _index;
        /// <summary>
        /// This is non-null only while a thumbnail request is waiting; TakeSnapShot does nothing
        /// when it is null, so a stray timer tick produces no callback.
        /// </summary>
        private UpdateThumbnailCallback _updateThumbnailCallback;

        [Import]
        public IGetCopyrightYear GetCopyrightYear { get; set; }

        public ActivityEditorSlideView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(ActivityEditorSlideView_Loaded);
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ActivityEditorSlideView_DataContextChanged);
            // The timer stops on its first tick, so each Start yields exactly one delayed
            // snapshot.
            _screenShotTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0, 200) };
            _screenShotTimer.Tick += _screenShotTimer_Tick;
        }

        private void ActivityEditorSlideView_Loaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes the handler run only once, even if the control is loaded again
            // after leaving and re-entering the tree.
            Loaded -= new RoutedEventHandler(ActivityEditorSlideView_Loaded);

            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }

            AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }

        public void OnImportsSatisfied()
        {
            _copyrightText.Text = string.Format(LEGOCopyrightString, GetCopyrightYear.CopyrightYear);
        }

        private void ActivityEditorSlideView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // LayoutRoot's own DataContext is tested here, not e.NewValue, so a DataContext set
            // directly on LayoutRoot decides whether the property row collapses to zero or sizes
            // to its content.
            if (this.LayoutRoot.DataContext == null)
            {
                _slidePropertyRow.Height = new GridLength(0);
            }
            else
            {
                _slidePropertyRow.Height = new GridLength(1, GridUnitType.Auto);
            }

            GuidedHelpViewModel newDataContext = e.NewValue as GuidedHelpViewModel;
            if (newDataContext != null)
            {
                // Weak registration lets the view model raise thumbnail requests without keeping
                // this control alive.
                UpdateThumbnailRequestEventManager.AddListener(newDataContext, this);
            }
        }

        void _screenShotTimer_Tick(object sender, EventArgs e)
        {
            _screenShotTimer.Stop();
            TakeSnapShot();
        }

        /// <summary>
        /// Takes a snapshot and calls the thumbnail callback.
        /// </summary>
        void TakeSnapShot()
        {
            if (_updateThumbnailCallback != null)
            {
                bool isDefaultThumbnail = false;
                // The rendered image and the blank fallback share the fixed 80x47 pixel size.
                const int ThumbnailWidth = 80;
                const int ThumbnailHeight = 47;
                BitmapSource rendered = ThumbnailHelper.CreateThumbnail(_templateControl.LayoutRoot, ThumbnailWidth, ThumbnailHeight);
                WriteableBitmap thumbnail = rendered == null ? null : new WriteableBitmap(rendered);
                if (thumbnail == null)
                {
                    // something is wrong - probably this is silverlight and we're hitting a security permissions issue
                    // we still need to send back a writeable bit map - so just send back an empty one
                    isDefaultThumbnail = true;
                    thumbnail = new WriteableBitmap(ThumbnailWidth, ThumbnailHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null);
                }
                // The callback gets the indices recorded by ReceiveWeakEvent; clearing the fields
                // afterwards means each request produces at most one callback.
                _updateThumbnailCallback(thumbnail, isDefaultThumbnail, _studentSlideIndex, _index);
                _studentSlideIndex = -1;
                _index = -1;
                _updateThumbnailCallback = null;
            }
        }

        #region IWeakEventListener Members

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(UpdateThumbnailRequestEventManager))
            {
                UpdateThumbnailRequestEventArgs evArgs = (UpdateThumbnailRequestEventArgs)e;
                // A newer request overwrites any pending one, so only the latest callback is
                // answered.
                _studentSlideIndex = evArgs.ParentIndex;
                _index = evArgs.Index;
                _updateThumbnailCallback = evArgs.UpdateThumbnailCallback;
                if (evArgs.Delay)
                {
                    // A delayed request starts the timer only when the template control is inside
                    // the root visual's tree; otherwise nothing renders and the stored request
                    // waits until a later one replaces it.
                    if (PlatformSupport.IsAncestorOf(UIHelpers.RootVisual, _templateControl))
                    {
                        _screenShotTimer.Start();
                    }
                }
                else
                {
                    TakeSnapShot();
                }
            }
            // Returns true for every manager type, including types this method ignores.
            return true;
        }

        #endregion
    }
}
