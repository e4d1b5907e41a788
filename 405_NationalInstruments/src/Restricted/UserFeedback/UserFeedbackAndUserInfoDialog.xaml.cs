using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.UserAccount;

namespace NationalInstruments.Restricted.UserFeedback
{
    /// <summary>
    /// Provides an UI for the user to submit feedback for PP components
    /// </summary>
    public partial class UserFeedbackAndUserInfoDialog : BaseWindow
    {
        private UserFeedbackViewModel ViewModel => DataContext as UserFeedbackViewModel;
        private String _loginEmailId = string.Empty;
        private const double ScreenShotIncludeOpacity = 1.0;
        private const double ScreenShotExcludeOpacity = .5;

        /// <summary>
        /// 50 * 1024 * 1024 = 52,428,800 bytes; a file larger than this is refused before the view
        /// model is touched, while one of exactly that size is accepted.
        /// </summary>
        private const int MaxCustomImageSize = 50 * 1024 * 1024;

        private const string GestureLocation = "UserFeedbackDialog";

        /// <summary>
        /// Initializes a new instance of <see cref="UserFeedbackAndUserInfoDialog"/>
        /// </summary>
        /// <param name="feedbackViewModel">User Feedback View Model</param>
        public UserFeedbackAndUserInfoDialog(UserFeedbackViewModel feedbackViewModel)
        {
            // DataContext is set before InitializeComponent and Initialize because ViewModel reads
            // it back through a cast; Initialize dereferences ViewModel without a null check.
            DataContext = feedbackViewModel;
            InitializeComponent();
            Initialize();
        }

        private void SetUserInfo()
        {
            if (ViewModel == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(ViewModel.EmailId))
            {
                EmailAddress.Text = ViewModel.EmailId;
                IncludeMail.IsChecked = true;
            }
        }
        private void NavigateToFeedbackPage()
        {
            ShowFeedbackPanel();

            //Ensure next button is visible and back button is hidden by default
            if (ViewModel.IsFirstLaunchOfFeedback)
            {
                SendButton.Visibility = Visibility.Collapsed;
                NextButton.Visibility = Visibility.Visible;
                BackButton.Visibility = Visibility.Collapsed;
                UserInfoButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                SendButton.Visibility = Visibility.Visible;
                NextButton.Visibility = Visibility.Collapsed;
                BackButton.Visibility = Visibility.Collapsed;
                // NextSendButtonGrid is hidden on the info page after the first launch, so it has
                // to be shown again when returning here.
                NextSendButtonGrid.Visibility = Visibility.Visible;
                UserInfoButton.Visibility = Visibility.Visible;
            }
        }
        private void NavigateToUserInfoPage()
        {
            ShowUserInfoPanel();
            //Ensure send button is visible and next & user info buttons are invisible by default on user info page
            if (ViewModel.IsFirstLaunchOfFeedback)
            {
                SendButton.Visibility = Visibility.Visible;
                NextButton.Visibility = Visibility.Collapsed;
                BackButton.Visibility = Visibility.Visible;
                UserInfoButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                SendButton.Visibility = Visibility.Collapsed;
                NextButton.Visibility = Visibility.Collapsed;
                BackButton.Visibility = Visibility.Visible;
                UserInfoButton.Visibility = Visibility.Collapsed;
                // Hidden rather than Collapsed keeps the grid's layout space, so the bottom bar
                // does not shift between pages.
                NextSendButtonGrid.Visibility = Visibility.Hidden;
            }
        }

        private void OnBack(object sender, RoutedEventArgs e)
        {
            NavigateToFeedbackPage();
        }

        private void OnNext(object sender, RoutedEventArgs e)
        {
            NavigateToUserInfoPage();
        }
        private void OnUserInfo(object sender, RoutedEventArgs e)
        {
            NavigateToUserInfoPage();
        }

        private void OnSend()
        {
            if (ViewModel == null)
            {
                return;
            }
            // On send set commit result to true and close the window. 
            // The bridge code which launches this dialog will handle sending the feedback. 
            ViewModel.FeedbackText = this.FeedbackText.Text;
            // The typed address is kept only while the box is checked; otherwise an empty string
            // replaces any address the view model already held.
            ViewModel.EmailId = IncludeMail.IsChecked == true ? EmailAddress.Text : String.Empty;
            // An unchecked image box clears the file name, so the screenshot or chosen image is
            // dropped even though it was captured or selected.
            ViewModel.ImageFullName = IncludeImage.IsChecked == true ? this.ViewModel.ImageFullName : string.Empty;
            // CommitChanges runs before Close, so the caller sees a committed result once the
            // window has closed.
            ViewModel.CommitChanges();
            Close();
        }

        private void OnImageSelect()
        {
            // Capture original image name in case we have to revert it
            String originalImageFullname = this.ViewModel.ImageFullName;
            // Show the file dialog
            try
            {
                // SelectImageDialog returns null when the user cancels, and SetCustomImage then
                // leaves the current image alone.
                this.SetCustomImage(SelectImageDialog());
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Exception while trying to show the dialog. Revert the feedback image
                ViewModel.ImageFullName = originalImageFullname;
                new NIMessageBoxWindow(
                    this,
                    LocalizedStrings.FeedbackDialog_ImageOpenFailed)
                    .ShowModal();
            }
        }

        internal void SetCustomImage(string customImage)
        {
            // Capture original image name in case we have to revert it
            String originalImageFullname = this.ViewModel.ImageFullName;
            // If we still have a valid full filename, validate it and use it
            if (customImage != null)
            {
                // If the selected image exceeds the specified SR max file size, fail and revert to the original image.
                if (LongPathFile.GetFileSize(customImage) > MaxCustomImageSize)
                {
                    new NIMessageBoxWindow(
                        this,
                        LocalizedStrings.FeedbackDialog_ImageTooBig)
                        .ShowModal();
                    return;
                }
                else
                {
                    //Set view model filename to the new file
                    ViewModel.ImageFullName = customImage;
                    // Denote that the customer selected an image
                    this.ViewModel.CustomImage = true;
                    // Update the preview. If this fails, we need to revert the feedback image
                    if (!UpdateImagePreview())
                    {
                        // The preview keeps showing the last image that loaded, since
                        // UpdateImagePreview does not change ImageViewer.Source when loading
                        // fails.
                        ViewModel.ImageFullName = originalImageFullname;
                        new NIMessageBoxWindow(this, LocalizedStrings.FeedbackDialog_ImageOpenFailed).ShowModal();
                        return;
                    }
                }
            }
        }

        private static String SelectImageDialog()
        {
            String selectedFileName = null;
            var imageSelectionDialog = new LongPathOpenFileDialog
            {
                Filter = StringUtilities.MakeFileNameFilter(
                    LocalizedStrings.FeedbackDialog_SelectImageFilter,
                    new[] { "*.jpg", "*.jpe", "*.jpeg", "*.png", "*.bmp" }),
                Title = LocalizedStrings.FeedbackDialog_SelectImage
            };
            if (imageSelectionDialog.ShowDialog() == true)
            {
                selectedFileName = imageSelectionDialog.FileName;
            }
            return selectedFileName;
        }


        /// <summary>
        /// Switch displayed panel to feedback panel for user to enter feedback
        /// </summary>
        private void ShowFeedbackPanel()
        {
            FeedbackPanel.Visibility = Visibility.Visible;
            UserInfoPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Switch displayed panel to register user panel for user to see privacy policy link
        /// </summary>
        private void ShowUserInfoPanel()
        {
            FeedbackPanel.Visibility = Visibility.Collapsed;
            UserInfoPanel.Visibility = Visibility.Visible;
        }

        private bool UpdateImagePreview()
        {
            Boolean isUpdated = false;
            if (!string.IsNullOrEmpty(this.ViewModel.ImageFullName))
            {
                try
                {
                    // The file name is read as an absolute URI, so a relative path throws here and
                    // the method returns false.
                    ImageViewer.Source = new BitmapImage(new Uri(ViewModel.ImageFullName, UriKind.Absolute));
                    IncludeImage.IsEnabled = true;
                    isUpdated = true;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    // Do nothing so that image source is not updated
                }
            }
            else
            {
                // An empty file name disables the include box rather than clearing the preview.
                IncludeImage.IsEnabled = false;
            }
            return isUpdated;

        }

        private void Initialize()
        {
            IncludeMail.Command = new ShellRelayCommand(
                (commandParameter, host, site) =>
                {
                    IncludeEmailCheckBoxClicked(commandParameter);
                })
            { LabelTitle = string.Empty, UniqueId = "NI.UserFeedbackDialog:IncludeEmail" };
            // The Command Parameter is used by UDL, but UDL looks at is as "ArgumentContent"
            // This way, we don't get the default ICommandParameter, and UDL gets the original.
            var includeMailCommandParameter = new CheckableCommandParameter();
            includeMailCommandParameter.AttachService(new UsageEventSource(GestureLocation));
            IncludeMail.CommandParameter = includeMailCommandParameter;

            ImageSelect.Command = new ShellRelayCommand(
                (commandParameter, host, site) =>
                {
                    OnImageSelect();
                }
            )
            { LabelTitle = string.Empty, UniqueId = "NI.UserFeedbackDialog:SelectImage" };
            ImageSelect.CommandParameter = new UsageEventSource(GestureLocation);

            IncludeImage.Command = new ShellRelayCommand(
                (commandParameter, host, site) =>
                {
                    this.ImageViewer.Opacity = this.IncludeImage.IsChecked == true ? ScreenShotIncludeOpacity : ScreenShotExcludeOpacity;
                })
            { LabelTitle = string.Empty, UniqueId = "NI.UserFeedbackDialog:IncludeImage" };
            var includeImageCommandParameter = new CheckableCommandParameter();
            includeImageCommandParameter.AttachService(new UsageEventSource(GestureLocation));
            IncludeImage.CommandParameter = includeImageCommandParameter;

            //By default unchecking everything
            this.IncludeMail.IsChecked = false;
            // With the box unchecked, OnSend drops the image unless the user checks it.
            this.IncludeImage.IsChecked = false;

            ViewModel.CustomImage = false;

            // The screenshot is captured before UpdateImagePreview runs further down, so the
            // preview can show it when the view model has set an image name.
            ViewModel.CaptureScreenshotOfApplication();

            SendButton.Command = new ShellRelayCommand(
                (commandParameter, host, site) =>
                {
                    OnSend();
                })
            { LabelTitle = string.Empty, UniqueId = "NI.UserFeedbackDialog:Send" };

            SendButton.CommandParameter = new UsageEventSource(GestureLocation);
            // Button visibility depends on IsFirstLaunchOfFeedback: on a first launch the user
            // must step through Next to reach Send on the second page.
            NavigateToFeedbackPage();

            if (ViewModel.IsFirstLaunchOfFeedback)
            {
                this.UserInfoHeaderOnFirstLaunch.Text = LocalizedStrings.FeedbackDialog_InitialUserInfoHeader;
            }
            else
            {
                this.UserInfoHeaderOnFirstLaunch.Text = LocalizedStrings.FeedbackDialog_UserInfoHeader;
                // The saved address is restored only after the first launch; SetUserInfo also
                // checks the include box when there is an address.
                this.SetUserInfo();
            }

            // Set intial image preview opacity and show image
            // Opacity starts unchecked since the check image will be unchecked on load.  If this changes later, the opacity on the image will follow.
            this.ImageViewer.Opacity = ScreenShotExcludeOpacity;
            UpdateImagePreview();

            var featurSet = (IQueryService)this.ViewModel.Host.GetSharedExportedValue<IApplicationFeatureSet>();
            var userInfoProvider = featurSet?.QueryService<IUserInfoProvider>().FirstOrDefault();
            // This may stay null when there is no feature set, provider or user info;
            // IncludeEmailCheckBoxClicked then skips the auto-fill.
            this._loginEmailId = userInfoProvider?.UserInfo?.Email;
        }

        private void Hyperlink_OnRequestNavigate(object sender, RoutedEventArgs e)
        {
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(
                this.ViewModel.Host, LocalizedStrings.FeedbackDialog_PrivacyStatementLink);
        }

        /// <summary>
        /// This method gets called when email string is not empty and user toggles email check box.
        /// In this case when user checks email check box we auto populate email field with the mail
        /// address used for login
        /// </summary>
        /// <param name="parameter">Command parameter for the clicked button</param>
        private void IncludeEmailCheckBoxClicked(ICommandParameter parameter)
        {
            if (this.IncludeMail.IsChecked.HasValue)
            {
                // The login address fills the field only when the box becomes checked and the
                // field is empty, so text the user typed is never overwritten.
                if (this.IncludeMail.IsChecked.Value &&
                    string.IsNullOrEmpty(this.EmailAddress.Text) &&
                    !string.IsNullOrEmpty(this._loginEmailId))
                {
                    this.EmailAddress.Text = this._loginEmailId;
                }
            }
        }
    }
}
