using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Shell;
using NationalInstruments.Web.RalmeMex.Feedback;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.SourceModel.Shell;
#if SILVERLIGHT
using System.Windows.Controls.Primitives;
#endif

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Simple control for doing contextual page/product feedback
    /// </summary>
    public partial class SubmitFeedbackPopup : UserControl, IPartImportsSatisfiedNotification
    {
        private FeedbackServiceClient _feedbackClient;
        private bool _doneFirstFocus = false;
        [Import(AllowDefault = true)]
        public ServiceState ServiceState { get; set; }
        [Import(AllowDefault = true)]
        public IProvideLinks LinkProvider { get; set; }
        public PopupOverlay PopupOverlay { get; set; }
        #region Constructor :

        public SubmitFeedbackPopup()
        {
            InitializeComponent();

            _FeedbackText.GotFocus += _FeedbackText_GotFocus;
        }

        #endregion

        #region OnImportsSatisfied Method :
        /// <summary>
        /// Called once MEF fills in imports. Sets up the FeedbackService client and the links for contacting support and the forums.
        /// </summary>
        public void OnImportsSatisfied()
        {
            _feedbackClient = new FeedbackServiceClient(ServiceState);

            if (LinkProvider != null)
            {
                _ContactNILink.NavigateUri = LinkProvider.GetLink("uibuilder-2010-contact-national-instruments");
                _ForumsLink.NavigateUri = LinkProvider.GetLink("uibuilder-2010-product-forum");
            }

            // Set the initial state of the control to indicate that they should log in if they want to submit.
            if (!ServiceState.IsLoggedIn)
            {
                VisualStateManager.GoToState(this, SubmitFeedbackStates.NotLoggedInState, true);
            }
        }
        #endregion

        #region _FeedbackText_GotFocus Event :
        /// <summary>
        /// Clears out any text on a first go in so that the user has a
        /// clean place to type feedback.
        /// </summary>
        private void _FeedbackText_GotFocus(object sender, RoutedEventArgs e)
        {
            // with a comment only if they are logged in
            if (ServiceState.IsLoggedIn && !_doneFirstFocus)
            {
                VisualStateManager.GoToState(this, SubmitFeedbackStates.TextFocusedState, true);
                _FeedbackText.Text = String.Empty;
                _doneFirstFocus = true;
            }
        }
        #endregion

        #region OnSubmit Event :
        /// <summary>
        /// Sends the feedback text to the Feedback service.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnSubmit(object sender, RoutedEventArgs e)
        {
            var submitText = _FeedbackText.Text;

            if (!string.IsNullOrEmpty(submitText))
            {
                VisualStateManager.GoToState(this, SubmitFeedbackStates.SendingFeedbackState, true);

                _feedbackClient.SubmitFeedbackAsync((_FeedbackCategories.SelectedValue as string), submitText, Dispatcher, (bool result, Exception error) =>
                    {
                        if (error != null)
                        {
                            VisualStateManager.GoToState(this,SubmitFeedbackStates.FeedbackErrorState, true);
                        }
                        else
                        {
                            VisualStateManager.GoToState(this,SubmitFeedbackStates.FeedbackSuccessState, true);
                            _CancelButton.Focus();
                        }
                    });
            }
        }
        #endregion
        #region OnClose Event :
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void OnClose(object sender, RoutedEventArgs e)
        {
            if (PopupOverlay != null)
            {
                PopupOverlay.ClosePopup();
                PopupOverlay = null;
            }
        }
        #endregion

        private sealed class SubmitFeedbackStates
        {
            public const string NotLoggedInState = "_NotLoggedInState";
            public const string TextFocusedState = "_TextFocusedState";
            public const string SendingFeedbackState = "_SendingFeedbackState";
            public const string FeedbackErrorState = "_FeedbackErrorState";
            public const string FeedbackSuccessState = "_FeedbackSuccessState";

            private SubmitFeedbackStates() { }
        }
    }
}
