/*
 * A WPF control that looks up its default style by its own type and exposes one bool dependency
 * property, IsAdorningDiagram, for styles and templates to use.
 */
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    public class ExecutionPointControl : Control
    {
        public static readonly DependencyProperty IsAdorningDiagramProperty = DependencyProperty.Register(nameof(IsAdorningDiagram), typeof(bool), typeof(ExecutionPointControl));
        public bool IsAdorningDiagram
        {
            get { return (bool)GetValue(IsAdorningDiagramProperty); }
            set { SetValue(IsAdorningDiagramProperty, value); }
        }

        public ExecutionPointControl()
        {
            // Setting the style key makes WPF apply the theme style keyed by this type.
            DefaultStyleKey = typeof(ExecutionPointControl);
        }
    }
}
