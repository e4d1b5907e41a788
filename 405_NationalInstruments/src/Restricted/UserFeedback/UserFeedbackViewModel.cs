using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.UserFeedback
{
    // Written new (declared in no part): the view model of the feedback dialog. The dialog fills it and commits it; the
    // code that opens the dialog reads the committed feedback and sends it. The user's e-mail address and whether the
    // user sent feedback before are kept in the preferences, so the dialog offers the address again.

    /// <summary>The feedback the user gives in the feedback dialog.</summary>
    public class UserFeedbackViewModel : ViewModelBase
    {
        private const string FeedbackSentPreferenceName = "FeedbackSent";
        private const string EmailIdPreferenceName = "EmailId";

        /// <summary>Initializes a new instance of the <see cref="UserFeedbackViewModel"/> class.</summary>
        /// <param name="host">The composition host of the application the feedback is about.</param>
        public UserFeedbackViewModel(ICompositionHost host)
        {
            Host = host;
            IsFirstLaunchOfFeedback = !PreferencesHelper.GetPreference(typeof(UserFeedbackViewModel), FeedbackSentPreferenceName, false);
            EmailId = PreferencesHelper.GetPreference(typeof(UserFeedbackViewModel), EmailIdPreferenceName, string.Empty);
        }

        /// <summary>Gets the composition host of the application.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets whether the user never sent feedback before (the dialog then walks through its pages).</summary>
        public bool IsFirstLaunchOfFeedback { get; }

        /// <summary>Gets or sets the text of the feedback.</summary>
        public string FeedbackText { get; set; }

        /// <summary>Gets or sets the e-mail address the user gives, or an empty string.</summary>
        public string EmailId { get; set; }

        /// <summary>Gets or sets the path of the image sent with the feedback, or an empty string for none.</summary>
        public string ImageFullName { get; set; }

        /// <summary>Gets or sets whether the image is one the user chose (not the screenshot).</summary>
        public bool CustomImage { get; set; }

        /// <summary>Gets whether the user sent the feedback (the dialog committed it).</summary>
        public bool CommitResult { get; private set; }

        /// <summary>
        /// Takes a screenshot of the application's main window into a temporary image file, which becomes the feedback's
        /// image; without a window that can be rendered there is no image.
        /// </summary>
        public void CaptureScreenshotOfApplication()
        {
            ImageFullName = string.Empty;
            var window = Application.Current?.MainWindow;
            if (window == null || window.ActualWidth < 1 || window.ActualHeight < 1)
            {
                return;
            }
            try
            {
                var bitmap = new RenderTargetBitmap((int)window.ActualWidth, (int)window.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                bitmap.Render(window);
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                var path = Path.Combine(Path.GetTempPath(), "Feedback_" + Guid.NewGuid().ToString("N") + ".png");
                using (var stream = File.Create(path))
                {
                    encoder.Save(stream);
                }
                ImageFullName = path;
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // No screenshot: the feedback goes without an image unless the user chooses one.
            }
        }

        /// <summary>Commits the feedback: it is to be sent, and the user's e-mail address is remembered.</summary>
        public void CommitChanges()
        {
            CommitResult = true;
            PreferencesHelper.SetPreference(typeof(UserFeedbackViewModel), FeedbackSentPreferenceName, true);
            PreferencesHelper.SetPreference(typeof(UserFeedbackViewModel), EmailIdPreferenceName, EmailId ?? string.Empty);
        }
    }
}
