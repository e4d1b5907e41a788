using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Config.cDAQSync.Resources;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Interaction logic for DiagramPort.xaml
    /// </summary>
    public partial class DiagramPort : UserControl
    {
        public DiagramPort()
        {
            InitializeComponent();
        }
        
        public static readonly DependencyProperty PortNumberProperty =
            DependencyProperty.Register("PortNumber", typeof(int), typeof(DiagramPort), new UIPropertyMetadata(0));
        public int PortNumber
        {
            get { return (int)GetValue(PortNumberProperty); }
            set { SetValue(PortNumberProperty, value); }
        }

        /// <summary>
        /// Input points lie left of the port's border rectangle and output points lie right of it.
        /// The offset moves them further outward; at 0 they sit on the border edge.
        /// </summary>
        public Point GetPoint(PortSide portSide, double offset, UIElement relativeTo)
        {
            double x;
            if (portSide == PortSide.Entrance)
            {
                x = this.ActualWidth / 2 - border.ActualWidth / 2 - offset;
            }
            else
            {
                x = this.ActualWidth / 2 + border.ActualWidth / 2 + offset;
            }
            // TransformToVisual throws InvalidOperationException when relativeTo shares no visual tree
            // with this port, for example before it is loaded. In that case the origin is returned
            // instead of letting the exception escape.
            try
            {
                GeneralTransform t = this.TransformToVisual(relativeTo);
                return t.Transform(new Point(x, this.ActualHeight / 2));
            }
            catch (ArgumentException)
            {
                return new Point(0, 0);
            }
            catch (InvalidOperationException)
            {
                return new Point(0, 0);
            }
        }
    }
}
