using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; 405's ConfigurationPaneWarmUp makes one, and the configuration pane factories of
    // 259, 313, 338, 341, 361, 373 and 390 read it): the grid of a configuration pane's labelled control. The control
    // always stands in row 1, column 1 (338's error border lays itself over that cell); the label stands before it
    // (row 1, column 0) or above it (row 0, column 1), as Orientation says.

    /// <summary>A configuration pane's control with its label beside or above it.</summary>
    public class ConfigurationPaneLabelContainer : Grid
    {
        private Orientation _orientation = Orientation.Horizontal;
        private FrameworkElement _control;

        /// <summary>Initializes a new instance of the <see cref="ConfigurationPaneLabelContainer"/> class: an empty
        /// label and no control yet.</summary>
        public ConfigurationPaneLabelContainer()
        {
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Label = new ShellTextBlock { VerticalAlignment = VerticalAlignment.Center };
            Children.Add(Label);
            PlaceLabel();
        }

        /// <summary>Gets the label.</summary>
        public ShellTextBlock Label { get; }

        /// <summary>Gets or sets the labelled control (row 1, column 1).</summary>
        public FrameworkElement Control
        {
            get { return _control; }
            set
            {
                if (_control != null)
                {
                    Children.Remove(_control);
                }
                _control = value;
                if (value != null)
                {
                    SetRow(value, 1);
                    SetColumn(value, 1);
                    Children.Add(value);
                }
            }
        }

        /// <summary>Gets or sets whether the label stands before the control (horizontal, the default) or above it
        /// (vertical).</summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                PlaceLabel();
            }
        }

        private void PlaceLabel()
        {
            var horizontal = _orientation == Orientation.Horizontal;
            SetRow(Label, horizontal ? 1 : 0);
            SetColumn(Label, horizontal ? 0 : 1);
        }
    }

    /// <summary>Lays out the labels of configuration pane controls (written new: 361's and 373's error visual factories
    /// call it on their containers' labels).</summary>
    public static class ConfigurationPaneLabelExtensions
    {
        /// <summary>Aligns a label the standard way: at the start of its cell, centred on the control's line.</summary>
        /// <param name="label">The label.</param>
        public static void SetStandardLabelAlignment(this ShellTextBlock label)
        {
            label.HorizontalAlignment = HorizontalAlignment.Left;
            label.VerticalAlignment = VerticalAlignment.Center;
        }
    }
}
