/*
 * Builds a modal WPF window in code that lists potential connections as radio buttons and lets the
 * user confirm one with OK. Initialize must run before the dialog is shown. It sets the window
 * options, fills a vertical stack panel and preselects the first option. Each radio button's
 * Checked handler updates Selection, which the caller reads after ShowDialog returns. Owner and
 * ShowDialog are implemented explicitly, so callers holding the interface can parent and show the
 * window.
 */
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class CableTerminalSelectionDialog : NationalInstruments.Core.BaseWindow, ICableTerminalSelectionDialog
    {
        /// <summary>
        /// Holds the default value when Initialize receives an empty list, because FirstOrDefault
        /// finds nothing; OK can still close the dialog in that case.
        /// </summary>
        public PotentialConnectionInfo Selection { get; private set; }

        public void Initialize(IReadOnlyList<PotentialConnectionInfo> options)
        {
            Title = Restricted.SystemDesigner.Resources.LocalizedStrings.WireIconView_CreateCable;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            SizeToContent = SizeToContent.WidthAndHeight;

            // Add a StackPanel to lay out the simple panel
            var stackPanel = new StackPanel
            {
                Margin = new Thickness(10),
                Orientation = Orientation.Vertical,
            };
            // Everything that follows is added to this panel, which becomes the window's only
            // content.
            AddChild(stackPanel);

            var children = stackPanel.Children;

            children.Add(new Label
            {
                Content = Restricted.SystemDesigner.Resources.LocalizedStrings.WireIconView_SelectTypeCable,
                Margin = new Thickness(0, 0, 0, 10),
            });

            // Select the first one initially
            Selection = options.FirstOrDefault();

            // Build and add a radio button for each option
            foreach (var option in options)
            {
                // Radio buttons in the same panel form one group, so checking one unchecks the
                // rest; Equals against the preselection marks the first option as checked.
                var radioButton = new RadioButton
                {
                    Content = option.CableAliasName,
                    IsChecked = option.Equals(Selection),
                };
                // Record the selection when the radio button is checked
                radioButton.Checked += (sender, args) => Selection = option;
                stackPanel.Children.Add(radioButton);
            }
            // IsDefault lets the Enter key trigger this button.
            var okButton = new Button
            {
                Content = Core.PublicResources.DialogOK,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 10, 0, 0),
                IsDefault = true,
            };
            stackPanel.Children.Add(okButton);

            // Setting DialogResult closes the modal window and makes ShowDialog return true;
            // closing from the title bar instead returns false.
            okButton.Click += (sender, args) => DialogResult = true;
        }

        /// <summary>
        /// Write-only forwarding to Window.Owner, which CenterOwner needs in order to centre the
        /// dialog on the parent window.
        /// </summary>
        Window ICableTerminalSelectionDialog.Owner { set => Owner = value; }

        bool? ICableTerminalSelectionDialog.ShowDialog() => ShowDialog();
    }
}
