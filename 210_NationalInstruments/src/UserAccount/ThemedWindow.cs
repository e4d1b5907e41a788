/*
 * A WPF window that takes its template from a theme style and wires two template parts: a
 * title-bar panel that drags the window on a left-button press, and a close button whose command
 * runs a supplied action. OnApplyTemplate looks up both parts again each time the template is
 * applied, and sets the close action to Close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace NationalInstruments.UserAccount
{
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
            // Makes WPF look up the default style keyed by ThemedWindow rather than Window, so the
            // theme's template supplies the parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ThemedWindow),
                new FrameworkPropertyMetadata(typeof(ThemedWindow)));
        }

        public override void OnApplyTemplate()
        {
            UpdateTitleBarMouseDownHandler();
            UpdateCloseButtonAction(_ => {
                Close();
                return;
            });
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Has no effect before the template is applied, and a later OnApplyTemplate resets the
        /// action to Close.
        /// </summary>
        protected void UpdateCloseWindowButtonHandler(Action<object> closeButtonAction)
        {
            UpdateCloseButtonAction(closeButtonAction);
        }

        private void UpdateTitleBarMouseDownHandler()
        {
            if (_partTitleBar != null)
            {
                // Detach from the previous panel before fetching again, so reapplying the template
                // leaves no stale handler.
                _partTitleBar.MouseDown -= TitleBar_MouseDown;
            }

            _partTitleBar = GetTemplateChild(PartTitleBar) as Panel;
            if (_partTitleBar != null)
            {
                _partTitleBar.MouseDown += TitleBar_MouseDown;
            }
        }

        private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                // DragMove requires the left button to be down, hence the check.
                DragMove();
            }
        }

        private void UpdateCloseButtonAction(Action<object> closeButtonAction)
        {
            _partCloseWindow = GetTemplateChild(PartCloseWindow) as Button;
            if (_partCloseWindow != null)
            {
                _partCloseWindow.CommandParameter = this;
                _partCloseWindow.Command = new RelayCommand(closeButtonAction);
            }
        }

    }
}
