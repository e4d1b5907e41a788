/*
 * Supplies a window base whose template can name a title-bar panel and a close button. On each
 * template application the title bar is rewired so a left-button press drags the window, and the
 * close button gets a command navigating to the wizard-exit target; subclasses can replace that
 * close action later through UpdateCloseWindowButtonHandler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    /// <summary>
    /// Defines a base window class
    /// </summary>
    [TemplatePart(Name = PartTitleBar, Type = typeof(Panel))]
    [TemplatePart(Name = PartCloseWindow, Type = typeof(Button))]
    public class ThemedWindow : Window
    {
        private const string PartTitleBar = "PART_TitleBar";
        private const string PartCloseWindow = "PART_CloseWindow";

        private Panel _partTitleBar;
        private Button _partCloseWindow;

        static ThemedWindow()
        {
            // Makes WPF use the default style keyed by ThemedWindow, so the template holding the
            // named parts comes from that style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ThemedWindow),
                new FrameworkPropertyMetadata(typeof(ThemedWindow)));
        }

        public override void OnApplyTemplate()
        {
            UpdateTitleBarMouseDownHandler();
            UpdateCloseButtonAction(
                p =>
                {
                    Common.Navigator.NavigateTo( NavigationTarget.ExitWizard, null);
                });
            base.OnApplyTemplate();
        }

        protected void UpdateCloseWindowButtonHandler(Action<object> closeButtonAction)
        {
            UpdateCloseButtonAction(closeButtonAction);
        }

        private void UpdateTitleBarMouseDownHandler()
        {
            // Detaching from the previous panel first means a re-applied template leaves no
            // handler on the old panel and no duplicate on the same one.
            if (_partTitleBar != null)
                _partTitleBar.MouseDown -= TitleBar_MouseDown;

            _partTitleBar = GetTemplateChild(PartTitleBar) as Panel;
            if (_partTitleBar != null)
                _partTitleBar.MouseDown += TitleBar_MouseDown;
        }

        private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so presses of other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        private void UpdateCloseButtonAction(Action<object> closeButtonAction)
        {
            _partCloseWindow = GetTemplateChild(PartCloseWindow) as Button;

            if (_partCloseWindow != null)
            {
                _partCloseWindow.CommandParameter = this;
                _partCloseWindow.Command =
                    new RelayCommand(
                        closeButtonAction);
            }
        }
    }
}
