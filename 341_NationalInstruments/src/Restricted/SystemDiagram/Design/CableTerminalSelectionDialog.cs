/*
 * Builds a modal window that lets the user pick one cable option from a list and exposes the
 * choice through Selection. Init fills the window with one radio button per option, and each
 * button's Checked handler overwrites Selection. Callers should call Init, set Owner, and then
 * call ShowDialog; a true result means OK was pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Core;
using System.Windows.Interop;
using System.Collections.Immutable;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class CableTerminalSelectionDialog : BaseWindow, ICableTerminalSelectionDialog
    {
        public PotentialConnectionInfo Selection { get; private set; }

        public void Init(IReadOnlyList<PotentialConnectionInfo> options)
        {
            Title = LocalizedStrings.WireIconView_CreateCable;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.WidthAndHeight;

            StackPanel stackPanel = new StackPanel()
            {
                Margin = new Thickness(10),
                Orientation = System.Windows.Controls.Orientation.Vertical
            };

            AddChild(stackPanel);

            stackPanel.Children.Add(new Label()
            {
                Content = LocalizedStrings.WireIconView_SelectTypeCable,
                Margin = new Thickness(0,0, 0, 10),
            });

            // Preselects the first option, or the default value when the list is empty, so OK
            // without any click still yields a choice.
            Selection = options.FirstOrDefault();
            foreach (PotentialConnectionInfo option in options)
            {
                RadioButton rb = new RadioButton()
                {
                    Content = option.CableAliasName,
                    IsChecked = option.Equals(Selection),
                };

                // Each iteration captures its own option, so the checked button stores exactly its
                // entry.
                rb.Checked += (sender, args) => Selection = option;
                stackPanel.Children.Add(rb);
            }

            Button button = new Button()
            {
                Content = PublicResources.DialogOK,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 10, 0, 0),
                IsDefault = true,
            };

            stackPanel.Children.Add(button);

            // Setting DialogResult closes the modal window and makes ShowDialog return true;
            // IsDefault also lets Enter trigger this.
            button.Click += (sender, args) => DialogResult = true;
        }

        /// <summary>
        /// Needed for CenterOwner placement to have a window to center on.
        /// </summary>
        Window ICableTerminalSelectionDialog.Owner
        {
            set { Owner = value; }
        }

        bool? ICableTerminalSelectionDialog.ShowDialog()
        {
            return ShowDialog();
        }
    }
}
