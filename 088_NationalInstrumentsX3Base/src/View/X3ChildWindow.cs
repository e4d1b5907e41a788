using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// ChildWindow that includes common tasks: modality handling, blocking of commands
    /// and restoring the focus when closed.
    /// </summary>
    public abstract class X3ChildWindow : Window
    {
        /// <summary>
        /// Used to track when Show is called and the child window opens, causeing a call to the OnReallyShow. Allows
        /// the closed event to handle the cases where OnReallyClosed needs to be invoked.
        /// </summary>
        bool _opened;

        /// <summary>
        /// A weak reference keeps this window from holding the previously focused control alive.
        /// Its Target may be null by the time OnClosed runs.
        /// </summary>
        WeakReference _previouslyFocused;
        IShowHideSheetOfGlass _studioWindow;

        bool _calledCorrectShow; // Show below, or began to do so (maybe it threw an exception)
        bool _showHasBeenCalled; // Show can be called more than once

        /// <summary>
        /// Gets the modality of this window.
        /// </summary>
        public abstract ModalityState ModalityState { get; }

        /// <summary>
        /// Creates a new instance of the X3ChildWindow class.
        /// </summary>
        public X3ChildWindow()
        {
            Loaded += X3ChildWindow_Loaded;
            MouseRightButtonDown += X3ChildWindow_MouseRightButtonDown;
            // Uses the localizer's culture so that culture-sensitive formatting in the window
            // matches the application language.
            this.Language = XmlLanguage.GetLanguage(X3Localizer.Culture.Name);
        }

        void X3ChildWindow_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Swallow right clicks
            e.Handled = true;
        }

        void X3ChildWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires when the window opens. _calledCorrectShow is true only if
            // X3ChildWindow.Show ran first and OnClosed has not yet reset it.
            if (!_calledCorrectShow)
                X3Log.DebugLog.Assert(false, "Have !_calledCorrectShow in X3ChildWindow_Loaded - either ChildWindow was closed quickly after open, or someone is breaking the rules and calling ChildWindow.Show directly. You must call X3ChildWindow.Show!");
        }

        /// <summary>
        /// When the control template is applied, update the explicitly named fields.
        /// </summary>
        public override void OnApplyTemplate()
        {
            this.FontFamily = (FontFamily)(Application.Current.Resources["ApplicationFontFamily"]);
            // Setting the style must occur prior to OnApplyTemplate so that a custom style
            //  can be implemented.
            this.Style = ChildWindowStyle;

            // The base template must be applied before the named parts below can be found in the
            // visual tree.
            base.OnApplyTemplate();

            // SingleOrDefault leaves CloseButton null when the template has no CloseButton, and
            // throws if it has more than one. The hide and show methods check for null.
            CloseButton = VisualTreeWalker.FindVisualChildren<ImageButton>(this)
                .Where(a => a.Name == "CloseButton")
                .SingleOrDefault();

            // Requires Content to be a FrameworkElement when ResetOnSizeChange is overridden to
            // true.
            if (ResetOnSizeChange)
            {
                FrameworkElement f = (FrameworkElement)this.Content;
                f.SizeChanged += LayoutRoot_SizeChanged;
            }

        }

        void LayoutRoot_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ForceSizeChange();
        }

        /// <summary>
        /// ChildWindow size can't be changed after the initial setting.  This method will force the
        /// actual ChildWindow size to recompute.
        /// </summary>
        public void ForceSizeChange()
        {
            // Assumes the template root is the first visual child and contains a ContentRoot whose
            // RenderTransform is a TransformGroup. NaN width and height let it size to its content
            // again. Zeroing the translates removes any offset they hold.
            FrameworkElement baseFrameworkElement = (FrameworkElement)VisualTreeHelper.GetChild(this, 0);
            FrameworkElement tr = (FrameworkElement)baseFrameworkElement.FindName(@"ContentRoot");
            tr.Width = double.NaN;
            tr.Height = double.NaN;
            TransformGroup tg = (TransformGroup)tr.RenderTransform;
            foreach (TranslateTransform translate in tg.Children.OfType<TranslateTransform>())
            {
                if (null != translate)
                {
                    translate.X = 0;
                    translate.Y = 0;
                }
            }
        }

        /// <summary>
        /// Forwards lost focus to OnLostFocusMustBeImplementedInLeafAndMustSealImplementer.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            OnLostFocusMustBeImplementedInLeafAndMustSealImplementer();
        }

        /// <summary>
        /// When a template change occurs with base.style, the size gets reset to default.
        /// If this flag is set to true the window will reset itself when child is changed.
        /// </summary>
        public virtual bool ResetOnSizeChange
        {
            get { return false; }
        }

        /// <summary>
        /// This style will be set onto the child window.
        /// Subclasses should override if they implement a child window with a DP decorator.
        /// </summary>
        public virtual Style ChildWindowStyle
        {
            get { return (Style)Application.Current.Resources["X3ChildWindowStyle"]; }
        }

        /// <summary>
        /// Called when the window loses focus.
        /// </summary>
        public abstract void OnLostFocusMustBeImplementedInLeafAndMustSealImplementer();

        /// <summary>
        /// The lost-focus handler of Silverlight's ChildWindow, which the leaves detach by this name in
        /// OnLostFocusMustBeImplementedInLeafAndMustSealImplementer; a WPF window has none, so it does nothing.
        /// </summary>
        protected void ChildWindow_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The close button found in the template.
        /// </summary>
        protected ImageButton CloseButton { get; private set; }

        /// <summary>
        /// Shows the ChildWindow. Subclasses should call this instead of Silverlight's base Show method.
        /// </summary>
        public void Show()
        {
            // firstOpen is true only on the first Show ever made on this instance. The command
            // handler and command providers below persist across reopenings, so they are added
            // once.
            bool firstOpen = !_showHasBeenCalled;
            _showHasBeenCalled = true;
            _calledCorrectShow = true;

            // _opened is false only while the window is not showing. A repeated Show on an open
            // window skips registration, focus capture and command override.
            if (!_opened)
            {
                X3ChildWindowManager.Register(this);

                if (ModalityState != ModalityState.None)
                {
                    // Focus is captured before base.Show moves it, so OnClosed can return it to
                    // the same control.
                    Control focusedControl = Keyboard.FocusedElement as Control;
                    if (focusedControl != null)
                    {
                        _previouslyFocused = new WeakReference(focusedControl);
                    }

                    if (firstOpen)
                    {
                        // Add an event handler to our new dialog that swallows commands so none find their way
                        // to the main window while this modal window is open.
                        // Any CanExecute query routed to this window that nothing inside it has
                        // already handled answers false. Handlers inside the window that set
                        // Handled keep their own result.
                        CommandManager.AddCanExecuteHandler(this, (sender, e) =>
                        {
                            if (!e.Handled)
                            {
                                e.CanExecute = false;
                                e.Handled = true;
                            }
                        });
                    }
                }
            }

            base.Show();

            if (!_opened)
            {
                // OnReallyShow runs before _opened is set, so an override still sees the window as
                // not yet opened.
                OnReallyShow();
                _opened = true;

                NationalInstruments.SourceModel.Shell.DocumentEditSite pageEditSite = null;
                // pageEditSite stays null when DoNotUseMe is true. That skips the modal command
                // providers and the dimming further down.
                if (!NationalInstruments.SourceModel.Shell.DocumentEditSite.DoNotUseMe(this))
                    pageEditSite = NationalInstruments.SourceModel.Shell.DocumentEditSite.GetEditSite(this);

                if (firstOpen)
                {
                    // Provide Commands to expose to Program Access commands.
                    if (ModalityState != ModalityState.None && !NationalInstruments.SourceModel.Shell.DocumentEditSite.DoNotUseMe(this))
                    {
                        NationalInstruments.SourceModel.Shell.DocumentEditSite rootRootEditSite = NationalInstruments.SourceModel.Shell.DocumentEditSite.GetEditSite(this);

                        // GetExportedValue throws unless exactly one export of the interface is in
                        // the root container.
                        var pacc = rootRootEditSite.Host.CompositionContainer.GetExportedValue<IProvideSuperModalX3ChildWindowCommands>();
                        pacc.ProvideCommands(this);
                    }

                    // We have to do this here since there is no way for a child edit site to receive commands that bubble into a super modal 
                    // edit sites's window when we aren't rooted at one of those edit sites.
                    if (ModalityState == ModalityState.Modal && pageEditSite != null)
                    {
                        // Provide Commands to expose to Program Access commands
                        var pacc = (pageEditSite.Host).CompositionContainer.GetExportedValue<IProvideModalX3ChildWindowCommands>();
                        pacc.ProvideCommands(this);
                    }
                }

                // Silverlight's ChildWindow disables the root visual when it opens. It is turned
                // back on here and in OnClosed, and commands are blocked by the CanExecute handler
                // instead.
                Control uiEvilStatic = Application.Current.MainWindow as Control;
                if (uiEvilStatic != null)
                {
                    uiEvilStatic.IsEnabled = true;
                }

                if (ModalityState == ModalityState.SuperModal)
                {
                    // Single throws unless the template has exactly one Grid named Overlay. Making
                    // it transparent and auto-sized lets a super modal window block input without
                    // dimming the page.
                    var grid = (from a in VisualTreeWalker.FindVisualChildren<Grid>(this)
                                where a.Name == "Overlay"
                                select a).Single();

                    if (grid != null)
                    {
                        grid.Background = Brushes.Transparent;
                        grid.Width = double.NaN;
                        grid.Height = double.NaN;
                    }
                    else
                    {
                        X3Log.DebugLog.Assert(false, "SuperModal without Overlay?");
                    }
                }
                else if (!X3ChildWindowManager.HasSuperModalOpen()
                    && ModalityState == ModalityState.Modal
                    && pageEditSite != null)
                {
                    // Dim the whole window
                    var userInterface = (pageEditSite.Host.CompositionContainer.GetExportedValue<NationalInstruments.SourceModel.Shell.IUserInterface>());
                   
                    // Dimming happens only for a modal window with an edit site and no super modal
                    // open. _studioWindow is set only here, so OnClosed hides the sheet only for
                    // windows that showed it.
                    _studioWindow = userInterface.ActiveRootVisual as IShowHideSheetOfGlass;
                    _studioWindow.ShowPopUpSheetOfGlass();
                }
            }

            // Required so that page can hear the Escape key for ChildWindows like the Question ChildWindow (error in middle of save)
            this.Focus();
        }

        /// <summary>
        /// Called the first time the window opens after Show.
        /// </summary>
        protected virtual void OnReallyShow() { }

        /// <summary>
        /// Called when an opened window has closed.
        /// </summary>
        protected virtual void OnReallyClosed() { }

        /// <summary>
        /// Asks the window manager to close this window when possible.
        /// </summary>
        public void DoCloseWhenPossible()
        {
            // Closing goes through the manager rather than Close, so the manager decides when the
            // close can actually happen.
            X3ChildWindowManager.CloseWhenPossible(this);
        }

        /// <summary>
        /// Fires after Childwindow's close animation completes
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnClosed(EventArgs e)
        {
            // Must call base or ChildWindow gets confused when we want to show this ChildWindow again
            base.OnClosed(e);

            // Cleanup runs once per opening. A close that arrives when the window was never opened
            // through Show does nothing beyond the base call.
            if (_opened)
            {
                OnReallyClosed();

                // Reset so the Loaded check expects X3ChildWindow.Show again on the next opening.
                _calledCorrectShow = false;
                _opened = false;

                X3ChildWindowManager.Unregister(this);

                UIElement root = Application.Current.MainWindow;
                if(root != null)
                {
                    // Re-enable the root visual for interaction.
                    root.SetValue(Control.IsEnabledProperty, true);
                }

                // The sheet is hidden only when no modal window remains open, so stacked modal
                // windows keep the page dimmed.
                if (!X3ChildWindowManager.HasModalOpen() && _studioWindow != null)
                {
                    _studioWindow.HidePopUpSheetOfGlass();
                }

                // The captured control gets focus back only if it has not been collected.
                // Otherwise focus is moved only when no modal or super modal window is still open,
                // because an open one owns the focus.
                if (_previouslyFocused != null && _previouslyFocused.Target != null)
                {
                    ((Control)_previouslyFocused.Target).Focus();
                }
                else if (!X3ChildWindowManager.HasSuperModalOpen() && !X3ChildWindowManager.HasModalOpen())
                {
                    #region Restore focuses

                    // if we didn't restore the focus, it might have been lost, so move it somewhere valid
                    // necessary for commands to work right-ish
                    UIElement xamlViewForEditView = Application.Current.MainWindow;
                    if (xamlViewForEditView is Control)
                    {
                        var controlFocused = Keyboard.FocusedElement as Control;
                        // Focus goes to the root visual only when no control has focus or the
                        // focused control is not inside an IPage.
                        if (controlFocused == null || !(Window.GetWindow(controlFocused) is IPage))
                        {
                            ((Control)xamlViewForEditView).Focus();
                        }
                    }

                    #endregion
                }

                // Windows waiting on this modal one are closed only after all other cleanup,
                // including focus, is done.
                if (ModalityState != ModalityState.None)
                {
                    X3ChildWindowManager.CloseWaitingWindows();
                }
            }
        }

        /// <summary>
        /// Hides the close button.
        /// </summary>
        public void HideCloseButton()
        {
            if (CloseButton != null)
            {
                CloseButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows the close button.
        /// </summary>
        public void ShowCloseButton()
        {
            if (CloseButton != null)
            {
                CloseButton.Visibility = Visibility.Visible;
            }
        }
    }
}
