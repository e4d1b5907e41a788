using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// A control that has a video player and video list.
    /// </summary>
    public class VideoGroupControl : UserControl
    {
        /// <summary>
        /// Identifies the <see cref="PageColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PageColorProperty = DependencyProperty.Register(nameof(PageColor), typeof(PlatformBrush), typeof(VideoGroupControl), new PropertyMetadata(default(PlatformBrush)));

        /// <summary>
        /// Keeps the instance that was subscribed so Unloaded unsubscribes it even when DataContext
        /// has changed since.
        /// </summary>
        private VideoGroupComponentViewModel _oldDataContext;
        private ListBox _videosListBox;

        // tracking the ViewModel is needed because it changes the UI area the videos are listed in. Without tracking it,
        // the UI does not change

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoGroupControl"/> class.
        /// </summary>
        public VideoGroupControl()
        {
            DefaultStyleKey = typeof(VideoGroupControl);

            Loaded += (_, __) =>
            {
                // A DataContext that is not a VideoGroupComponentViewModel is not subscribed, and
                // changes after Loaded are not followed.
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
                    _oldDataContext = ViewModel;
                }
            };
            Unloaded += (_, __) =>
            {
                if (_oldDataContext != null)
                {
                    _oldDataContext.PropertyChanged -= ViewModelOnPropertyChanged;
                    _oldDataContext = null;
                }
            };
        }

        private VideoGroupComponentViewModel ViewModel => DataContext as VideoGroupComponentViewModel;

        public PlatformBrush PageColor
        {
            get { return (PlatformBrush)GetValue(PageColorProperty); }
            set { SetValue(PageColorProperty, value); }
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The cast throws if the template part is not a ListBox; a missing part leaves the
            // field null.
            _videosListBox = (ListBox)GetTemplateChild("PART_VideosListBox");
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A view model that is no longer the DataContext no longer drives the list box.
            if (e.PropertyName == VideoGroupComponentViewModel.SelectedVideoPropertyName && sender == ViewModel)
            {
                // Copies the view model's selection into the list box, which does not follow the
                // view model by itself. This assumes a template with the part has been applied.
                _videosListBox.SelectedIndex = ViewModel.SelectedIndex;
            }
        }
    }
}
