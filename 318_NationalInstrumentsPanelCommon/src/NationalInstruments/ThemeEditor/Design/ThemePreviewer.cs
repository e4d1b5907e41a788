using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NationalInstruments.ThemeEditor.Design
{
    // Written new (declared in no part; placed by ThemeEditorEditControl.xaml): the theme editor's preview of sample
    // controls. Nothing in the tree tells which theme colours a control shows, so each sample control names the colour
    // groups of its parts (background, border, text, true, fill, indeterminate), and selecting a control tells the
    // editor those names, which narrow its colour list.

    /// <summary>Data of <see cref="ThemePreviewer.ThemePreviewerSelectionChanged"/>.</summary>
    public class ThemePreviewSelectionChangedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ThemePreviewSelectionChangedEventArgs"/> class.</summary>
        /// <param name="colorNames">The names of the colours the selected control shows; null for none selected.</param>
        public ThemePreviewSelectionChangedEventArgs(IEnumerable<string> colorNames)
        {
            ColorNames = colorNames;
        }

        /// <summary>Gets the names of the colours the selected control shows; null when no control is selected.</summary>
        public IEnumerable<string> ColorNames { get; }
    }

    /// <summary>
    /// Shows sample controls in the theme being edited and tells which colours the selected one shows.
    /// </summary>
    public class ThemePreviewer : ContentControl
    {
        private readonly Dictionary<FrameworkElement, string[]> _colorNames = new Dictionary<FrameworkElement, string[]>();
        private readonly WrapPanel _panel = new WrapPanel();
        private FrameworkElement _selected;

        /// <summary>Initializes a new instance of the <see cref="ThemePreviewer"/> class.</summary>
        public ThemePreviewer()
        {
            AddPreview(new Button { Content = "Button" }, "background", "border", "text");
            AddPreview(new CheckBox { Content = "Check box", IsChecked = true }, "true", "background", "border", "text");
            AddPreview(new TextBox { Text = "Text" }, "background", "border", "text");
            AddPreview(new ProgressBar { Width = 100, Height = 16, Value = 50 }, "fill", "indeterminateColor", "indeterminateLinear", "indeterminateRadial");
            AddPreview(new Slider { Width = 100, Value = 5 }, "fill", "border", "background");
            Content = _panel;
        }

        /// <summary>Raised when another sample control is selected.</summary>
        public event EventHandler<ThemePreviewSelectionChangedEventArgs> ThemePreviewerSelectionChanged;

        /// <summary>Selects the first sample control of a type.</summary>
        /// <param name="controlType">The type of the control.</param>
        /// <returns>The control selected, or null when the previewer shows no control of that type.</returns>
        public FrameworkElement SelectControl(Type controlType)
        {
            var control = _colorNames.Keys.FirstOrDefault(controlType.IsInstanceOfType);
            Select(control);
            return control;
        }

        private void AddPreview(FrameworkElement control, params string[] colorNames)
        {
            control.Margin = new Thickness(4);
            _colorNames.Add(control, colorNames);
            control.PreviewMouseLeftButtonDown += (sender, e) => Select((FrameworkElement)sender);
            _panel.Children.Add(control);
        }

        private void Select(FrameworkElement control)
        {
            if (control == _selected)
            {
                return;
            }
            _selected = control;
            ThemePreviewerSelectionChanged?.Invoke(this, new ThemePreviewSelectionChangedEventArgs(control == null ? null : _colorNames[control]));
        }
    }
}
