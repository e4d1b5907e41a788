/*
 * Code-behind for a selection bar control that adds one bindable IsLeft flag, false by default,
 * registered as a dependency property so XAML bindings and styles can set it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public partial class SelectionBar : UserControl
    {
        public SelectionBar()
        {
            InitializeComponent();
        }

        public bool IsLeft
        {
            get { return (bool)GetValue(IsLeftProperty); }
            set { SetValue(IsLeftProperty, value); }
        }

        public static readonly DependencyProperty IsLeftProperty =
            DependencyProperty.Register("IsLeft", typeof(bool), typeof(SelectionBar), new PropertyMetadata(false));
    }
}
