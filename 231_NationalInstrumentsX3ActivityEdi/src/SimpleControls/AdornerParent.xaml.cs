/*
 * Wraps a framework element in a grid together with a collapsed Adorner that can resize it. The
 * element is child 0 and the adorner child 1 of LayoutRoot, and both properties read those slots
 * by index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class AdornerParent : UserControl
    {
        private AdornerParent()
        {
            this.InitializeComponent();

            // Every instance is drawn shifted 4 units down.
            this.RenderTransform = new TranslateTransform { Y = 4 };
        }

        public AdornerParent(FrameworkElement AdornedFrameworkElement)
            : this()
        {
            if (AdornedFrameworkElement == null)
            {
                throw new ArgumentException("AdornedFrameworkElement cannot be null");
            }

            // Insertion order matters: SetAdornerParent reads AdornedElement, which casts child 0,
            // so the element must be in place before the adorner is created and linked.
            LayoutRoot.Children.Insert(0, AdornedFrameworkElement);

            var adorner = new Adorner()
            {
                Visibility = Visibility.Collapsed,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };

            adorner.SetAdornerParent(this);

            LayoutRoot.Children.Insert(1, adorner);
        }

        public FrameworkElement AdornedElement
        {
            get
            {
                return (FrameworkElement)LayoutRoot.Children[0];
            }
        }

        public Adorner Adorner
        {
            get
            {
                return (Adorner)LayoutRoot.Children[1];
            }
        }
    }
}
