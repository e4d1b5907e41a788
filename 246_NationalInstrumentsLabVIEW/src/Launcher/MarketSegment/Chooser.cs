/*
 * Provides the templated WPF control shown before the launcher so the user can pick a market
 * segment, with ChooserViewModel as its data context. On the first Loaded event it waits for
 * account initialization, builds a welcome message (with the user name when credentials are
 * valid), hides the chooser panel and queues the introduction storyboard. On any later Loaded
 * event, it raises IntroductionAnimationCompleted straight away. Finished is raised either by the
 * view model or through Finish. Keyboard handling keeps arrow keys and Ctrl+Tab from moving focus,
 * and keeps Shift+Tab from leaving the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.UserAccount.ClientAdapter;
using NationalInstruments.LabVIEW.Resources;

namespace NationalInstruments.LabVIEW.Launcher.MarketSegment
{
    /// <summary>
    /// These names must match the control template; the brush and storyboard are looked up as
    /// resources rather than as template children.
    /// </summary>
    [TemplatePart(Name = ChooserPanelTemplatePart, Type = typeof(StackPanel))]
    [TemplatePart(Name = BackgroundImageTemplatePart, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = IntroductionStoryboardTemplatePart, Type = typeof(Storyboard))]
    [TemplatePart(Name = UserNameBrushTemplatePart, Type = typeof(Brush))]
    internal class Chooser : Control, IPreLauncherContent
    {
        private const string ChooserPanelTemplatePart = "PART_ChooserPanel";
        private const string BackgroundImageTemplatePart = "PART_MarketSegmentChooserBackground";
        private const string IntroductionStoryboardTemplatePart = "PART_IntroductionStoryboard";
        private const string UserNameBrushTemplatePart = "PART_UserNameBrush";

        private readonly ICompositionHost _host;

        private const string UserIconResourcePath = @"Resources\MarketSegmentChooser_UserIcon.xml";

        /// <summary>
        /// Defaults to an empty sequence, so the bound message shows nothing until
        /// InitializeWelcomeMessageAsync assigns it.
        /// </summary>
        public static readonly DependencyProperty WelcomeMessageInlinesProperty =
            DependencyProperty.Register(
                nameof(WelcomeMessageInlines),
                typeof(IEnumerable<Inline>),
                typeof(Chooser),
                new PropertyMetadata(Enumerable.Empty<Inline>()));

        public event EventHandler Finished;
        /// <summary>
        /// Raised when the storyboard completes, or raised directly on a Loaded event after the
        /// first.
        /// </summary>
        internal event EventHandler IntroductionAnimationCompleted;

        static Chooser()
        {
            // Makes the theme style keyed on Chooser apply, and stops the control itself from
            // being a tab stop so that focus goes to the panel.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Chooser), new FrameworkPropertyMetadata(typeof(Chooser)));
            IsTabStopProperty.OverrideMetadata(typeof(Chooser), new FrameworkPropertyMetadata(false));
        }

        internal Chooser(ICompositionHost host)
        {
            _host = host;
            ViewModel = new ChooserViewModel(host);
            // Forwards the view model's Finished, replacing the sender with this control.
            ViewModel.Finished += (sender, args) => Finished?.Invoke(this, args);
            DataContext = ViewModel;
            // Loaded can fire more than once; the work is started without awaiting it, so the
            // handler returns immediately.
            Loaded += (o, e) => AsyncHelpers.IgnoreAwait(HandleLoadedAsync());
        }

        private async Task HandleLoadedAsync()
        {
            var chooserPanel = (StackPanel)GetTemplateChild(ChooserPanelTemplatePart);
            // Throws if the template lacks a StackPanel named PART_ChooserPanel, since the cast
            // and the call are unchecked.
            chooserPanel.Focus();

            if (_showIntroductionAnimation)
            {
                await InitializeWelcomeMessageAsync();
                // The panel is made transparent and ignores the mouse before the animation is
                // queued; nothing in this class restores it.
                HideChooserContent(chooserPanel);

                // Queues the animation on the dispatcher, guarded by IsLoaded, so it starts only
                // once the control is still in the tree.
                _host.Dispatcher.BeginInvoke(
                    () => IsLoaded,
                    () => BeginIntroductionAnimation(),
                    nameof(HandleLoadedAsync));

                // Cleared after the first run so that a later Loaded event takes the else branch
                // and raises completion directly.
                _showIntroductionAnimation = false;
            }
            else
            {
                OnIntroductionAnimationCompleted(this, EventArgs.Empty);
            }
        }

        private void HideChooserContent(UIElement content)
        {
            content.Opacity = 0;
            content.IsHitTestVisible = false;
        }

        private async Task InitializeWelcomeMessageAsync()
        {
            // Must finish before GetUserName, because it reads the credentials this call
            // initializes.
            await AccountVerifier.Instance.InitializeWithUserValidationAsync(_host, false);
            var userName = GetUserName();
            WelcomeMessageInlines = string.IsNullOrEmpty(userName)
                ? FormatWelcomeMessageWithoutUserName()
                : FormatWelcomeMessageWithUserName(userName);
        }

        private string GetUserName()
        {
            var credentials = AccountVerifier.Instance?.AppCredentials;
            // Returns null when there are no credentials or they are invalid, which selects the
            // message without a user name.
            return credentials?.IsValid == true ? credentials.UserName : null;
        }

        private IEnumerable<Inline> FormatWelcomeMessageWithoutUserName()
        {
            yield return new Run(LocalizedStrings.MarketSegmentChooser_WelcomeMessageWithoutUserName);
        }

        /// <summary>
        /// Splits the localized template around its "{0}" placeholder into three runs, so that the
        /// name can be styled on its own. For "Hello, {0}!" with name Ann, the runs are "Hello, ",
        /// "Ann" and "!".
        /// </summary>
        private IEnumerable<Inline> FormatWelcomeMessageWithUserName(string userName)
        {
            string welcomeMessageWithFormatItem = LocalizedStrings.MarketSegmentChooser_WelcomeMessageWithUserName;
            
            var userNameIndex = welcomeMessageWithFormatItem.IndexOf("{0}");
            // Skips the three characters of "{0}" to find where the trailing text begins.
            var runAfterUserNameStartingIndex = userNameIndex + "{0}".Length;

            yield return new Run(welcomeMessageWithFormatItem.Substring(0, userNameIndex));
            yield return CreateUserNameRun(userName);
            yield return new Run(welcomeMessageWithFormatItem.Substring(runAfterUserNameStartingIndex));
        }

        private Run CreateUserNameRun(string userName)
        {
            var userNameRun = new Run(userName);
            // When no brush resource is found, the run keeps the foreground it inherits.
            var userNameBrush = TryFindResource(UserNameBrushTemplatePart) as Brush;
            if (userNameBrush != null)
            {
                userNameRun.Foreground = userNameBrush;
            }
            return userNameRun;
        }

        /// <summary>
        /// Does nothing when the background part or its storyboard resource is missing.
        /// </summary>
        private void BeginIntroductionAnimation()
        {
            var introductionStoryboard = GetIntroductionStoryboard();
            if (introductionStoryboard != null)
            {
                // Detaching first keeps a repeated call from adding the completion handler twice.
                introductionStoryboard.Completed -= OnIntroductionAnimationCompleted;
                introductionStoryboard.Completed += OnIntroductionAnimationCompleted;
                introductionStoryboard.Begin();
            }
        }

        private void OnIntroductionAnimationCompleted(object sender, EventArgs e)
        {
            // When the method is called directly with this control as sender, the cast gives null
            // and nothing is detached.
            var introductionStoryboard = sender as Storyboard;
            if (introductionStoryboard != null)
            {
                introductionStoryboard.Completed -= OnIntroductionAnimationCompleted;
            }

            IntroductionAnimationCompleted?.Invoke(this, EventArgs.Empty);
        }

        private Storyboard GetIntroductionStoryboard()
        {
            var backgroundImage = GetTemplateChild(BackgroundImageTemplatePart) as FrameworkElement;
            // The storyboard is a resource of the background element rather than a template child.
            return backgroundImage?.TryFindResource(IntroductionStoryboardTemplatePart) as Storyboard;
        }

        internal void Finish()
        {
            Finished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Preview events tunnel, so marking them handled here keeps child controls from acting on
        /// them. Ctrl+Tab and all four arrow keys are always swallowed.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                    if (KeyboardHelpers.IsCtrlKeyDown())
                    {
                        e.Handled = true;
                    }
                    else if (KeyboardHelpers.IsShiftKeyDown())
                    {
                        // Shift+Tab is blocked only while the panel itself has keyboard focus, so
                        // focus cannot move backward out of the chooser.
                        var chooserPanel = (StackPanel)GetTemplateChild(ChooserPanelTemplatePart);
                        e.Handled = chooserPanel.IsKeyboardFocused;
                    }
                    break;
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    e.Handled = true;
                    break;
            }
            // Runs even for handled keys; base handlers see e.Handled already set.
            base.OnPreviewKeyDown(e);
        }
        public IEnumerable<Inline> WelcomeMessageInlines
        {
            get
            {
                return (IEnumerable<Inline>)GetValue(WelcomeMessageInlinesProperty);
            }
            set
            {
                SetValue(WelcomeMessageInlinesProperty, value);
            }
        }

        public Uri UserIconPath => ResourceHelpers.MakeResourceUri(typeof(Chooser).Assembly, UserIconResourcePath);

        internal ChooserViewModel ViewModel { get; }

        /// <summary>
        /// Starts true so that only the first Loaded event plays the introduction.
        /// </summary>
        private bool _showIntroductionAnimation = true;
    }
}
