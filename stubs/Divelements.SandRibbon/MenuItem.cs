// Stand-in for Divelements SandRibbon (commercial, not served): a menu item shows a check mark when checked, its
// image and its content (in the template part "ContentPresenter"), raises Activate when clicked, opens the popup it
// holds as content and otherwise closes the open popups.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Divelements.SandRibbon
{
    public class MenuItem : ContentControl
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            "IsChecked", typeof(bool), typeof(MenuItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image", typeof(ImageSource), typeof(MenuItem), new PropertyMetadata(null));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(MenuItem), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            "CommandParameter", typeof(object), typeof(MenuItem), new PropertyMetadata(null));

        private static readonly ControlTemplate DefaultTemplate = CreateTemplate();

        public MenuItem()
        {
            Template = DefaultTemplate;
            Background = Brushes.Transparent;
        }

        public event EventHandler<ActivateEventArgs> Activate;

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            e.Handled = true;
            var popup = Content as RibbonPopup;
            if (popup != null)
            {
                popup.Open(this);
            }
            else
            {
                RibbonPopup.CollapseAll();
            }
            OnActivate(new ActivateEventArgs());
        }

        protected virtual void OnActivate(ActivateEventArgs e)
        {
            EventHandler<ActivateEventArgs> handler = Activate;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static ControlTemplate CreateTemplate()
        {
            var check = new FrameworkElementFactory(typeof(TextBlock));
            check.SetValue(TextBlock.TextProperty, "\u2713");
            check.SetValue(FrameworkElement.WidthProperty, 14.0);
            check.SetBinding(UIElement.VisibilityProperty, new Binding("IsChecked")
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter()
            });
            var image = new FrameworkElementFactory(typeof(System.Windows.Controls.Image));
            image.SetValue(System.Windows.Controls.Image.StretchProperty, Stretch.None);
            image.SetValue(System.Windows.Controls.Image.SourceProperty, new TemplateBindingExtension(ImageProperty));
            var content = new FrameworkElementFactory(typeof(ContentPresenter), "ContentPresenter");
            content.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 0, 0, 0));
            content.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            panel.SetValue(Panel.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            panel.AppendChild(check);
            panel.AppendChild(image);
            panel.AppendChild(content);
            var template = new ControlTemplate(typeof(MenuItem)) { VisualTree = panel };
            template.Seal();
            return template;
        }
    }
}
