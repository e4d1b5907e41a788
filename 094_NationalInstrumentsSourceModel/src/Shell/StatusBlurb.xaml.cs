using NationalInstruments.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// The notification widget which shows status information.
    /// </summary>
	public partial class StatusBlurb : UserControl, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// The <see cref="DependencyProperty" /> backing the StatusType property.
		/// </summary>
        public static readonly DependencyProperty StatusTypeProperty =
            DependencyProperty.Register(
            "StatusType",
            typeof(StatusType),
            typeof(StatusBlurb),
            new PropertyMetadata(OnStatusTypeChanged));

		/// <summary>
		/// The <see cref="DependencyProperty" /> backing the Message property.
		/// </summary>
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register(
                "Message",
                typeof(string),
                typeof(StatusBlurb),
                new PropertyMetadata(OnMessageChanged));

		/// <summary>
		/// The <see cref="DependencyProperty" /> backing the HasMoreDetails property.
		/// </summary>
        public static readonly DependencyProperty HasMoreDetailsProperty =
            DependencyProperty.Register(
                "HasMoreDetails",
                typeof(bool),
                typeof(StatusBlurb),
                new PropertyMetadata(OnHasMoreDetailsChanged));

		/// <summary>
		/// The <see cref="DependencyProperty" /> backing the MoreDetailsText property.
		/// </summary>
        public static readonly DependencyProperty MoreDetailsTextProperty =
            DependencyProperty.Register(
                "MoreDetailsText",
                typeof(string),
                typeof(StatusBlurb),
                new PropertyMetadata(OnMoreDetailsTextChanged));

        /// <summary>
        /// Backing field for Icon; it is set only from OnStatusTypeChanged.
        /// </summary>
        private ImageSource _currentSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusBlurb"/> class.
        /// </summary>
		public StatusBlurb()
		{
			// Must precede the next line: the "self" BindingHelper resource exists only after this
			// call. The image, text and link in markup bind through it (Value.Icon, Value.Message,
			// Value.MoreDetailsText), so they show nothing until Value points at this instance.
			this.InitializeComponent();

            ((BindingHelper)this.FindResource("self")).Value = this;

            // Set the notification type to none.
            this.StatusType = StatusType.None;
            this.HasMoreDetails = false;
            this.Message = String.Empty;
        }

        /// <summary>
        /// Gets the icon to display.
        /// </summary>
        public ImageSource Icon
        {
            // Keeps the last status image after a switch to None, because None only collapses the
            // control.
            get { return _currentSource; }
            // Raises PropertyChanged so the image bound through the "self" resource shows the new
            // icon.
            private set
            {
                _currentSource = value;
                NotifyPropertyChanged("Icon");
            }
        }

        /// <summary>
        /// Gets or sets the type of the status.
        /// </summary>
        /// <value>The type of the status.</value>
        public StatusType StatusType
        {
            // A change runs OnStatusTypeChanged, which updates visibility, icon and rotation
            // together.
            get { return (StatusType) this.GetValue(StatusTypeProperty); }
            set { this.SetValue(StatusTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return (string)this.GetValue(MessageProperty); }
            set { this.SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the "details" display.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if to show the "details" display; otherwise, <c>false</c>.
        /// </value>
        public bool HasMoreDetails
        {
            get { return (bool)this.GetValue(HasMoreDetailsProperty); }
            set { this.SetValue(HasMoreDetailsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the details text.
        /// </summary>
        /// <value>The details text.</value>
        public string MoreDetailsText
        {
            get { return (string)this.GetValue(MoreDetailsTextProperty); }
            set { this.SetValue(MoreDetailsTextProperty, value); }
        }

        /// <summary>
        /// Order matters: visibility first, then stopping the rotation for any status other than
        /// Wait, then the icon, then PropertyChanged. Statuses not listed in the switch leave the
        /// icon as it was.
        /// </summary>
        private static void OnStatusTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // We need to look up the resource in our local namespace so the root visual is not involved (that way other parts
            // of the applicatoin can use the notification widget).
            StatusType newValue = (StatusType)e.NewValue;
            StatusBlurb notification = (StatusBlurb)d;
            // Found in this control's own resources, so it may be null if the markup lacks
            // "RotateIcon".
            Storyboard sb = notification.FindResource("RotateIcon") as Storyboard;

            // If we have a notification displayed, show the widget.
            if (newValue != StatusType.None)
            {
                // Any status but None makes the widget visible; only the None case below collapses
                // it.
                notification.Visibility = Visibility.Visible;
            }

            // If it's not "please wait" anymore, stop the icon rotating.
            if (newValue != StatusType.Wait && sb != null)
            {
                // Stop the rotation of the icon.
                sb.Stop();
            }

            switch (newValue)
            {
                case StatusType.None:
                    notification.Visibility = Visibility.Collapsed;
                    break;

                case StatusType.Error:
                    notification.Icon = ResourceHelpers.LoadBitmapImage(notification, "Shell/Images/error_16x16.png");
                    break;

                case StatusType.Warning:
                    notification.Icon = ResourceHelpers.LoadBitmapImage(notification, "Shell/Images/warning_16x16.png");
                    break;

                case StatusType.Notification:
                    notification.Icon = ResourceHelpers.LoadBitmapImage(notification, "Shell/Images/info_16x16.png");
                    break;

                case StatusType.Success:
                    notification.Icon = ResourceHelpers.LoadBitmapImage(notification, "Shell/Images/ok_16x16.png");
                    break;

                case StatusType.Wait:
                    notification.Icon = ResourceHelpers.LoadBitmapImage(notification, "Shell/Images/progress_16x16.png");
                    // The markup storyboard turns the icon 0 to 360 degrees each second and
                    // repeats forever, until a later status other than Wait stops it.
                    sb.Begin();
                    break;
            }

            // Raised after the icon and visibility are updated, so listeners see the final state.
            notification.NotifyPropertyChanged("StatusType");
        }

        /// <summary>
        /// Each property callback re-raises PropertyChanged with the property's name, so listeners
        /// such as bindings through the "self" resource see the new value.
        /// </summary>
        private static void OnMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StatusBlurb notification = (StatusBlurb)d;
            notification.NotifyPropertyChanged("Message");
        }

        private static void OnHasMoreDetailsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StatusBlurb notification = (StatusBlurb)d;
            notification.NotifyPropertyChanged("HasMoreDetails");
        }

        private static void OnMoreDetailsTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StatusBlurb notification = (StatusBlurb)d;
            notification.NotifyPropertyChanged("MoreDetailsText");
        }

        /// <summary>
        /// Event for when the details link is clicked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event RoutedEventHandler DetailsLinkClick;

        /// <summary>
        /// Forwards the hyperlink click with this control as sender; without subscribers nothing
        /// happens.
        /// </summary>
        private void OnShowDetails(object sender, RoutedEventArgs e)
        {
            if (this.DetailsLinkClick != null)
            {
                this.DetailsLinkClick(this, e);
            }
        }

        /// <summary>
        /// Shows an error in the status widget.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowError(string message)
        {
            // Display an error status.
            StatusType = StatusType.Error;
            // The status is set before the message, so a StatusType change handler still sees the
            // previous message. Repeating the same status, for example two errors in a row, does
            // not rerun OnStatusTypeChanged; only Message changes.
            Message = message;
        }

        /// <summary>
        /// Shows a warning in the status widget.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowWarning(string message)
        {
            // Display a warning status.
            StatusType = StatusType.Warning;
            Message = message;
        }

        /// <summary>
        /// Shows a notification in the status widget.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowNotification(string message)
        {
            // Display a notification status.
            StatusType = StatusType.Notification;
            Message = message;
        }

        /// <summary>
        /// Shows the wait symbol in the status widget.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowWait(string message)
        {
            // Display a wait status.
            StatusType = StatusType.Wait;
            // Starts the icon rotation, which runs until another status is set.
            Message = message;
        }

        /// <summary>
        /// Shows the success symbol in the status widget.
        /// </summary>
        /// <param name="message">The message.</param>
        public void ShowSuccess(string message)
        {
            // Display a success status.
            StatusType = StatusType.Success;
            Message = message;
        }

        /// <summary>
        /// Event that is fired when any properties change.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
	}
}
